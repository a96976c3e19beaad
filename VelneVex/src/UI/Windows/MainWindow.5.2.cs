/*
 * Handles the main window's media editor, system list and some window events. Each media of the
 * selected system, held in _CurrentSelectedSystem, is shown as a button in PanelMediaInner, and
 * the code keeps that panel's control order equal to the order of Medias so one index can address
 * both. Most handlers return early while _ComponentRefreshing is set. Otherwise they change the
 * selected media or system, rebuild or reselect the matching buttons, and then call
 * _Manager.SaveConfiguration so the change is saved at once.
 */
using MaterialSkin;
using MaterialSkin.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.FrontEnds;
using JaltevanLibrary2.Scraping.Reporting;
using VelneVex.Components;
using VelneVex.Logging;
using VelneVex.Tooling;

namespace VelneVex.UI.Windows
{
	/// <summary>
	/// The main dit window.
	/// </summary>
	public sealed partial class MainWindow: MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
	{
		#region VelneVex

		private void ButtonMediaOutputFolder_Click(object sender, EventArgs e)
		{
			// Opens the dialog at the last used folder. Only on OK are the text field and the MRU
			// value updated, so cancelling leaves both unchanged.
			FolderBrowserMediaOutput.SelectedPath = _Manager.Configuration.MRU.MediaOutputFolder;
			if (FolderBrowserMediaOutput.ShowDialog() == DialogResult.OK)
			{
				EditMediaOutputFolder.Text = FolderBrowserMediaOutput.SelectedPath;
				_Manager.Configuration.MRU.MediaOutputFolder = FolderBrowserMediaOutput.SelectedPath;
			}
		}

		/// <summary>
		/// Collects every other media of the current system, compared by reference so that an
		/// equal-valued copy still counts as another media. FrontEndHelper uses that list with the
		/// front-end type, media type and image kind to pick a default folder. The result is
		/// written to both the media and the text field.
		/// </summary>
		void UpdateMediaFolder(Media media)
		{
			var list = new Collection<Media>();

			foreach (var other in _CurrentSelectedSystem.Medias)
				if (object.ReferenceEquals(media, other) == false)
					list.Add(other);

			EditMediaOutputFolder.Text = media.OutputFolder = FrontEndHelper.GetDefaultMediaFolder(_Manager.Configuration.FrontEnd.Type, media.Type, media.Image, list);
		}

		private void RollingButtonImageSelector_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
		{
			// The guard skips write-back while the components are being filled from the
			// configuration, so setting a control's value in code does not change the media or
			// save again.
			if (_ComponentRefreshing == true)
				return;

			var media = GetSelectedMedia();
			media.Image = (Media.ImageType)RollingButtonImageSelector.Selected;

			// A change of image kind can change the default output folder, so the folder is
			// recomputed before the buttons are refreshed.
			UpdateMediaFolder(media);
			UpdateSelectedMediaButtons();
			_Manager.SaveConfiguration();
		}

		private void RollingButtonInternalMixSelector_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
		{
			if (_ComponentRefreshing == true)
				return;

			var media = GetSelectedMedia();
			// Unlike image and type, the internal mix does not affect the output folder, so
			// UpdateMediaFolder is not called here.
			media.InternalMix = (Media.InternaMixType)RollingButtonInternalMixSelector.Selected;
			UpdateSelectedMediaButtons();
			_Manager.SaveConfiguration();
		}

		private void RollingButtonMediaTypeSelector_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
		{
			if (_ComponentRefreshing == true)
				return;

			var media = GetSelectedMedia();
			media.Type = (Media.MediaType)RollingButtonMediaTypeSelector.Selected;

			// A change of media type can also change the default folder, so it is recomputed as
			// for the image kind.
			UpdateMediaFolder(media);
			UpdateSelectedMediaButtons();
			_Manager.SaveConfiguration();
		}

		/// <summary>
		/// Returns true only when the text already holds nothing but digits. Otherwise it strips
		/// every other character, for example "12a4" becomes "124", puts the caret back at its old
		/// index and returns false, so the caller skips this call.
		/// </summary>
		bool FilterDigitOnlyText(MaterialSingleLineTextField textbox)
		{
			var position = textbox.SelectionStart;
			var intermediate = Regex.Replace(textbox.Text, "[^0-9]", "");

			if (intermediate == textbox.Text)
				return true;

			textbox.Text = intermediate;
			textbox.SelectionStart = position;

			return false;
		}

		private void EditResizeHeight_TextChanged(object sender, EventArgs e)
		{
			if (_ComponentRefreshing == true)
				return;

			// Empty text passes the filter but fails TryParse, as does a digit string too large
			// for an int, so neither case stores a value.
			if (FilterDigitOnlyText(EditResizeHeight) == true && int.TryParse(EditResizeHeight.Text, out var height))
			{
				GetSelectedMedia().ResizeHeightValue = height;
				_Manager.SaveConfiguration();
			}
		}

		private void EditResizeWidth_TextChanged(object sender, EventArgs e)
		{
			if (_ComponentRefreshing == true)
				return;

			if (FilterDigitOnlyText(EditResizeWidth) == true && int.TryParse(EditResizeWidth.Text, out var width))
			{
				GetSelectedMedia().ResizeWidthValue = width;
				_Manager.SaveConfiguration();
			}
		}

		private void ButtonUserProvidedMix_Click(object sender, EventArgs e)
		{
			var media = GetSelectedMedia();

			// Only the text field is set here. EditUserProvidedMix_TextChanged then stores the
			// path in the media and saves.
			OpenFileUserMix.FileName = media.LocalMixFile;

			if (OpenFileUserMix.ShowDialog() == DialogResult.OK)
				EditUserProvidedMix.Text = OpenFileUserMix.FileName;
		}

		private void EditUserProvidedMix_TextChanged(object sender, EventArgs e)
		{
			if (_ComponentRefreshing == true)
				return;

			GetSelectedMedia().LocalMixFile = EditUserProvidedMix.Text;
			UpdateSelectedMediaButtons();
			_Manager.SaveConfiguration();
		}

		private void ButtonCopyFromMain_Click(object sender, EventArgs e)
		{
			// A null result means nothing was chosen. Otherwise the picked medias are appended and
			// the buttons rebuilt so the panel matches the list again.
			var list = SystemListDialog.SelectMediaFromSystem(_Manager);

			if (list != null)
			{
				foreach (var media in list)
					_CurrentSelectedSystem.Medias.Add(media);

				_Manager.SaveConfiguration();
				BuildMediaButtons(_CurrentSelectedSystem);
			}
		}

		private void ButtonDeleteAll_Click(object sender, EventArgs e)
		{
			if (PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ButtonDeleteAll_Click_DeleteAllConfiguredMedia, Properties.Resources.MainWindow_ButtonDeleteAll_Click_ThisActionWillDeleteAllMediaConfigurationsRNRNAreYouSure, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				// Runs only after the user confirms with Yes. The rebuild that follows leaves the
				// media panel empty.
				_CurrentSelectedSystem.Medias.Clear();

				_Manager.SaveConfiguration();
				BuildMediaButtons(_CurrentSelectedSystem);
			}
		}

		private void ButtonDeleteMedia_Click(object sender, EventArgs e)
		{
			// This index is the selected media's position in the media panel. It is then used to
			// pick a button in PanelMediaInner.
			var buttonIndex = GetMediaIndex(GetSelectedMedia());

			// The media is removed by reference, and the rebuild then re-aligns the buttons with
			// the list. The saved index is clamped to the new last index: deleting the third of
			// three medias gives index 2, clamped to 1. When no media remains the index is -1, and
			// MediaButtonClick gets null instead.
			_CurrentSelectedSystem.Medias.Remove(GetSelectedMedia());
			BuildMediaButtons(_CurrentSelectedSystem);

			var maxIndex = _CurrentSelectedSystem.Medias.Count - 1;

			if (buttonIndex > maxIndex)
				buttonIndex = maxIndex;

			if (buttonIndex >= 0)
			{
				var button = PanelMediaInner.Controls[buttonIndex] as MaterialFlatFlipFlopButton;
				button.Pushed = true;
				MediaButtonClick(button, null);
			}
			else
				MediaButtonClick(null, null);

			_Manager.SaveConfiguration();
		}

		private void ButtonAddMedia_Click(object sender, EventArgs e)
		{
			// The new media is appended, so after the rebuild its button is the last control and
			// is selected.
			_CurrentSelectedSystem.Medias.Add(FrontEndHelper.GetNextDefaultMedia(_Manager.Configuration.FrontEnd.Type, _CurrentSelectedSystem.Medias));
			BuildMediaButtons(_CurrentSelectedSystem);

			var buttonIndex = _CurrentSelectedSystem.Medias.Count - 1;

			var button = PanelMediaInner.Controls[buttonIndex] as MaterialFlatFlipFlopButton;
			button.Pushed = true;
			MediaButtonClick(button, null);

			_Manager.SaveConfiguration();
		}

		/// <summary>
		/// Swaps two medias both in the list and in the panel. The Left values are exchanged so the
		/// buttons trade places on screen. The array slots are exchanged and re-added so each
		/// control index still matches its media index. Layout is suspended during this so the
		/// panel is laid out once, and the moved button, now at target, is then selected. For
		/// example, selected 2 and target 0 swap the first and third entries.
		/// </summary>
		void ExchangeMediaButton(int selected, int target)
		{
			var saved = _CurrentSelectedSystem.Medias[selected];
			_CurrentSelectedSystem.Medias[selected] = _CurrentSelectedSystem.Medias[target];
			_CurrentSelectedSystem.Medias[target] = saved;

			PanelMediaInner.SuspendLayout();

			var array = new Control[PanelMediaInner.Controls.Count];
			PanelMediaInner.Controls.CopyTo(array, 0);

			var left = array[selected].Left;
			array[selected].Left = array[target].Left;
			array[target].Left = left;

			var savedControl = array[selected];
			array[selected] = array[target];
			array[target] = savedControl;

			PanelMediaInner.Controls.Clear();
			PanelMediaInner.Controls.AddRange(array);

			PanelMediaInner.ResumeLayout();
			
			MediaButtonClick((MaterialFlatFlipFlopButton)array[target], null);
		}

		/// <summary>
		/// Moving to the far left is a swap with index 0, not a shift, so [A,B,C] with C selected
		/// becomes [C,B,A].
		/// </summary>
		private void ButtonMediaMoveToLeft_Click(object sender, EventArgs e)
		{
			var index = GetMediaIndex(GetSelectedMedia());
			ExchangeMediaButton(index, 0);
		}

		private void ButtonMediaMoveLeft_Click(object sender, EventArgs e)
		{
			var index = GetMediaIndex(GetSelectedMedia());
			ExchangeMediaButton(index, index - 1);
		}

		private void ButtonMediaMoveRight_Click(object sender, EventArgs e)
		{
			var index = GetMediaIndex(GetSelectedMedia());
			ExchangeMediaButton(index, index + 1);
		}

		private void ButtonMediaMoveToRight_Click(object sender, EventArgs e)
		{
			var index = GetMediaIndex(GetSelectedMedia());
			// Likewise a swap with the last control, which matches the last media because the two
			// orders are kept equal.
			ExchangeMediaButton(index, PanelMediaInner.Controls.Count - 1);
		}

		private void ButtonRefreshUserMix_Click(object sender, EventArgs e)
		{
			// Only user-provided medias get new thumbnails and titles, since their look depends on
			// a local file that can change outside the program.
			foreach (Control control in PanelMediaInner.Controls)
			{
				if (control is MaterialFlatFlipFlopButton button)
				{
					if (button.Tag is Media media)
						if (media.Type == Media.MediaType.UserProvided)
						{
							GetThumbnailFromMedia(media, out var image, out var title);
							button.Icon = image;
							button.Text = title;
						}
				}
			}
		}

		private void ButtonCycleMediaSamples_Click(object sender, EventArgs e)
		{
			var config = _Manager.Configuration;

			// Steps to the next sample set and wraps to zero. With 3 sample images, set 2 moves to
			// 3, which is reset to 0.
			if (++config.SampleSet >= _Manager.GetSampleImageCount())
				_Manager.Configuration.SampleSet = 0;

			_Manager.SaveConfiguration();

			// Every media button is redrawn, because each thumbnail depends on the current sample
			// set.
			foreach (Control control in PanelMediaInner.Controls)
			{
				if (control is MaterialFlatFlipFlopButton button)
				{
					if (button.Tag is Media media)
					{
						GetThumbnailFromMedia(media, out var image, out var title);
						button.Icon = image;
						button.Text = title;
					}
				}
			}
		}

		private void CheckBoxMediaEmptyOutputFolder_CheckedChanged(object sender, EventArgs e)
		{
			if (_ComponentRefreshing == true)
				return;

			GetSelectedMedia().EmptyOutputFolder = CheckBoxMediaEmptyOutputFolder.Checked;
			UpdateSelectedMediaButtons();
			_Manager.SaveConfiguration();
		}

		#endregion

		#region System button members

		/// <summary>
		/// Returns the first pushed button in control order, or null when none is pushed.
		/// </summary>
		MaterialFlatFlipFlopButton GetSelectedSystemButton()
		{
			foreach (var control in PanelSystemListInner.Controls)
				if (control is MaterialFlatFlipFlopButton button)
					if (button.Pushed)
						return button;

			return null;
		}

		int GetSelectedSystemButtonIndex()
		{
			// Searches from the last control back to the first and returns -1 when no button is
			// pushed.
			var index = PanelSystemListInner.Controls.Count;

			while (--index >= 0)
				if (PanelSystemListInner.Controls[index] is MaterialFlatFlipFlopButton button)
					if (button.Pushed)
						return index;

			return -1;
		}

		MaterialFlatFlipFlopButton MakeSystemButton(RetroSystem system, int x, int y, int width, int height)
		{
			// SystemId 0 is the all-systems entry. It gets the larger font, the system's name and
			// starts pushed. Other systems are labeled with the file name part of their
			// GamesAndRoms path, without extension.
			var font = system.SystemId == 0 ? SkinManager.ROBOTO_MEDIUM_10 : SkinManager.ROBOTO_MEDIUM_06;
			return new MaterialFlatFlipFlopButton { Left = x, Top = y, Width = width, Height = height, Icon = _Manager.GetBestWheel(system.SystemId), Text = system.SystemId == 0 ? _Manager.GetSystemName(system.SystemId) : Path.GetFileNameWithoutExtension(system.GamesAndRoms.Path), Pushed = system.SystemId == 0, Tag = system, Font = font };
		}

		MaterialFlatFlipFlopButton AddSystemButton(RetroSystem system)
		{
			var count = PanelSystemListInner.Controls.Count;

			int x, y, width, height;

			// The first button spans the full width at 110 pixels high.
			if (count == 0)
			{
				width = PanelSystemListOuter.Size.Width;
				height = 110;
				x = 0;
				y = 0;
			}
			else
			{
				// Later buttons fill two columns, 72 pixels high with 4-pixel gaps, starting at y
				// 114 below the first. For count 3 the grid slot is 2, giving column 0 and row 1,
				// so x is 0 and y is 76 + 114 = 190. AutoScrollPosition.Y is zero or negative when
				// scrolled, so adding it places the button correctly in the scrolled content.
				width = (PanelSystemListOuter.Size.Width / 2) - 2;
				height = 72;
				x = ((count-1) & 1) * (width + 4);
				y = ((count-1) >> 1) * (height + 4) + 114 + PanelSystemListInner.AutoScrollPosition.Y;
			}

			var button = MakeSystemButton(system, x, y, width, height);
			button.Click += ButtonSystemClick;

			PanelSystemListInner.Controls.Add(button);

			return button;
		}

		void InitializeSystemDisplay(Configuration configuration)
		{
			PanelSystemListInner.SuspendLayout();

			PanelSystemListInner.AutoScrollPosition = new Point(0, 0);

			PanelSystemListInner.Location = new Point(0, 0);
			// The inner panel is made wider than the outer one by the width of a vertical scroll
			// bar.
			PanelSystemListInner.Size = new Size(PanelSystemListOuter.Size.Width + SystemInformation.VerticalScrollBarWidth, PanelSystemListOuter.Size.Height);

			PanelSystemListInner.Controls.Clear();

			// The all-systems button is added first so it sits at index 0. Clicking it below makes
			// it the current system after each rebuild.
			var allButton = AddSystemButton(configuration.AllSystems);

			foreach (var system in configuration.Systems)
				AddSystemButton(system);

			PanelSystemListInner.ResumeLayout();

			ButtonSystemClick(allButton, null);

			ButtonRunWizard.Left = PanelSystemListOuter.Right - ButtonRunWizard.Width;
		}

		#endregion

		#region UI management

		void RefreshBottomSystem(int systemId)
		{
			PictureBoxPhoto.Image = _Manager.GetBestPhoto(systemId);
			LabelSystemName.Text = _Manager.GetSystemName(systemId);
		}

		void ButtonSystemClick(object sender, EventArgs e)
		{
			// The sender must be a system button whose Tag is a RetroSystem. Calling this with
			// null, as MediaButtonClick allows, is not handled here.
			var button = sender as MaterialFlatFlipFlopButton;

			var system = button.Tag as RetroSystem;
			_CurrentSelectedSystem = system;

			PanelSystemListInner.ScrollControlIntoView(button);

			// The all-systems entry cannot be removed, so the remove button is disabled for it.
			ButtonRemoveSystem.Enabled = system.SystemId != 0;

			RefreshBottomSystem(system.SystemId);

			// Refills every component from the newly selected system, which is why the other
			// handlers check _ComponentRefreshing.
			ConfigurationToComponents(RefreshType.All);
		}

		#endregion

		#region Events from components

		private void PictureBoxScreenscraper_Click(object sender, EventArgs e)
		{
			new Process{ StartInfo = { FileName = "https://www.screenscraper.fr" } }.Start();
		}

		private void PictureBoxJaltevanLogoTop_Click(object sender, EventArgs e)
		{
			new Process { StartInfo = { FileName = "https://www.product-home.example" } }.Start();
		}

		private void ButtonRunWizard_Click(object sender, EventArgs e)
		{
			if (PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ButtonRunWizard_Click_LaunchWizard, Properties.Resources.MainWindow_ButtonRunWizard_Click_RunningTheWizardOnceAgainWillOverwriteYourCurrentConfigurationRNRNAreYouSureRNRNIfYouChangeYourMindCancellingTheWizardWillKeepYourCurrentConfiguration, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				_Manager.RequestNewConfiguration();
				Close();
			}
		}

		private void ButtonRemoveSystem_Click(object sender, EventArgs e)
		{
			var button = GetSelectedSystemButton();
			var system = button.Tag as RetroSystem;

			if (PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ButtonRemoveSystem_Click_RemoveSystem, string.Format(Properties.Resources.MainWindow_ButtonRemoveSystem_Click_YouAreAboutToRemoveTheSystem0OnFolder, _Manager.GetSystemName(system.SystemId), system.GamesAndRoms.Path), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				// The index is taken before the rebuild, which recreates all buttons. Afterwards
				// the button at the same index is selected, or the last one if the index now lies
				// past the end.
				var index = GetSelectedSystemButtonIndex();

				_Manager.Configuration.Systems.Remove(button.Tag as RetroSystemOverride);

				InitializeSystemDisplay(_Manager.Configuration);

				button = (index < PanelSystemListInner.Controls.Count ? PanelSystemListInner.Controls[index] : PanelSystemListInner.Controls[PanelSystemListInner.Controls.Count - 1]) as MaterialFlatFlipFlopButton;
				button.Pushed = true;
				ButtonSystemClick(button, null);

				_Manager.SaveConfiguration();
			}
		}

		private void ButtonAddSystem_Click(object sender, EventArgs e)
		{
			var selection = SystemListDialog.SelectSupportedSystem(_Manager);

			if (selection != null)
			{
				foreach (var selected in selection)
				{
					var system = _Manager.CreateNewSystem(selected, null);

					// Each new system is appended and its button is pushed and clicked, so the
					// last chosen system ends up selected. The configuration is saved once, after
					// the loop.
					_Manager.Configuration.Systems.Add(system);

					var button = AddSystemButton(system);
					button.Pushed = true;
					ButtonSystemClick(button, null);
				}

				_Manager.SaveConfiguration();
			}
		}

		private void MainWindow_Resize(object sender, EventArgs e)
		{
			// Each inner scroll panel is widened by the scroll bar width, the same way as the
			// system list panel. With margin 0, the margin terms add nothing.
			const int margin = 0;

			var width1 = PanelScrollSourceOuter.Width - margin + SystemInformation.VerticalScrollBarWidth;
			PanelScrollSourceInner.Width = width1;
			PanelScrollGamelistInner.Width = PanelScrollGamelistOuter.Width - margin + SystemInformation.VerticalScrollBarWidth;

			var width2 = PanelScrollMetadataOuter.Width - margin * 2 + SystemInformation.VerticalScrollBarWidth;
			PanelScrollMetadataInner.Width = width2;

			var width3 = PanelScrollMediaOuter.Width - margin * 2 + SystemInformation.VerticalScrollBarWidth;
			PanelScrollMediaInner.Width = width3;

			var width4 = PanelScrollMiscOuter.Width - margin * 2 + SystemInformation.VerticalScrollBarWidth;
			PanelScrollMiscInner.Width = width4;
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The style objects are disposed only together with components, that is, only when
			// disposing and components is not null.
			if (disposing && (components != null))
			{
				_StyleError.Dispose();
				_StyleException.Dispose();
				_StyleInformation.Dispose();
				_StyleVerbose.Dispose();
				_StyleWarning.Dispose();
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
