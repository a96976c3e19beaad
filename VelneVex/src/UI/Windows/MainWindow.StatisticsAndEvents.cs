/*
 * Shows scraping progress on the main window and keeps the saved settings in step with the form's
 * controls. Scraping code reports through the interface methods: counts build up in fields and
 * appear on labels, sample pictures rotate through three picture boxes, and log lines are colored
 * by severity. Each reporting method first checks InvokeRequired; from a worker thread it passes
 * the call to CallControlInterfaceThreadSafe, naming the interface and method, and otherwise
 * changes the controls directly. The event handlers write edited values into
 * _Manager.Configuration or into the system now selected, and most save at once. Most return early
 * while _ComponentRefreshing is set, so filling controls from the configuration does not write
 * back or save.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MaterialSkin;
using MaterialSkin.Controls;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Scraping;
using JaltevanLibrary2.Scraping.Reporting;
using VelneVex.Logging;
using VelneVex.Tooling;
using VelneVex.UI.Tools;

namespace VelneVex.UI.Windows
{
    public sealed partial class MainWindow : MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
    {
        #region IGameReporting Members

        /// <summary>
        /// Adds count to the running total of games found and shows the new total. The increment is
        /// applied on the UI thread, so counts reported from several worker threads are added one
        /// call at a time.
        /// </summary>
        void IGameReporting.StatisticIncreaseGameFound(int count)
        {
            // The method is named by a string in the thread-safe re-dispatch, so that string must
            // stay in step with the member name.
            if (InvokeRequired)
                this.CallControlInterfaceThreadSafe(typeof(IGameReporting), "StatisticIncreaseGameFound", count);
            else
            {
                // Totals accumulate across calls: reports of 3 and then 2 leave the label showing
                // "5". When _ForceRefresh is set, Refresh repaints the label at once instead of
                // waiting for the next paint message.
                _StatisticsGameFound += count;
                LabelScrapedGamesValue.Text = _StatisticsGameFound.ToString();
                if (_ForceRefresh)
                    LabelScrapedGamesValue.Refresh();
            }
        }

        /// <summary>
        /// Same pattern as the games-found counter, applied to games marked as favorite.
        /// </summary>
        void IGameReporting.StatisticIncreaseGameFavorite(int count)
        {
            if (InvokeRequired)
                this.CallControlInterfaceThreadSafe(typeof(IGameReporting), "StatisticIncreaseGameFavorite", count);
            else
            {
                _StatisticsGameFavorite += count;
                LabelFavoriteGamesValue.Text = _StatisticsGameFavorite.ToString();
                if (_ForceRefresh)
                    LabelFavoriteGamesValue.Refresh();
            }
        }

        /// <summary>
        /// Same pattern, applied to games marked as hidden.
        /// </summary>
        void IGameReporting.StatisticIncreaseGameHidden(int count)
        {
            if (InvokeRequired)
                this.CallControlInterfaceThreadSafe(typeof(IGameReporting), "StatisticIncreaseGameHidden", count);
            else
            {
                _StatisticsGameHidden += count;
                LabelHiddenGamesValue.Text = _StatisticsGameHidden.ToString();
                if (_ForceRefresh)
                    LabelHiddenGamesValue.Refresh();
            }
        }

        /// <summary>
        /// Same pattern, applied to games the scraper did not find.
        /// </summary>
        void IGameReporting.StatisticIncreaseGameNotFound(int count)
        {
            if (InvokeRequired)
                this.CallControlInterfaceThreadSafe(typeof(IGameReporting), "StatisticIncreaseGameNotFound", count);
            else
            {
                _StatisticsGameNotFound += count;
                LabelGameNotFoundValue.Text = _StatisticsGameNotFound.ToString();
                if (_ForceRefresh)
                    LabelGameNotFoundValue.Refresh();
            }
        }

        /// <summary>
        /// Besides direct reports, every Error-level message passed to IStringLogger.Log adds 1
        /// here.
        /// </summary>
        void IGameReporting.StatisticIncreaseErrors(int count)
        {
            if (InvokeRequired)
                this.CallControlInterfaceThreadSafe(typeof(IGameReporting), "StatisticIncreaseErrors", count);
            else
            {
                _StatisticsErrors += count;
                LabelErrorsValue.Text = _StatisticsErrors.ToString();
                if (_ForceRefresh)
                    LabelErrorsValue.Refresh();
            }
        }

        /// <summary>
        /// Counts media that were downloaded; saved media have their own counter below.
        /// </summary>
        void IGameReporting.StatisticIncreaseDownloadedMedia(int count)
        {
            if (InvokeRequired)
                this.CallControlInterfaceThreadSafe(typeof(IGameReporting), "StatisticIncreaseDownloadedMedia", count);
            else
            {
                _StatisticsDownloadedMedia += count;
                LabelDownloadedMediaValue.Text = _StatisticsDownloadedMedia.ToString();
                if (_ForceRefresh)
                    LabelDownloadedMediaValue.Refresh();
            }
        }

        /// <summary>
        /// Counts media that were written out, kept separate from the downloaded count.
        /// </summary>
        void IGameReporting.StatisticIncreaseSavedMedia(int count)
        {
            if (InvokeRequired)
                this.CallControlInterfaceThreadSafe(typeof(IGameReporting), "StatisticIncreaseSavedMedia", count);
            else
            {
                _StatisticsSavedMedia += count;
                LabelSavedMediaValue.Text = _StatisticsSavedMedia.ToString();
                if (_ForceRefresh)
                    LabelSavedMediaValue.Refresh();
            }
        }

        /// <summary>
        /// Shows each reported image in the next of three sample boxes in turn, replacing the
        /// oldest one.
        /// </summary>
        void IGameReporting.DisplayReportRandomScrapedPicture(Image image)
        {
            if (InvokeRequired)
                this.CallControlInterfaceThreadSafe(typeof(IGameReporting), "DisplayReportRandomScrapedPicture", image);
            else
            {
                // _NextImageSlot selects the box. The modulo below cycles it 0, 1, 2, 0, so the
                // fourth image replaces the first. A value outside 0–2 matches no case, but the
                // modulo brings it back into range for the next call.
                switch (_NextImageSlot)
                {
                    case 0:
                        PictureBoxScrapSample1.Image = image;
                        PictureBoxScrapSample1.Refresh();
                        break;
                    case 1:
                        PictureBoxScrapSample2.Image = image;
                        PictureBoxScrapSample2.Refresh();
                        break;
                    case 2:
                        PictureBoxScrapSample3.Image = image;
                        PictureBoxScrapSample3.Refresh();
                        break;
                }
                _NextImageSlot = (_NextImageSlot + 1) % 3;
            }
        }
        #endregion

        #region IStringLogger Members

        /// <summary>
        /// Writes a message to the log box in the style that matches its severity.
        /// </summary>
        void IStringLogger.Log(string message, LogType type)
        {
            if (InvokeRequired)
                this.CallControlInterfaceThreadSafe(typeof(IStringLogger), "Log", message, type);
            else
            {
                // A newline is appended when missing, so each entry starts on its own line. "Done"
                // becomes "Done" plus Environment.NewLine, while text that already ends with one
                // is left as is.
                if (!message.EndsWith(Environment.NewLine))
                    message += Environment.NewLine;
                switch (type)
                {
                    case LogType.Trace:
                        Log(message, _StyleVerbose);
                        break;
                    case LogType.Exception:
                        Log(message, _StyleException);
                        break;
                    case LogType.Info:
                        Log(message, _StyleInformation);
                        break;
                    case LogType.Warning:
                        Log(message, _StyleWarning);
                        break;
                    // Error messages also add one to the error statistic, which is why the error
                    // count can rise without an explicit report.
                    case LogType.Error:
                        (this as IGameReporting).StatisticIncreaseErrors(1);
                        Log(message, _StyleError);
                        break;
                    default:
                        // A LogType value with no case here throws instead of being dropped.
                        throw new ArgumentOutOfRangeException(nameof(type));
                }
                // Forces the log box to repaint at once, so new lines show even while the UI
                // thread is busy.
                FastColoredTextBoxLogging.Refresh();
            }
        }
        #endregion

        #region Event managment

        /// <summary>
        /// Fits the window to the working area of the screen it is on, then builds the initial
        /// display.
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            Rectangle screen = Screen.FromControl(this).WorkingArea;
            // Example: working area 0–1040, Top 100, Height 1200. Height becomes 1040, Bottom is
            // then 1140, so Top moves up by 100 to 0. The final check stops Top from going below
            // 0.
            if (Height > screen.Height)
            {
                Height = screen.Height;
                if (Bottom > screen.Bottom)
                    Top -= Bottom - screen.Bottom;
                if (Top < 0)
                    Top = 0;
            }
            // The scrap button is updated and the systems are shown before layout. The resize
            // handler is then called directly, with a null event argument, to lay out controls for
            // the current size.
            UpdateScrapButton();
            InitializeSystemDisplay(_Manager.Configuration);
            MainWindow_Resize(this, null);
        }

        /// <summary>
        /// Closing while scraping is in the Initialize, Scraping or Process state aborts the run
        /// and disables the timer. In any other state nothing is done, and closing is not cancelled
        /// in any state.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            switch (_ScrapingState)
            {
                case ScrapingState.Initialize:
                case ScrapingState.Scraping:
                case ScrapingState.Process:
                    _Manager.AbortScrapping();
                    _Timer.Disable();
                    break;
            }
        }

        /// <summary>
        /// Returns both progress bars, their count labels and the taskbar progress to an empty
        /// state.
        /// </summary>
        private void EmptyProgressBar()
        {
            LabelScrapingGameCount.Text = LabelScrapingSystemCount.Text = string.Empty;
            // Maximum is set to 1 before Value is set to 0, so the value stays inside the bar's
            // range and the bar shows as empty.
            ProgressBarScrappingGames.Maximum = ProgressBarScrapingSystems.Maximum = 1;
            ProgressBarScrappingGames.Value = ProgressBarScrapingSystems.Value = 0;
            ProgressBarScrappingGames.Text = ProgressBarScrapingSystems.Text = string.Empty;
            // Taskbar progress is touched only when not running on Mono.
            if (MonoTools.Helper.IsNotMono)
            {
                TaskbarHelper.SetStatus(Handle, TaskbarHelper.TaskbarProgressBarStatus.NoProgress);
                TaskbarHelper.SetProgress(Handle, 0, 100);
            }
        }

        private void RefreshSoundButton()
        {
            // The icon follows the Sound setting: the "on" image when it is true, the "off" image
            // otherwise.
            SwitchSound.BackgroundImage = _Manager.Configuration.Sound ? Properties.Resources.iconvolumeon : Properties.Resources.iconvolumeoff;
        }

        /// <summary>
        /// Toggles the theme, then recolors the theme-dependent items and the scrap button before
        /// saving, so the saved state matches what is shown.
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
            // Moves to the next color scheme index, reapplies the theme-dependent colors and
            // saves.
            ++_Manager.Configuration.Theme.ColorSchemeIndex;
            AdaptItemToCurrentTheme();
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Sets colors that the skin manager does not apply itself, refreshes the version texts,
        /// and reloads the gears frames and log styles for the current theme.
        /// </summary>
        private void AdaptItemToCurrentTheme()
        {
            // Each sample box blends the background with black by a different amount (24, 48, 72),
            // so the three boxes stand apart. The left panel uses 32, and the media panel copies
            // that color.
            PictureBoxScrapSample1.BackColor = DrawHelper.BlendColor(SkinManager.GetApplicationBackgroundColor(), Color.Black, 24);
            PictureBoxScrapSample2.BackColor = DrawHelper.BlendColor(SkinManager.GetApplicationBackgroundColor(), Color.Black, 48);
            PictureBoxScrapSample3.BackColor = DrawHelper.BlendColor(SkinManager.GetApplicationBackgroundColor(), Color.Black, 72);
            PanelLeftPan.BackColor = DrawHelper.BlendColor(SkinManager.GetApplicationBackgroundColor(), Color.Black, 32);
            PanelMediaInner.BackColor = PanelLeftPan.BackColor;
            PictureBoxJaltevanLogoTop.BackColor = Color.Transparent;
            Version version = Assembly.GetEntryAssembly().GetName().Version;
            LabelJaltevanVersion.Text = $"{version.Major}.{version.Minor}.{version.Build} Build #{version.Revision}";
            Text = $"\u00A0Jaltevan {version.Major}.{version.Minor}.{version.Build}";
            UpdateGears();
            UpdateLoggingTextStyles();
        }

        /// <summary>
        /// Loads the 36-frame gears animation that suits the theme: one frame set for the dark
        /// theme and the white set for any other.
        /// </summary>
        private void UpdateGears()
        {
            // Both arrays hold frames 00 to 35 in order, so _GearsAnimationIndex keeps the same
            // position when the theme changes, as long as it stays below 36.
            if (SkinManager.Theme == MaterialSkinManager.Themes.DARK)
                _GearsAnimation = new Image[]{
                    Properties.Resources.frame_00_delay_0_1s,
                    Properties.Resources.frame_01_delay_0_1s,
                    Properties.Resources.frame_02_delay_0_1s,
                    Properties.Resources.frame_03_delay_0_1s,
                    Properties.Resources.frame_04_delay_0_1s,
                    Properties.Resources.frame_05_delay_0_1s,
                    Properties.Resources.frame_06_delay_0_1s,
                    Properties.Resources.frame_07_delay_0_1s,
                    Properties.Resources.frame_08_delay_0_1s,
                    Properties.Resources.frame_09_delay_0_1s,
                    Properties.Resources.frame_10_delay_0_1s,
                    Properties.Resources.frame_11_delay_0_1s,
                    Properties.Resources.frame_12_delay_0_1s,
                    Properties.Resources.frame_13_delay_0_1s,
                    Properties.Resources.frame_14_delay_0_1s,
                    Properties.Resources.frame_15_delay_0_1s,
                    Properties.Resources.frame_16_delay_0_1s,
                    Properties.Resources.frame_17_delay_0_1s,
                    Properties.Resources.frame_18_delay_0_1s,
                    Properties.Resources.frame_19_delay_0_1s,
                    Properties.Resources.frame_20_delay_0_1s,
                    Properties.Resources.frame_21_delay_0_1s,
                    Properties.Resources.frame_22_delay_0_1s,
                    Properties.Resources.frame_23_delay_0_1s,
                    Properties.Resources.frame_24_delay_0_1s,
                    Properties.Resources.frame_25_delay_0_1s,
                    Properties.Resources.frame_26_delay_0_1s,
                    Properties.Resources.frame_27_delay_0_1s,
                    Properties.Resources.frame_28_delay_0_1s,
                    Properties.Resources.frame_29_delay_0_1s,
                    Properties.Resources.frame_30_delay_0_1s,
                    Properties.Resources.frame_31_delay_0_1s,
                    Properties.Resources.frame_32_delay_0_1s,
                    Properties.Resources.frame_33_delay_0_1s,
                    Properties.Resources.frame_34_delay_0_1s,
                    Properties.Resources.frame_35_delay_0_1s
                };
            else
                _GearsAnimation = new Image[]{
                    Properties.Resources.frame_00_delay_0_1s_white,
                    Properties.Resources.frame_01_delay_0_1s_white,
                    Properties.Resources.frame_02_delay_0_1s_white,
                    Properties.Resources.frame_03_delay_0_1s_white,
                    Properties.Resources.frame_04_delay_0_1s_white,
                    Properties.Resources.frame_05_delay_0_1s_white,
                    Properties.Resources.frame_06_delay_0_1s_white,
                    Properties.Resources.frame_07_delay_0_1s_white,
                    Properties.Resources.frame_08_delay_0_1s_white,
                    Properties.Resources.frame_09_delay_0_1s_white,
                    Properties.Resources.frame_10_delay_0_1s_white,
                    Properties.Resources.frame_11_delay_0_1s_white,
                    Properties.Resources.frame_12_delay_0_1s_white,
                    Properties.Resources.frame_13_delay_0_1s_white,
                    Properties.Resources.frame_14_delay_0_1s_white,
                    Properties.Resources.frame_15_delay_0_1s_white,
                    Properties.Resources.frame_16_delay_0_1s_white,
                    Properties.Resources.frame_17_delay_0_1s_white,
                    Properties.Resources.frame_18_delay_0_1s_white,
                    Properties.Resources.frame_19_delay_0_1s_white,
                    Properties.Resources.frame_20_delay_0_1s_white,
                    Properties.Resources.frame_21_delay_0_1s_white,
                    Properties.Resources.frame_22_delay_0_1s_white,
                    Properties.Resources.frame_23_delay_0_1s_white,
                    Properties.Resources.frame_24_delay_0_1s_white,
                    Properties.Resources.frame_25_delay_0_1s_white,
                    Properties.Resources.frame_26_delay_0_1s_white,
                    Properties.Resources.frame_27_delay_0_1s_white,
                    Properties.Resources.frame_28_delay_0_1s_white,
                    Properties.Resources.frame_29_delay_0_1s_white,
                    Properties.Resources.frame_30_delay_0_1s_white,
                    Properties.Resources.frame_31_delay_0_1s_white,
                    Properties.Resources.frame_32_delay_0_1s_white,
                    Properties.Resources.frame_33_delay_0_1s_white,
                    Properties.Resources.frame_34_delay_0_1s_white,
                    Properties.Resources.frame_35_delay_0_1s_white
                };
            // Shows the current frame at once, so the new theme's gears appear without waiting for
            // the next animation step.
            PictureBoxGears.Image = _GearsAnimation[_GearsAnimationIndex];
        }

        /// <summary>
        /// Flips the Sound setting, updates its icon, reapplies theme colors to the sound switch
        /// panel's controls and saves.
        /// </summary>
        private void SwitchSound_Click(object sender, EventArgs e)
        {
            _Manager.Configuration.Sound = !_Manager.Configuration.Sound;
            RefreshSoundButton();
            _Manager.Configuration.Theme.ApplyThemeToComponent(this, PanelSwitchSound.Controls);
            _Manager.SaveConfiguration();
        }
        #endregion

        /// <summary>
        /// Shared by both mode pictures: Advanced becomes true only when the advanced picture was
        /// clicked. Only the picture that switches to the other mode stays visible.
        /// </summary>
        private void PictureBoxModeAdvanced_Click(object sender, EventArgs e)
        {
            _Manager.Configuration.Advanced = sender == PictureBoxModeAdvanced;
            PictureBoxModeBasic.Visible = _Manager.Configuration.Advanced;
            PictureBoxModeAdvanced.Visible = !_Manager.Configuration.Advanced;
            _Manager.SaveConfiguration();
            // Every group of controls is refilled from the configuration for the new mode, and the
            // configuration is then saved.
            ConfigurationToComponents(RefreshType.All);
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Clicking the basic picture sets Advanced to false through the shared handler, then lays
        /// out the form again for the smaller basic view.
        /// </summary>
        private void PictureBoxModeBasic_Click(object sender, EventArgs e)
        {
            PictureBoxModeAdvanced_Click(sender, e);
            MainWindow_Resize(this, null);
        }

        /// <summary>
        /// A thread count of 0 shows the default message. Any other count is formatted into the
        /// enabled-threads text, so 4 fills the placeholder with 4.
        /// </summary>
        private void ShowThreadCount()
        {
            int threads = _Manager.Configuration.ScreenScraperAccount.Threads;
            LabelThreadAvailable.Text = threads == 0 ? Properties.Resources.MainWindow_ButtonTestAccount_Click_AuthenticationFailedRN1ThreadDefault : string.Format(Properties.Resources.WizardWindow_ButtonTestAccount_Click_0ThreadSEnabled, threads);
        }

        /// <summary>
        /// Clears the account check result so that the credentials must be validated again.
        /// </summary>
        private void ResetAccount()
        {
            LabelThreadAvailable.Text = Properties.Resources.MainWindow_ResetAccount_ClickValidateToCheckYourAccountAndGetYourThreadNumber;
            ButtonTestAccount.Text = Properties.Resources.WizardWindow_EditLogin_TextChanged_Validate;
            ButtonTestAccount.Tag = null;
            // Validate can be pressed only when both login and password hold text.
            ButtonTestAccount.Enabled = EditLogin.TextLength != 0 && EditPassword.TextLength != 0;
        }

        /// <summary>
        /// The new login is stored in the configuration but not saved here; it is written by the
        /// next save, such as the one after validation.
        /// </summary>
        private void EditLogin_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;
            ResetAccount();
            _Manager.Configuration.ScreenScraperAccount.Login = EditLogin.Text;
        }

        /// <summary>
        /// Same as the login handler: any edit resets the validation state and stores the password
        /// without saving.
        /// </summary>
        private void EditPassword_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;
            ResetAccount();
            _Manager.Configuration.ScreenScraperAccount.Password = EditPassword.Text;
        }

        /// <summary>
        /// Checks the credentials typed in the boxes, copies the returned thread count and request
        /// limit into the account settings, saves, and shows the thread count.
        /// </summary>
        private void ButtonTestAccount_Click(object sender, EventArgs e)
        {
            _Manager.CheckAccount(EditLogin.Text, EditPassword.Text, out int threads, out long requestsLimit, out long requestsMade);
            _Manager.Configuration.ScreenScraperAccount.Threads = threads;
            _Manager.Configuration.ScreenScraperAccount.RequestsLimit = requestsLimit;
            _Manager.SaveConfiguration();
            ShowThreadCount();
        }

        /// <summary>
        /// Opens an invitation URL by starting a process with the URL as its file name.
        /// </summary>
        private void ButtonIRC_Click(object sender, EventArgs e)
        {
            var process = new System.Diagnostics.Process { StartInfo = { FileName = "https://discordapp.com/invite/example" } };
            process.Start();
        }

        /// <summary>
        /// The dialog opens at the last-used source folder. On OK, setting the edit text raises
        /// EditSourceFolder_TextChanged, which stores the path on the selected system and saves.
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
        /// Stores the path on the selected system and captions that system's button with the last
        /// path segment. "C:\Roms\snes" gives "snes", while a path ending in a separator gives an
        /// empty caption.
        /// </summary>
        private void EditSourceFolder_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;
            _CurrentSelectedSystem.GamesAndRoms.Path = EditSourceFolder.Text;
            GetSelectedSystemButton().Text = Path.GetFileName(_CurrentSelectedSystem.GamesAndRoms.Path);
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Steps the system list back one item; the selection-changed handler does the rest.
        /// </summary>
        private void RaisedButtonSystemSelectDec_Click(object sender, EventArgs e)
        {
            RollingButtonSystemSelect.Previous();
        }

        /// <summary>
        /// Steps the system list forward one item.
        /// </summary>
        private void RaisedButtonSystemSelectInc_Click(object sender, EventArgs e)
        {
            RollingButtonSystemSelect.Next();
        }

        /// <summary>
        /// Applies the newly chosen system to the system button that is selected now.
        /// </summary>
        private void RollingButtonSystemSelect_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;
            MaterialFlatFlipFlopButton switchbutton = GetSelectedSystemButton();
            // The rolling button's index is mapped through _OrderedSystemId to a system id, so
            // that list must be in the same order as the button's items.
            int systemid = _OrderedSystemId[RollingButtonSystemSelect.Selected];
            // The selected button's Tag must hold a RetroSystem; its id is replaced, together with
            // the button's wheel icon.
            switchbutton.Icon = _Manager.GetBestWheel(systemid);
            (switchbutton.Tag as RetroSystem).SystemId = systemid;
            RefreshBottomSystem(systemid);
            _Manager.SaveConfiguration();
        }

        private void ButtonFrontEndDec_Click(object sender, EventArgs e)
        {
            RollingButtonFrontEnd.Previous();
        }

        private void ButtonFrontEndInc_Click(object sender, EventArgs e)
        {
            RollingButtonFrontEnd.Next();
        }

        private void RollingButtonFrontEnd_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The selected index is cast straight to FrontEndType, so the front-end items must be
            // listed in enum order. FillFrontEnd then updates the front-end controls for the new
            // type.
            _Manager.Configuration.FrontEnd.Type = (JaltevanLibrary2.Configuration.FrontEnd.FrontEndType)RollingButtonFrontEnd.Selected;
            FillFrontEnd();
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Stores the front-end network host and saves on each text change.
        /// </summary>
        private void EditFrontEndHost_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _Manager.Configuration.FrontEnd.NetworkHost = EditFrontEndHost.Text;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Stores whether the front end should be killed and saves.
        /// </summary>
        private void CheckBoxKillFrontEnd_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _Manager.Configuration.FrontEnd.Kill = CheckBoxKillFrontEnd.Checked;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Stores the front-end home path and saves on each text change.
        /// </summary>
        private void EditFrontEndPath_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _Manager.Configuration.FrontEnd.HomePath = EditFrontEndPath.Text;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// The dialog opens at the last-used front-end folder. On OK, the MRU value is updated
        /// first, and then the edit text changes, which stores the path through
        /// EditFrontEndPath_TextChanged.
        /// </summary>
        private void ButtonFrontEndPath_Click(object sender, EventArgs e)
        {
            FolderBrowserFrontEndPath.SelectedPath = _Manager.Configuration.MRU.FrontEndPath;
            if (FolderBrowserFrontEndPath.ShowDialog() == DialogResult.OK)
            {
                _Manager.Configuration.MRU.FrontEndPath = FolderBrowserFrontEndPath.SelectedPath;
                EditFrontEndPath.Text = FolderBrowserFrontEndPath.SelectedPath;
            }
        }

        /// <summary>
        /// Replaces the selected system's extension list with the text split on commas.
        /// </summary>
        private void EditGamesAndRomsExtensions_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // No trimming is done: "zip, 7z" gives "zip" and " 7z", and empty text gives a single
            // empty entry.
            _CurrentSelectedSystem.GamesAndRoms.FileExtensions = EditGamesAndRomsExtensions.Text.Split(',');
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Turns the games-and-roms override on or off for the selected system, then refreshes
        /// those controls and saves.
        /// </summary>
        private void CheckBoxGameRomsSpecificConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // Only RetroSystemOverride systems take an override. For any other system the controls
            // are still refreshed and the configuration saved.
            if (_CurrentSelectedSystem is RetroSystemOverride system)
                SetOverride(system, RetroSystemOverride.Overrides.GamesAndRoms, CheckBoxGameRomsSpecificConfig.Checked);
            ConfigurationToComponents(RefreshType.GamesAndRoms);
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Same as the games-and-roms override, applied to the game list settings.
        /// </summary>
        private void CheckBoxGameListSpecificConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            if (_CurrentSelectedSystem is RetroSystemOverride system)
                SetOverride(system, RetroSystemOverride.Overrides.GameList, CheckBoxGameListSpecificConfig.Checked);
            ConfigurationToComponents(RefreshType.Gamelist);
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// The dialog opens at the last-used game list folder. On OK, setting the edit text raises
        /// EditDestinationFolder_TextChanged, which stores the output file and saves.
        /// </summary>
        private void ButtonDestinationFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserGameList.SelectedPath = _Manager.Configuration.MRU.GamelistFolder;
            if (FolderBrowserGameList.ShowDialog() == DialogResult.OK)
            {
                EditDestinationFolder.Text = FolderBrowserGameList.SelectedPath;
                _Manager.Configuration.MRU.GamelistFolder = FolderBrowserGameList.SelectedPath;
            }
        }

        /// <summary>
        /// Raises the auto-favorite rating by one item on the rolling button.
        /// </summary>
        private void ButtonAutoFavoriteRatingInc_Click(object sender, EventArgs e)
        {
            RollingButtonAutoFavoriteRating.Next();
        }

        /// <summary>
        /// Lowers the auto-favorite rating by one item.
        /// </summary>
        private void ButtonAutoFavoriteRatingDec_Click(object sender, EventArgs e)
        {
            RollingButtonAutoFavoriteRating.Previous();
        }

        /// <summary>
        /// Stores how folders are processed for the selected system's game list.
        /// </summary>
        private void RollingButtonProcessFolders_OnSelectionChanged(object sender, MaterialRollingButton.ItemSelectedArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The index is cast straight to FolderProcessing, so the rolling button items must
            // follow that enum's order.
            _CurrentSelectedSystem.GameList.Folders = (JaltevanLibrary2.Configuration.System.GameList.FolderProcessing)RollingButtonProcessFolders.Selected;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Steps the folder processing option forward.
        /// </summary>
        private void RollingButtonProcessFoldersInc_Click(object sender, EventArgs e)
        {
            RollingButtonProcessFolders.Next();
        }

        /// <summary>
        /// Steps the folder processing option back.
        /// </summary>
        private void RollingButtonProcessFoldersDec_Click(object sender, EventArgs e)
        {
            RollingButtonProcessFolders.Previous();
        }

        /// <summary>
        /// Stores whether the selected system's game list file is optimized, then saves.
        /// </summary>
        private void ChedkBoxOptimizeGameFile_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.GameList.Optimize = CheckBoxOptimizeGameFile.Checked;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Stores the selected system's game list output path on each text change and saves.
        /// </summary>
        private void EditDestinationFolder_TextChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.GameList.OutputFile = EditDestinationFolder.Text;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Stores the selected system's auto-favorite-by-rating flag and saves.
        /// </summary>
        private void CheckBoxFavoriteRating_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            // The rating picker and its two step buttons are enabled only while the option is
            // checked.
            RollingButtonAutoFavoriteRating.Enabled = ButtonAutoFavoriteRatingDec.Enabled = ButtonAutoFavoriteRatingInc.Enabled = CheckBoxFavoriteRating.Checked;
            _CurrentSelectedSystem.GameList.AutoFavoriteRating = CheckBoxFavoriteRating.Checked;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Stores whether games containing chosen words are marked favorite, then saves.
        /// </summary>
        private void CheckBoxFavoriteContainingWords_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.GameList.AutoFavoriteWords = CheckBoxFavoriteContainingWords.Checked;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Stores the auto-favorite top staff flag for the selected system, then saves.
        /// </summary>
        private void CheckBoxAutoFavoriteTopStaff_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.GameList.AutoFavoriteTopStaff = CheckBoxAutoFavoriteTopStaff.Checked;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Stores whether games that were not scraped are hidden, then saves.
        /// </summary>
        private void CheckBoxHideNonScraped_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.GameList.AutoHideUnscraped = CheckBoxHideNonScraped.Checked;
            _Manager.SaveConfiguration();
        }

        /// <summary>
        /// Stores whether games containing chosen words are hidden, then saves.
        /// </summary>
        private void CheckBoxHideContainingWords_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComponentRefreshing)
                return;

            _CurrentSelectedSystem.GameList.AutoHideWords = CheckBoxHideContainingWords.Checked;
            _Manager.SaveConfiguration();
        }
    }
}
