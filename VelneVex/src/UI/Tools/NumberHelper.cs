/*
 * Shortens a count by dividing it by the largest of 10^9, 10^6 or 10^3 that it reaches, then adds
 * the G, M or k suffix.
 */
namespace VelneVex.UI.Tools
{
    public static class NumberHelper
    {

        public static string FormatLargeNumber(long number, int decimalPlaces = 1)
        {
            // Example: 1_234_567 with one decimal gives 1.2M in the current culture's format.
            // Values below 1000, including negatives, are printed unchanged.
            if (number >= 1_000_000_000)
            {
                return (number / 1_000_000_000.0).ToString($"F{decimalPlaces}") + "G";
            }
            else if (number >= 1_000_000)
            {
                return (number / 1_000_000.0).ToString($"F{decimalPlaces}") + "M";
            }
            else if (number >= 1_000)
            {
                return (number / 1000.0).ToString($"F{decimalPlaces}") + "k";
            }
            else
            {
                return number.ToString();
            }
        }

    }
}
