/*
 * Builds and fills the main window of a scraping tool. The constructor registers the window with
 * the theme manager and fills every rolling selector with its option texts. It also builds a
 * reverse lookup from system id to position in the ordered system list, then assigns tooltips. Log
 * text colours follow the current light or dark theme. Configuration is copied into the account
 * tab and the games and roms tab, where the front-end type decides which host, path and kill
 * controls are usable. The games and roms tab relies on the reverse lookup built in the
 * constructor and on `_CurrentSelectedSystem` being set.
 */
using FastColoredTextBoxNS;
using MaterialSkin;
using MaterialSkin.Controls;
using JaltevanLibrary2.Configuration;
using static JaltevanLibrary2.Configuration.System.Media;
using JaltevanLibrary2.Scraping;
using JaltevanLibrary2.Scraping.Reporting;
using VelneVex.Logging;
using VelneVex.Tooling;
using VelneVex.UI.Components;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

namespace VelneVex.UI.Windows
{
    public sealed partial class MainWindow : MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
    {
        /// <summary>
        /// Replaces all five log `TextStyle` fields in one go. DARK gets light colours that stand
        /// out on a dark background. Any other theme value gets the darker light-theme palette.
        /// Errors are red in both palettes.
        /// </summary>
        private void UpdateLoggingTextStyles()
        {
            if (_Manager.Configuration.Theme.Theme == MaterialSkinManager.Themes.DARK)
            {
                _StyleVerbose = new TextStyle(Brushes.Gray, null, FontStyle.Regular);
                _StyleException = new TextStyle(Brushes.Orange, null, FontStyle.Regular);
                _StyleInformation = new TextStyle(Brushes.White, null, FontStyle.Regular);
                _StyleWarning = new TextStyle(Brushes.Yellow, null, FontStyle.Regular);
                _StyleError = new TextStyle(Brushes.Red, null, FontStyle.Regular);
            }
            else
            {
                _StyleVerbose = new TextStyle(Brushes.LightGray, null, FontStyle.Regular);
                _StyleException = new TextStyle(Brushes.DarkOrange, null, FontStyle.Regular);
                _StyleInformation = new TextStyle(Brushes.Black, null, FontStyle.Regular);
                _StyleWarning = new TextStyle(Brushes.DarkGoldenrod, null, FontStyle.Regular);
                _StyleError = new TextStyle(Brushes.Red, null, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Maps each control to its tooltip text. Most texts come from resources, but the name
        /// decoration checkboxes show a sample game name with the decoration that box controls. The
        /// controls must already exist: a null key would make the dictionary initializer throw, and
        /// so would a control listed twice.
        /// </summary>
        void AssignToolTips()
        {
            Dictionary<Control, string> tooltips = new Dictionary<Control, string>
            {
                { ButtonScrap, Properties.Resources.MainWindow_AssignToolTips_RunTheScraping },
                { ButtonAddSystem, Properties.Resources.MainWindow_AssignToolTips_AddNewSystem},
                { ButtonRemoveSystem, Properties.Resources.MainWindow_AssignToolTips_RemoveCurrentSystem },
                { ButtonAddMedia, Properties.Resources.MainWindow_AssignToolTips_AddNewMediaToScrap },
                { ButtonDeleteMedia, Properties.Resources.MainWindow_AssignToolTips_RemoveSelectedMedia },
                { ButtonCopyFromMain, Properties.Resources.MainWindow_AssignToolTips_CopyMediaFromAnotherSystem },
                { ButtonDeleteAll, Properties.Resources.MainWindow_AssignToolTips_DeleteAllMedia },
                { ButtonMediaMoveLeft, Properties.Resources.MainWindow_AssignToolTips_MoveTheSelectedMediaOneStepLeft },
                { ButtonMediaMoveToLeft, Properties.Resources.MainWindow_AssignToolTips_MoveTheSeletectedMediaToTheBeginningOfTheList },
                { ButtonMediaMoveRight, Properties.Resources.MainWindow_AssignToolTips_MoveTheSelectedMediaOneStropRight },
                { ButtonMediaMoveToRight, Properties.Resources.MainWindow_AssignToolTips_MoveTheSelectedMediaToTheEndOfTheList },
                { ButtonCycleMediaSamples, Properties.Resources.MainWindow_AssignToolTips_CycleThroughMediaSamples},
                { ButtonRefreshUserMix, Properties.Resources.MainWindow_AssignToolTips_RefreshUserMixButtons },

                { PictureBoxPalette, Properties.Resources.MainWindow_AssignToolTips_ChangeApplicationColors },
                { SwitchTheme, Properties.Resources.MainWindow_AssignToolTips_SwitchLightDarkTheme },
                { SwitchSound, Properties.Resources.MainWindow_AssignToolTips_SwitchSoundOnOff },

                { CheckBoxNameDecorationAlternate, "Space Invaders (Alt.)" },
                { CheckBoxNameDecorationBest, "Space Invaders (Best)" },
                { CheckBoxNameDecorationBeta, "Space Invaders (Beta)" },
                { CheckBoxNameDecorationClone, "Space Invaders (Clone)" },
                { CheckBoxNameDecorationDemo, "Space Invaders (Demo)" },
                { CheckBoxNameDecorationTranslation, "Space Invaders (Trans.)" },
                { CheckBoxNameDecorationPrototype, "Space Invaders (Proto.)" },
                { CheckBoxNameDecorationHack, "Space Invaders (Hack)" },
                { CheckBoxNameDecorationUnlicensed, "Space Invaders (Unl.)" },
                { CheckBoxNameDecorationRegion, "Space Invaders (US,JP)" },
                { CheckBoxNameDecorationSupport, "Space Invaders (#1)" },
                { CheckBoxNameDecorationCloneType, "Space Invaders (Bootleg of Space Wars, Set 2)" },

                { PictureBoxModeAdvanced, Properties.Resources.MainWindow_AssignToolTips_SwitchToAdvancedMode },
                { PictureBoxModeBasic, Properties.Resources.MainWindow_AssignToolTips_SwitchBackToBasicMode },
                { CheckBoxOptimizeMediaStorage, Properties.Resources.
                    MainWindow_AssignToolTips_AllowSimilarImageToBeSavedOnceAndLinkedAsManyTimesAsRequiredInGameListMaySaveSomeDiskSpace},
                { CheckBoxOptimizeGameFile, Properties.Resources.
                    MainWindow_AssignToolTips_DecreaseTheGamelistFileByRemovingUnnecessaryCharactersSpacesCarriageReturns },
                { CheckBoxNameDecorationKeepFilenameDecoration, Properties.Resources.
                    MainWindow_AssignToolTips_CopyEverythingInOrInTheFilenameToTheFinalGameName},
                { CheckBoxNameDecorationKeepUndecoratedFilename, Properties.Resources.MainWindow_AssignToolTips_ReplaceTheScrapedGamenameWithTheUndecoratedFilenameWOEverythingInOr },
                { CheckBoxMoveArticles, Properties.Resources.MainWindow_AssignToolTips_MoveLanguageDependingArticlesToTheEndOfName }
            };

            // Every tooltip is created as a balloon, since this flag is never changed inside the
            // loop.
            bool balloon = true;

            foreach (Control control in tooltips.Keys)
            {
                // A separate `ToolTip` instance is made for each control. It appears after 500 ms
                // and stays 5000 ms. `ShowAlways` lets it appear even when the form is not the
                // active window.
                ToolTip toolTip = new ToolTip
                {
                    AutoPopDelay = 5000,
                    InitialDelay = 500,
                    ReshowDelay = 500,
                    UseFading = true,
                    UseAnimation = true,
                    IsBalloon = balloon,
                    ToolTipIcon = ToolTipIcon.Info,
                    ToolTipTitle = "Information",
                    ShowAlways = true
                };
                toolTip.SetToolTip(control, tooltips[control]);
            }
        }

        /// <summary>
        /// Sets up window state, themes the window and fills every selector before it is shown.
        /// </summary>
        public MainWindow(Manager manager)
        {
            // Starts with an empty engine status array rather than null, so code reading it before
            // any scrape sees zero engines.
            _ScrapEngineStates = Array.Empty<ScrapEngineStatus>();
            // The window itself is the timer callback target, since it implements
            // `IAccurateTimerCallback`.
            _Timer = new AccurateTimer(40, this);
            _Manager = manager;
            InitializeComponent();
            // Puts the settings panel on top so it is the page visible at startup.
            PanelSettings.BringToFront();
            RefreshSoundButton();

            // Registers the form with the theme so the skin is applied, and only then adapts items
            // to that theme.
            manager.Configuration.Theme.AddForm(this);
            AdaptItemToCurrentTheme();
            InitializeScrapEnginesControls(0);

            // Selector item i describes `_OrderedSystemId[i]` as "Name (Type)", so selector
            // positions and this array stay aligned.
            _OrderedSystemId = _Manager.GetOrderedSystemId();

            List<string> items = new List<string>();
            foreach (int systemId in _OrderedSystemId)
                items.Add(string.Format("{0} ({1})", _Manager.GetSystemName(systemId), _Manager.GetSystemType(systemId)));
            RollingButtonSystemSelect.Items = items.ToArray();

            List<int> systemIdToOrderedSystemIdIndex = new List<int>();
            // Builds the reverse map from system id to selector index, padding the list with zeros
            // as ids grow. Walking backwards means an id listed twice keeps its lowest index. Ids
            // absent from the order map to 0, the first entry. Example: order [3,0,5] gives id 5 →
            // 2, id 0 → 1, id 3 → 0, so the result is [1,0,0,0,0,2].
            for (int i = _OrderedSystemId.Length - 1; i >= 0; --i)
            {
                int systemId = _OrderedSystemId[i];

                while (systemIdToOrderedSystemIdIndex.Count <= systemId)
                    systemIdToOrderedSystemIdIndex.Add(0);

                systemIdToOrderedSystemIdIndex[systemId] = i;
            }
            _SystemIdToOrderedSystemIdIndex = systemIdToOrderedSystemIdIndex.ToArray();

            items.Clear();
            // `Enum.GetValues` returns values in underlying-value order, so selector index i is
            // the i-th `InternaMixType` by value.
            foreach (InternaMixType internaMixType in Enum.GetValues(typeof(InternaMixType)))
                items.Add(GetInternalMixText(internaMixType));
            RollingButtonInternalMixSelector.Items = items.ToArray();
            items.Clear();

            // The image selector lists `ImageType` values 0 through 16 in order, so the selected
            // index equals the `ImageType` integer value.
            for (int i = 0; i < 17; ++i)
                items.Add(GetImageText((ImageType)i));
            RollingButtonImageSelector.Items = items.ToArray();

            RollingButtonGamelistBehavior.Items = new string[] 
            { 
                Properties.Resources.MainWindow_MainWindow_BackupExistingThenCreateNew,
                Properties.Resources.MainWindow_MainWindow_NoBackupCreateNewOrOverwriteExisting,
                Properties.Resources.MainWindow_MainWindow_BackupExistingThenUpdate,
                Properties.Resources.MainWindow_MainWindow_NoBackupJustUpdateExisting,
            };
            RollingButtonProcessFolders.Items = new string[]
            {
                Properties.Resources.MainWindow_MainWindow_IgnoreThemGenerateNoImage,
                Properties.Resources.MainWindow_MainWindow_GenerateSimpleGreyFolderImages,
                Properties.Resources.MainWindow_MainWindow_GeneratePatchworkImagesUsingFirstMedia,
                Properties.Resources.MainWindow_MainWindow_GeneratePtachworkImagesUsingAllMedia,
            };
            RollingButtonMethod.Items = new string[]
            {
                Properties.Resources.MainWindow_MainWindow_CrcThenFilename,
                Properties.Resources.MainWindow_MainWindow_CrcOnly,
                Properties.Resources.MainWindow_MainWindow_FilenameOnly
            };
            // Index 0 means no cache, indexes 1 to 15 are that many days, and index 16 means no
            // expiry.
            RollingButtonCacheTTL.Items = new string[]
            {
                Properties.Resources.MainWindow_MainWindow_NoCacheNotRecommanded,
                Properties.Resources.MainWindow_MainWindow_1Day,
                Properties.Resources.MainWindow_MainWindow_2Days,
                Properties.Resources.MainWindow_MainWindow_3DaysRecommandedValue,
                Properties.Resources.MainWindow_MainWindow_4Days,
                Properties.Resources.MainWindow_MainWindow_5Days,
                Properties.Resources.MainWindow_MainWindow_6Days,
                Properties.Resources.MainWindow_MainWindow_7Days,
                Properties.Resources.MainWindow_MainWindow_8Days,
                Properties.Resources.MainWindow_MainWindow_9Days,
                Properties.Resources.MainWindow_MainWindow_10Days,
                Properties.Resources.MainWindow_MainWindow_11Days,
                Properties.Resources.MainWindow_MainWindow_12Days,
                Properties.Resources.MainWindow_MainWindow_13Days,
                Properties.Resources.MainWindow_MainWindow_14Days,
                Properties.Resources.MainWindow_MainWindow_15Days,
                Properties.Resources.MainWindow_MainWindow_NoTTL
            };
            // The selected index equals the number of retries, from 0 to 5.
            RollingButtonHTTPTries.Items = new string[]
            {
                Properties.Resources.MainWindow_MainWindow_NoRetry,
                Properties.Resources.MainWindow_MainWindow_1Retry,
                Properties.Resources.MainWindow_MainWindow_2Retries,
                Properties.Resources.MainWindow_MainWindow_3Retries,
                Properties.Resources.MainWindow_MainWindow_4Retries,
                Properties.Resources.MainWindow_MainWindow_5Retries
            };
            RollingButtonMediaTypeSelector.Items = new string[]
            {
                Properties.Resources.MainWindow_MainWindow_Image,
                Properties.Resources.MainWindow_MainWindow_InternalMix,
                Properties.Resources.MainWindow_MainWindow_UserProvidedMix,
                Properties.Resources.MainWindow_MainWindow_Video,
                Properties.Resources.MainWindow_MainWindow_NormalizedVideo,
                Properties.Resources.MainWindow_MainWindow_GameManual,
                Properties.Resources.MainWindow_MainWindow_Tips,
                Properties.Resources.MainWindow_MainWindow_Pad2Key,
                Properties.Resources.MainWindow_MainWindow_Map
            };

            // Exactly one mode picture is visible: the one that switches to the mode not currently
            // active.
            PictureBoxModeBasic.Visible = _Manager.Configuration.Advanced;
            PictureBoxModeAdvanced.Visible = !_Manager.Configuration.Advanced;

            // Tooltips are assigned after `InitializeComponent` because their dictionary keys are
            // the designer-created controls.
            AssignToolTips();
            EmptyProgressBar();

            // The debug panel and overlays tab are still created by the designer but are taken out
            // of the tab control, so they never appear.
            SettingsTabControl.Controls.Remove(DebugPanel);
            SettingsTabControl.Controls.Remove(TabOverlays);
        }

        /// <summary>
        /// Needs `_CurrentSelectedSystem` to be set; inserts the upper-cased system name into the
        /// resource format.
        /// </summary>
        private string GetUseSpecificConfigText()
        {
            return string.Format(Properties.Resources.MainWindow_GetUseSpecificConfigText_UseSpecificConfigurationFor0, _Manager.GetSystemName(_CurrentSelectedSystem.SystemId).ToUpper());
        }

        /// <summary>
        /// System id 0 stands for the all-systems view, which edits the global root folder instead
        /// of one system's roms folder.
        /// </summary>
        private string GetSourceFolderLabel()
        {
            if (_CurrentSelectedSystem.SystemId == 0)
                return Properties.Resources.MainWindow_GetSourceFolderLabel_GlobalRootFolder;
            else
                return string.Format(Properties.Resources.MainWindow_GetSourceFolderLabel_GamesRomsFolder, _Manager.GetSystemName(_CurrentSelectedSystem.SystemId).ToUpper());
        }

        /// <summary>
        /// Layout is suspended while the login and password are copied from configuration, and
        /// resumed once the dependent refreshes have run.
        /// </summary>
        private void ConfigurationToAccountTab()
        {
            TabAccount.SuspendLayout();

            EditLogin.Text = _Manager.Configuration.ScreenScraperAccount.Login;
            EditPassword.Text = _Manager.Configuration.ScreenScraperAccount.Password;

            ResetAccount();
            ShowThreadCount();

            TabAccount.ResumeLayout();
        }

        /// <summary>
        /// Sets which front-end controls are usable. Recalbox uses host and kill but no path.
        /// Retropie uses host, kill and path. LaunchBox and ATTRACTMODE share the LaunchBox logo
        /// and home-folder prompt, with path and kill but no host. Generic_ROMS disables all of
        /// them. Any other type throws, so a new `FrontEndType` value needs its own case here.
        /// </summary>
        private void FillFrontEnd()
        {
            switch (_Manager.Configuration.FrontEnd.Type)
            {
                case FrontEnd.FrontEndType.Recalbox:
                    LabelFrontEndHost.Enabled = EditFrontEndHost.Enabled = CheckBoxKillFrontEnd.Enabled = true;
                    LabelFrontEndPath.Enabled = EditFrontEndPath.Enabled = ButtonFrontEndPath.Enabled = false;
                    PictureBoxFrontEnd.Image = Properties.Resources.logorecalbox;
                    FolderBrowserFrontEndPath.Description = "";
                    break;
                case FrontEnd.FrontEndType.Retropie:
                    LabelFrontEndHost.Enabled = EditFrontEndHost.Enabled = CheckBoxKillFrontEnd.Enabled = true;
                    LabelFrontEndPath.Enabled = EditFrontEndPath.Enabled = ButtonFrontEndPath.Enabled = true;
                    PictureBoxFrontEnd.Image = Properties.Resources.logoretropie;
                    // The chained assignment gives the path box hint and the folder dialog the
                    // same prompt text.
                    EditFrontEndPath.Hint = FolderBrowserFrontEndPath.Description = Properties.Resources.
                        WizardWindow_PageFrontEndHome_Initialize_SelectRetropieSConfigsFolderFromSambaShare;
                    break;
                case FrontEnd.FrontEndType.LaunchBox:
                case FrontEnd.FrontEndType.ATTRACTMODE:
                    LabelFrontEndHost.Enabled = EditFrontEndHost.Enabled = false;
                    CheckBoxKillFrontEnd.Enabled = true;
                    LabelFrontEndPath.Enabled = EditFrontEndPath.Enabled = ButtonFrontEndPath.Enabled = true;
                    PictureBoxFrontEnd.Image = Properties.Resources.logolaunchbox;
                    EditFrontEndPath.Hint = FolderBrowserFrontEndPath.Description = Properties.Resources.WizardWindow_PageFrontEndHome_Initialize_SelectHomeFolderOfLaunchBox;
                    break;
                case FrontEnd.FrontEndType.Generic_ROMS:
                    LabelFrontEndHost.Enabled = EditFrontEndHost.Enabled = CheckBoxKillFrontEnd.Enabled = false;
                    LabelFrontEndPath.Enabled = EditFrontEndPath.Enabled = ButtonFrontEndPath.Enabled = false;
                    PictureBoxFrontEnd.Image = Properties.Resources.logoretrogaming;
                    FolderBrowserFrontEndPath.Description = "";
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// `realsystem` supplies the selector position, source path and platform, while `system`
        /// supplies the file extensions. The specific-configuration checkbox is checked when the
        /// system is overridden or is the all-systems entry. In the all-systems view the checkbox
        /// is hidden and a warning label shows instead.
        /// </summary>
        private void ConfigurationToGamesAndRomsTab(RetroSystem realsystem, RetroSystem system, bool isAllSystem, bool overriden)
        {
            TabSource.SuspendLayout();

            bool enable = overriden || isAllSystem;

            CheckBoxGameRomsSpecificConfig.Text = GetUseSpecificConfigText();
            CheckBoxGameRomsSpecificConfig.Checked = enable;
            CheckBoxGameRomsSpecificConfig.Visible = !isAllSystem;
            LabelGameRomsSpecificConfigWarning.Visible = isAllSystem;

            // Casts the front-end enum straight to a selector index, so the selector's item order
            // must match `FrontEndType` values. The mask label copies the chosen text in upper
            // case and is shown only in basic mode.
            RollingButtonFrontEnd.Selected = (int)_Manager.Configuration.FrontEnd.Type;
            LabelFrontEndMask.Text = RollingButtonFrontEnd.Text.ToUpperInvariant();
            LabelFrontEndMask.Visible = !_Manager.Configuration.Advanced;
            EditFrontEndHost.Text = _Manager.Configuration.FrontEnd.NetworkHost;
            EditFrontEndPath.Text = _Manager.Configuration.FrontEnd.HomePath;
            CheckBoxKillFrontEnd.Checked = _Manager.Configuration.FrontEnd.Kill;
            // Runs after the text values are set, so enabling and disabling applies to controls
            // that already hold the configured host and path.
            FillFrontEnd();

            PanelSourceFolder.SuspendLayout();
            // Uses the reverse lookup from the constructor. A system id past the end of that array
            // throws `IndexOutOfRangeException`.
            RollingButtonSystemSelect.Selected = _SystemIdToOrderedSystemIdIndex[realsystem.SystemId];
            LabelGamesAndRomAllSystems.Visible = isAllSystem;
            RollingButtonSystemSelect.Visible = RaisedButtonSystemSelectInc.Visible = RaisedButtonSystemSelectDec.Visible = !isAllSystem;
            PanelSourceFolder.Enabled = !isAllSystem;
            // The label text is set before placement, because the edit box starts 10 pixels right
            // of the label's current width and stretches to the browse button's left edge.
            LabelSourceFolder.Text = GetSourceFolderLabel();
            EditSourceFolder.Left = LabelSourceFolder.Left + LabelSourceFolder.Width + 10;
            EditSourceFolder.Width = ButtonSourceFolder.Left - EditSourceFolder.Left;
            EditSourceFolder.Text = realsystem.GamesAndRoms.Path;
            PanelSourceFolder.ResumeLayout();

            // Only the LaunchBox type shows the platform panel; ATTRACTMODE does not, though it
            // shares LaunchBox's other settings.
            PanelLaunchBoxPlatform.Visible = (_Manager.Configuration.FrontEnd.Type == FrontEnd.FrontEndType.LaunchBox);
            PanelLaunchBoxPlatform.Enabled = !isAllSystem;
            EditLaunchBoxPlatform.Text = realsystem.GamesAndRoms.Platform;

            PanelGameFileExtensions.Enabled = enable;
            // Extensions are shown comma-separated; an empty list gives an empty box.
            EditGamesAndRomsExtensions.Text = string.Join(",", system.GamesAndRoms.FileExtensions);
            TabSource.ResumeLayout();
        }
    }
}
