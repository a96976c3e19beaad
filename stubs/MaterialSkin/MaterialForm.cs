// Stand-in for the MaterialSkin fork (no registry here serves it): MaterialForm, a borderless form
// with a 64-px header (24-px status bar with minimise/close boxes, 40-px action bar with the title
// from Text), moved by dragging the header and, when Sizable, resized from its right/bottom edges.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MaterialSkin.Controls
{
    public class MaterialForm : Form
    {
        const int StatusBarHeight = 24;
        const int HeaderHeight = 64;
        const int BoxWidth = 32;
        const int EdgeSize = 6;

        bool _Moving;
        int _ResizeEdges;
        bool _EdgeCursorShown;
        int _HoverBox; // 0 none, 1 close, 2 minimise
        Point _DragStart;
        Rectangle _BoundsAtDragStart;

        public MaterialForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            Sizable = true;
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
            TextChanged += (sender, e) => Invalidate(new Rectangle(0, 0, ClientSize.Width, HeaderHeight));
        }

        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;

        public bool Sizable { get; set; }

        // The boxes follow ControlBox and MinimizeBox; the close box is the rightmost one.
        Rectangle CloseBox => ControlBox ? new Rectangle(ClientSize.Width - BoxWidth, 0, BoxWidth, StatusBarHeight) : Rectangle.Empty;
        /// <summary>
        /// No maximise box is drawn here, whatever MaximizeBox says, unlike MaterialSkin's
        /// MaterialForm, which shows one between the minimise and close boxes.
        /// </summary>
        Rectangle MinimizeBoxRect => ControlBox && MinimizeBox ? new Rectangle(ClientSize.Width - 2 * BoxWidth, 0, BoxWidth, StatusBarHeight) : Rectangle.Empty;

        // Resizing grips: 2 = right edge, 8 = bottom edge, 10 = bottom-right corner.
        int EdgesAt(Point p)
        {
            if (!Sizable || WindowState != FormWindowState.Normal)
            {
                return 0;
            }
            return (p.X >= ClientSize.Width - EdgeSize ? 2 : 0) | (p.Y >= ClientSize.Height - EdgeSize ? 8 : 0);
        }

        // Only touches Cursor near the edges, so a cursor the app sets is otherwise left alone.
        void ShowEdgeCursor(int edges)
        {
            if (edges != 0)
            {
                Cursor = edges == 2 ? Cursors.SizeWE : edges == 8 ? Cursors.SizeNS : Cursors.SizeNWSE;
                _EdgeCursorShown = true;
            }
            else if (_EdgeCursorShown)
            {
                Cursor = Cursors.Default;
                _EdgeCursorShown = false;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                _DragStart = Cursor.Position;
                _BoundsAtDragStart = Bounds;
                _ResizeEdges = EdgesAt(e.Location);
                _Moving = _ResizeEdges == 0 && e.Y < HeaderHeight && WindowState == FormWindowState.Normal
                    && !CloseBox.Contains(e.Location) && !MinimizeBoxRect.Contains(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int dx = Cursor.Position.X - _DragStart.X, dy = Cursor.Position.Y - _DragStart.Y;
            var r = _BoundsAtDragStart;
            if (_Moving)
            {
                Location = new Point(r.X + dx, r.Y + dy);
            }
            else if (_ResizeEdges != 0)
            {
                var min = new Size(Math.Max(MinimumSize.Width, 160), Math.Max(MinimumSize.Height, HeaderHeight + 16));
                Size = new Size((_ResizeEdges & 2) != 0 ? Math.Max(min.Width, r.Width + dx) : r.Width,
                    (_ResizeEdges & 8) != 0 ? Math.Max(min.Height, r.Height + dy) : r.Height);
            }
            else if (e.Button == MouseButtons.None)
            {
                ShowEdgeCursor(EdgesAt(e.Location));
                var hover = CloseBox.Contains(e.Location) ? 1 : MinimizeBoxRect.Contains(e.Location) ? 2 : 0;
                if (hover != _HoverBox)
                {
                    _HoverBox = hover;
                    Invalidate(new Rectangle(0, 0, ClientSize.Width, StatusBarHeight));
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var wasDragging = _Moving || _ResizeEdges != 0;
            _Moving = false;
            _ResizeEdges = 0;
            if (wasDragging || e.Button != MouseButtons.Left)
            {
                return;
            }
            if (CloseBox.Contains(e.Location))
            {
                Close();
            }
            else if (MinimizeBoxRect.Contains(e.Location))
            {
                WindowState = FormWindowState.Minimized;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ShowEdgeCursor(0);
            _HoverBox = 0;
            Invalidate(new Rectangle(0, 0, ClientSize.Width, StatusBarHeight));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var scheme = SkinManager.ColorScheme;
            var width = ClientSize.Width;
            SkinPaint.Fill(g, scheme.DarkPrimaryColor, new Rectangle(0, 0, width, StatusBarHeight));
            SkinPaint.Fill(g, scheme.PrimaryColor, new Rectangle(0, StatusBarHeight, width, HeaderHeight - StatusBarHeight));
            var titleRect = new Rectangle(16, StatusBarHeight, Math.Max(0, width - 32), HeaderHeight - StatusBarHeight);
            SkinPaint.Text(g, Text, SkinManager.ROBOTO_MEDIUM_12, scheme.TextColor, titleRect, StringAlignment.Near);

            if (_HoverBox != 0)
            {
                SkinPaint.Fill(g, Color.FromArgb(48, 255, 255, 255), _HoverBox == 1 ? CloseBox : MinimizeBoxRect);
            }
            using (var pen = new Pen(scheme.TextColor, 2))
            {
                int cx = CloseBox.X + BoxWidth / 2, cy = StatusBarHeight / 2;
                if (!CloseBox.IsEmpty)
                {
                    g.DrawLine(pen, cx - 5, cy - 5, cx + 5, cy + 5);
                    g.DrawLine(pen, cx - 5, cy + 5, cx + 5, cy - 5);
                }
                if (!MinimizeBoxRect.IsEmpty)
                {
                    g.DrawLine(pen, cx - BoxWidth - 5, cy + 4, cx - BoxWidth + 5, cy + 4);
                }
            }
        }
    }
}
