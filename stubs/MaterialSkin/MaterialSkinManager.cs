// Stand-in for the MaterialSkin fork (no registry here serves it): the skin manager singleton,
// the Themes/Primary/Accent/TextShade/MouseState enums, ColorScheme, DrawHelper and the private
// painting helpers shared by the controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MaterialSkin.Controls;

namespace MaterialSkin
{
    public class MaterialSkinManager
    {
        // Persisted as a number by the app: LIGHT=0, DARK=1, and 255 must fit.
        public enum Themes : byte
        {
            LIGHT,
            DARK
        }

        static MaterialSkinManager _Instance;
        public static MaterialSkinManager Instance => _Instance ?? (_Instance = new MaterialSkinManager());

        public Font ROBOTO_MEDIUM_06 = MakeFont(6f);
        public Font ROBOTO_MEDIUM_10 = MakeFont(10f);
        public Font ROBOTO_MEDIUM_11 = MakeFont(11f);
        public Font ROBOTO_MEDIUM_12 = MakeFont(12f);

        readonly List<MaterialForm> _Forms = new List<MaterialForm>();
        readonly SolidBrush _PrimaryTextBrushLight = new SolidBrush(Color.FromArgb(222, 0, 0, 0));
        readonly SolidBrush _PrimaryTextBrushDark = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
        Themes _Theme = Themes.LIGHT;
        ColorScheme _ColorScheme = new ColorScheme(Primary.BlueGrey800, Primary.BlueGrey900, Primary.BlueGrey500, Accent.LightBlue200, TextShade.WHITE);

        MaterialSkinManager()
        {
        }

        public Themes Theme
        {
            get => _Theme;
            set
            {
                _Theme = value;
                UpdateForms();
            }
        }

        public ColorScheme ColorScheme
        {
            get => _ColorScheme;
            set
            {
                _ColorScheme = value ?? _ColorScheme;
                UpdateForms();
            }
        }

        bool IsDark => _Theme == Themes.DARK;

        public Color GetPrimaryTextColor() => (IsDark ? _PrimaryTextBrushDark : _PrimaryTextBrushLight).Color;
        public Brush GetPrimaryTextBrush() => IsDark ? _PrimaryTextBrushDark : _PrimaryTextBrushLight;
        public Color GetSecondaryTextColor() => IsDark ? Color.FromArgb(179, 255, 255, 255) : Color.FromArgb(138, 0, 0, 0);
        public Color GetDisabledOrHintColor() => IsDark ? Color.FromArgb(77, 255, 255, 255) : Color.FromArgb(66, 0, 0, 0);
        public Color GetApplicationBackgroundColor() => IsDark ? Color.FromArgb(255, 0x33, 0x33, 0x33) : Color.FromArgb(255, 0xFF, 0xFF, 0xFF);
        internal Color GetDividersColor() => IsDark ? Color.FromArgb(31, 255, 255, 255) : Color.FromArgb(31, 0, 0, 0);

        public void AddFormToManage(MaterialForm f)
        {
            if (f != null && !_Forms.Contains(f))
            {
                _Forms.Add(f);
            }
            UpdateForm(f);
        }

        public void RemoveFormToManage(MaterialForm f)
        {
            _Forms.Remove(f);
        }

        void UpdateForms()
        {
            foreach (var form in _Forms.ToArray())
            {
                UpdateForm(form);
            }
        }

        // The form and the pages of tab controls get the application background; labels and dividers
        // take the skin colours; everything custom-painted reads the skin on its next paint.
        void UpdateForm(MaterialForm form)
        {
            if (form == null || form.IsDisposed)
            {
                return;
            }
            form.BackColor = GetApplicationBackgroundColor();
            UpdateControls(form.Controls);
            form.Invalidate(true);
        }

        void UpdateControls(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is MaterialLabel label)
                {
                    label.ApplySkinColor();
                }
                else if (c is MaterialDivider divider)
                {
                    divider.BackColor = GetDividersColor();
                }
                else if (c is TabPage page && page.Parent is MaterialTabControl)
                {
                    // Pages have no ambient background (beige/white otherwise, whatever the theme).
                    page.BackColor = GetApplicationBackgroundColor();
                }
                UpdateControls(c.Controls);
            }
        }

        static Font MakeFont(float size)
        {
            FontFamily family;
            try
            {
                family = new FontFamily("Roboto");
            }
            catch (ArgumentException)
            {
                family = SystemFonts.DefaultFont.FontFamily;
            }
            return new Font(family, size, FontStyle.Regular, GraphicsUnit.Point);
        }
    }

    public class ColorScheme
    {
        public readonly Color PrimaryColor, DarkPrimaryColor, LightPrimaryColor, AccentColor, TextColor;

        public ColorScheme(Primary primary, Primary darkPrimary, Primary lightPrimary, Accent accent, TextShade textShade)
        {
            PrimaryColor = FromRgb((int)primary);
            DarkPrimaryColor = FromRgb((int)darkPrimary);
            LightPrimaryColor = FromRgb((int)lightPrimary);
            AccentColor = FromRgb((int)accent);
            TextColor = FromRgb((int)textShade);
        }

        static Color FromRgb(int rgb) => Color.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
    }

    public enum Primary
    {
        DeepPurple500 = 0x673AB7, DeepPurple800 = 0x4527A0, DeepPurple900 = 0x311B92,
        Indigo500 = 0x3F51B5, Indigo800 = 0x283593, Indigo900 = 0x1A237E,
        Teal500 = 0x009688, Teal800 = 0x00695C, Teal900 = 0x004D40,
        Brown500 = 0x795548, Brown800 = 0x4E342E, Brown900 = 0x3E2723,
        Grey500 = 0x9E9E9E, Grey800 = 0x424242, Grey900 = 0x212121,
        BlueGrey500 = 0x607D8B, BlueGrey800 = 0x37474F, BlueGrey900 = 0x263238
    }

    public enum Accent
    {
        DeepPurple200 = 0x7C4DFF, Indigo200 = 0x536DFE, LightBlue200 = 0x40C4FF, Teal200 = 0x64FFDA, Amber200 = 0xFFD740
    }

    public enum TextShade
    {
        WHITE = 0xFFFFFF,
        BLACK = 0x212121
    }

    public enum MouseState
    {
        HOVER,
        DOWN,
        OUT
    }

    public static class DrawHelper
    {
        // blend is 0..255: 0 keeps the background, 255 gives the front colour; the result is opaque.
        public static Color BlendColor(Color backgroundColor, Color frontColor, double blend)
        {
            var ratio = Math.Max(0.0, Math.Min(1.0, blend / 255.0));
            int Mix(int b, int f) => (int)Math.Round(b * (1 - ratio) + f * ratio);
            return Color.FromArgb(Mix(backgroundColor.R, frontColor.R), Mix(backgroundColor.G, frontColor.G), Mix(backgroundColor.B, frontColor.B));
        }
    }

    // Painting helpers shared by the controls (not part of the MaterialSkin surface).
    internal static class SkinPaint
    {
        static MaterialSkinManager Skin => MaterialSkinManager.Instance;

        // Colour of the first ancestor that is not transparent, else the application background.
        public static Color OpaqueBackColor(Control control)
        {
            for (var c = control; c != null; c = c.Parent)
            {
                if (c.BackColor.A == 255)
                {
                    return c.BackColor;
                }
            }
            return Skin.GetApplicationBackgroundColor();
        }

        // Clears with the opaque parent colour, then lays a semi-transparent BackColor over it; an
        // opaque BackColor (such as the Button default) gives way to the skin's background.
        public static void Background(Control control, Graphics g)
        {
            g.Clear(OpaqueBackColor(control.Parent));
            if (control.BackColor.A < 255)
            {
                Fill(g, control.BackColor, control.ClientRectangle);
            }
        }

        public static void Fill(Graphics g, Color color, Rectangle r)
        {
            using (var brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, r);
            }
        }

        // Only one control can be under the mouse: TrackHover notes it and repaints on enter/leave.
        static Control _Hovered;

        public static void TrackHover(Control c)
        {
            c.MouseEnter += (sender, e) =>
            {
                _Hovered = c;
                c.Invalidate();
            };
            c.MouseLeave += (sender, e) =>
            {
                _Hovered = _Hovered == c ? null : _Hovered;
                c.Invalidate();
            };
        }

        // Only the new icon is kept (the app disposes the old one); an AutoSize button is resized.
        public static void SetIcon(ButtonBase b, ref Image field, Image value)
        {
            field = value;
            if (b.AutoSize)
            {
                b.Parent?.PerformLayout(b, "Icon");
            }
            b.Invalidate();
        }

        public static bool Hovered(Control c) => c.Enabled && _Hovered == c;

        // The app disposes images it has replaced: a disposed one counts as empty and is not drawn.
        static Size ImageSize(Image image)
        {
            try
            {
                return image?.Size ?? Size.Empty;
            }
            catch (ArgumentException)
            {
                return Size.Empty;
            }
        }

        // The image scaled to fit into area (never enlarged), keeping its ratio, centred.
        public static Rectangle Fit(Image image, Rectangle area)
        {
            var size = ImageSize(image);
            if (size.Width <= 0 || size.Height <= 0 || area.Width <= 0 || area.Height <= 0)
            {
                return Rectangle.Empty;
            }
            var scale = Math.Min(1.0, Math.Min((double)area.Width / size.Width, (double)area.Height / size.Height));
            int w = (int)(size.Width * scale), h = (int)(size.Height * scale);
            return new Rectangle(area.X + (area.Width - w) / 2, area.Y + (area.Height - h) / 2, w, h);
        }

        public static void Image(Graphics g, Image image, Rectangle r)
        {
            if (r.Width > 0 && r.Height > 0)
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, r);
            }
        }

        // Flat look shared by the flat, flip-flop and rolling buttons: parent colour, a tinted
        // frame when pushed, a hover shade, then the icon and the text.
        public static void FlatButton(Graphics g, ButtonBase b, Image icon, bool primary, bool pushed)
        {
            Background(b, g);
            if (pushed)
            {
                Fill(g, DrawHelper.BlendColor(OpaqueBackColor(b), Skin.ColorScheme.LightPrimaryColor, 72), b.ClientRectangle);
                using (var pen = new Pen(Skin.ColorScheme.AccentColor, 2))
                {
                    g.DrawRectangle(pen, 1, 1, b.Width - 2, b.Height - 2);
                }
            }
            if (Hovered(b))
            {
                Fill(g, Skin.GetDisabledOrHintColor(), b.ClientRectangle);
            }
            // Primary text uses the scheme colour that reads best on the theme background.
            var primaryColor = Skin.Theme == MaterialSkinManager.Themes.DARK ? Skin.ColorScheme.AccentColor : Skin.ColorScheme.PrimaryColor;
            var color = !b.Enabled ? Skin.GetDisabledOrHintColor() : primary ? primaryColor : Skin.GetPrimaryTextColor();
            Content(g, b, icon, color, Rectangle.Inflate(b.ClientRectangle, -6, -4));
        }

        // Icon and text of a button: icon above the text on tall buttons, left of it otherwise.
        public static void Content(Graphics g, ButtonBase b, Image icon, Color textColor, Rectangle area)
        {
            var text = b.Text ?? string.Empty;
            if (ImageSize(icon).Width > 0)
            {
                var textHeight = text.Length == 0 ? 0 : (int)Math.Ceiling(b.Font.GetHeight(g));
                if (textHeight == 0)
                {
                    Image(g, icon, Fit(icon, area));
                }
                else if (area.Height >= Math.Max(48, textHeight * 2 + 8))
                {
                    Image(g, icon, Fit(icon, new Rectangle(area.X, area.Y, area.Width, area.Height - textHeight - 2)));
                    area = new Rectangle(area.X, area.Bottom - textHeight, area.Width, textHeight);
                }
                else
                {
                    var iconRect = Fit(icon, new Rectangle(area.X, area.Y, Math.Min(area.Height, 24), area.Height));
                    Image(g, icon, iconRect);
                    area = new Rectangle(iconRect.Right + 4, area.Y, Math.Max(0, area.Right - iconRect.Right - 4), area.Height);
                }
            }
            Text(g, text, b.Font, textColor, area, StringAlignment.Center);
        }

        // DrawString (unlike GDI text) honours the alpha of the skin colours.
        public static void Text(Graphics g, string text, Font font, Color color, RectangleF area, StringAlignment alignment)
        {
            if (string.IsNullOrEmpty(text) || area.Width <= 0 || area.Height <= 0)
            {
                return;
            }
            using (var brush = new SolidBrush(color))
            using (var format = new StringFormat { Alignment = alignment, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            {
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.DrawString(text, font, brush, area, format);
            }
        }

        // Preferred size of an icon + text button (AutoSize): the icon alone when there is no text.
        public static Size ButtonSize(ButtonBase b, Image icon)
        {
            var text = string.IsNullOrEmpty(b.Text) ? Size.Empty : TextRenderer.MeasureText(b.Text, b.Font);
            var iconSize = ImageSize(icon);
            var gap = text.Width > 0 && iconSize.Width > 0 ? 4 : 0;
            return new Size(iconSize.Width + gap + text.Width + 12, Math.Max(iconSize.Height, text.Height) + 8);
        }

        // Check box / radio button: a 16-px glyph at the left, vertically centred, the text after it.
        public static Rectangle CheckGlyph(ButtonBase b)
        {
            var size = Math.Max(6, Math.Min(16, b.Height - 2));
            return new Rectangle(1, (b.Height - size) / 2, size, size);
        }

        public static void CheckText(ButtonBase b, Graphics g)
        {
            var left = CheckGlyph(b).Right + 6;
            var color = b.Enabled ? Skin.GetPrimaryTextColor() : Skin.GetDisabledOrHintColor();
            Text(g, b.Text, b.Font, color, new RectangleF(left, 0, b.Width - left, b.Height), StringAlignment.Near);
        }

        public static Size CheckSize(ButtonBase b)
        {
            var text = string.IsNullOrEmpty(b.Text) ? Size.Empty : TextRenderer.MeasureText(b.Text, b.Font);
            return new Size(16 + 1 + 6 + text.Width + 4, Math.Max(20, text.Height + 4));
        }
    }
}
