/*
 * Shows update progress to the user through IUpdateProgress. Calls from other threads are re-sent
 * to the UI thread through UIThreadCommunication. On the UI thread, NotifyUpdateState shows the
 * form on Start, retitles it for each step, closes it on Finish and resets the bar, while
 * NotifyProgression sets the bar value. The bar runs as a marquee until the first progression
 * switches it to continuous.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using MaterialSkin;
using MaterialSkin.Controls;

using JaltevanLibrary2.Configuration;
using VelneVex.Update;
using VelneVex.UI.Tools;
using System.IO;

namespace VelneVex.UI.Windows
{
	public sealed class Update : MaterialForm, IUpdateProgress
	{
		private Manager _Manager;

		private IContainer components;
		private MaterialProgressBar ProgressBar;

		public Update(Manager manager)
		{
			InitializeComponent();
			manager.Configuration.Theme.AddForm(this);
			this.ProgressBar.Style = ProgressBarStyle.Marquee;
			this.ProgressBar.Text = string.Empty;
			this._Manager = manager;
		}

		private string MakeTitle(string subtitile)
		{
			// The title prefix is the executing assembly's file name without extension, giving
			// titles such as "App - Installing update...".
			var apptitle = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
			return string.Format("{0} - {1}", apptitle, subtitile);
		}

		void IUpdateProgress.NotifyProgression(int progression)
		{
			if (this.InvokeRequired)
			{
				UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IUpdateProgress), "NotifyProgression", new object[] { progression });
			}
			else
			{
				// The first progress report ends the marquee; the style is not set back to marquee
				// afterwards.
				this.ProgressBar.Style = ProgressBarStyle.Continuous;
				this.ProgressBar.Value = progression;
				this.ProgressBar.Refresh();
			}
		}

		void IUpdateProgress.NotifyUpdateState(UpdateState state)
		{
			if (this.InvokeRequired)
			{
				UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IUpdateProgress), "NotifyUpdateState", new object[] { state });
				return;
			}

			switch (state)
			{
				case UpdateState.Start:
					this.Text = MakeTitle("New version available!");
					this.Show();
					this.BringToFront();
					break;
				case UpdateState.Download:
					this.Text = MakeTitle("New version available! Downloading...");
					break;
				case UpdateState.Install:
					this.Text = MakeTitle("Installing update...");
					break;
				case UpdateState.Verify:
					this.Text = MakeTitle("Verifying downloaded files...");
					break;
				case UpdateState.Finish:
					this.Close();
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(state));
			}

			// After each state change the bar restarts from 0.
			this.Refresh();
			ProgressBar.Value = 0;
			ProgressBar.Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Update));
			this.ProgressBar = new MaterialProgressBar();
			this.SuspendLayout();
			// 
			// ProgressBar
			// 
			this.ProgressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ProgressBar.Depth = 0;
			this.ProgressBar.Location = new Point(45, 84);
			this.ProgressBar.MouseState = MouseState.HOVER;
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Size = new Size(363, 8);
			this.ProgressBar.Step = 1;
			this.ProgressBar.Style = ProgressBarStyle.Marquee;
			this.ProgressBar.TabIndex = 0;
			this.ProgressBar.Text = null;
			// 
			// Update
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(453, 112);
			this.ControlBox = false;
			this.Controls.Add(this.ProgressBar);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "Update";
			this.Sizable = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Update";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
