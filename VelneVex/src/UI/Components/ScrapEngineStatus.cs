/*
 * A WinForms control that paints one scrape-engine row: a rounded background, a progress fill
 * sized by the current stage, the row index on the left, the Text in the middle and a stage icon
 * on the right. Setting State, MediaProgressionIndex or MediaProgressionTotal stores the value and
 * invalidates, and OnPaint redraws from those fields. The icons live in a static array shared by
 * every instance. UpdateIcons rebuilds that array only when it is given a theme different from the
 * last one, and the constructor calls it so the array exists before the first paint.
 */
using MaterialSkin;
using JaltevanLibrary2.Imaging;
using VelneVex.Properties;
using VelneVex.UI.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace VelneVex.UI.Components
{
    public partial class ScrapEngineStatus : UserControl
    {
        /// <summary>
        /// Order matters: each stage's ordinal is used both as its index into the icon array and as
        /// its share of the progress bar. NotAvailable (6) is the progress denominator and Count
        /// (7) sizes the icon array.
        /// </summary>
        public enum EngineState
        {
            Wait = 0,
            Start,
            Hash,
            WebRequest,
            DownloadMedia,
            SaveAll,

            NotAvailable,
            Count
        }

        public override string Text { get => base.Text; set => base.Text = value; }

        private EngineState _State;
        public EngineState State
        {
            get => _State;

            set
            {
                _State = value;
                Invalidate();
            }
        }

        private int _MediaIndex;
        /// <summary>
        /// Read only while painting DownloadMedia, where it moves the fill forward within that one
        /// stage.
        /// </summary>
        public int MediaProgressionIndex
        {
            get => _MediaIndex;

            set
            {
                _MediaIndex = value;
                Invalidate();
            }
        }

        private int _MediaTotal;
        public int MediaProgressionTotal
        {
            get => _MediaTotal;

            set
            {
                _MediaTotal = value;
                Invalidate();
            }
        }

        private int _Index;

        private IContainer components = null;

        private static StringFormat _StringFormat = new()
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center,
            Trimming = StringTrimming.EllipsisCharacter,
            FormatFlags = StringFormatFlags.LineLimit
        };

        /// <summary>
        /// Starts at the value from GetInvalidThemeValue, so the first UpdateIcons call with any
        /// other theme builds the icons.
        /// </summary>
        private static MaterialSkinManager.Themes _CurrentTheme = GetInvalidThemeValue();
        /// <summary>
        /// Indexed by EngineState ordinal. The NotAvailable and Count slots stay null, so no icon
        /// is drawn for them.
        /// </summary>
        private static Image[] _ScrapStatusIcon;
        public object SkinManager { get; private set; }

        public ScrapEngineStatus(int index, EngineState initialstate, MaterialSkinManager.Themes theme)
        {
            // OnPaint indexes the shared array directly, so it must be built before this control
            // can paint.
            UpdateIcons(theme);

            _Index = index;
            _State = initialstate;

            InitializeComponent();
        }

        private static MaterialSkinManager.Themes GetInvalidThemeValue()
        {
            return (MaterialSkinManager.Themes)255;
        }

        /// <summary>
        /// The tint comes from MaterialSkinManager.Instance.ColorScheme, not from the theme
        /// argument. The theme only decides whether to rebuild.
        /// </summary>
        public static void UpdateIcons(MaterialSkinManager.Themes theme)
        {
            if (theme != _CurrentTheme)
            {
                // A fresh array replaces the old one, and existing instances use it on their next
                // paint.
                _ScrapStatusIcon = new Image[(int)EngineState.Count];

                _ScrapStatusIcon[(int)EngineState.Start]
                    = Resources.scrapstartgame.FlattenBitmap(MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor);
                _ScrapStatusIcon[(int)EngineState.Wait]
                    = Resources.scrapwait.FlattenBitmap(MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor);
                _ScrapStatusIcon[(int)EngineState.Hash]
                    = Resources.scraphashfiles.FlattenBitmap(MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor);
                _ScrapStatusIcon[(int)EngineState.WebRequest]
                    = Resources.scraprequest.FlattenBitmap(MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor);
                _ScrapStatusIcon[(int)EngineState.DownloadMedia]
                    = Resources.scrapdownloadmedia.FlattenBitmap(MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor);
                _ScrapStatusIcon[(int)EngineState.SaveAll]
                    = Resources.scrapsaveall.FlattenBitmap(MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor);
                _ScrapStatusIcon[(int)EngineState.NotAvailable] = null;

                _CurrentTheme = theme;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.CompositingMode = CompositingMode.SourceOver;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

            MaterialSkinManager skinmanager = MaterialSkinManager.Instance;

            // Climbs the ancestors while their BackColor is transparent to find an opaque color to
            // clear with. If no ancestor has one, the skin's application background is used.
            Control parent = Parent;
            while (parent != null
                && parent.BackColor == Color.Transparent)
            {
                parent = parent.Parent;
            }
            e.Graphics.Clear(parent != null ? parent.BackColor : skinmanager.GetApplicationBackgroundColor());

            Rectangle outer = new(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, ClientRectangle.Height);
            outer.Inflate(-1, -1); // Border pen inset

            var text = Text;
            // A null Text forces NotAvailable: outline only, with no progress fill and no icon.
            EngineState color = ((text != null) ? _State : EngineState.NotAvailable);
            if (color != EngineState.NotAvailable)
            {
                // Blend weight 24 gives a faint base. The progress fill below uses 48 so that it
                // stands out against it.
                using (Brush brush = new SolidBrush(DrawHelper.BlendColor(skinmanager.GetApplicationBackgroundColor(), skinmanager.GetDisabledOrHintColor(), 24)))
                {
                    e.Graphics.FillRoundedRectangle(brush, outer, 4);
                }
            }
            else
            {
                using (Pen pen = new(skinmanager.GetDisabledOrHintColor()))
                {
                    e.Graphics.DrawRoundedRectangle(pen, outer, 4);
                }
            }

            switch (color)
            {
                default:
                    if (color != EngineState.DownloadMedia)
                    {
                        // Integer arithmetic on the full control Width, multiplying first. For
                        // example, Width 300 in Hash (2) gives 300 * 2 / 6 = 100 pixels.
                        outer.Width = Width * (int)color / (int)EngineState.NotAvailable;
                    }
                    else
                    {
                        // Clamped to at least 1 so that a zero or negative total cannot divide by
                        // zero.
                        int mediatotal = _MediaTotal < 1 ? 1 : _MediaTotal;
                        // Adds MediaIndex/total of one stage's width. For example, Width 300,
                        // total 10, index 5 gives 300 * (4 * 10 + 5) / (6 * 10) = 225, between the
                        // 200 at the start of the stage and the 250 at its end.
                        outer.Width = Width * ((int)color * mediatotal + _MediaIndex) / ((int)EngineState.NotAvailable * mediatotal);
                    }
                    using (Brush brush = new SolidBrush(DrawHelper.BlendColor(skinmanager.GetApplicationBackgroundColor(), skinmanager.GetDisabledOrHintColor(), 48)))
                    {
                        e.Graphics.FillRoundedRectangle(brush, outer, 4);
                    }
                    break;
                // Wait would compute a zero width anyway, and NotAvailable has no fill.
                case EngineState.Wait:
                case EngineState.NotAvailable:
                    break;
            }

            // Makes a square at the left edge whose side is the inset height, and centers the
            // index number in it.
            outer.Width = outer.Height;
            e.Graphics.DrawString(_Index.ToString(), skinmanager.ROBOTO_MEDIUM_06, skinmanager.GetPrimaryTextBrush(), outer, _StringFormat);

            // The text band lies between the left square and the right icon square, each
            // ClientRectangle.Height wide. It is then shrunk by 4 pixels at top and bottom.
            outer.Width = ClientRectangle.Width - (ClientRectangle.Height * 2);
            outer.X = ClientRectangle.Left + ClientRectangle.Height;
            outer.Inflate(0, -4);
            e.Graphics.DrawString(text, skinmanager.ROBOTO_MEDIUM_06, skinmanager.GetPrimaryTextBrush(), outer, _StringFormat);

            Image image = _ScrapStatusIcon[(int)color];
            if (image != null)
            {
                // The icon square is placed at the right edge, full height, and inset by 4 pixels
                // on each side.
                outer.Y = ClientRectangle.Y;
                outer.X = ClientRectangle.Right - ClientRectangle.Height;
                outer.Width = outer.Height = ClientRectangle.Height;
                outer.Inflate(-4, -4);
                e.Graphics.DrawImage(image, outer);
            }
        }

        private Size GetPreferredSize()
        {
            return GetPreferredSize(new Size(0, 0));
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // If either dimension is zero, a fixed 32x16 default is returned. Otherwise the
            // proposed size is returned unchanged.
            if (proposedSize.Width == 0 || proposedSize.Height == 0)
            {
                return new Size(32, 16);
            }
            return proposedSize;
        }

        protected override void OnParentBackColorChanged(EventArgs e)
        {
            // OnPaint clears the control with the parent's color, so a change in the parent's
            // color needs a repaint.
            Invalidate();
            base.OnParentBackColorChanged(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Lets the control take a transparent BackColor and paint with double buffering.
            // ResizeRedraw is needed because every region in OnPaint is derived from the client
            // size.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Opaque, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ScrapEngineStatus";
            Size = new Size(422, 123);

            ResumeLayout(false);
        }
    }
}
