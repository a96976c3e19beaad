/*
 * Tests the theme manager by reading results back from the shared MaterialSkinManager singleton.
 * They cover wrapping of the scheme index, how a theme switch flattens button icons but leaves
 * colorized pictures alone, and reading a color back from its serialized form.
 */
using System.Drawing;
using JaltevanLibrary2.CustomExtensions;
using MaterialSkin;
using MaterialSkin.Controls;
using VelneVex.UI.Tools;
using System.Windows.Forms;
using Xunit;

namespace VelneVex.Tests
{
    public class ThemeTests
    {
        [Fact]
        public void PaletteIndexWrapsOntoTheSchemeList()
        {
            var theme = new UIThemeManager();

            // Eight is past the end of the scheme list, so reading 2 back shows the setter wraps
            // the index rather than rejecting it.
            theme.ColorSchemeIndex = 8;

            Assert.Equal(2, theme.ColorSchemeIndex);
            // The third scheme is the indigo one; its light primary tints the icons.
            Assert.Equal(Color.FromArgb(0x3F, 0x51, 0xB5).ToArgb(), MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor.ToArgb());
        }

        [Fact]
        public void SwitchingThemeFlattensButtonIconsAndKeepsColorizedPictures()
        {
            using (var form = new MaterialForm())
            using (var icon = new Bitmap(4, 4))
            using (var picture = new Bitmap(4, 4))
            {
                // Only this pixel is painted, and the rest of the new Bitmap stays transparent,
                // which the check on (0, 0) relies on.
                icon.SetPixel(1, 1, Color.Red);
                var button = new MaterialFlatButton { Icon = icon };
                var colorized = new MaterialPictureBox { Colorized = true, Image = picture };
                // Nesting the button in a panel checks that the switch reaches controls below the
                // form's top level.
                var panel = new Panel();
                panel.Controls.Add(button);
                form.Controls.Add(panel);
                form.Controls.Add(colorized);
                var theme = new UIThemeManager();
                theme.AddForm(form);

                theme.SwitchTheme();

                var skin = MaterialSkinManager.Instance;
                Assert.Equal(MaterialSkinManager.Themes.LIGHT, skin.Theme);
                var middle = DrawHelper.BlendColor(skin.GetApplicationBackgroundColor(), skin.GetDisabledOrHintColor(), 128);
                var flattened = (Bitmap)button.Icon;
                // The 0xFFFFFF mask compares only red, green and blue, so alpha is checked
                // separately.
                Assert.Equal(middle.ToArgb() & 0xFFFFFF, flattened.GetPixel(1, 1).ToArgb() & 0xFFFFFF);
                Assert.True(flattened.GetPixel(1, 1).A > 250);
                Assert.Equal(0, flattened.GetPixel(0, 0).A);
                Assert.Same(picture, colorized.Image);
            }
        }

        [Fact]
        public void SerializedColorIsReadBackIntoTheColor()
        {
            var color = Color.Empty;
            // Color is a struct, so Deserialize can only change this local if it takes it by
            // reference.
            color.Deserialize(Color.FromArgb(200, 10, 20, 30).Serialize());
            Assert.Equal(Color.FromArgb(200, 10, 20, 30).ToArgb(), color.ToArgb());
        }
    }
}
