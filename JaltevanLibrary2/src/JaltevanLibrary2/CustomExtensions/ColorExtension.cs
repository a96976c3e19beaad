using System;
using System.Drawing;
using System.Globalization;

namespace JaltevanLibrary2.CustomExtensions
{
    public static class ColorExtension
    {
        /// <summary>
        /// Serializes the color into a simple string matching the "#AARRGGBB" format.
        /// </summary>
        public static string Serialize(this Color c)
        {
            // ToArgb is negative for alpha of 128 or more; X8 prints its two's-complement bits, so
            // opaque red gives "#FFFF0000".
            return $"#{c.ToArgb():X8}";
        }
        /// <summary>
        /// Parses a simple "#AARRGGBB" string; throws a <see cref="FormatException"/> when the string is not valid.
        /// </summary>
        public static void Deserialize(ref this Color c, string s)
        {
            if (!s.StartsWith("#"))
                throw new FormatException(string.Format("Invalid Color string format '{0}'", s));

            // Removes every leading '#', not just one.
            s = s.TrimStart('#');

            int num;

            // Eight hex digits with the top bit set still fit into int; more digits or an empty
            // string fail. A six-digit "#FF0000" parses with alpha 0.
            if (!int.TryParse(s, NumberStyles.HexNumber, null, out num))
                throw new FormatException(string.Format("Invalid Color string format '{0}'", s));

            c = Color.FromArgb(num);
        }
    }
}
