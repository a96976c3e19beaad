/*
 * A WinForms control that paints the status of one numbered scraping slot. It draws a rounded
 * background, a progress bar sized by the current stage, the slot index on the left, Text in the
 * middle and a stage icon on the right. The stage icons live in a static array shared by every
 * instance, and UpdateIcons rebuilds that array only when the theme differs from the last one
 * built. Setting State, MediaProgressionIndex or MediaProgressionTotal invalidates the control, so
 * the next paint shows the new values.
 */
using MaterialSkin;
using JaltevanLibrary2.Imaging;
using VelneVex.UI.Tools;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VelneVex.UI.Components
{
    public partial class ScrapEngineStatus : UserControl
    {
        /// <summary>
        /// The numeric order matters: OnPaint sizes the progress bar as (int)state out of SaveAll+1
        /// steps, and it indexes the icon array by (int)state.
        /// </summary>
        public enum EngineState
        {
            Wait = 0,
            Start = 1,
            Hash = 2,
            WebRequest = 3,
            DownloadMedia = 4,
            SaveAll = 5,
            /// <summary>
            /// NotAvailable has no icon and draws only an outline. OnPaint also uses it whenever
            /// Text is null.
            /// </summary>
            NotAvailable = 6,
            /// <summary>
            /// Count is not a real state. It only sizes the icon array.
            /// </summary>
            Count = 7
        }

        public override string Text { get => base.Text; set => base.Text = value; }
        public EngineState State
        {
            get => _State;
            set
            {
                _State = value;
                this.Invalidate();
            }
        }
        public int MediaProgressionIndex
        {
            get => _MediaIndex;
            set
            {
                _MediaIndex = value;
                this.Invalidate();
            }
        }
        public int MediaProgressionTotal
        {
            get => _MediaTotal;
            set
            {
                _MediaTotal = value;
                this.Invalidate();
            }
        }

        public object SkinManager { get; private set; }

        public ScrapEngineStatus(int index, EngineState initialstate, MaterialSkinManager.Themes theme)
        {
            // This runs first so the shared icon array exists before any paint can index it.
            UpdateIcons(theme);
            _Index = index;
            _State = initialstate;
            InitializeComponent();
        }

        static StringFormat _StringFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.LineLimit };

        /// <summary>
        /// A cast sentinel that _CurrentTheme starts with. It is meant not to equal any real theme,
        /// so the first UpdateIcons call builds the icons.
        /// </summary>
        private static MaterialSkinManager.Themes GetInvalidThemeValue( ) => (MaterialSkinManager.Themes) 255;
        static MaterialSkinManager.Themes _CurrentTheme = GetInvalidThemeValue();
        public static void UpdateIcons( MaterialSkinManager.Themes theme )
        {
            // The cache is keyed on the theme only. A call with the same theme keeps the current
            // icons, even if the color scheme has changed since they were tinted.
            if (theme != _CurrentTheme)
            {
                // A new array replaces the old one. Each icon is flattened to the current scheme's
                // LightPrimaryColor.
                _ScrapStatusIcon = new Image[(int)EngineState.Count];
                _ScrapStatusIcon[(int)EngineState.Start] = BitmapEffects.FlattenBitmap(Properties.Resources.scrapstartgame, MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor);
                _ScrapStatusIcon[(int)EngineState.Wait] = BitmapEffects.FlattenBitmap(Properties.Resources.scrapwait, MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor);
                _ScrapStatusIcon[(int)EngineState.Hash] = BitmapEffects.FlattenBitmap(Properties.Resources.scraphashfiles, MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor);
                _ScrapStatusIcon[(int)EngineState.WebRequest] = BitmapEffects.FlattenBitmap(Properties.Resources.scraprequest, MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor);
                _ScrapStatusIcon[(int)EngineState.DownloadMedia] = BitmapEffects.FlattenBitmap(Properties.Resources.scrapdownloadmedia, MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor);
                _ScrapStatusIcon[(int)EngineState.SaveAll] = BitmapEffects.FlattenBitmap(Properties.Resources.scrapsaveall, MaterialSkinManager.Instance.ColorScheme.LightPrimaryColor);
                // A null entry makes OnPaint skip the icon for this state.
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
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            var skinmanager = MaterialSkinManager.Instance;

            var containerparent = Parent;
            // Transparent ancestors are skipped so the clear color is the first solid background
            // above this control. If there is none, the skin's application background is used.
            while (containerparent != null && containerparent.BackColor == Color.Transparent)
                containerparent = containerparent.Parent;

            e.Graphics.Clear(containerparent != null ? containerparent.BackColor : skinmanager.GetApplicationBackgroundColor());

            var r = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, ClientRectangle.Height);
            // The rectangle shrinks by one pixel on each side so the outline and fill stay inside
            // the client area.
            r.Inflate(-1, -1);

            var text = Text;
            // A null Text forces NotAvailable whatever _State holds.
            var state = (Text == null) ? EngineState.NotAvailable : _State;
            switch (state)
            {
                case EngineState.NotAvailable:
                    using (Pen p = new Pen(skinmanager.GetDisabledOrHintColor()))
                    {
                        e.Graphics.DrawRoundedRectangle(p, r, 4);
                    }
                    break;
                default:
                    using (Brush brush = new SolidBrush(DrawHelper.BlendColor(skinmanager.GetApplicationBackgroundColor(), skinmanager.GetDisabledOrHintColor(), 24)))
                    {
                        e.Graphics.FillRoundedRectangle(brush, r, 4);
                    }
                    break;
            }
            switch (state)
            {
                // The default branch covers Start through SaveAll. Wait and NotAvailable draw no
                // bar.
                default:
                    if (state == EngineState.DownloadMedia)
                    {
                        // The total is clamped to at least 1 so the division below can never be by
                        // zero.
                        var total = (_MediaTotal < 1) ? 1 : _MediaTotal;
                        // Media progress fills the step between DownloadMedia and SaveAll. For
                        // example, with Width 200, total 10 and index 5: 200*(4*10+5)/(6*10) =
                        // 150. Width is multiplied first so the integer division keeps precision.
                        r.Width = Width * ((int)state * total + _MediaIndex) / (((int)EngineState.SaveAll + 1)*total);
                    }
                    else
                    {
                        // For example, Hash on a 200-pixel control gives 200*2/6 = 66, and SaveAll
                        // gives 166.
                        r.Width = Width * (int)state / ((int)EngineState.SaveAll + 1);
                    }

                    using (var brush = new SolidBrush(DrawHelper.BlendColor(skinmanager.GetApplicationBackgroundColor(), skinmanager.GetDisabledOrHintColor(), 48)))
                    {
                        e.Graphics.FillRoundedRectangle(brush, r, 4);
                    }
                    break;
                case EngineState.Wait:
                case EngineState.NotAvailable:
                    break;
            }

            // A square as tall as the inner rectangle, at the left, holds the slot index.
            r.Width = r.Height;
            e.Graphics.DrawString(_Index.ToString(), skinmanager.ROBOTO_MEDIUM_06, skinmanager.GetPrimaryTextBrush(), r, _StringFormat);

            // The text band runs between the left square and a matching square on the right. It is
            // inset 4 pixels vertically.
            r.Width = ClientRectangle.Width - ClientRectangle.Height * 2;
            r.X = ClientRectangle.Left + ClientRectangle.Height;
            r.Inflate(0, -4);
            e.Graphics.DrawString(text, skinmanager.ROBOTO_MEDIUM_06, skinmanager.GetPrimaryTextBrush(), r, _StringFormat);

            var statusImage = _ScrapStatusIcon[(int)state];
            if (statusImage != null)
            {
                r.Y = ClientRectangle.Y;
                r.X = ClientRectangle.Right - ClientRectangle.Height;
                // The icon sits in a square at the right edge, inset 4 pixels on every side.
                r.Width = r.Height = ClientRectangle.Height;
                r.Inflate(-4, -4);
                e.Graphics.DrawImage(statusImage, r);
            }
        }

        Size GetPreferredSize()
        {
            return GetPreferredSize(new Size(0, 0));
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // A proposal with zero width or zero height gets a default size of 32x16. Any other
            // proposal is accepted as it is.
            if (proposedSize.Width == 0 || proposedSize.Height == 0)
            {
                return new Size(32, 16);
            }
            else
            {
                return proposedSize;
            }
        }

        protected override void OnParentBackColorChanged( System.EventArgs e )
        {
            this.Invalidate(); // Force redraw since MaterialDrawer is using Graphics.Clear ( low level )
            base.OnParentBackColorChanged(e);
        }

        protected override void OnCreateControl( )
        {
            base.OnCreateControl();

            // These styles are set once the control is created. SupportsTransparentBackColor
            // allows a Transparent BackColor, double buffering stops flicker, and
            // AllPaintingInWmPaint leaves all drawing to OnPaint, which clears the surface itself.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Opaque, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        EngineState _State;
        int _MediaIndex;
        int _MediaTotal;
        /// <summary>
        /// The slot number drawn on the left. Only the constructor sets it.
        /// </summary>
        int _Index;
    }
}
