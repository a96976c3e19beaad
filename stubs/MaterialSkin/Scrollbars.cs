// Stand-in for the MaterialSkin fork (no registry here serves it): the vertical and horizontal
// scrollbars that drive a linked auto-scroll panel (whose native bar the app hides by clipping).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MaterialSkin.Controls
{
    public class MaterialVerticalScrollbar : Control
    {
        readonly ScrollbarLogic _Logic;

        public MaterialVerticalScrollbar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Size = new Size(12, 100);
            _Logic = new ScrollbarLogic(this, true);
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }

        public Panel LinkedPanel
        {
            get => _Logic.Panel;
            set => _Logic.Panel = value;
        }
    }

    public class MaterialHorizontalScrollbar : Control
    {
        readonly ScrollbarLogic _Logic;

        public MaterialHorizontalScrollbar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Size = new Size(100, 12);
            _Logic = new ScrollbarLogic(this, false);
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }

        public Panel LinkedPanel
        {
            get => _Logic.Panel;
            set => _Logic.Panel = value;
        }
    }

    // Behaviour shared by both scrollbars (_Vertical picks the axis): paints a thumb from the
    // panel's scroll state, and a click or drag on the bar sets the panel's AutoScrollPosition.
    internal sealed class ScrollbarLogic
    {
        const int MinThumb = 20;

        readonly Control _Owner;
        readonly bool _Vertical;
        Panel _Panel;
        int _Grab = -1; // where the thumb is held while dragging, else -1
        (int, int, int) _PaintedState;

        public ScrollbarLogic(Control owner, bool vertical)
        {
            _Owner = owner;
            _Vertical = vertical;
            SkinPaint.TrackHover(owner);
            owner.Paint += (sender, e) => Paint(e.Graphics);
            owner.MouseDown += MouseDown;
            owner.MouseMove += (sender, e) =>
            {
                if (_Grab >= 0)
                {
                    MoveThumbTo((_Vertical ? e.Y : e.X) - _Grab);
                }
            };
            owner.MouseUp += (sender, e) =>
            {
                _Grab = -1;
                owner.Invalidate();
            };
        }

        public Panel Panel
        {
            get => _Panel;
            set
            {
                if (_Panel != null)
                {
                    _Panel.Scroll -= PanelChanged;
                    _Panel.MouseWheel -= PanelChanged;
                    _Panel.Layout -= PanelChanged;
                    _Panel.ControlAdded -= PanelChanged;
                    _Panel.ControlRemoved -= PanelChanged;
                    _Panel.Resize -= PanelChanged;
                    _Panel.Paint -= PanelChanged;
                }
                _Panel = value;
                if (value != null)
                {
                    value.Scroll += PanelChanged;
                    value.MouseWheel += PanelChanged;
                    value.Layout += PanelChanged;
                    value.ControlAdded += PanelChanged;
                    value.ControlRemoved += PanelChanged;
                    value.Resize += PanelChanged;
                    value.Paint += PanelChanged;
                }
                _Owner.Invalidate();
            }
        }

        // The panel's own repaint catches scrolls made from code (AutoScrollPosition,
        // ScrollControlIntoView), which raise no event; it only repaints the bar when they moved.
        void PanelChanged(object sender, EventArgs e)
        {
            if (!(e is PaintEventArgs) || State() != _PaintedState)
            {
                _Owner.Invalidate();
            }
        }

        // Content length, visible length and scroll offset along the axis.
        (int content, int visible, int offset) State()
        {
            if (_Panel == null)
            {
                return (0, 0, 0);
            }
            var display = _Panel.DisplayRectangle;
            return _Vertical
                ? (display.Height, _Panel.ClientSize.Height, -_Panel.AutoScrollPosition.Y)
                : (display.Width, _Panel.ClientSize.Width, -_Panel.AutoScrollPosition.X);
        }

        int TrackLength => _Vertical ? _Owner.Height : _Owner.Width;

        // Thumb start and length along the track; false when there is nothing to scroll.
        bool Thumb(out int start, out int length)
        {
            var (content, visible, offset) = State();
            start = 0;
            length = TrackLength;
            if (content <= visible || visible <= 0)
            {
                return false;
            }
            length = Math.Min(TrackLength, Math.Max(MinThumb, (int)((long)TrackLength * visible / content)));
            start = (int)((long)(TrackLength - length) * Math.Max(0, Math.Min(content - visible, offset)) / (content - visible));
            return true;
        }

        void Paint(Graphics g)
        {
            var skin = MaterialSkinManager.Instance;
            SkinPaint.Background(_Owner, g);
            _PaintedState = State();
            if (Thumb(out var start, out var length))
            {
                var across = _Vertical ? _Owner.Width : _Owner.Height;
                var inset = Math.Min(3, across / 4);
                var color = _Grab >= 0 ? skin.ColorScheme.LightPrimaryColor
                    : SkinPaint.Hovered(_Owner) ? skin.GetSecondaryTextColor() : skin.GetDisabledOrHintColor();
                SkinPaint.Fill(g, color, _Vertical
                    ? new Rectangle(inset, start, across - inset * 2, length)
                    : new Rectangle(start, inset, length, across - inset * 2));
            }
        }

        // A press on the thumb grabs it; elsewhere the thumb is centred on the mouse first.
        void MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && Thumb(out var start, out var length))
            {
                var p = _Vertical ? e.Y : e.X;
                _Grab = p >= start && p < start + length ? p - start : length / 2;
                MoveThumbTo(p - _Grab);
            }
        }

        void MoveThumbTo(int thumbStart)
        {
            var (content, visible, _) = State();
            if (Thumb(out _, out var length) && TrackLength > length)
            {
                var offset = (int)((long)(content - visible) * thumbStart / (TrackLength - length));
                offset = Math.Max(0, Math.Min(content - visible, offset));
                var current = _Panel.AutoScrollPosition;
                _Panel.AutoScrollPosition = _Vertical ? new Point(-current.X, offset) : new Point(offset, -current.Y);
                _Owner.Invalidate();
                _Owner.Update();
            }
        }
    }
}
