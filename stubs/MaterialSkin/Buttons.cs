// Stand-in for the MaterialSkin fork (no registry here serves it): the button controls
// (flat, raised, flat image, flip-flop and rolling buttons). Each paints its Icon and Text with the
// skin colours and keeps no reference to an Icon it was given before (the app disposes those).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MaterialSkin.Controls
{
    public class MaterialFlatButton : Button
    {
        Image _Icon;

        public MaterialFlatButton()
        {
            DoubleBuffered = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            SkinPaint.TrackHover(this);
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public bool Primary { get; set; }

        public Image Icon
        {
            get => _Icon;
            set => SkinPaint.SetIcon(this, ref _Icon, value);
        }

        public override Size GetPreferredSize(Size proposedSize) => SkinPaint.ButtonSize(this, _Icon);

        protected override void OnPaint(PaintEventArgs e) => SkinPaint.FlatButton(e.Graphics, this, _Icon, Primary, false);
    }

    public class MaterialRaisedButton : Button
    {
        Image _Icon;

        public MaterialRaisedButton()
        {
            DoubleBuffered = true;
            SkinPaint.TrackHover(this);
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public bool Primary { get; set; }

        public Image Icon
        {
            get => _Icon;
            set => SkinPaint.SetIcon(this, ref _Icon, value);
        }

        // A filled block: the scheme's primary colour (a grey blend when not Primary), lighter on hover.
        protected override void OnPaint(PaintEventArgs e)
        {
            var skin = MaterialSkinManager.Instance;
            var background = SkinPaint.OpaqueBackColor(Parent);
            var fill = !Enabled ? DrawHelper.BlendColor(background, skin.GetDisabledOrHintColor(), 48)
                : Primary ? skin.ColorScheme.PrimaryColor : DrawHelper.BlendColor(background, skin.GetDisabledOrHintColor(), 96);
            e.Graphics.Clear(SkinPaint.Hovered(this) ? DrawHelper.BlendColor(fill, Color.White, 32) : fill);
            var color = Enabled ? skin.ColorScheme.TextColor : skin.GetDisabledOrHintColor();
            SkinPaint.Content(e.Graphics, this, _Icon, color, Rectangle.Inflate(ClientRectangle, -4, -2));
        }
    }

    public class MaterialFlatImageButton : Button
    {
        Image _Icon;

        public MaterialFlatImageButton()
        {
            DoubleBuffered = true;
            SkinPaint.TrackHover(this);
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public bool Primary { get; set; }

        public Image Icon
        {
            get => _Icon;
            set => SkinPaint.SetIcon(this, ref _Icon, value);
        }

        // Only the icon is drawn, over the parent colour, with a shade while hovered.
        protected override void OnPaint(PaintEventArgs e)
        {
            SkinPaint.Background(this, e.Graphics);
            if (SkinPaint.Hovered(this))
            {
                SkinPaint.Fill(e.Graphics, MaterialSkinManager.Instance.GetDisabledOrHintColor(), ClientRectangle);
            }
            SkinPaint.Image(e.Graphics, _Icon, SkinPaint.Fit(_Icon, ClientRectangle));
        }
    }

    public class MaterialFlatFlipFlopButton : Button
    {
        Image _Icon;
        bool _Pushed;

        public MaterialFlatFlipFlopButton()
        {
            DoubleBuffered = true;
            MutualExclusive = true;
            SkinPaint.TrackHover(this);
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public bool Primary { get; set; }

        // Single selection in the group when true: a click on a pushed button keeps it pushed.
        public bool MutualExclusive { get; set; }

        // When set, the group is every flip-flop below this control; otherwise the siblings.
        public Control TopWrappingControl { get; set; }

        public Image Icon
        {
            get => _Icon;
            set => SkinPaint.SetIcon(this, ref _Icon, value);
        }

        // Never raises Click. Setting true un-pushes the rest of the group when exclusive.
        public bool Pushed
        {
            get => _Pushed;
            set
            {
                _Pushed = value;
                if (value && MutualExclusive)
                {
                    var top = TopWrappingControl;
                    UnpushOthers(top != null ? top.Controls : Parent?.Controls, top != null);
                }
                Invalidate();
            }
        }

        void UnpushOthers(Control.ControlCollection controls, bool recursive)
        {
            if (controls == null)
            {
                return; // no parent yet
            }
            foreach (Control c in controls)
            {
                if (c is MaterialFlatFlipFlopButton other && other != this && other._Pushed)
                {
                    other._Pushed = false;
                    other.Invalidate();
                }
                if (recursive)
                {
                    UnpushOthers(c.Controls, true);
                }
            }
        }

        // The state changes before the Click handlers run: they read Pushed at once.
        protected override void OnClick(EventArgs e)
        {
            Pushed = MutualExclusive || !_Pushed;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e) => SkinPaint.FlatButton(e.Graphics, this, _Icon, Primary, _Pushed);
    }

    public class MaterialRollingButton : Button
    {
        Image _Icon;
        string[] _Items = new string[0];
        int _Selected;

        public MaterialRollingButton()
        {
            DoubleBuffered = true;
            SkinPaint.TrackHover(this);
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public bool Primary { get; set; }

        public Image Icon
        {
            get => _Icon;
            set => SkinPaint.SetIcon(this, ref _Icon, value);
        }

        public class ItemSelectedArgs : EventArgs
        {
            internal ItemSelectedArgs(int selected)
            {
                Selected = selected;
            }

            public int Selected { get; }
        }

        public delegate void ItemSelectedHandler(object sender, ItemSelectedArgs e);

        public event ItemSelectedHandler OnSelectionChanged;

        // Never null; the caption shows Items[Selected] when Selected is in range.
        public string[] Items
        {
            get => _Items;
            set
            {
                _Items = value ?? new string[0];
                UpdateText();
            }
        }

        // Out-of-range values are kept (the caption stays); every change raises OnSelectionChanged.
        public int Selected
        {
            get => _Selected;
            set
            {
                if (_Selected != value)
                {
                    _Selected = value;
                    UpdateText();
                    OnSelectionChanged?.Invoke(this, new ItemSelectedArgs(value));
                }
            }
        }

        public void Next() => Roll(1);

        public void Previous() => Roll(-1);

        // Wraps at both ends; from an out-of-range value Next goes to the first item and Previous
        // to the last. Without items nothing happens.
        void Roll(int step)
        {
            var count = _Items.Length;
            if (count > 0)
            {
                var current = _Selected >= 0 && _Selected < count ? _Selected : (step > 0 ? -1 : count);
                Selected = ((current + step) % count + count) % count;
            }
        }

        void UpdateText()
        {
            if (_Selected >= 0 && _Selected < _Items.Length)
            {
                base.Text = _Items[_Selected];
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e) => SkinPaint.FlatButton(e.Graphics, this, _Icon, Primary, false);
    }
}
