/*
 * Event handlers for the main window's media tab and its system list. Media edit handlers return
 * early while _ComponentRefreshing is set, so values written into controls by
 * ConfigurationToComponents are not written back. Otherwise they change the Media that
 * GetSelectedMedia finds as the Tag of the pushed button in PanelMediaInner, and then save the
 * configuration. The buttons in PanelMediaInner are kept in the same order as
 * _CurrentSelectedSystem.Medias, so one index addresses both; adding, deleting and moving media
 * keep this order. The system list puts the SystemId 0 entry first and one button per configured
 * system after it; clicking a button sets _CurrentSelectedSystem and refreshes every component
 * from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MaterialSkin;
using MaterialSkin.Controls;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.FrontEnds;
using JaltevanLibrary2.Scraping.Reporting;
using JaltevanLibrary2.ScreenScraper;
using VelneVex.Logging;
using VelneVex.Properties;
using VelneVex.Tooling;
// ReSharper disable EventExceptionNotDocumented

namespace VelneVex.UI.Windows;

public sealed partial class MainWindow :
    MaterialForm, IStringLogger, IGlobalReporting, IGameReporting, IAccurateTimerCallback
{
    private void RaisedButtonClearGameInformationCache_Click(object sender, EventArgs e)
    {
        // The flag keeps a second clear from starting while one is still running; the two booleans
        // choose the cache, and this handler sets only the first.
        if (_CacheCleaningInProgress == false)
            ClearCache(true, false);
    }

    private void RaisedButtonClearMediaCache_Click(object sender, EventArgs e)
    {
        if (_CacheCleaningInProgress == false)
            ClearCache(false, true);
    }

    private void RaisedButtonResetConfig_Click(object sender, EventArgs e)
    {
        // SystemId 0 is the all-systems entry that InitializeSystemDisplay adds first, so
        // resetting from it resets every configured system after one confirmation.
        if (_CurrentSelectedSystem.SystemId == 0)
        {
            if (PopupBox.ShowDialog(
                    _Manager,
                    Resources.MainWindow_RaisedButtonResetConfig_Click_ResetConfigurations,
                    Resources
                        .MainWindow_RaisedButtonResetConfig_Click_WarningThisWillResetALLConfigurationsOfALLSystemsAndYouWillLooseALLCustomSettingsRNRNAreYouSureYouWantToContinue,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning)
                == DialogResult.OK)
            {
                // Each system is reset with a split built from its own primary and secondary ids
                // and its own games folder.
                foreach (var system in _Manager.Configuration.Systems)
                    _Manager.ResetSystem(system,
                        new ConfigurationHelper.SystemSplit(system.SystemId, system.SecondarySystemIds),
                        system.GamesAndRoms.Path);

                // The configuration is saved once after the loop, and then every tab is refreshed
                // so no control still shows a value from before the reset.
                _Manager.SaveConfiguration();
                ConfigurationToComponents(RefreshType.All);
            }
        }
        else
        {
            if (PopupBox.ShowDialog(
                    _Manager,
                    Resources.MainWindow_RaisedButtonResetConfig_Click_ResetConfiguration,
                    Resources
                        .MainWindow_RaisedButtonResetConfig_Click_WarningThisWillResetALLConfigurationsOfTheCurrentSystemAndYouWillLooseALLCustomSettingsRNRNAreYouSureYouWantToContinue,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning)
                == DialogResult.OK)
            {
                // Any selected system other than the id-0 entry must be a RetroSystemOverride
                // here, or the cast throws InvalidCastException.
                _Manager.ResetSystem((RetroSystemOverride)_CurrentSelectedSystem,
                    new ConfigurationHelper.SystemSplit(_CurrentSelectedSystem.SystemId, _CurrentSelectedSystem.SecondarySystemIds),
                    _CurrentSelectedSystem.GamesAndRoms.Path);
                _Manager.SaveConfiguration();
                ConfigurationToComponents(RefreshType.All);
            }
        }
    }

    /// <summary>
    /// Returns the Tag of the first pushed button in panel order, or null when no media button is
    /// pushed, for example when the system has no media.
    /// </summary>
    private Media GetSelectedMedia()
    {
        foreach (Control btn in PanelMediaInner.Controls)
            if (btn is MaterialFlatFlipFlopButton { Pushed: true })
                return (Media)btn.Tag;

        return null;
    }

    private void CheckBoxSpecificConfiguration_CheckedChanged(object sender, EventArgs e)
    {
        // While components are being refreshed, the checkbox state comes from the configuration,
        // so it must not be turned back into an override.
        if (_ComponentRefreshing)
            return;

        // Only override systems can hold system-specific media settings; after the flag changes,
        // the media tab is refilled before saving so it shows either the specific or the inherited
        // list.
        if (_CurrentSelectedSystem is RetroSystemOverride system)
            SetOverride(system, RetroSystemOverride.Overrides.Media, CheckBoxMediaSpecificConfig.Checked);

        ConfigurationToComponents(RefreshType.Media);
        _Manager.SaveConfiguration();
    }

    private void ButtonMediaTypeRight_Click(object sender, EventArgs e)
    {
        RollingButtonMediaTypeSelector.Next();
        // The subtype choices depend on the media type, so they are rebuilt for the selected media
        // after every type step.
        FillMediaSubType(GetSelectedMedia());
    }

    private void ButtonMediaTypeLeft_Click(object sender, EventArgs e)
    {
        RollingButtonMediaTypeSelector.Previous();
        FillMediaSubType(GetSelectedMedia());
    }

    private void ButtonInternalMixSelectorInc_Click(object sender, EventArgs e)
    {
        RollingButtonInternalMixSelector.Next();
    }

    private void ButtonInternalMixSelectorDec_Click(object sender, EventArgs e)
    {
        RollingButtonInternalMixSelector.Previous();
    }

    private void ButtonImageSelectorInc_Click(object sender, EventArgs e)
    {
        RollingButtonImageSelector.Next();
    }

    private void ButtonImageSelectorDec_Click(object sender, EventArgs e)
    {
        RollingButtonImageSelector.Previous();
    }

    private void MediaButtonClick(object sender, EventArgs e)
    {
        var ctrl = (MaterialFlatFlipFlopButton)sender;
        PanelMediaInner.ScrollControlIntoView(ctrl);

        // ctrl may be null when called from ButtonDeleteMedia with no media left; the
        // null-conditional then passes null on to FillMediaEditor.
        FillMediaEditor((Media)ctrl?.Tag);
    }

    /// <summary>
    /// Finds the pushed button by scanning from the last control down, then moves one step with
    /// wrap-around; nothing happens when no button is pushed. Every control in the panel is assumed
    /// to be a MaterialFlatFlipFlopButton.
    /// </summary>
    private void SelectNextMediaButton(bool forward)
    {
        var count = PanelMediaInner.Controls.Count;

        var index = count;
        while (--index >= 0)
            if (((MaterialFlatFlipFlopButton)PanelMediaInner.Controls[index]).Pushed)
            {
                // C# remainder keeps the sign, so stepping back from index 0 gives -1 and is
                // wrapped by hand; with 4 buttons, forward from 3 gives 4 % 4 = 0 and backward
                // from 0 gives 3.
                var target = (index + (forward ? 1 : -1)) % count;
                if (target < 0)
                    target = count - 1;

                var button = (MaterialFlatFlipFlopButton)PanelMediaInner.Controls[target];
                button.Select();
                button.Pushed = true;
                // Select and setting Pushed do not go through the click handler, so
                // MediaButtonClick is called directly to scroll to the new button and load its
                // media into the editor.
                MediaButtonClick(button, null);
                break;
            }
    }

    private void ButtonMediaRight_Click(object sender, EventArgs e)
    {
        SelectNextMediaButton(true);
    }

    private void ButtonMediaLeft_Click(object sender, EventArgs e)
    {
        SelectNextMediaButton(false);
    }

    private void CheckBoxOptimizeMediaStorage_CheckedChanged(object sender, EventArgs e)
    {
        if (_ComponentRefreshing)
            return;

        GetSelectedMedia().Optimize = CheckBoxOptimizeMediaStorage.Checked;
        _Manager.SaveConfiguration();
    }

    private void RadioButtonNodeLink_CheckedChanged(object sender, EventArgs e)
    {
        if (_ComponentRefreshing)
            return;

        var media = GetSelectedMedia();

        // FillLinkToNode redraws the controls that depend on the link choice before the change is
        // saved.
        media.LinkToNode = true;
        FillLinkToNode(media);

        _Manager.SaveConfiguration();
    }

    private void RadioButtonNoLink_CheckedChanged(object sender, EventArgs e)
    {
        if (_ComponentRefreshing)
            return;

        var media = GetSelectedMedia();

        media.LinkToNode = false;
        FillLinkToNode(media);

        _Manager.SaveConfiguration();
    }

    private void CheckBoxKeepImageRatio_CheckedChanged(object sender, EventArgs e)
    {
        if (_ComponentRefreshing)
            return;

        GetSelectedMedia().KeepRatio = CheckBoxKeepImageRatio.Checked;
        _Manager.SaveConfiguration();
    }

    private void CheckBoxResizeHeight_CheckedChanged(object sender, EventArgs e)
    {
        if (_ComponentRefreshing)
            return;

        var media = GetSelectedMedia();

        // The editor is refilled after the flag changes so the controls tied to resizing match it.
        media.ResizeHeight = CheckBoxResizeHeight.Checked;
        FillMediaEditor(media);

        _Manager.SaveConfiguration();
    }

    private void CheckBoxResizeWidth_CheckedChanged(object sender, EventArgs e)
    {
        if (_ComponentRefreshing)
            return;

        var media = GetSelectedMedia();

        media.ResizeWidth = CheckBoxResizeWidth.Checked;
        FillMediaEditor(media);

        _Manager.SaveConfiguration();
    }

    private void EditMediaOutputFolder_TextChanged(object sender, EventArgs e)
    {
        if (_ComponentRefreshing)
            return;

        GetSelectedMedia().OutputFolder = EditMediaOutputFolder.Text;
        _Manager.SaveConfiguration();
    }

    private void ButtonMediaOutputFolder_Click(object sender, EventArgs e)
    {
        // The dialog opens at the most recently used output folder. On OK, setting the text box
        // raises EditMediaOutputFolder_TextChanged, which stores the path in the selected media
        // and saves.
        FolderBrowserMediaOutput.SelectedPath = _Manager.Configuration.MRU.MediaOutputFolder;

        if (FolderBrowserMediaOutput.ShowDialog() == DialogResult.OK)
        {
            EditMediaOutputFolder.Text = FolderBrowserMediaOutput.SelectedPath;
            _Manager.Configuration.MRU.MediaOutputFolder = FolderBrowserMediaOutput.SelectedPath;
        }
    }

    /// <summary>
    /// Works out a default output folder for the media from the front end type, the media type and
    /// the image kind, excluding the media itself from the list of others it passes in. The result
    /// goes into both the media and the text box.
    /// </summary>
    private void UpdateMediaFolder(Media media)
    {
        // Reference comparison is used, so a media is left out only when it is this exact
        // instance, even if another entry holds equal values.
        var others = new Collection<Media>();

        foreach (var m in _CurrentSelectedSystem.Medias)
            if (media != m)
                others.Add(m);

        EditMediaOutputFolder.Text = media.OutputFolder = FrontEndHelper.GetDefaultMediaFolder(
            _Manager.Configuration.FrontEnd.Type, media.Type, media.Image, others);
    }

    private void RollingButtonImageSelector_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
    {
        if (_ComponentRefreshing)
            return;

        var media = GetSelectedMedia();

        // The rolling button's selection is cast straight to the enum, so its items must follow
        // the enum's order.
        media.Image = (Media.ImageType)RollingButtonImageSelector.Selected;
        // A new image kind can change the default folder, so the folder is worked out again before
        // the buttons are redrawn.
        UpdateMediaFolder(media);

        UpdateSelectedMediaButtons();

        _Manager.SaveConfiguration();
    }

    private void RollingButtonInternalMixSelector_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
    {
        if (_ComponentRefreshing)
            return;

        // The button labels and icons are redrawn because they show the media's settings.
        GetSelectedMedia().InternalMix = (Media.InternaMixType)RollingButtonInternalMixSelector.Selected;

        UpdateSelectedMediaButtons();

        _Manager.SaveConfiguration();
    }

    private void RollingButtonMediaTypeSelector_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
    {
        if (_ComponentRefreshing)
            return;

        var media = GetSelectedMedia();
        media.Type = (Media.MediaType)RollingButtonMediaTypeSelector.Selected;
        // As with the image kind, a new media type gets a new default output folder.
        UpdateMediaFolder(media);

        UpdateSelectedMediaButtons();

        _Manager.SaveConfiguration();
    }

    /// <summary>
    /// Removes every non-digit from the field and returns true only when nothing was removed. When
    /// text changes, setting it raises TextChanged again and the cleaned text is handled on that
    /// pass; this pass returns false so it does not store anything. For example, "1a2" becomes "12"
    /// and returns false, and the caret goes back to its old position.
    /// </summary>
    private bool FilterDigitOnlyText(MaterialSingleLineTextField textbox)
    {
        var start = textbox.SelectionStart;
        var text = Regex.Replace(textbox.Text, "[^0-9]", "");
        if (text == textbox.Text)
            return true;

        textbox.Text = text;
        textbox.SelectionStart = start;
        return false;
    }

    private void EditResizeHeight_TextChanged(object sender, EventArgs e)
    {
        if (_ComponentRefreshing)
            return;

        // TryParse fails on an empty field or on digits beyond the int range, such as
        // "99999999999"; in either case the stored value stays as it was and nothing is saved.
        if (FilterDigitOnlyText(EditResizeHeight) && int.TryParse(EditResizeHeight.Text, out var height))
        {
            GetSelectedMedia().ResizeHeightValue = height;
            _Manager.SaveConfiguration();
        }
    }

    private void EditResizeWidth_TextChanged(object sender, EventArgs e)
    {
        if (_ComponentRefreshing)
            return;

        if (FilterDigitOnlyText(EditResizeWidth) && int.TryParse(EditResizeWidth.Text, out var width))
        {
            GetSelectedMedia().ResizeWidthValue = width;
            _Manager.SaveConfiguration();
        }
    }

    private void ButtonUserProvidedMix_Click(object sender, EventArgs e)
    {
        var media = GetSelectedMedia();

        // The dialog opens at the current mix file. On OK, setting the text box goes through
        // EditUserProvidedMix_TextChanged, which stores the file and saves.
        OpenFileUserMix.FileName = media.LocalMixFile;

        if (OpenFileUserMix.ShowDialog() == DialogResult.OK)
            EditUserProvidedMix.Text = OpenFileUserMix.FileName;
    }

    private void EditUserProvidedMix_TextChanged(object sender, EventArgs e)
    {
        if (_ComponentRefreshing)
            return;

        GetSelectedMedia().LocalMixFile = EditUserProvidedMix.Text;

        UpdateSelectedMediaButtons();

        _Manager.SaveConfiguration();
    }

    private void ButtonCopyFromMain_Click(object sender, EventArgs e)
    {
        var selection = SystemListDialog.SelectMediaFromSystem(_Manager);
        // A null selection means the dialog was cancelled. Each selected media is appended to the
        // current system, and the buttons are rebuilt so their order matches the list.
        if (selection != null)
        {
            foreach (var media in selection)
                _CurrentSelectedSystem.Medias.Add(media);

            _Manager.SaveConfiguration();

            BuildMediaButtons(_CurrentSelectedSystem);
        }
    }

    private void ButtonDeleteAll_Click(object sender, EventArgs e)
    {
        if (
            PopupBox.ShowDialog(
                _Manager,
                Resources.MainWindow_ButtonDeleteAll_Click_DeleteAllConfiguredMedia,
                Resources.MainWindow_ButtonDeleteAll_Click_ThisActionWillDeleteAllMediaConfigurationsRNRNAreYouSure,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning)
            == DialogResult.Yes)
        {
            _CurrentSelectedSystem.Medias.Clear();
            _Manager.SaveConfiguration();

            BuildMediaButtons(_CurrentSelectedSystem);
        }
    }

    private void ButtonDeleteMedia_Click(object sender, EventArgs e)
    {
        // The index is read before the removal because GetSelectedMedia can no longer find the
        // media once the buttons are rebuilt.
        var selectedIndex = GetMediaIndex(GetSelectedMedia());

        _CurrentSelectedSystem.Medias.Remove(GetSelectedMedia());
        BuildMediaButtons(_CurrentSelectedSystem);

        // The selection stays at the same position, or moves to the new last media. For example,
        // deleting index 2 of 3 leaves newIndex 1, so index 1 is selected; deleting the only media
        // leaves -1 and takes the else branch.
        var newIndex = _CurrentSelectedSystem.Medias.Count - 1;

        if (selectedIndex > newIndex)
            selectedIndex = newIndex;

        if (selectedIndex >= 0)
        {
            var cbtn = (MaterialFlatFlipFlopButton)PanelMediaInner.Controls[selectedIndex];
            cbtn.Pushed = true;
            MediaButtonClick(cbtn, null);
        }
        else
        {
            MediaButtonClick(null, null);
        }

        _Manager.SaveConfiguration();
    }

    private void ButtonAddMedia_Click(object sender, EventArgs e)
    {
        // GetNextDefaultMedia picks the new media from the ones already configured; the media is
        // appended, so its button is the last control after the rebuild.
        _CurrentSelectedSystem.Medias.Add(FrontEndHelper.GetNextDefaultMedia(
            _Manager.Configuration.FrontEnd.Type, _CurrentSelectedSystem.Medias));
        BuildMediaButtons(_CurrentSelectedSystem);

        var cbtn = (MaterialFlatFlipFlopButton)PanelMediaInner.Controls[
            _CurrentSelectedSystem.Medias.Count - 1 // Select last
        ];

        cbtn.Pushed = true;
        MediaButtonClick(cbtn, null);

        _Manager.SaveConfiguration();
    }

    /// <summary>
    /// Swaps two media in both the configuration list and the panel, so the list order and the
    /// button order still match. The Left positions are swapped so the buttons trade places on
    /// screen, and the array entries are swapped so the control order follows the list. The
    /// controls are then cleared and added again in that order, with layout suspended so the panel
    /// is not laid out halfway through.
    /// </summary>
    private void ExchangeMediaButton(int selected, int target)
    {
        (_CurrentSelectedSystem.Medias[target], _CurrentSelectedSystem.Medias[selected]) =
            (_CurrentSelectedSystem.Medias[selected], _CurrentSelectedSystem.Medias[target]);

        PanelMediaInner.SuspendLayout();

        var controls = new Control[PanelMediaInner.Controls.Count];
        PanelMediaInner.Controls.CopyTo(controls, 0);

        // Only Left is exchanged, so the buttons are assumed to sit in one row with the same Top.
        var x = controls[target].Left;
        controls[target].Left = controls[selected].Left;
        controls[selected].Left = x;

        (controls[target], controls[selected]) = (controls[selected], controls[target]);

        PanelMediaInner.Controls.Clear();
        PanelMediaInner.Controls.AddRange(controls);

        PanelMediaInner.ResumeLayout();

        // After the swap, the selected button sits at target, so it is clicked again to scroll it
        // into view and refill the editor.
        MediaButtonClick((MaterialFlatFlipFlopButton)controls[target], null);
        _Manager.SaveConfiguration();
    }

    private void ButtonMediaMoveToLeft_Click(object sender, EventArgs e)
    {
        var oldIndex = GetMediaIndex(GetSelectedMedia());
        // This is a swap and not a shift: with [A,B,C,D] and C selected, moving to the far left
        // gives [C,B,A,D].
        ExchangeMediaButton(oldIndex, 0);
    }

    private void ButtonMediaMoveLeft_Click(object sender, EventArgs e)
    {
        var oldIndex = GetMediaIndex(GetSelectedMedia());
        ExchangeMediaButton(oldIndex, oldIndex - 1);
    }

    private void ButtonMediaMoveRight_Click(object sender, EventArgs e)
    {
        var oldIndex = GetMediaIndex(GetSelectedMedia());
        ExchangeMediaButton(oldIndex, oldIndex + 1);
    }

    private void ButtonMediaMoveToRight_Click(object sender, EventArgs e)
    {
        var oldIndex = GetMediaIndex(GetSelectedMedia());
        // Like moving to the far left, this swaps the selected media with the one currently last.
        ExchangeMediaButton(oldIndex, PanelMediaInner.Controls.Count - 1);
    }

    private void ButtonRefreshUserMix_Click(object sender, EventArgs e)
    {
        // Only user-mix thumbnails are rebuilt, since they depend on a file the user may have
        // changed outside the program.
        foreach (var ctrl in PanelMediaInner.Controls)
        {
            if (ctrl is MaterialFlatFlipFlopButton cbtn)
            {
                var media = cbtn.Tag as Media;
                if (media != null && media.Type == Media.MediaType.UserMix)
                {
                    GetThumbnailFromMedia(media, out var thumb, out var label);
                    cbtn.Icon = thumb;
                    cbtn.Text = label;
                }
            }
        }
    }
    
    private void ButtonCycleMediaSamples_Click(object sender, EventArgs e)
    {
        // Moves to the next sample set and wraps to 0 when the count is reached; with 3 sample
        // images the set cycles 0, 1, 2, 0.
        if (++_Manager.Configuration.SampleSet >= _Manager.GetSampleImageCount())
            _Manager.Configuration.SampleSet = 0;
        _Manager.SaveConfiguration();
        
        // Every thumbnail is drawn from the current sample set, so all of them are rebuilt after
        // the change.
        foreach (var ctrl in PanelMediaInner.Controls)
        {
            if (ctrl is MaterialFlatFlipFlopButton cbtn)
            {
                var media = cbtn.Tag as Media;
                if (media != null)
                {
                    GetThumbnailFromMedia(media, out var thumb, out var label);
                    cbtn.Icon = thumb;
                    cbtn.Text = label;
                }
            }
        }
    }

    private void CheckBoxMediaEmptyOutputFolder_CheckedChanged(object sender, EventArgs e)
    {
        if (_ComponentRefreshing)
            return;

        GetSelectedMedia().EmptyOutputFolder = CheckBoxMediaEmptyOutputFolder.Checked;

        UpdateSelectedMediaButtons();

        _Manager.SaveConfiguration();
    }

    private MaterialFlatFlipFlopButton GetSelectedSystemButton()
    {
        // Scans in panel order and returns the first pushed system button, or null when none is
        // pushed.
        foreach (var ctrl in PanelSystemListInner.Controls)
            if (ctrl is MaterialFlatFlipFlopButton { Pushed: true } cbtn)
                return cbtn;

        return null;
    }

    private int GetSelectedSystemButtonIndex()
    {
        // Scans from the end, so when several buttons are pushed it returns the last one; it
        // returns -1 when none is pushed.
        var index = PanelSystemListInner.Controls.Count;
        while (--index >= 0)
            if (PanelSystemListInner.Controls[index] is MaterialFlatFlipFlopButton { Pushed: true })
                return index;

        return -1;
    }

    private MaterialFlatFlipFlopButton MakeSystemButton(
        RetroSystem system, int x, int y, int width, int height)
    {
        // The id-0 entry gets a larger font, its system name as label, and starts pushed; every
        // other system is labelled with the last part of its games folder path, so "/roms/snes"
        // shows "snes".
        var font = system.SystemId == 0 ? SkinManager.ROBOTO_MEDIUM_10 : SkinManager.ROBOTO_MEDIUM_06;

        var system_button = new MaterialFlatFlipFlopButton
        {
            Left = x,
            Top = y,
            Width = width,
            Height = height,
            Icon = _Manager.GetBestWheel(system.SystemId),
            Text = system.SystemId == 0 ? _Manager.GetSystemName(system.SystemId) : Path.GetFileNameWithoutExtension(system.GamesAndRoms.Path),

            Pushed = system.SystemId == 0,
            Tag = system,

            Font = font,
        };

        return system_button;
    }

    private MaterialFlatFlipFlopButton AddSystemButton(RetroSystem system)
    {
        // The new button's index is the current control count; layout depends on it, so buttons
        // must be added in display order.
        var index = PanelSystemListInner.Controls.Count;

        int width, height, x, y;

        // The first button fills the full width at 110 pixels high. Later buttons form two
        // columns, 72 pixels high with a 4-pixel gap, starting at y = 114. With an outer width of
        // 300, each is 148 wide: index 1 goes to (0,114), index 2 to (152,114) and index 3 to
        // (0,190).
        if (index == 0)
        {
            width = PanelSystemListOuter.Size.Width;
            height = 110;
            x = y = 0;
        }
        else
        {
            width = (PanelSystemListOuter.Size.Width / 2) - 2;
            height = 72;

            x = ((index - 1) & 1) * (width + 4);
            // AutoScrollPosition.Y is zero or negative once the panel has scrolled, so adding it
            // places a button added later in the panel's scrolled coordinates.
            y = ((index - 1) >> 1) * (height + 4) + 114 + PanelSystemListInner.AutoScrollPosition.Y;
        }

        var system_button = MakeSystemButton(system, x, y, width, height);
        system_button.Click += ButtonSystemClick;

        PanelSystemListInner.Controls.Add(system_button);

        return system_button;
    }

    private void InitializeSystemDisplay(Configuration configuration)
    {
        PanelSystemListInner.SuspendLayout();
        // The scroll position is reset before the buttons are rebuilt, so AddSystemButton computes
        // each position from an unscrolled panel.
        PanelSystemListInner.AutoScrollPosition = new(0, 0);
        PanelSystemListInner.Location = new(0, 0);
        // The inner panel is made wider than the outer one by a scrollbar width, so its vertical
        // scrollbar lies beyond the outer panel's visible width.
        PanelSystemListInner.Size = new(PanelSystemListOuter.Size.Width + SystemInformation.VerticalScrollBarWidth, PanelSystemListOuter.Size.Height);
        PanelSystemListInner.Controls.Clear();
        var globalbtn = AddSystemButton(configuration.AllSystems);

        foreach (var system in configuration.Systems)
            AddSystemButton(system);

        PanelSystemListInner.ResumeLayout();

        // After a rebuild, the all-systems entry is selected and every tab is refilled from it.
        ButtonSystemClick(globalbtn, null);

        ButtonRunWizard.Left = PanelSystemListOuter.Right - ButtonRunWizard.Width;
    }

    private void RefreshBottomSystem(int systemId)
    {
        PictureBoxPhoto.Image = _Manager.GetBestPhoto(systemId);
        LabelSystemName.Text = _Manager.GetSystemName(systemId);
    }

    private void ButtonSystemClick(object sender, EventArgs e)
    {
        var ctrl = (MaterialFlatFlipFlopButton)sender;
        var sys = (RetroSystem)ctrl.Tag;

        _CurrentSelectedSystem = sys;
        PanelSystemListInner.ScrollControlIntoView(ctrl);
        // The all-systems entry cannot be removed, so removal is turned off while it is selected.
        ButtonRemoveSystem.Enabled = sys.SystemId != 0;

        RefreshBottomSystem(sys.SystemId);
        ConfigurationToComponents(RefreshType.All);
    }

    private void PictureBoxScreenscraper_Click(object sender, EventArgs e)
    {
        var process = new Process
        {
            StartInfo = { FileName = "https://www.screenscraper.fr" }
        };

        process.Start();
    }

    private void PictureBoxJaltevanLogoTop_Click(object sender, EventArgs e)
    {
        var process = new Process
        {
            StartInfo = { FileName = "https://www.product-home.example" }
        };

        process.Start();
    }

    private void ButtonRunWizard_Click(object sender, EventArgs e)
    {
        if (
            PopupBox.ShowDialog(
                _Manager,
                Resources.MainWindow_ButtonRunWizard_Click_LaunchWizard,
                Resources
                    .MainWindow_ButtonRunWizard_Click_RunningTheWizardOnceAgainWillOverwriteYourCurrentConfigurationRNRNAreYouSureRNRNIfYouChangeYourMindCancellingTheWizardWillKeepYourCurrentConfiguration,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning)
            == DialogResult.Yes)
        {
            _Manager.RequestNewConfiguration();
            Close();
        }
    }

    private void ButtonRemoveSystem_Click(object sender, EventArgs e)
    {
        var selected = GetSelectedSystemButton();
        var system = (RetroSystem)selected.Tag;

        if (
            PopupBox.ShowDialog(
                _Manager,
                Resources.MainWindow_ButtonRemoveSystem_Click_RemoveSystem, string.Format(
                    Resources
                        .MainWindow_ButtonRemoveSystem_Click_YouAreAboutToRemoveTheSystem0OnFolder,
                    _Manager.GetSystemName(system.SystemId), system.GamesAndRoms.Path),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning)
            == DialogResult.Yes)
        {
            // After the list is rebuilt, the same position is selected again, or the new last
            // button if the removed system was last. For example, removing the system at index 3
            // of 4 buttons leaves 3, so index 2 is selected.
            var index = GetSelectedSystemButtonIndex();
            _Manager.Configuration.Systems.Remove(selected.Tag as RetroSystemOverride);
            // InitializeSystemDisplay already selects the all-systems entry; the code after it
            // then moves the selection to the chosen button.
            InitializeSystemDisplay(_Manager.Configuration);

            selected =
                (index < PanelSystemListInner.Controls.Count
                    ? PanelSystemListInner.Controls[index]
                    : PanelSystemListInner.Controls[PanelSystemListInner.Controls.Count - 1])
                as MaterialFlatFlipFlopButton;

            selected.Pushed = true;
            ButtonSystemClick(selected, null);

            _Manager.SaveConfiguration();
        }
    }

    private void ButtonAddSystem_Click(object sender, EventArgs e)
    {
        var selections = SystemListDialog.SelectSupportedSystem(_Manager);
        if (selections != null)
        {
            // Each new system gets a button that is pushed and clicked at once, so the last system
            // added ends up selected; the configuration is saved once after the loop.
            foreach (var selection in selections)
            {
                var system = _Manager.CreateNewSystem(selection, null);
                _Manager.Configuration.Systems.Add(system);

                var cbtn = AddSystemButton(system);
                cbtn.Pushed = true;
                ButtonSystemClick(cbtn, null);
            }

            _Manager.SaveConfiguration();
        }
    }

    private void MainWindow_Resize(object sender, EventArgs e)
    {
        // Each inner scroll panel is kept one scrollbar width wider than its outer panel, as
        // InitializeSystemDisplay does for the system list, so its scrollbar stays beyond the
        // visible width after a resize.
        PanelScrollSourceInner.Width =
            PanelScrollSourceOuter.Width + SystemInformation.VerticalScrollBarWidth;

        PanelScrollGamelistInner.Width =
            PanelScrollGamelistOuter.Width + SystemInformation.VerticalScrollBarWidth;

        PanelScrollMetadataInner.Width =
            PanelScrollMetadataOuter.Width + SystemInformation.VerticalScrollBarWidth;

        PanelScrollMediaInner.Width =
            PanelScrollMediaOuter.Width + SystemInformation.VerticalScrollBarWidth;

        PanelScrollMiscInner.Width =
            PanelScrollMiscOuter.Width + SystemInformation.VerticalScrollBarWidth;
    }
    
    private void DebugStateChanged(object sender, EventArgs e)
    {
        // Only the Checked state turns debug mode on; an indeterminate checkbox counts as off.
        _Manager.Configuration.Debug.IsDebugModeActivated = DebugModeCheckBox.CheckState == CheckState.Checked;
        _Manager.SaveConfiguration();
        Console.Out.WriteLine("Changed debug mode status !");
    }
    
    private void DebugPasswordChanged(object sender, EventArgs e)
    {
        // Every edit to the field stores and saves the password at once, one save per keystroke.
        _Manager.Configuration.Debug.DebugPassword = DebugPasswordField.Text;
        _Manager.SaveConfiguration();
        Console.Out.WriteLine("Changed debug password !");
    }
}
