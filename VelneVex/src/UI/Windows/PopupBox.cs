#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MaterialSkin.Controls;
using JaltevanLibrary2.Imaging;
using VelneVex.Properties;

#endregion

namespace VelneVex.UI.Windows
{
    /// <summary>
    /// One modal form, created on first use and reused for every later call, so any state that is
    /// not reset carries over from the previous message.
    /// </summary>
    public class PopupBox : MaterialForm
    {
        #region Fields

        /// <summary>
        ///     The instance variable (a singleton).
        /// </summary>
        private static PopupBox _Instance;

        /// <summary>
        ///     The manager
        /// </summary>
        private static Manager _Manager;

        /// <summary>
        ///     The previous icon
        /// </summary>
        private static MessageBoxIcon _PreviousIcon;

        private IContainer components;
        private MaterialLabel LabelMessage;
        private MaterialFlatButton ButtonYes;
        private MaterialFlatButton ButtonNo;
        private MaterialFlatButton ButtonOk;
        private MaterialPictureBox PictureBoxAlertIcon;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PopupBox" /> class.
        ///     Constructor, initializes the form.
        /// </summary>
        /// <param name="manager">The manager.</param>
        private PopupBox(Manager manager)
        {
            InitializeComponent();
            // Registers the form with the theme so the skin's colours apply to it.
            manager.Configuration.Theme.AddForm(this);
            _Manager = manager;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Gets the instance of the popup box.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="title">Title msg.</param>
        /// <param name="message">The message to display.</param>
        /// <param name="buttons">Which buttons to show.</param>
        /// <param name="icon">Which icon to show.</param>
        /// <param name="textColor">Controls the first label color</param>
        /// <param name="isBold">Controls if the first label will be bold or not</param>
        /// <returns>The relevant dialog result.</returns>
        public static DialogResult ShowDialog(Manager manager, string title, string message,
            MessageBoxButtons buttons, MessageBoxIcon icon, Color textColor, bool isBold)
        {
            // The manager is only used when the instance is first created; the manager passed in
            // on later calls is ignored.
            if (_Instance == null)
                _Instance = new PopupBox(manager);

            return _Instance.ShowDialog(title, message, buttons, icon, textColor, isBold);
        }

        /// <summary>
        ///     Gets the instance of the popup box.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="title">Title msg.</param>
        /// <param name="message">The message to display.</param>
        /// <param name="buttons">Which buttons to show.</param>
        /// <param name="icon">Which icon to show.</param>
        /// <returns>The relevant dialog result.</returns>
        public static DialogResult ShowDialog(Manager manager, string title, string message,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (_Instance == null)
                _Instance = new PopupBox(manager);

            // Defaults to white, non-bold text.
            return _Instance.ShowDialog(title, message, buttons, icon, Color.White, false);
        }

        /// <summary>
        ///     Shows the dialog.
        /// </summary>
        /// <param name="title">Title msg.</param>
        /// <param name="message">The message.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="textColor">Text color for the first label, red if error.</param>
        /// <param name="isBold">Do we want to use a bold font style for the first label.</param>
        /// <returns>
        ///     Dialog Result
        /// </returns>
        private DialogResult ShowDialog(string title, string message, MessageBoxButtons buttons, MessageBoxIcon icon,
            Color textColor, bool isBold)
        {
            Text = title;
            // Turns the two-character sequence backslash-n into a real line break, so messages
            // with escaped newlines still wrap. A null message throws here.
            LabelMessage.Text = message.Replace("\\n", "\n");
            LabelMessage.ForeColor = textColor;
            //only change the font style if we have the bold var
            if (isBold)
                LabelMessage.Font = new Font(LabelMessage.Font, FontStyle.Bold);
            // The tinted image is only rebuilt when the icon type changes. Question and None leave
            // the previous image in place, so the icon from the last call still shows.
            if (icon != _PreviousIcon)
                switch (icon)
                {
                    case MessageBoxIcon.Error:
                        // Each alert type gets its own tint colour: red for error, yellow for
                        // warning, cyan for information.
                        PictureBoxAlertIcon.Image = BitmapEffects.FlattenBitmap(Resources.alerterror, Color.Red, 128u);
                        break;
                    case MessageBoxIcon.Warning:
                        PictureBoxAlertIcon.Image = BitmapEffects.FlattenBitmap(Resources.alertwarning, Color.Yellow, 128u);
                        break;
                    case MessageBoxIcon.Information:
                        PictureBoxAlertIcon.Image = BitmapEffects.FlattenBitmap(Resources.alertinfo, Color.Cyan, 128u);
                        break;
                    case MessageBoxIcon.Question:
                        break;
                    case MessageBoxIcon.None:
                        break;
                    default:
                        break;
                }

            // Remembered across calls so that repeating the same icon skips rebuilding the bitmap.
            _PreviousIcon = icon;

            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    ButtonNo.Visible = ButtonYes.Visible = false;
                    ButtonOk.Visible = true;
                    // With DialogResult set, clicking the button closes the modal form and returns
                    // that value.
                    ButtonOk.DialogResult = DialogResult.OK;
                    ButtonOk.Text = Resources.PopupBox_ShowDialog_OK;
                    break;
                case MessageBoxButtons.YesNo:
                    ButtonNo.Visible = ButtonYes.Visible = true;
                    ButtonOk.Visible = false;
                    // ButtonNo is the form's CancelButton and ButtonYes its AcceptButton, so
                    // Escape gives No and Enter gives Yes.
                    ButtonNo.Text = Resources.PopupBox_ShowDialog_NO; //No is more important then yes
                    ButtonYes.Text = Resources.PopupBox_ShowDialog_YES;
                    ButtonNo.DialogResult = DialogResult.No;
                    ButtonYes.DialogResult = DialogResult.Yes;
                    break;
                case MessageBoxButtons.OKCancel:
                    ButtonNo.Visible = ButtonYes.Visible = true;
                    ButtonOk.Visible = false;
                    // Cancel sits on the Escape button, as No does for Yes/No.
                    ButtonNo.Text = Resources.PopupBox_ShowDialog_CANCEL; //Abort is more important then ok
                    ButtonYes.Text = Resources.PopupBox_ShowDialog_OK;
                    ButtonNo.DialogResult = DialogResult.Cancel;
                    ButtonYes.DialogResult = DialogResult.OK;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    ButtonNo.Visible = ButtonYes.Visible = true;
                    ButtonOk.Visible = false;
                    // YesNoCancel stands for OK plus "visit website". Cancel means the user chose
                    // the website, and OK is returned otherwise.
                    ButtonNo.Text = Resources.PopupBox_VisitWebsite;
                    ButtonYes.Text = Resources.PopupBox_ShowDialog_OK;
                    ButtonNo.DialogResult = DialogResult.Cancel;
                    ButtonYes.DialogResult = DialogResult.OK;
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    break;
                case MessageBoxButtons.RetryCancel:
                    break;
            }

            // Blocks until a button closes the form, then returns its DialogResult.
            return ShowDialog();
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, not from a finalizer.
            if (disposing && components != null) components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(PopupBox));
            LabelMessage = new MaterialLabel();
            ButtonYes = new MaterialFlatButton();
            ButtonNo = new MaterialFlatButton();
            ButtonOk = new MaterialFlatButton();
            PictureBoxAlertIcon = new MaterialPictureBox();
            ((ISupportInitialize)PictureBoxAlertIcon).BeginInit();
            SuspendLayout();
            // 
            // LabelMessage
            // 
            resources.ApplyResources(LabelMessage, "LabelMessage");
            LabelMessage.Depth = 0;
            LabelMessage.MouseState = MaterialSkin.MouseState.HOVER;
            LabelMessage.Name = "LabelMessage";
            // 
            // ButtonYes
            // 
            resources.ApplyResources(ButtonYes, "ButtonYes");
            ButtonYes.Depth = 0;
            ButtonYes.Icon = null;
            ButtonYes.MouseState = MaterialSkin.MouseState.HOVER;
            ButtonYes.Name = "ButtonYes";
            ButtonYes.Primary = false;
            ButtonYes.UseVisualStyleBackColor = true;
            // 
            // ButtonNo
            // 
            resources.ApplyResources(ButtonNo, "ButtonNo");
            ButtonNo.Depth = 0;
            ButtonNo.DialogResult = DialogResult.Cancel;
            ButtonNo.Icon = null;
            ButtonNo.MouseState = MaterialSkin.MouseState.HOVER;
            ButtonNo.Name = "ButtonNo";
            ButtonNo.Primary = false;
            ButtonNo.UseVisualStyleBackColor = true;
            // 
            // ButtonOk
            // 
            resources.ApplyResources(ButtonOk, "ButtonOk");
            ButtonOk.Depth = 0;
            ButtonOk.Icon = null;
            ButtonOk.MouseState = MaterialSkin.MouseState.HOVER;
            ButtonOk.Name = "ButtonOk";
            ButtonOk.Primary = false;
            ButtonOk.UseVisualStyleBackColor = true;
            // 
            // PictureBoxAlertIcon
            // 
            PictureBoxAlertIcon.BackColor = Color.Transparent;
            PictureBoxAlertIcon.Colorized = true;
            PictureBoxAlertIcon.Depth = 0;
            PictureBoxAlertIcon.FadeTo = AnchorStyles.None;
            PictureBoxAlertIcon.FadeWidth = 0;
            PictureBoxAlertIcon.Image = Resources.alerterror;
            resources.ApplyResources(PictureBoxAlertIcon, "PictureBoxAlertIcon");
            PictureBoxAlertIcon.MouseState = MaterialSkin.MouseState.HOVER;
            PictureBoxAlertIcon.Name = "PictureBoxAlertIcon";
            PictureBoxAlertIcon.TabStop = false;
            // 
            // PopupBox
            // 
            AcceptButton = ButtonYes;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = ButtonNo;
            ControlBox = false;
            Controls.Add(PictureBoxAlertIcon);
            Controls.Add(ButtonOk);
            Controls.Add(ButtonNo);
            Controls.Add(ButtonYes);
            Controls.Add(LabelMessage);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PopupBox";
            ShowInTaskbar = false;
            Sizable = false;
            TopMost = true;
            ((ISupportInitialize)PictureBoxAlertIcon).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
