/*
 * Event handlers that bind the main window's controls to the settings in _Manager.Configuration
 * and to the per-system settings of _CurrentSelectedSystem. Most handlers follow one pattern:
 * return at once while _ComponentRefreshing is set, copy the control's value into the
 * configuration, then call SaveConfiguration so the change is stored on every edit. Rolling
 * selectors are driven by paired Dec/Inc buttons that call Previous or Next, and their
 * OnSelectionChanged handlers cast the Selected index to an enum, which ties item order to enum
 * values. Handlers that change which settings apply, such as override checkboxes, list type,
 * behaviour and region checkboxes, call ConfigurationToComponents afterwards so dependent controls
 * are redrawn from the updated configuration. The theme, palette and sound handlers restyle the
 * window through AdaptItemToCurrentTheme, UpdateGears and RefreshSoundButton.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.FrontEnd;
using JaltevanLibrary2.Misc;
using JaltevanLibrary2.Tools;
using JaltevanLibrary2.Misc.Extensions;
using JaltevanLibrary2.Scraping.Local;
using JaltevanLibrary2.Scraping.Reporting;
using JaltevanLibrary2.ScreenScraper;
using JaltevanLibrary2.ScreenScraper.API.References.Enum;
using JaltevanLibrary2.Scraping;
using JaltevanLibrary2.Executables.Genesis;
using Newtonsoft.Json;
using JaltevanLibrary2.Configuration.Source;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.ScreenScraper.API;
using JaltevanLibrary2.ScreenScraper.API.References;
using MaterialSkin.Controls;
using MaterialSkin;
using VelneVex.Properties;
using VelneVex.Logging;
using JaltevanLibrary2.Executables;
using Microsoft.WindowsAPICodePack.Taskbar;
using JaltevanLibrary2.Scraping.Remote;
using MonoTools;
using JaltevanLibrary2.ScreenScraper.API.References.Classification;
using JaltevanLibrary2.Misc.Xml;
using System.Xml.Serialization;
using VelneVex.UI.Behaviors;

namespace VelneVex.UI.Windows
{
    public sealed partial class MainWindow
    {
        #region LogWindow
        /// <summary>
        /// Resets both progress displays to an idle state: count labels cleared and bars emptied,
        /// plus the Windows taskbar progress when it is available.
        /// </summary>
        private void EmptyProgressBar()
        {
            LabelScrapingGameCount.Text = LabelScrapingSystemCount.Text = string.Empty;
            // Maximum is set to 1 rather than 0, so together with Value 0 both bars show as empty
            // while keeping a non-zero range.
            ProgressBarScrappingGames.Maximum = ProgressBarScrapingSystems.Maximum = 1;
            ProgressBarScrappingGames.Value = ProgressBarScrapingSystems.Value = 0;

            // The taskbar calls go through the Windows API Code Pack and are skipped when
            // Helper.IsNotMono is false.
            if (Helper.IsNotMono)
            {
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress, Handle);
                // Sets the taskbar value to 0 out of 100, so no stale fraction is kept if the
                // state is later switched back on.
                TaskbarManager.Instance.SetProgressValue(0, 100, Handle);
            }
        }
        #endregion

        #region Sound
        /// <summary>
        /// Picks the button image from the current Sound flag, so it must be called after that flag
        /// changes to keep the icon in step.
        /// </summary>
        private void RefreshSoundButton() => SwitchSound.BackgroundImage = _Manager.Configuration.Sound ? Resources.iconvolumeon : Resources.iconvolumeoff;
        #endregion

        #region Theme
        /// <summary>
        /// Toggles between themes, then restyles the window and the scrap button before persisting.
        /// Saving comes last so the stored theme matches what is on screen.
        /// </summary>
        private void SwitchTheme_Switched(object sender, MaterialSkin.Controls.MaterialSwitch.SwitchEventArgs e)
        {
            _Manager.Configuration.Theme.SwitchTheme();
            AdaptItemToCurrentTheme();
            UpdateScrapButton();
            _Manager.SaveConfiguration();
        }       
        private void PictureBoxPalette_Click(object sender, EventArgs e)
        {
            // Moves to the next colour scheme. This method does not check the index's bounds; the
            // range is left to the Theme object's property.
            _Manager.Configuration.Theme.ColorSchemeIndex++;
            AdaptItemToCurrentTheme();
            _Manager.SaveConfiguration();
        }
        private void AdaptItemToCurrentTheme()
        {
            // The three sample boxes blend the application background with black using growing
            // amounts (24, 48, 72), so each sample differs in shade from the one before it.
            PictureBoxScrapSample1.BackColor = DrawHelper.BlendColor(SkinManager.GetApplicationBackgroundColor(), Color.Black, 24);
            PictureBoxScrapSample2.BackColor = DrawHelper.BlendColor(SkinManager.GetApplicationBackgroundColor(), Color.Black, 48);
            PictureBoxScrapSample3.BackColor = DrawHelper.BlendColor(SkinManager.GetApplicationBackgroundColor(), Color.Black, 72);

            // The left panel uses its own blend amount of 32, and the inner media panel copies
            // that colour so both areas match.
            PanelLeftPan.BackColor = DrawHelper.BlendColor(SkinManager.GetApplicationBackgroundColor(), Color.Black, 32);
            PanelMediaInner.BackColor = PanelLeftPan.BackColor;

            PictureBoxJaltevanLogoTop.BackColor = Color.Transparent;
            // Reads the version of the entry assembly, which is the running executable, not this
            // library.
            Version v = Assembly.GetEntryAssembly().GetName().Version;
            LabelJaltevanVersion.Text = string.Format("{0}.{1}.{3} Build #{2}", v.Major, v.Minor, v.Revision, v.Build);
            Text = string.Format("\u00A0Jaltevan {0}.{1}.{2}", v.Major, v.Minor, v.Build);

            // Gear frames and log text styles depend on the theme, so they are rebuilt every time
            // the colours are reapplied.
            UpdateGears();
            UpdateLoggingTextStyles();
        }
        /// <summary>
        /// Picks the gear animation frame set for the active theme and shows the current frame at
        /// once.
        /// </summary>
        private void UpdateGears()
        {
            // The DARK theme uses the plain frames; any other theme uses the "_white" variants.
            if (SkinManager.Theme == MaterialSkinManager.Themes.DARK)
            {
                _GearsAnimation = new Image[]
                {
                    Resources.frame_00_delay_0_1s, Resources.frame_01_delay_0_1s, Resources.frame_02_delay_0_1s, Resources.frame_03_delay_0_1s,
                    Resources.frame_04_delay_0_1s, Resources.frame_05_delay_0_1s, Resources.frame_06_delay_0_1s, Resources.frame_07_delay_0_1s,
                    Resources.frame_08_delay_0_1s, Resources.frame_09_delay_0_1s, Resources.frame_10_delay_0_1s, Resources.frame_11_delay_0_1s,
                    Resources.frame_12_delay_0_1s, Resources.frame_13_delay_0_1s, Resources.frame_14_delay_0_1s, Resources.frame_15_delay_0_1s,
                    Resources.frame_16_delay_0_1s, Resources.frame_17_delay_0_1s, Resources.frame_18_delay_0_1s, Resources.frame_19_delay_0_1s,
                    Resources.frame_20_delay_0_1s, Resources.frame_21_delay_0_1s, Resources.frame_22_delay_0_1s, Resources.frame_23_delay_0_1s,
                    Resources.frame_24_delay_0_1s, Resources.frame_25_delay_0_1s, Resources.frame_26_delay_0_1s, Resources.frame_27_delay_0_1s,
                    Resources.frame_28_delay_0_1s, Resources.frame_29_delay_0_1s, Resources.frame_30_delay_0_1s, Resources.frame_31_delay_0_1s,
                    Resources.frame_32_delay_0_1s, Resources.frame_33_delay_0_1s, Resources.frame_34_delay_0_1s, Resources.frame_35_delay_0_1s,
                };
            }
            else
            {
                _GearsAnimation = new Image[]
                {
                    Resources.frame_00_delay_0_1s_white, Resources.frame_01_delay_0_1s_white, Resources.frame_02_delay_0_1s_white, Resources.frame_03_delay_0_1s_white,
                    Resources.frame_04_delay_0_1s_white, Resources.frame_05_delay_0_1s_white, Resources.frame_06_delay_0_1s_white, Resources.frame_07_delay_0_1s_white,
                    Resources.frame_08_delay_0_1s_white, Resources.frame_09_delay_0_1s_white, Resources.frame_10_delay_0_1s_white, Resources.frame_11_delay_0_1s_white,
                    Resources.frame_12_delay_0_1s_white, Resources.frame_13_delay_0_1s_white, Resources.frame_14_delay_0_1s_white, Resources.frame_15_delay_0_1s_white,
                    Resources.frame_16_delay_0_1s_white, Resources.frame_17_delay_0_1s_white, Resources.frame_18_delay_0_1s_white, Resources.frame_19_delay_0_1s_white,
                    Resources.frame_20_delay_0_1s_white, Resources.frame_21_delay_0_1s_white, Resources.frame_22_delay_0_1s_white, Resources.frame_23_delay_0_1s_white,
                    Resources.frame_24_delay_0_1s_white, Resources.frame_25_delay_0_1s_white, Resources.frame_26_delay_0_1s_white, Resources.frame_27_delay_0_1s_white,
                    Resources.frame_28_delay_0_1s_white, Resources.frame_29_delay_0_1s_white, Resources.frame_30_delay_0_1s_white, Resources.frame_31_delay_0_1s_white,
                    Resources.frame_32_delay_0_1s_white, Resources.frame_33_delay_0_1s_white, Resources.frame_34_delay_0_1s_white, Resources.frame_35_delay_0_1s_white,
                };
            }
            // Reuses _GearsAnimationIndex so a theme switch mid-animation keeps the same frame
            // position. Both arrays hold 36 frames, so the index must stay within 0 to 35.
            PictureBoxGears.Image = _GearsAnimation[_GearsAnimationIndex];
        }
        #endregion

        #region Sound Switch
        private void SwitchSound_Click(object sender, EventArgs e)
        {
            // Flips the sound flag, refreshes its icon, then reapplies the theme to the switch
            // panel's controls so the new background image is styled before saving.
            _Manager.Configuration.Sound = !_Manager.Configuration.Sound;
            RefreshSoundButton();
            _Manager.Configuration.Theme.ApplyThemeToComponent(this, PanelSwitchSound.Controls);
            _Manager.SaveConfiguration();
        }
        #endregion

        #region Mode
        /// <summary>
        /// Shared by both mode pictures: the sender decides the mode, so a click on the Advanced
        /// picture sets Advanced to true and any other sender sets it to false.
        /// </summary>
        private void PictureBoxModeAdvanced_Click(object sender, EventArgs e)
        {
            _Manager.Configuration.Advanced = (sender == PictureBoxModeAdvanced);
            // Only the picture for the opposite mode stays visible, so the user always sees the
            // button that switches away from the current mode.
            PictureBoxModeBasic.Visible = _Manager.Configuration.Advanced;
            PictureBoxModeAdvanced.Visible = !_Manager.Configuration.Advanced;
            _Manager.SaveConfiguration();
            // A full refresh rebuilds every control from the configuration so controls for the
            // chosen mode reflect current settings.
            ConfigurationToComponents(RefreshType.All);
            _Manager.SaveConfiguration();
        }
        private void PictureBoxModeBasic_Click(object sender, EventArgs e)
        {
            // Delegates with the Basic picture as sender, which sets Advanced to false, then calls
            // MainWindow_Resize with null event args to lay the window out again for the smaller
            // mode.
            PictureBoxModeAdvanced_Click(sender, e);
            MainWindow_Resize(this, null);
        }
        #endregion              

        #region General Tab
        /// <summary>
        /// Shows how many threads the stored account allows. A count of 0 shows the
        /// authentication-failed default message instead of the formatted count.
        /// </summary>
        private void ShowThreadCount()
        {
            Int32 t = _Manager.Configuration.ScreenScraperAccount.Threads;

            LabelThreadAvailable.Text = (t != 0 ? string.Format(Resources.WizardWindow_ButtonTestAccount_Click_0ThreadSEnabled, t) : Resources.MainWindow_ButtonTestAccount_Click_AuthenticationFailedRN1ThreadDefault);
        }
        //Reset thread information
        private void ResetAccount()
        {
            LabelThreadAvailable.Text = Resources.MainWindow_ResetAccount_ClickValidateToCheckYourAccountAndGetYourThreadNumber;
            ButtonTestAccount.Text = Resources.WizardWindow_EditLogin_TextChanged_Validate;
            // Clearing Tag drops any result held from an earlier validation.
            ButtonTestAccount.Tag = null;
            ButtonTestAccount.Enabled = (EditLogin.TextLength != 0 && EditPassword.TextLength != 0);
        }
        /// <summary>
        /// Any login edit invalidates the last account check before the new login is stored. The
        /// configuration is not saved here; it is saved after the account is tested.
        /// </summary>
        private void EditLogin_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            ResetAccount();
            _Manager.Configuration.ScreenScraperAccount.Login = EditLogin.Text;
        }
        /// <summary>
        /// Same as the login handler: reset the check state, then store the password without
        /// saving.
        /// </summary>
        private void EditPassword_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            ResetAccount();
            _Manager.Configuration.ScreenScraperAccount.Password = EditPassword.Text;
        }

        /// <summary>
        /// Stores the thread count returned by CheckAccount for the typed credentials, saves it,
        /// then shows it. A result of 0 leads ShowThreadCount to the failure text.
        /// </summary>
        private void ButtonTestAccount_Click(object sender, EventArgs e)
        {
            _Manager.Configuration.ScreenScraperAccount.Threads = _Manager.CheckAccount(EditLogin.Text, EditPassword.Text);
            _Manager.SaveConfiguration();
            ShowThreadCount();
        }

        private void ButtonIRC_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.FileName = "https://kiwiirc.com/client/irc.freenode.net/#screenzone";   
            p.Start();
        }
        #endregion

        #region Games And Roms Tab
        /// <summary>
        /// The dialog opens at the last used folder. On OK the MRU entry is updated and
        /// EditSourceFolder.Text is set; that text change runs EditSourceFolder_TextChanged, which
        /// writes the system path and saves the configuration.
        /// </summary>
        private void ButtonSourceFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserSource.SelectedPath = _Manager.Configuration.MRU.GameAndRomFolder;
            if (FolderBrowserSource.ShowDialog() == DialogResult.OK)
            {
                EditSourceFolder.Text = FolderBrowserSource.SelectedPath;
                _Manager.Configuration.MRU.GameAndRomFolder = FolderBrowserSource.SelectedPath;
            }
        }
        /// <summary>
        /// Writes the new source path into the selected system and relabels its button with the
        /// last path segment.
        /// </summary>
        private void EditSourceFolder_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GamesAndRoms.Path = EditSourceFolder.Text;
            // Path.GetFileName gives the last segment, so "C:\Roms\snes" labels the button "snes";
            // a path ending in a separator gives an empty label.
            GetSelectedSystemButton().Text = Path.GetFileName(_CurrentSelectedSystem.GamesAndRoms.Path);
            _Manager.SaveConfiguration();
        }
        private void RaisedButtonSystemSelectDec_Click(object sender, EventArgs e)
        {
            RollingButtonSystemSelect.Previous();
        }
        private void RaisedButtonSystemSelectInc_Click(object sender, EventArgs e)
        {
            RollingButtonSystemSelect.Next();
        }
        /// <summary>
        /// Maps the rolling position to a system id through _OrderedSystemId, then updates the
        /// selected system button's icon and the system id held in its Tag before refreshing the
        /// bottom panel.
        /// </summary>
        private void RollingButtonSystemSelect_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing) return;
            MaterialFlatFlipFlopButton btn = GetSelectedSystemButton();
            // Selected is a position in the ordered list, not an id; _OrderedSystemId must stay in
            // step with the items of RollingButtonSystemSelect.
            Int32 s = _OrderedSystemId[RollingButtonSystemSelect.Selected];
            btn.Icon = _Manager.GetBestWheel(s);
            (btn.Tag as RetroSystem).SystemId = s;
            RefreshBottomSystem(s);
        }
        #endregion

        #region Display Tab
        private void ButtonFrontEndDec_Click(object sender, EventArgs e)
        {
            RollingButtonFrontEnd.Previous();
        }
        private void ButtonFrontEndInc_Click(object sender, EventArgs e)
        {
            RollingButtonFrontEnd.Next();
        }
        /// <summary>
        /// The Selected index is cast straight to FrontEndType, so the selector's items must be in
        /// the same order as the enum values.
        /// </summary>
        private void RollingButtonFrontEnd_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing) return;
            _Manager.Configuration.FrontEnd.Type = (FrontEndType)RollingButtonFrontEnd.Selected;
            // FillFrontEnd runs before saving so front-end dependent controls match the new type.
            FillFrontEnd();
            _Manager.SaveConfiguration();
        }
        /// <summary>
        /// Each keystroke in the host field is written to the configuration and saved.
        /// </summary>
        private void EditFrontEndHost_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _Manager.Configuration.FrontEnd.NetworkHost = EditFrontEndHost.Text;
            _Manager.SaveConfiguration();
        }
        private void CheckBoxKillFrontEnd_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _Manager.Configuration.FrontEnd.Kill = CheckBoxKillFrontEnd.Checked;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Stores the front-end home path on every text change; the browse button below also routes
        /// through this handler by setting the text.
        /// </summary>
        private void EditFrontEndPath_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _Manager.Configuration.FrontEnd.HomePath = EditFrontEndPath.Text;
            _Manager.SaveConfiguration();
        }
        private void ButtonFrontEndPath_Click(object sender, EventArgs e)
        {
            // Starts the dialog at the last used front-end folder. Setting EditFrontEndPath.Text
            // on OK triggers the text handler, which writes HomePath and saves.
            FolderBrowserFrontEndPath.SelectedPath = _Manager.Configuration.MRU.FrontEndPath;
            if (FolderBrowserFrontEndPath.ShowDialog() == DialogResult.OK)
            {
                _Manager.Configuration.MRU.FrontEndPath = FolderBrowserFrontEndPath.SelectedPath;
                EditFrontEndPath.Text = FolderBrowserFrontEndPath.SelectedPath;
            }
        }
        #endregion

        #region Roms Tab
        private void EditGamesAndRomsExtensions_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            // Extensions are comma separated and not trimmed, so "zip,7z" gives ["zip","7z"] but
            // "zip, 7z" keeps a leading space in " 7z".
            _CurrentSelectedSystem.GamesAndRoms.FileExtentions = EditGamesAndRomsExtensions.Text.Split(',');
            _Manager.SaveConfiguration();
        }
        /// <summary>
        /// Turns the system-specific Games and Roms settings on or off. Only a RetroSystemOverride
        /// can hold overrides; for other systems the flag is ignored but the controls are still
        /// refreshed.
        /// </summary>
        private void CheckBoxGameRomsSpecificConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            RetroSystemOverride o = _CurrentSelectedSystem as RetroSystemOverride;
            if (o != null) SetOverride(o, RetroSystemOverride.Overrides.GamesAndRoms, CheckBoxGameRomsSpecificConfig.Checked);
            // The refresh rebuilds the Games and Roms controls so they show the values now in
            // effect for the system.
            ConfigurationToComponents(RefreshType.GamesAndRoms);
            _Manager.SaveConfiguration();
        }
        #endregion

        #region GameList Tab
        /// <summary>
        /// Same pattern as the Games and Roms override: set the GameList override when the system
        /// supports it, then refresh the gamelist controls from the configuration.
        /// </summary>
        private void CheckBoxGameListSpecificConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            RetroSystemOverride o = _CurrentSelectedSystem as RetroSystemOverride;
            if(o != null) SetOverride(o, RetroSystemOverride.Overrides.GameList, CheckBoxGameListSpecificConfig.Checked);
            ConfigurationToComponents(RefreshType.Gamelist);
            _Manager.SaveConfiguration();
        }
        private void ButtonDestinationFolder_Click(object sender, EventArgs e)
        {
            // On OK the text assignment runs EditDestinationFolder_TextChanged, which stores the
            // output file and saves; the MRU entry rides along with that save.
            FolderBrowserGameList.SelectedPath = _Manager.Configuration.MRU.GamelistFolder;
            if (FolderBrowserGameList.ShowDialog() == DialogResult.OK)
            {
                EditDestinationFolder.Text = FolderBrowserGameList.SelectedPath;
                _Manager.Configuration.MRU.GamelistFolder = FolderBrowserGameList.SelectedPath;
            }
        }
        private void ButtonAutoFavoriteRatingInc_Click(object sender, EventArgs e)
        {
            RollingButtonAutoFavoriteRating.Next();
        }
        private void ButtonAutoFavoriteRatingDec_Click(object sender, EventArgs e)
        {
            RollingButtonAutoFavoriteRating.Previous();
        }
        /// <summary>
        /// The Selected index is cast to GameList.FolderProcessing, so the items must follow that
        /// enum's order.
        /// </summary>
        private void RollingButtonProcessFolders_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.Folders = (GameList.FolderProcessing)RollingButtonProcessFolders.Selected;
            _Manager.SaveConfiguration();
        }
        private void RollingButtonProcessFoldersInc_Click(object sender, EventArgs e)
        {
            RollingButtonProcessFolders.Next();
        }
        private void RollingButtonProcessFoldersDec_Click(object sender, EventArgs e)
        {
            RollingButtonProcessFolders.Previous();
        }

        /// <summary>
        /// Stores whether the game file is optimized for the selected system.
        /// </summary>
        private void ChedkBoxOptimizeGameFile_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.Optimize = CheckBoxOptimizeGameFile.Checked;
            _Manager.SaveConfiguration();
        }

        private void EditDestinationFolder_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.OutputFile = EditDestinationFolder.Text;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// The rating selector and its buttons are enabled only while the rating rule is on, so the
        /// threshold cannot be changed while it has no effect.
        /// </summary>
        private void CheckBoxFavoriteRating_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            ButtonAutoFavoriteRatingDec.Enabled = ButtonAutoFavoriteRatingInc.Enabled = RollingButtonAutoFavoriteRating.Enabled = CheckBoxFavoriteRating.Checked;
            _CurrentSelectedSystem.GameList.AutoFavoriteRating = CheckBoxFavoriteRating.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxFavoriteContainingWords_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.AutoFavoriteWords = CheckBoxFavoriteContainingWords.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxAutoFavoriteTopStaff_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.AutoFavoriteTopStaff = CheckBoxAutoFavoriteTopStaff.Checked;
            _Manager.SaveConfiguration();
        }


        private void CheckBoxHideNonScraped_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.AutoHideUnscraped = CheckBoxHideNonScraped.Checked;
            _Manager.SaveConfiguration();
        }
        private void CheckBoxHideContainingWords_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.AutoHideWords = CheckBoxHideContainingWords.Checked;
            _Manager.SaveConfiguration();
        }

        private void CheckBoxExcludeNonScraped_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.AutoExcludeUnscraped = CheckBoxExcludeNonScraped.Checked;
            _Manager.SaveConfiguration();
        }
        private void CheckBoxExcludeContainingWords_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.AutoExcludeWords = CheckBoxExcludeContainingWords.Checked;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Each step adds 5 percent from a base of 40: Selected 0 gives 40, Selected 4 gives 60,
        /// Selected 12 gives 100.
        /// </summary>
        private void RollingButtonAutoFavoriteRating_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.AutoFavoriteRatingPercent = 40 + (RollingButtonAutoFavoriteRating.Selected) * 5;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Words are separated by '|', so "Mario|Zelda" becomes ["Mario","Zelda"]; surrounding
        /// spaces stay part of each word.
        /// </summary>
        private void EditFavoriteContainingWords_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.AutoFavoriteWordList = EditFavoriteContainingWords.Text.Split('|');
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Hide words use the same '|' separated form as the favourite words.
        /// </summary>
        private void EditHideContainingWords_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.AutoHideWordList = EditHideContainingWords.Text.Split('|');
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Exclude words use the same '|' separated form as well.
        /// </summary>
        private void EditExcludeContainingWords_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.AutoExcludeWordList = EditExcludeContainingWords.Text.Split('|');
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Changing the list type also replaces OutputFile with the default path for the current
        /// front end and that type, overwriting any path the user typed; the refresh then shows the
        /// new path.
        /// </summary>
        private void RollingButtonGamelist_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing) return;
            // The index is cast to GameList.ListType, so item order must match the enum.
            _CurrentSelectedSystem.GameList.Type = (GameList.ListType)RollingButtonGamelist.Selected;
            _CurrentSelectedSystem.GameList.OutputFile = ConfigurationHelper.GetDefaultGameListFullPath(_Manager.Configuration.FrontEnd.Type, _CurrentSelectedSystem.GameList.Type);
            ConfigurationToComponents(RefreshType.Gamelist);
            _Manager.SaveConfiguration();
        }
        private void ButtonGamelistDec_Click(object sender, EventArgs e)
        {
            RollingButtonGamelist.Previous();
        }
        private void ButtonGamelistInc_Click(object sender, EventArgs e)
        {
            RollingButtonGamelist.Next();
        }

        /// <summary>
        /// The index is cast to GameList.Creation, and the gamelist controls are refreshed because
        /// the behaviour can change which options apply.
        /// </summary>
        private void RollingButtonGamelistBehavior_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.Behavior = (GameList.Creation)RollingButtonGamelistBehavior.Selected;
            ConfigurationToComponents(RefreshType.Gamelist);
            _Manager.SaveConfiguration();
        }
        private void ButtonGamelistBehaviorDec_Click(object sender, EventArgs e)
        {
            RollingButtonGamelistBehavior.Previous();
        }
        private void ButtonGamelistBehaviorInc_Click(object sender, EventArgs e)
        {
            RollingButtonGamelistBehavior.Next();
        }

        /// <summary>
        /// Regions are comma separated without trimming, like the extensions list.
        /// </summary>
        private void EditAutoHideRegions_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.AutoHideRegions = EditAutoHideRegions.Text.Split(',');
            _Manager.SaveConfiguration();
        }

        private void EditAutoExcludeRegions_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            _CurrentSelectedSystem.GameList.AutoExcludeRegions = EditAutoExcludeRegions.Text.Split(',');
            _Manager.SaveConfiguration();
        }
        /// <summary>
        /// Region checkboxes refresh the gamelist controls after changing the flag, unlike the
        /// other hide checkboxes, so controls tied to the region list can follow the new state.
        /// </summary>
        private void CheckBoxAutoHideRegions_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            SetAutoHideSelection(GameList.Selections.Regions, CheckBoxAutoHideRegions.Checked);
            ConfigurationToComponents(RefreshType.Gamelist);
            _Manager.SaveConfiguration();
        }
        private void CheckBoxAutoExcludeRegions_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            SetAutoExcludeSelection(GameList.Selections.Regions, CheckBoxAutoExcludeRegions.Checked);
            ConfigurationToComponents(RefreshType.Gamelist);
            _Manager.SaveConfiguration();
        }
        /// <summary>
        /// The remaining hide checkboxes each toggle one Selections flag and save, with no control
        /// refresh.
        /// </summary>
        private void CheckBoxAutoHideBest_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            SetAutoHideSelection(GameList.Selections.BestDumps, CheckBoxAutoHideBest.Checked);
            _Manager.SaveConfiguration();
        }
        private void CheckBoxAutoHideDemo_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            SetAutoHideSelection(GameList.Selections.Demo, CheckBoxAutoHideDemo.Checked);
            _Manager.SaveConfiguration();
        }
        private void CheckBoxAutoHideTranslation_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            SetAutoHideSelection(GameList.Selections.Translation, CheckBoxAutoHideTranslation.Checked);
            _Manager.SaveConfiguration();
        }
        private void CheckBoxAutoHideHack_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            SetAutoHideSelection(GameList.Selections.Hack, CheckBoxAutoHideHack.Checked);
            _Manager.SaveConfiguration();
        }
        private void CheckBoxAutoHideBeta_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            SetAutoHideSelection(GameList.Selections.Beta, CheckBoxAutoHideBeta.Checked);
            _Manager.SaveConfiguration();
        }
        private void CheckBoxAutoHidePrototype_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            SetAutoHideSelection(GameList.Selections.Prototype, CheckBoxAutoHidePrototype.Checked);
            _Manager.SaveConfiguration();
        }
        private void CheckBoxAutoHideClone_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing) return;
            SetAutoHideSelection(GameList.Selections.Clone, CheckBoxAutoHideClone.Checked);
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Sets or clears one flag in AutoHideSelection: |= adds the bit, &amp;= ~ removes only
        /// that bit. With Demo and Beta set, clearing Demo leaves Beta set.
        /// </summary>
        private void SetAutoHideSelection(GameList.Selections selection, Boolean set)
        {
            if (set) _CurrentSelectedSystem.GameList.AutoHideSelection |= selection;
            else _CurrentSelectedSystem.GameList.AutoHideSelection &= ~selection;
        }
        /// <summary>
        /// Same flag handling as SetAutoHideSelection, applied to AutoExcludeSelection.
        /// </summary>
        private void SetAutoExcludeSelection(GameList.Selections selection, Boolean set)
        {
            if (set) _CurrentSelectedSystem.GameList.AutoExcludeSelection |= selection;
            else _CurrentSelectedSystem.GameList.AutoExcludeSelection &= ~selection;
        }
        #endregion
    }
}
