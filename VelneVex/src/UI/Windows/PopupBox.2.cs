/*
 * Shows a themed modal message box through one shared PopupBox form. The static ShowDialog creates
 * the form on first use and reuses it afterwards, so the manager passed on later calls is not
 * used. Each call sets the title and message, replaces the icon image only when the icon kind
 * differs from the previous call's, and shows or relabels the buttons before showing the form
 * modally.
 */
using JaltevanLibrary2.Imaging;
using System.Windows.Forms;

namespace VelneVex.UI.Windows
{
	public partial class PopupBox : MaterialSkin.Controls.MaterialForm
	{
		private static PopupBox _Instance = null;
		private static Manager _Manager;
		private static MessageBoxIcon _PreviousIcon = MessageBoxIcon.None;
		public static DialogResult ShowDialog(Manager manager, string title, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			if (_Instance == null) _Instance = new PopupBox(manager);
			return _Instance.ShowDialog(title, message, buttons, icon);
		}
		private PopupBox(Manager manager)
		{
			InitializeComponent();
			// The designer assigns an error image; clearing it here matches the initial
			// _PreviousIcon of None, so a first call with None leaves no image.
			PictureBoxAlertIcon.Image = null;
			manager.Configuration.Theme.AddForm(this);
			_Manager = manager;
		}

		private DialogResult ShowDialog(string title, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			Text = title;
			LabelMessage.Text = message;
			
			if (icon != _PreviousIcon)
			{
				switch (icon)
				{
					case MessageBoxIcon.Error:
						PictureBoxAlertIcon.Image = Properties.Resources.alerterror.FlattenBitmap(System.Drawing.Color.Red, 128);
						break;
					case MessageBoxIcon.Warning:
						PictureBoxAlertIcon.Image = Properties.Resources.alertwarning.FlattenBitmap(System.Drawing.Color.Yellow, 128);
						break;
					case MessageBoxIcon.Information:
						PictureBoxAlertIcon.Image = Properties.Resources.alertinfo.FlattenBitmap(System.Drawing.Color.Cyan, 128);
						break;
					case MessageBoxIcon.None:
						PictureBoxAlertIcon.Image = null;
						break;
					case MessageBoxIcon.Question:
						PictureBoxAlertIcon.Image = null;
						break;
					default:
						break;
				} 
				
				_PreviousIcon = icon;
			}

			// OK shows only ButtonOk. YesNo and OKCancel reuse ButtonYes and ButtonNo with new
			// texts and results. RetryCancel or any other value keeps whatever the previous call
			// set.
			switch (buttons)
			{
				case MessageBoxButtons.OK:
					ButtonNo.Visible = ButtonYes.Visible = false;
					ButtonOk.Visible = true;
					ButtonOk.DialogResult = DialogResult.OK;
					ButtonOk.Text = Properties.Resources.PopupBox_ShowDialog_OK;
					break;
				case MessageBoxButtons.YesNo:
					ButtonNo.Visible = ButtonYes.Visible = true;
					ButtonOk.Visible = false;
					ButtonNo.Text = Properties.Resources.PopupBox_ShowDialog_NO;
					ButtonYes.Text = Properties.Resources.PopupBox_ShowDialog_YES;
					ButtonNo.DialogResult = DialogResult.No;
					ButtonYes.DialogResult = DialogResult.Yes;
					break;
				case MessageBoxButtons.OKCancel:
					ButtonNo.Visible = ButtonYes.Visible = true;
					ButtonOk.Visible = false;
					ButtonNo.Text = Properties.Resources.PopupBox_ShowDialog_CANCEL;
					ButtonYes.Text = Properties.Resources.PopupBox_ShowDialog_OK;
					ButtonNo.DialogResult = DialogResult.Cancel;
					ButtonYes.DialogResult = DialogResult.OK;
					break;
				case MessageBoxButtons.RetryCancel:
					break;
				default:
					break;
			}
			
			// The base modal ShowDialog returns the DialogResult assigned above to the button that
			// closed the form.
			return ShowDialog();
		}
	}
}
