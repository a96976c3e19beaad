namespace VelneVex.UI.Windows
{
	partial class PopupBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupBox));
			this.LabelMessage = new MaterialSkin.Controls.MaterialLabel();
			this.ButtonYes = new MaterialSkin.Controls.MaterialFlatButton();
			this.ButtonNo = new MaterialSkin.Controls.MaterialFlatButton();
			this.ButtonOk = new MaterialSkin.Controls.MaterialFlatButton();
			this.PictureBoxAlertIcon = new MaterialSkin.Controls.MaterialPictureBox();
			((System.ComponentModel.ISupportInitialize)(this.PictureBoxAlertIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// LabelMessage
			// 
			resources.ApplyResources(this.LabelMessage, "LabelMessage");
			this.LabelMessage.Depth = 0;
			this.LabelMessage.MouseState = MaterialSkin.MouseState.HOVER;
			this.LabelMessage.Name = "LabelMessage";
			// 
			// ButtonYes
			// 
			resources.ApplyResources(this.ButtonYes, "ButtonYes");
			this.ButtonYes.Depth = 0;
			this.ButtonYes.Icon = null;
			this.ButtonYes.MouseState = MaterialSkin.MouseState.HOVER;
			this.ButtonYes.Name = "ButtonYes";
			this.ButtonYes.Primary = false;
			this.ButtonYes.UseVisualStyleBackColor = true;
			// 
			// ButtonNo
			// 
			resources.ApplyResources(this.ButtonNo, "ButtonNo");
			this.ButtonNo.Depth = 0;
			this.ButtonNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonNo.Icon = null;
			this.ButtonNo.MouseState = MaterialSkin.MouseState.HOVER;
			this.ButtonNo.Name = "ButtonNo";
			this.ButtonNo.Primary = false;
			this.ButtonNo.UseVisualStyleBackColor = true;
			// 
			// ButtonOk
			// 
			resources.ApplyResources(this.ButtonOk, "ButtonOk");
			this.ButtonOk.Depth = 0;
			this.ButtonOk.Icon = null;
			this.ButtonOk.MouseState = MaterialSkin.MouseState.HOVER;
			this.ButtonOk.Name = "ButtonOk";
			this.ButtonOk.Primary = false;
			this.ButtonOk.UseVisualStyleBackColor = true;
			// 
			// PictureBoxAlertIcon
			// 
			this.PictureBoxAlertIcon.BackColor = System.Drawing.Color.Transparent;
			this.PictureBoxAlertIcon.Colorized = true;
			this.PictureBoxAlertIcon.Depth = 0;
			this.PictureBoxAlertIcon.FadeTo = System.Windows.Forms.AnchorStyles.None;
			this.PictureBoxAlertIcon.FadeWidth = 0;
			this.PictureBoxAlertIcon.Image = global::VelneVex.Properties.Resources.alerterror;
			resources.ApplyResources(this.PictureBoxAlertIcon, "PictureBoxAlertIcon");
			this.PictureBoxAlertIcon.MouseState = MaterialSkin.MouseState.HOVER;
			this.PictureBoxAlertIcon.Name = "PictureBoxAlertIcon";
			this.PictureBoxAlertIcon.TabStop = false;
			// 
			// PopupBox
			// 
			this.AcceptButton = this.ButtonYes;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ButtonNo;
			this.ControlBox = false;
			this.Controls.Add(this.PictureBoxAlertIcon);
			this.Controls.Add(this.ButtonOk);
			this.Controls.Add(this.ButtonNo);
			this.Controls.Add(this.ButtonYes);
			this.Controls.Add(this.LabelMessage);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PopupBox";
			this.ShowInTaskbar = false;
			this.Sizable = false;
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.PictureBoxAlertIcon)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private MaterialSkin.Controls.MaterialLabel LabelMessage;
		private MaterialSkin.Controls.MaterialFlatButton ButtonYes;
		private MaterialSkin.Controls.MaterialFlatButton ButtonNo;
		private MaterialSkin.Controls.MaterialFlatButton ButtonOk;
		private MaterialSkin.Controls.MaterialPictureBox PictureBoxAlertIcon;
	}
}
