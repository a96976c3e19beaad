using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MaterialSkin;
using MaterialSkin.Controls;
using JaltevanLibrary2.Configuration;
using System.Linq;
using VelneVex.Properties;
using JaltevanLibrary2.Scraping.Reporting;
using VelneVex.Logging;
using VelneVex.UI.Components;
using JaltevanLibrary2.Configuration.System.Media;
using System.Drawing;
using static FastColoredTextBoxNS.TextStyle;
using MaterialSkin.Animations;
using JaltevanLibrary2.Configuration.FrontEnd;
using JaltevanLibrary2.Scraping;
using FastColoredTextBoxNS;
using VelneVex.Tooling;

namespace VelneVex.UI.Windows
{
    public sealed partial class MainWindow : MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
    {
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
        private void AssignToolTips()
        {
            ToolTip ToolTip;

            Dictionary<Control, string> dict = new Dictionary<Control, string>();
            dict.Add(ButtonScrap, Resources.MainWindow_AssignToolTips_RunTheScraping);
            dict.Add(ButtonAddSystem, Resources.MainWindow_AssignToolTips_AddNewSystem);
            dict.Add(ButtonRemoveSystem, Resources.MainWindow_AssignToolTips_RemoveCurrentSystem);
            dict.Add(ButtonAddMedia, Resources.MainWindow_AssignToolTips_AddNewMediaToScrap);
            dict.Add(ButtonDeleteMedia, Resources.MainWindow_AssignToolTips_RemoveSelectedMedia);
            dict.Add(ButtonCopyFromMain, Resources.MainWindow_AssignToolTips_CopyMediaFromAnotherSystem);
            dict.Add(ButtonDeleteAll, Resources.MainWindow_AssignToolTips_DeleteAllMedia);
            dict.Add(ButtonMediaMoveLeft, Resources.MainWindow_AssignToolTips_MoveTheSelectedMediaOneStepLeft);
            dict.Add(ButtonMediaMoveToLeft, Resources.MainWindow_AssignToolTips_MoveTheSeletectedMediaToTheBeginningOfTheList);
            dict.Add(ButtonMediaMoveRight, Resources.MainWindow_AssignToolTips_MoveTheSelectedMediaOneStropRight);
            dict.Add(ButtonMediaMoveToRight, Resources.MainWindow_AssignToolTips_MoveTheSelectedMediaToTheEndOfTheList);
            dict.Add(ButtonCycleMediaSamples, Resources.MainWindow_AssignToolTips_CycleThroughMediaSamples);
            dict.Add(ButtonRefreshUserMix, Resources.MainWindow_AssignToolTips_RefreshUserMixButtons);
            dict.Add(PictureBoxPalette, Resources.MainWindow_AssignToolTips_ChangeApplicationColors);
            dict.Add(SwitchTheme, Resources.MainWindow_AssignToolTips_SwitchLightDarkTheme);
            dict.Add(SwitchSound, Resources.MainWindow_AssignToolTips_SwitchSoundOnOff);

            dict.Add(CheckBoxNameDecorationAlternate, "Space Invaders (Alt.)");
            dict.Add(CheckBoxNameDecorationBest, "Space Invaders (Best)");
            dict.Add(CheckBoxNameDecorationBeta, "Space Invaders (Beta)");
            dict.Add(CheckBoxNameDecorationClone, "Space Invaders (Clone)");
            dict.Add(CheckBoxNameDecorationDemo, "Space Invaders (Demo)");
            dict.Add(CheckBoxNameDecorationTranslation, "Space Invaders (Trans.)");
            dict.Add(CheckBoxNameDecorationPrototype, "Space Invaders (Proto.)");
            dict.Add(CheckBoxNameDecorationHack, "Space Invaders (Hack)");
            dict.Add(CheckBoxNameDecorationUnlicensed, "Space Invaders (Unl.)");
            dict.Add(CheckBoxNameDecorationRegion, "Space Invaders (US,JP)");
            dict.Add(CheckBoxNameDecorationSupport, "Space Invaders (#1)");
            dict.Add(CheckBoxNameDecorationCloneType, "Space Invaders (Bootleg of Space Wars, Set 2)");

            dict.Add(PictureBoxModeAdvanced, Resources.MainWindow_AssignToolTips_SwitchToAdvancedMode);
            dict.Add(PictureBoxModeBasic, Resources.MainWindow_AssignToolTips_SwitchBackToBasicMode);
            dict.Add(CheckBoxOptimizeMediaStorage, Resources.MainWindow_AssignToolTips_AllowSimilarImageToBeSavedOnceAndLinkedAsManyTimesAsRequiredInGameListMaySaveSomeDiskSpace);
            dict.Add(CheckBoxOptimizeGameFile, Resources.MainWindow_AssignToolTips_DecreaseTheGamelistFileByRemovingUnnecessaryCharactersSpacesCarriageReturns);
            dict.Add(CheckBoxNameDecorationKeepFilenameDecoration, Resources.MainWindow_AssignToolTips_CopyEverythingInOrInTheFilenameToTheFinalGameName);
            dict.Add(CheckBoxNameDecorationKeepUndecoratedFilename, Resources.MainWindow_AssignToolTips_ReplaceTheScrapedGamenameWithTheUndecoratedFilenameWOEverythingInOr);
            dict.Add(CheckBoxMoveArticles,Resources.MainWindow_AssignToolTips_MoveLanguageDependingArticlesToTheEndOfName);

            bool isBalloon = true;

            foreach (Control control in dict.Keys)
            {
                ToolTip = new ToolTip();
                ToolTip.AutoPopDelay = 5000;
                ToolTip.InitialDelay = 500;
                ToolTip.ReshowDelay = 500;
                ToolTip.UseFading = true;
                ToolTip.UseAnimation = true;
                ToolTip.IsBalloon = isBalloon;
                ToolTip.ToolTipIcon = ToolTipIcon.Info;
                ToolTip.ToolTipTitle = "Information";
                ToolTip.ShowAlways = true;
                ToolTip.SetToolTip(control, dict[control]);
            }
        }

        public MainWindow(Manager manager)
        {
            _StatisticsTotalMediaFound = 0;
            _StatisticsTotalMediaRequests = 0;
            _StatisticsErrors = 0;
            _StatisticsGameFound = 0;
            _StatisticsGameFavorite = 0;
            _StatisticsGameHidden = 0;
            _StatisticsGameNotFound = 0;
            _StatisticsDownloadedMedia = 0;
            _StatisticsSavedMedia = 0;
            _StatisticsHttpRequest = 0;
            _NextImageSlot = 0;

            _ScrapEngineStates = new ScrapEngineStatus[0];
            _Timer = new AccurateTimer(40, this);
            _Manager = manager;

            InitializeComponent();

            PanelSettings.BringToFront();
            RefreshSoundButton();

            manager.Configuration.Theme.AddForm(this);
            AdaptItemToCurrentTheme();
            InitializeScrapEnginesControls(0);

            _OrderedSystemId = _Manager.GetOrderedSystemId();
            List<string> tmplist = new List<string>();
            foreach (int systemid in _OrderedSystemId)
            {
                tmplist.Add(string.Format("{0} ({1})", _Manager.GetSystemName(systemid), _Manager.GetSystemType(systemid)));
            }
            RollingButtonSystemSelect.Items = tmplist.ToArray();

            List<int> tmp = new List<int>();
            int i = _OrderedSystemId.Length;

            while (--i >= 0)
            {
                int systemid = _OrderedSystemId[i];
                while (tmp.Count <= systemid)
                {
                    tmp.Add(0);
                }
                tmp[systemid] = i;
            }
            _SystemIdToOrderedSystemIdIndex = tmp.ToArray();

            List<string> medialabels = new List<string>();
            foreach (InternaMixType internalmixtype in Enum.GetValues(typeof(InternaMixType)))
            {
                medialabels.Add(GetInternalMixText(internalmixtype));
            }
            RollingButtonInternalMixSelector.Items = medialabels.ToArray();

            medialabels.Clear();
            for (int imageslot = 0; imageslot < 17; imageslot++)
            {
                medialabels.Add(GetImageText((ImageType)imageslot));
            }
            RollingButtonImageSelector.Items = medialabels.ToArray();

            RollingButtonGamelistBehavior.Items = new string[]
            {
                Resources.MainWindow_MainWindow_BackupExistingThenCreateNew,
                Resources.MainWindow_MainWindow_NoBackupCreateNewOrOverwriteExisting,
                Resources.MainWindow_MainWindow_BackupExistingThenUpdate,
                Resources.MainWindow_MainWindow_NoBackupJustUpdateExisting
            };

            RollingButtonProcessFolders.Items = new string[]
            {
                Resources.MainWindow_MainWindow_IgnoreThemGenerateNoImage,
                Resources.MainWindow_MainWindow_GenerateSimpleGreyFolderImages,
                Resources.MainWindow_MainWindow_GeneratePatchworkImagesUsingFirstMedia,
                Resources.MainWindow_MainWindow_GeneratePtachworkImagesUsingAllMedia,
            };

            RollingButtonMethod.Items = new string[]
            {
                Resources.MainWindow_MainWindow_CrcThenFilename,
                Resources.MainWindow_MainWindow_CrcOnly,
                Resources.MainWindow_MainWindow_FilenameOnly,
            };

            RollingButtonCacheTTL.Items = new string[]
            {
                Resources.MainWindow_MainWindow_NoCacheNotRecommanded,
                Resources.MainWindow_MainWindow_1Day,
                Resources.MainWindow_MainWindow_2Days,
                Resources.MainWindow_MainWindow_3DaysRecommandedValue,
                Resources.MainWindow_MainWindow_4Days,
                Resources.MainWindow_MainWindow_5Days,
                Resources.MainWindow_MainWindow_6Days,
                Resources.MainWindow_MainWindow_7Days,
                Resources.MainWindow_MainWindow_8Days,
                Resources.MainWindow_MainWindow_9Days,
                Resources.MainWindow_MainWindow_10Days,
                Resources.MainWindow_MainWindow_11Days,
                Resources.MainWindow_MainWindow_12Days,
                Resources.MainWindow_MainWindow_13Days,
                Resources.MainWindow_MainWindow_14Days,
                Resources.MainWindow_MainWindow_15Days
            };

            RollingButtonHTTPTries.Items = new string[]
            {
                Resources.MainWindow_MainWindow_NoRetry,
                Resources.MainWindow_MainWindow_1Retry,
                Resources.MainWindow_MainWindow_2Retries,
                Resources.MainWindow_MainWindow_3Retries,
                Resources.MainWindow_MainWindow_4Retries,
                Resources.MainWindow_MainWindow_5Retries
            };

            PictureBoxModeBasic.Visible = _Manager.Configuration.Advanced;
            PictureBoxModeAdvanced.Visible = !_Manager.Configuration.Advanced;

            AssignToolTips();

            EmptyProgressBar();
        }

        #region Functions filling text

        private string GetUseSpecificConfigText()
        {
            return
                string.Format(
                    Resources.MainWindow_GetUseSpecificConfigText_UseSpecificConfigurationFor0, _Manager.GetSystemName(_CurrentSelectedSystem.SystemId).ToUpper());
        }
        private string GetSourceFolderLabel()
        {
            return (_CurrentSelectedSystem.SystemId == 0
                ? Resources.MainWindow_GetSourceFolderLabel_GlobalRootFolder : string.Format(Resources.MainWindow_GetSourceFolderLabel_GamesRomsFolder, _Manager.GetSystemName(_CurrentSelectedSystem.SystemId).ToUpper()));
        }
        #endregion

        private void ConfigurationToAccountTab(RetroSystem system, bool isAllSystem, bool overriden)
        {
            LabelThreadAvailable.Top = 119;

            TabAccount.SuspendLayout();
                EditLogin.Text = _Manager.Configuration.ScreenScraperAccount.Login;
                EditPassword.Text = _Manager.Configuration.ScreenScraperAccount.Password;
                ResetAccount();
                ShowThreadCount();
            TabAccount.ResumeLayout();
        }

        private void FillFrontEnd()
        {
            switch (_Manager.Configuration.FrontEnd.Type)
            {
                case FrontEndType.EsDeOffline:
                    LabelFrontEndHost.Enabled = EditFrontEndHost.Enabled = CheckBoxKillFrontEnd.Enabled = true;
                    LabelFrontEndPath.Enabled = EditFrontEndPath.Enabled = ButtonFrontEndPath.Enabled = false;
                    PictureBoxFrontEnd.Image = Resources.logorecalbox;
                    FolderBrowserFrontEndPath.Description = "";
                    break;
                case FrontEndType.EsDeOnline:
                    LabelFrontEndHost.Enabled = EditFrontEndHost.Enabled =  CheckBoxKillFrontEnd.Enabled = true;
                    LabelFrontEndPath.Enabled = EditFrontEndPath.Enabled = ButtonFrontEndPath.Enabled = true;
                    PictureBoxFrontEnd.Image = Resources.logoretropie;
                    EditFrontEndPath.Hint = FolderBrowserFrontEndPath.Description = Resources.WizardWindow_PageFrontEndHome_Initialize_SelectRetropieSConfigsFolderFromSambaShare;
                    break;
                case FrontEndType.LaunchBox:
                    LabelFrontEndHost.Enabled = EditFrontEndHost.Enabled = CheckBoxKillFrontEnd.Enabled = false;
                    LabelFrontEndPath.Enabled = EditFrontEndPath.Enabled = ButtonFrontEndPath.Enabled = true;
                    PictureBoxFrontEnd.Image = Resources.logolaunchbox;
                    EditFrontEndPath.Hint = FolderBrowserFrontEndPath.Description = Resources.WizardWindow_PageFrontEndHome_Initialize_SelectHomeFolderOfLaunchBox;
                    break;
                case FrontEndType.RetroGaming:
                    LabelFrontEndHost.Enabled = EditFrontEndHost.Enabled = CheckBoxKillFrontEnd.Enabled = false;
                    LabelFrontEndPath.Enabled = EditFrontEndPath.Enabled = ButtonFrontEndPath.Enabled = false;
                    PictureBoxFrontEnd.Image = Resources.logoretrogaming;
                    FolderBrowserFrontEndPath.Description = "";
                    break;
                default:
                    throw new NotImplementedException();
            }
        }
        private void ConfigurationToGamesAndRomsTab(RetroSystem realsystem, RetroSystem system, bool isAllSystem, bool overriden)
        {
            TabSource.SuspendLayout();

            bool check = overriden || isAllSystem;

            CheckBoxGameRomsSpecificConfig.Text = GetUseSpecificConfigText();
            CheckBoxGameRomsSpecificConfig.Checked = check;
            CheckBoxGameRomsSpecificConfig.Visible = !isAllSystem;
            LabelGameRomsSpecificConfigWarning.Visible = isAllSystem;

            RollingButtonFrontEnd.Selected = (int)_Manager.Configuration.FrontEnd.Type;
            LabelFrontEndMask.Text = RollingButtonFrontEnd.Text.ToUpperInvariant();
            LabelFrontEndMask.Visible = !_Manager.Configuration.Advanced;
            EditFrontEndHost.Text = _Manager.Configuration.FrontEnd.NetworkHost;
            EditFrontEndPath.Text = _Manager.Configuration.FrontEnd.HomePath;
            CheckBoxKillFrontEnd.Checked = _Manager.Configuration.FrontEnd.Kill;
                FillFrontEnd();

                PanelSourceFolder.SuspendLayout();
                    RollingButtonSystemSelect.Selected = _SystemIdToOrderedSystemIdIndex[realsystem.SystemId];
                    LabelGamesAndRomAllSystems.Visible = isAllSystem;
                    RollingButtonSystemSelect.Visible = RaisedButtonSystemSelectDec.Visible = RaisedButtonSystemSelectInc.Visible = !isAllSystem;
                    PanelSourceFolder.Enabled = !isAllSystem;
                    LabelSourceFolder.Text = GetSourceFolderLabel();
                    EditSourceFolder.Left = LabelSourceFolder.Left + LabelSourceFolder.Width + 10;
                    EditSourceFolder.Width = ButtonSourceFolder.Left - EditSourceFolder.Left;
                    EditSourceFolder.Text = realsystem.GamesAndRoms.Path;
                PanelSourceFolder.ResumeLayout();

                PanelLaunchBoxPlatform.Visible = _Manager.Configuration.FrontEnd.Type == FrontEndType.LaunchBox;
                PanelLaunchBoxPlatform.Enabled = !isAllSystem;
                EditLaunchBoxPlatform.Text = realsystem.GamesAndRoms.Platform;

                PanelGameFileExtensions.Enabled = check;
                EditGamesAndRomsExtensions.Text = string.Join(",", system.GamesAndRoms.FileExtentions);
                
            TabSource.ResumeLayout();
        }
    }
}
