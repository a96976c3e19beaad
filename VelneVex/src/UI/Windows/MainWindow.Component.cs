using FastColoredTextBoxNS;
using MaterialSkin.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelneVex.UI.Windows
{
    public sealed partial class MainWindow
    {
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			PanelMain = new Panel();
			LabelScrapingGameCount = new MaterialLabel();
			LabelScrapingSystemCount = new MaterialLabel();
			ProgressBarScrapingSystems = new MaterialProgressBar();
			ProgressBarScrappingGames = new MaterialProgressBar();
			LabelSystemName = new MaterialLabel();
			PictureBoxPhoto = new MaterialPictureBox();
			ButtonScrap = new MaterialFlatImageButton();
			PanelSystemListOuter = new Panel();
			PanelSystemListInner = new MaterialPanel();
			DividerBottom = new MaterialDivider();
			PanelScrapingInProgress = new Panel();
			PanelScraping = new Panel();
			LabelCachedValue = new MaterialLabel();
			LabelCached = new MaterialLabel();
			ProgressBarMediaFoundPercent = new MaterialProgressBar();
			LabelMediaPercent = new MaterialLabel();
			LabelHiddenGamesValue = new MaterialLabel();
			LabelHiddenGames = new MaterialLabel();
			LabelFavoriteGamesValue = new MaterialLabel();
			LabelFavoriteGames = new MaterialLabel();
			LabelGameNotFoundValue = new MaterialLabel();
			LabelGameNotFound = new MaterialLabel();
			LabelSavedMediaValue = new MaterialLabel();
			LabelSavedMedia = new MaterialLabel();
			LabelDownloadedMediaValue = new MaterialLabel();
			LabelDownloadedMedia = new MaterialLabel();
			LabelErrorsValue = new MaterialLabel();
			LabelErrors = new MaterialLabel();
			LabelScrapedGamesValue = new MaterialLabel();
			LabelScrapedGames = new MaterialLabel();
			LabelRequestsValue = new MaterialLabel();
			LabelRequests = new MaterialLabel();
			LabelEstimatedTimeValue = new MaterialLabel();
			LabelEstimatedTime = new MaterialLabel();
			LabelElapsedValue = new MaterialLabel();
			LabelElapsed = new MaterialLabel();
			PanelScrapStatusContainer = new Panel();
			PictureBoxScrapSample2 = new PictureBox();
			PictureBoxScrapSample1 = new PictureBox();
			PictureBoxScrapSample3 = new PictureBox();
			PictureBoxGears = new PictureBox();
			PanelWorkEngines = new Panel();
			PanelScrapingEngines = new Panel();
			LabelWorkEngines = new MaterialLabel();
			PictureBoxWorkEngines = new MaterialPictureBox();
			FastColoredTextBoxLogging = new FastColoredTextBox();
			PanelSettings = new Panel();
			SettingsTabControl = new MaterialTabControl();
			TabSource = new TabPage();
			materialVerticalScrollbar1 = new MaterialVerticalScrollbar();
			PanelScrollSourceInner = new Panel();
			PanelSourceFolder = new Panel();
			LabelGamesAndRomAllSystems = new MaterialLabel();
			RollingButtonSystemSelect = new MaterialRollingButton();
			RaisedButtonSystemSelectInc = new MaterialRaisedButton();
			RaisedButtonSystemSelectDec = new MaterialRaisedButton();
			LabelSystemSelect = new MaterialLabel();
			LabelSourceFolder = new MaterialLabel();
			EditSourceFolder = new MaterialSingleLineTextField();
			ButtonSourceFolder = new MaterialFlatButton();
			PanelFrontEnd = new Panel();
			CheckBoxKillFrontEnd = new MaterialCheckBox();
			LabelFrontEndMask = new MaterialLabel();
			DividerFrontEnd = new MaterialDivider();
			EditFrontEndHost = new MaterialSingleLineTextField();
			LabelFrontEndHost = new MaterialLabel();
			EditFrontEndPath = new MaterialSingleLineTextField();
			LabelFrontEndPath = new MaterialLabel();
			RollingButtonFrontEnd = new MaterialRollingButton();
			ButtonFrontEndInc = new MaterialRaisedButton();
			ButtonFrontEndDec = new MaterialRaisedButton();
			LabelFrontEnd = new MaterialLabel();
			PictureBoxFrontEnd = new PictureBox();
			ButtonFrontEndPath = new MaterialFlatButton();
			PanelGameFileExtensions = new Panel();
			EditGamesAndRomsExtensions = new MaterialSingleLineTextField();
			LabelSourceExtensions = new MaterialLabel();
			PanelGamesAndRomsSpecifyConfig = new Panel();
			CheckBoxGameRomsSpecificConfig = new MaterialCheckBox();
			LabelGameRomsSpecificConfigWarning = new MaterialLabel();
			PanelLaunchBoxPlatform = new Panel();
			EditLaunchBoxPlatform = new MaterialSingleLineTextField();
			LabelLaunchBoxPlaform = new MaterialLabel();
			PanelScrollSourceOuter = new Panel();
			TabAccount = new TabPage();
			ButtonTestAccount = new MaterialFlatButton();
			LabelThreadAvailable = new MaterialLabel();
			PanelScreenScraperDescription = new Panel();
			LabelSSAdvertisement = new MaterialLabel();
			ButtonDiscord = new MaterialFlatButton();
			ButtonWeb = new MaterialFlatButton();
			LabelJoinUs = new MaterialLabel();
			PictureBoxPasswordIcon = new MaterialPictureBox();
			PictureBoxScreenScraperShot = new MaterialPictureBox();
			PictureBoxLoginIcon = new MaterialPictureBox();
			EditLogin = new MaterialSingleLineTextField();
			EditPassword = new MaterialSingleLineTextField();
			TabGameList = new TabPage();
			PanelScrollGamelistOuter = new Panel();
			PanelScrollGamelistInner = new Panel();
			PanelAutoExclude2 = new Panel();
			EditAutoExcludeRegions = new MaterialSingleLineTextField();
			CheckBoxAutoExcludeSupport = new MaterialCheckBox();
			CheckBoxAutoExcludeAlternate = new MaterialCheckBox();
			CheckBoxAutoExcludeBest = new MaterialCheckBox();
			CheckBoxAutoExcludeClone = new MaterialCheckBox();
			CheckBoxAutoExcludeBeta = new MaterialCheckBox();
			CheckBoxAutoExcludeDemo = new MaterialCheckBox();
			CheckBoxAutoExcludePrototype = new MaterialCheckBox();
			CheckBoxAutoExcludeTranslation = new MaterialCheckBox();
			CheckBoxAutoExcludeHack = new MaterialCheckBox();
			CheckBoxAutoExcludeUnlicensed = new MaterialCheckBox();
			CheckBoxAutoExcludeRegions = new MaterialCheckBox();
			PanelAutoExclude = new Panel();
			EditExcludeContainingWords = new MaterialSingleLineTextField();
			CheckBoxExcludeContainingWords = new MaterialCheckBox();
			CheckBoxExcludeNonScraped = new MaterialCheckBox();
			LabelAutoExclude = new MaterialLabel();
			PanelAutoHide2 = new Panel();
			EditAutoHideRegions = new MaterialSingleLineTextField();
			CheckBoxAutoHideSupport = new MaterialCheckBox();
			CheckBoxAutoHideAlternate = new MaterialCheckBox();
			CheckBoxAutoHideBest = new MaterialCheckBox();
			CheckBoxAutoHideClone = new MaterialCheckBox();
			CheckBoxAutoHideBeta = new MaterialCheckBox();
			CheckBoxAutoHideDemo = new MaterialCheckBox();
			CheckBoxAutoHidePrototype = new MaterialCheckBox();
			CheckBoxAutoHideTranslation = new MaterialCheckBox();
			CheckBoxAutoHideHack = new MaterialCheckBox();
			CheckBoxAutoHideUnlicensed = new MaterialCheckBox();
			CheckBoxAutoHideRegions = new MaterialCheckBox();
			PanelAutoHide = new Panel();
			EditAutoHiddenExtentions = new MaterialSingleLineTextField();
			CheckBoxAutoHiddenExtention = new MaterialCheckBox();
			EditHideContainingWords = new MaterialSingleLineTextField();
			CheckBoxHideContainingWords = new MaterialCheckBox();
			CheckBoxHideNonScraped = new MaterialCheckBox();
			LabelAutoHide = new MaterialLabel();
			PanelAutoFavorite = new Panel();
			CheckBoxAutoFavoriteTopStaff = new MaterialCheckBox();
			ButtonAutoFavoriteRatingInc = new MaterialRaisedButton();
			ButtonAutoFavoriteRatingDec = new MaterialRaisedButton();
			RollingButtonAutoFavoriteRating = new MaterialRollingButton();
			EditFavoriteContainingWords = new MaterialSingleLineTextField();
			CheckBoxFavoriteContainingWords = new MaterialCheckBox();
			CheckBoxFavoriteRating = new MaterialCheckBox();
			LabelAutoFavorite = new MaterialLabel();
			PanelDestinationFolder = new Panel();
			LabelFolderEntries = new MaterialLabel();
			RollingButtonProcessFolders = new MaterialRollingButton();
			RollingButtonProcessFoldersInc = new MaterialRaisedButton();
			RollingButtonProcessFoldersDec = new MaterialRaisedButton();
			LabelDestinationFolder = new MaterialLabel();
			EditDestinationFolder = new MaterialSingleLineTextField();
			ButtonDestinationFolder = new MaterialFlatButton();
			PanelGameListType = new Panel();
			LabelGamelistTypeMask = new MaterialLabel();
			ButtonGamelistBehaviorInc = new MaterialRaisedButton();
			ButtonGamelistBehaviorDec = new MaterialRaisedButton();
			RollingButtonGamelistBehavior = new MaterialRollingButton();
			CheckBoxOptimizeGameFile = new MaterialCheckBox();
			ButtonGamelistInc = new MaterialRaisedButton();
			ButtonGamelistDec = new MaterialRaisedButton();
			RollingButtonGamelist = new MaterialRollingButton();
			materialLabel1 = new MaterialLabel();
			PanelGameListSpecifyConfig = new Panel();
			CheckBoxGameListSpecificConfig = new MaterialCheckBox();
			LabelGameListSpecificConfigWarning = new MaterialLabel();
			materialVerticalScrollbar2 = new MaterialVerticalScrollbar();
			TabMetadata = new TabPage();
			PanelScrollMetadataOuter = new Panel();
			PanelScrollMetadataInner = new Panel();
			PictureBoxMetaData = new MaterialPictureBox();
			PanelNameDecorations = new Panel();
			CheckBoxUseFilenameRegions = new MaterialCheckBox();
			CheckBoxDoNotIncludeSynopsis = new MaterialCheckBox();
			CheckBoxNameDecorationKeepFilenameDecoration = new MaterialCheckBox();
			CheckBoxNameDecorationKeepUndecoratedFilename = new MaterialCheckBox();
			CheckBoxNameDecorationCloneType = new MaterialCheckBox();
			CheckBoxNameDecorationSupport = new MaterialCheckBox();
			CheckBoxMoveArticles = new MaterialCheckBox();
			CheckBoxNameDecorationAlternate = new MaterialCheckBox();
			CheckBoxNameDecorationBest = new MaterialCheckBox();
			CheckBoxNameDecorationClone = new MaterialCheckBox();
			CheckBoxNameDecorationBeta = new MaterialCheckBox();
			CheckBoxNameDecorationDemo = new MaterialCheckBox();
			CheckBoxNameDecorationPrototype = new MaterialCheckBox();
			CheckBoxNameDecorationTranslation = new MaterialCheckBox();
			CheckBoxNameDecorationHack = new MaterialCheckBox();
			CheckBoxNameDecorationUnlicensed = new MaterialCheckBox();
			CheckBoxNameDecorationRegion = new MaterialCheckBox();
			LabelNameDecorations = new MaterialLabel();
			PanelGenreCase = new Panel();
			RadioBoxGenreCaseUpper = new MaterialRadioButton();
			RadioBoxGenreCaseLower = new MaterialRadioButton();
			RadioBoxGenreCaseAsIs = new MaterialRadioButton();
			LabelGenreCase = new MaterialLabel();
			PanelDescriptionCase = new Panel();
			RadioBoxDescriptionCaseUpper = new MaterialRadioButton();
			RadioBoxDescriptionCaseLower = new MaterialRadioButton();
			RadioBoxDescriptionCaseAsIs = new MaterialRadioButton();
			LabelDescriptionCase = new MaterialLabel();
			PanelNameCase = new Panel();
			RadioBoxNameCaseUpper = new MaterialRadioButton();
			RadioBoxNameCaseLower = new MaterialRadioButton();
			RadioBoxNameCaseAsIs = new MaterialRadioButton();
			LabelNameCase = new MaterialLabel();
			PanelTextCaseTitle = new Panel();
			LabelTextCase = new MaterialLabel();
			PanelMetadataSpecifyConfig = new Panel();
			CheckBoxMetadataSpecificConfig = new MaterialCheckBox();
			LabelMetadataSpecificConfigWarning = new MaterialLabel();
			materialVerticalScrollbar3 = new MaterialVerticalScrollbar();
			TabMedia = new TabPage();
			PanelScrollMediaOuter = new Panel();
			PanelScrollMediaInner = new Panel();
			PanelLinkSelection = new Panel();
			CheckBoxOptimizeMediaStorage = new MaterialCheckBox();
			RadioButtonNodeLink = new MaterialRadioButton();
			RadioButtonNoLink = new MaterialRadioButton();
			LabelLinkSelection = new MaterialLabel();
			PanelMediaDetails = new Panel();
			PanelImageResizeConfig = new Panel();
			CheckBoxResizeWidth = new MaterialCheckBox();
			CheckBoxResizeHeight = new MaterialCheckBox();
			CheckBoxKeepImageRatio = new MaterialCheckBox();
			EditResizeHeight = new MaterialSingleLineTextField();
			EditResizeWidth = new MaterialSingleLineTextField();
			CheckBoxMediaEmptyOutputFolder = new MaterialCheckBox();
			LabelMediaOutputFolder = new MaterialLabel();
			ButtonImageSelectorInc = new MaterialRaisedButton();
			ButtonImageSelectorDec = new MaterialRaisedButton();
			RollingButtonImageSelector = new MaterialRollingButton();
			EditUserProvidedMix = new MaterialSingleLineTextField();
			ButtonInternalMixSelectorInc = new MaterialRaisedButton();
			ButtonInternalMixSelectorDec = new MaterialRaisedButton();
			RollingButtonInternalMixSelector = new MaterialRollingButton();
			PictureBoxMediaSubType = new MaterialPictureBox();
			ButtonMediaTypeRight = new MaterialRaisedButton();
			ButtonMediaTypeLeft = new MaterialRaisedButton();
			RollingButtonMediaTypeSelector = new MaterialRollingButton();
			LabelMediaType = new MaterialLabel();
			ButtonMediaOutputFolder = new MaterialFlatButton();
			EditMediaOutputFolder = new MaterialSingleLineTextField();
			ButtonUserProvidedMix = new MaterialFlatButton();
			PanelScrapedMediaSelector = new Panel();
			ButtonCycleMediaSamples = new MaterialFlatButton();
			ButtonRefreshUserMix = new MaterialFlatButton();
			ButtonMediaMoveToRight = new MaterialFlatButton();
			ButtonMediaMoveRight = new MaterialFlatButton();
			ButtonMediaMoveLeft = new MaterialFlatButton();
			ButtonMediaMoveToLeft = new MaterialFlatButton();
			LabelScrapedMediaList = new MaterialLabel();
			ButtonCopyFromMain = new MaterialFlatButton();
			ButtonDeleteAll = new MaterialFlatButton();
			ButtonDeleteMedia = new MaterialFlatButton();
			ButtonAddMedia = new MaterialFlatButton();
			ScrollBarMedia = new MaterialHorizontalScrollbar();
			PanelMediaInner = new Panel();
			PanelMediaOuter = new Panel();
			ButtonMediaRight = new MaterialRaisedButton();
			ButtonMediaLeft = new MaterialRaisedButton();
			PanelScrapedMediaScpecifyConfig = new Panel();
			CheckBoxMediaSpecificConfig = new MaterialCheckBox();
			LabelMediaSpecificConfigWarning = new MaterialLabel();
			materialVerticalScrollbar4 = new MaterialVerticalScrollbar();
			TabMiscellaneous = new TabPage();
			PanelScrollMiscOuter = new Panel();
			PanelScrollMiscInner = new Panel();
			PanelResetConfig = new Panel();
			RaisedButtonResetConfig = new MaterialRaisedButton();
			LabelConfigurationManagement = new MaterialLabel();
			PanelCacheManagement = new Panel();
			LabelCacheManagement = new MaterialLabel();
			RaisedButtonClearAllCaches = new MaterialRaisedButton();
			RaisedButtonClearMediaCache = new MaterialRaisedButton();
			RaisedButtonClearGameInformationCache = new MaterialRaisedButton();
			PanelNetwork = new Panel();
			LabelCacheTTL = new MaterialLabel();
			LabelHTTPTries = new MaterialLabel();
			ButtonCacheTTLRight = new MaterialRaisedButton();
			ButtonCacheTTLLeft = new MaterialRaisedButton();
			RollingButtonCacheTTL = new MaterialRollingButton();
			ButtonHTTPTriesRight = new MaterialRaisedButton();
			ButtonHTTPTriesLeft = new MaterialRaisedButton();
			RollingButtonHTTPTries = new MaterialRollingButton();
			PanelLogs = new Panel();
			CheckBoxSaveMissing = new MaterialCheckBox();
			CheckBoxSaveLogs = new MaterialCheckBox();
			CheckBoxVerboseLogging = new MaterialCheckBox();
			PanelCountryPreferences = new Panel();
			CheckBoxRegionStrictMode = new MaterialCheckBox();
			CheckBoxRomRegionFirst = new MaterialCheckBox();
			ButtonClassificationRight = new MaterialRaisedButton();
			ButtonClassificationLeft = new MaterialRaisedButton();
			RollingButtonClassification = new MaterialRollingButton();
			LabelClassification = new MaterialLabel();
			EditRegions = new MaterialSingleLineTextField();
			EditLanguages = new MaterialSingleLineTextField();
			LabelRegion = new MaterialLabel();
			LabelLanguage = new MaterialLabel();
			PanelMethod = new Panel();
			LabelMethod = new MaterialLabel();
			ButtonMethodRight = new MaterialRaisedButton();
			ButtonMethodLeft = new MaterialRaisedButton();
			RollingButtonMethod = new MaterialRollingButton();
			PanelAdvancedScpecifyConfig = new Panel();
			CheckBoxMiscellaneousSpecificConfig = new MaterialCheckBox();
			LabelMiscellaneousSpecificConfigWarning = new MaterialLabel();
			materialVerticalScrollbar5 = new MaterialVerticalScrollbar();
			TabOverlays = new TabPage();
			PanelOverlaySelectResolution = new Panel();
			EditOverlayResolutionHeight = new MaterialSingleLineTextField();
			LabelOverlayCustomResolution = new MaterialLabel();
			EditOverlayResolutionWidth = new MaterialSingleLineTextField();
			materialRadioButton1 = new MaterialRadioButton();
			materialRadioButton6 = new MaterialRadioButton();
			materialRadioButton5 = new MaterialRadioButton();
			RadioButton1080p43 = new MaterialRadioButton();
			materialRadioButton3 = new MaterialRadioButton();
			materialRadioButton2 = new MaterialRadioButton();
			RadioButton1080p169 = new MaterialRadioButton();
			LabelOverlayResolution = new MaterialLabel();
			PanelOverlaySelectType = new Panel();
			pictureBox5 = new PictureBox();
			pictureBox4 = new PictureBox();
			pictureBox3 = new PictureBox();
			pictureBox2 = new PictureBox();
			pictureBox1 = new PictureBox();
			CheckBoxInstallGameOverlays = new MaterialCheckBox();
			CheckBoxInstallSystemOverlays = new MaterialCheckBox();
			PanelOverlaySpecifyConfig = new Panel();
			CheckBoxOverlaysSpecificConfig = new MaterialCheckBox();
			LabelOverlaysSpecificConfigWarning = new MaterialLabel();
			DebugPanel = new TabPage();
			materialPanel1 = new MaterialPanel();
			materialLabel3 = new MaterialLabel();
			DebugPasswordField = new MaterialSingleLineTextField();
			DebugModeCheckBox = new MaterialCheckBox();
			materialLabel2 = new MaterialLabel();
			TabSelector = new MaterialTabSelector();
			SwitchTheme = new MaterialSwitch();
			PanelLeftPan = new Panel();
			PictureBoxJaltevanLogoBottom = new MaterialPictureBox();
			LabelCourtesyOf = new MaterialLabel();
			ScrollbarSystems = new MaterialVerticalScrollbar();
			ButtonRunWizard = new MaterialFlatButton();
			ButtonAddSystem = new MaterialFlatButton();
			ButtonRemoveSystem = new MaterialFlatButton();
			PictureBoxScreenscraper = new PictureBox();
			FolderBrowserSource = new FolderBrowserDialog();
			FolderBrowserGameList = new FolderBrowserDialog();
			PictureBoxPalette = new MaterialPictureBox();
			FolderBrowserMediaOutput = new FolderBrowserDialog();
			OpenFileUserMix = new OpenFileDialog();
			FolderBrowserFrontEndPath = new FolderBrowserDialog();
			LabelJaltevanVersion = new MaterialLabel();
			PictureBoxJaltevanLogoTop = new MaterialPictureBox();
			materialPictureBox1 = new MaterialPictureBox();
			SwitchSound = new MaterialPictureBox();
			PanelSwitchSound = new Panel();
			PanelModeBasicAdvanced = new Panel();
			PictureBoxModeBasic = new MaterialPictureBox();
			PictureBoxModeAdvanced = new MaterialPictureBox();
			PanelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)PictureBoxPhoto).BeginInit();
			PanelSystemListOuter.SuspendLayout();
			PanelScrapingInProgress.SuspendLayout();
			PanelScraping.SuspendLayout();
			PanelScrapStatusContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)PictureBoxScrapSample2).BeginInit();
			((System.ComponentModel.ISupportInitialize)PictureBoxScrapSample1).BeginInit();
			((System.ComponentModel.ISupportInitialize)PictureBoxScrapSample3).BeginInit();
			((System.ComponentModel.ISupportInitialize)PictureBoxGears).BeginInit();
			PanelWorkEngines.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)PictureBoxWorkEngines).BeginInit();
			((System.ComponentModel.ISupportInitialize)FastColoredTextBoxLogging).BeginInit();
			PanelSettings.SuspendLayout();
			SettingsTabControl.SuspendLayout();
			TabSource.SuspendLayout();
			PanelScrollSourceInner.SuspendLayout();
			PanelSourceFolder.SuspendLayout();
			PanelFrontEnd.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)PictureBoxFrontEnd).BeginInit();
			PanelGameFileExtensions.SuspendLayout();
			PanelGamesAndRomsSpecifyConfig.SuspendLayout();
			PanelLaunchBoxPlatform.SuspendLayout();
			PanelScrollSourceOuter.SuspendLayout();
			TabAccount.SuspendLayout();
			PanelScreenScraperDescription.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)PictureBoxPasswordIcon).BeginInit();
			((System.ComponentModel.ISupportInitialize)PictureBoxScreenScraperShot).BeginInit();
			((System.ComponentModel.ISupportInitialize)PictureBoxLoginIcon).BeginInit();
			TabGameList.SuspendLayout();
			PanelScrollGamelistOuter.SuspendLayout();
			PanelScrollGamelistInner.SuspendLayout();
			PanelAutoExclude2.SuspendLayout();
			PanelAutoExclude.SuspendLayout();
			PanelAutoHide2.SuspendLayout();
			PanelAutoHide.SuspendLayout();
			PanelAutoFavorite.SuspendLayout();
			PanelDestinationFolder.SuspendLayout();
			PanelGameListType.SuspendLayout();
			PanelGameListSpecifyConfig.SuspendLayout();
			TabMetadata.SuspendLayout();
			PanelScrollMetadataOuter.SuspendLayout();
			PanelScrollMetadataInner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)PictureBoxMetaData).BeginInit();
			PanelNameDecorations.SuspendLayout();
			PanelGenreCase.SuspendLayout();
			PanelDescriptionCase.SuspendLayout();
			PanelNameCase.SuspendLayout();
			PanelTextCaseTitle.SuspendLayout();
			PanelMetadataSpecifyConfig.SuspendLayout();
			TabMedia.SuspendLayout();
			PanelScrollMediaOuter.SuspendLayout();
			PanelScrollMediaInner.SuspendLayout();
			PanelLinkSelection.SuspendLayout();
			PanelMediaDetails.SuspendLayout();
			PanelImageResizeConfig.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)PictureBoxMediaSubType).BeginInit();
			PanelScrapedMediaSelector.SuspendLayout();
			PanelMediaOuter.SuspendLayout();
			PanelScrapedMediaScpecifyConfig.SuspendLayout();
			TabMiscellaneous.SuspendLayout();
			PanelScrollMiscOuter.SuspendLayout();
			PanelScrollMiscInner.SuspendLayout();
			PanelResetConfig.SuspendLayout();
			PanelCacheManagement.SuspendLayout();
			PanelNetwork.SuspendLayout();
			PanelLogs.SuspendLayout();
			PanelCountryPreferences.SuspendLayout();
			PanelMethod.SuspendLayout();
			PanelAdvancedScpecifyConfig.SuspendLayout();
			TabOverlays.SuspendLayout();
			PanelOverlaySelectResolution.SuspendLayout();
			PanelOverlaySelectType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox5).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox4).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
			PanelOverlaySpecifyConfig.SuspendLayout();
			DebugPanel.SuspendLayout();
			materialPanel1.SuspendLayout();
			PanelLeftPan.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)PictureBoxJaltevanLogoBottom).BeginInit();
			((System.ComponentModel.ISupportInitialize)PictureBoxScreenscraper).BeginInit();
			((System.ComponentModel.ISupportInitialize)PictureBoxPalette).BeginInit();
			((System.ComponentModel.ISupportInitialize)PictureBoxJaltevanLogoTop).BeginInit();
			((System.ComponentModel.ISupportInitialize)materialPictureBox1).BeginInit();
			((System.ComponentModel.ISupportInitialize)SwitchSound).BeginInit();
			PanelSwitchSound.SuspendLayout();
			PanelModeBasicAdvanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)PictureBoxModeBasic).BeginInit();
			((System.ComponentModel.ISupportInitialize)PictureBoxModeAdvanced).BeginInit();
			SuspendLayout();
			// 
			// PanelMain
			// 
			resources.ApplyResources(PanelMain, "PanelMain");
			PanelMain.Controls.Add(LabelScrapingGameCount);
			PanelMain.Controls.Add(LabelScrapingSystemCount);
			PanelMain.Controls.Add(ProgressBarScrapingSystems);
			PanelMain.Controls.Add(ProgressBarScrappingGames);
			PanelMain.Controls.Add(LabelSystemName);
			PanelMain.Controls.Add(PictureBoxPhoto);
			PanelMain.Controls.Add(ButtonScrap);
			PanelMain.Name = "PanelMain";
			// 
			// LabelScrapingGameCount
			// 
			resources.ApplyResources(LabelScrapingGameCount, "LabelScrapingGameCount");
			LabelScrapingGameCount.Depth = 0;
			LabelScrapingGameCount.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelScrapingGameCount.MouseState = MaterialSkin.MouseState.HOVER;
			LabelScrapingGameCount.Name = "LabelScrapingGameCount";
			// 
			// LabelScrapingSystemCount
			// 
			resources.ApplyResources(LabelScrapingSystemCount, "LabelScrapingSystemCount");
			LabelScrapingSystemCount.Depth = 0;
			LabelScrapingSystemCount.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelScrapingSystemCount.MouseState = MaterialSkin.MouseState.HOVER;
			LabelScrapingSystemCount.Name = "LabelScrapingSystemCount";
			// 
			// ProgressBarScrapingSystems
			// 
			resources.ApplyResources(ProgressBarScrapingSystems, "ProgressBarScrapingSystems");
			ProgressBarScrapingSystems.Depth = 0;
			ProgressBarScrapingSystems.MouseState = MaterialSkin.MouseState.HOVER;
			ProgressBarScrapingSystems.Name = "ProgressBarScrapingSystems";
			ProgressBarScrapingSystems.Style = ProgressBarStyle.Continuous;
			// 
			// ProgressBarScrappingGames
			// 
			resources.ApplyResources(ProgressBarScrappingGames, "ProgressBarScrappingGames");
			ProgressBarScrappingGames.Depth = 0;
			ProgressBarScrappingGames.MouseState = MaterialSkin.MouseState.HOVER;
			ProgressBarScrappingGames.Name = "ProgressBarScrappingGames";
			ProgressBarScrappingGames.Style = ProgressBarStyle.Continuous;
			// 
			// LabelSystemName
			// 
			LabelSystemName.Depth = 0;
			resources.ApplyResources(LabelSystemName, "LabelSystemName");
			LabelSystemName.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelSystemName.MouseState = MaterialSkin.MouseState.HOVER;
			LabelSystemName.Name = "LabelSystemName";
			// 
			// PictureBoxPhoto
			// 
			PictureBoxPhoto.BackColor = Color.Transparent;
			PictureBoxPhoto.Colorized = true;
			PictureBoxPhoto.Depth = 0;
			resources.ApplyResources(PictureBoxPhoto, "PictureBoxPhoto");
			PictureBoxPhoto.FadeTo = AnchorStyles.None;
			PictureBoxPhoto.FadeWidth = 0;
			PictureBoxPhoto.MouseState = MaterialSkin.MouseState.HOVER;
			PictureBoxPhoto.Name = "PictureBoxPhoto";
			PictureBoxPhoto.TabStop = false;
			// 
			// ButtonScrap
			// 
			resources.ApplyResources(ButtonScrap, "ButtonScrap");
			ButtonScrap.Depth = 0;
			ButtonScrap.FlatAppearance.BorderSize = 0;
			ButtonScrap.Icon = Properties.Resources.scrapbuttonrun;
			ButtonScrap.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonScrap.Name = "ButtonScrap";
			ButtonScrap.Primary = false;
			ButtonScrap.UseVisualStyleBackColor = true;
			ButtonScrap.Click += ButtonScrap_Click;
			ButtonScrap.MouseUp += ButtonScrap_MouseUp;
			// 
			// PanelSystemListOuter
			// 
			resources.ApplyResources(PanelSystemListOuter, "PanelSystemListOuter");
			PanelSystemListOuter.BackColor = Color.Transparent;
			PanelSystemListOuter.Controls.Add(PanelSystemListInner);
			PanelSystemListOuter.Name = "PanelSystemListOuter";
			// 
			// PanelSystemListInner
			// 
			resources.ApplyResources(PanelSystemListInner, "PanelSystemListInner");
			PanelSystemListInner.Depth = 0;
			PanelSystemListInner.FadeTo = AnchorStyles.None;
			PanelSystemListInner.FadeWidth = 0;
			PanelSystemListInner.MouseState = MaterialSkin.MouseState.HOVER;
			PanelSystemListInner.Name = "PanelSystemListInner";
			// 
			// DividerBottom
			// 
			resources.ApplyResources(DividerBottom, "DividerBottom");
			DividerBottom.BackColor = Color.FromArgb(31, 0, 0, 0);
			DividerBottom.Depth = 0;
			DividerBottom.MouseState = MaterialSkin.MouseState.HOVER;
			DividerBottom.Name = "DividerBottom";
			// 
			// PanelScrapingInProgress
			// 
			resources.ApplyResources(PanelScrapingInProgress, "PanelScrapingInProgress");
			PanelScrapingInProgress.Controls.Add(PanelScraping);
			PanelScrapingInProgress.Controls.Add(FastColoredTextBoxLogging);
			PanelScrapingInProgress.Name = "PanelScrapingInProgress";
			// 
			// PanelScraping
			// 
			resources.ApplyResources(PanelScraping, "PanelScraping");
			PanelScraping.Controls.Add(LabelCachedValue);
			PanelScraping.Controls.Add(LabelCached);
			PanelScraping.Controls.Add(ProgressBarMediaFoundPercent);
			PanelScraping.Controls.Add(LabelMediaPercent);
			PanelScraping.Controls.Add(LabelHiddenGamesValue);
			PanelScraping.Controls.Add(LabelHiddenGames);
			PanelScraping.Controls.Add(LabelFavoriteGamesValue);
			PanelScraping.Controls.Add(LabelFavoriteGames);
			PanelScraping.Controls.Add(LabelGameNotFoundValue);
			PanelScraping.Controls.Add(LabelGameNotFound);
			PanelScraping.Controls.Add(LabelSavedMediaValue);
			PanelScraping.Controls.Add(LabelSavedMedia);
			PanelScraping.Controls.Add(LabelDownloadedMediaValue);
			PanelScraping.Controls.Add(LabelDownloadedMedia);
			PanelScraping.Controls.Add(LabelErrorsValue);
			PanelScraping.Controls.Add(LabelErrors);
			PanelScraping.Controls.Add(LabelScrapedGamesValue);
			PanelScraping.Controls.Add(LabelScrapedGames);
			PanelScraping.Controls.Add(LabelRequestsValue);
			PanelScraping.Controls.Add(LabelRequests);
			PanelScraping.Controls.Add(LabelEstimatedTimeValue);
			PanelScraping.Controls.Add(LabelEstimatedTime);
			PanelScraping.Controls.Add(LabelElapsedValue);
			PanelScraping.Controls.Add(LabelElapsed);
			PanelScraping.Controls.Add(PanelScrapStatusContainer);
			PanelScraping.Controls.Add(PictureBoxGears);
			PanelScraping.Controls.Add(PanelWorkEngines);
			PanelScraping.Name = "PanelScraping";
			// 
			// LabelCachedValue
			// 
			LabelCachedValue.Depth = 0;
			resources.ApplyResources(LabelCachedValue, "LabelCachedValue");
			LabelCachedValue.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelCachedValue.MouseState = MaterialSkin.MouseState.HOVER;
			LabelCachedValue.Name = "LabelCachedValue";
			// 
			// LabelCached
			// 
			LabelCached.Depth = 0;
			resources.ApplyResources(LabelCached, "LabelCached");
			LabelCached.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelCached.MouseState = MaterialSkin.MouseState.HOVER;
			LabelCached.Name = "LabelCached";
			// 
			// ProgressBarMediaFoundPercent
			// 
			ProgressBarMediaFoundPercent.Depth = 0;
			resources.ApplyResources(ProgressBarMediaFoundPercent, "ProgressBarMediaFoundPercent");
			ProgressBarMediaFoundPercent.MouseState = MaterialSkin.MouseState.HOVER;
			ProgressBarMediaFoundPercent.Name = "ProgressBarMediaFoundPercent";
			// 
			// LabelMediaPercent
			// 
			LabelMediaPercent.Depth = 0;
			resources.ApplyResources(LabelMediaPercent, "LabelMediaPercent");
			LabelMediaPercent.MouseState = MaterialSkin.MouseState.HOVER;
			LabelMediaPercent.Name = "LabelMediaPercent";
			// 
			// LabelHiddenGamesValue
			// 
			LabelHiddenGamesValue.Depth = 0;
			resources.ApplyResources(LabelHiddenGamesValue, "LabelHiddenGamesValue");
			LabelHiddenGamesValue.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelHiddenGamesValue.MouseState = MaterialSkin.MouseState.HOVER;
			LabelHiddenGamesValue.Name = "LabelHiddenGamesValue";
			// 
			// LabelHiddenGames
			// 
			LabelHiddenGames.Depth = 0;
			resources.ApplyResources(LabelHiddenGames, "LabelHiddenGames");
			LabelHiddenGames.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelHiddenGames.MouseState = MaterialSkin.MouseState.HOVER;
			LabelHiddenGames.Name = "LabelHiddenGames";
			// 
			// LabelFavoriteGamesValue
			// 
			LabelFavoriteGamesValue.Depth = 0;
			resources.ApplyResources(LabelFavoriteGamesValue, "LabelFavoriteGamesValue");
			LabelFavoriteGamesValue.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelFavoriteGamesValue.MouseState = MaterialSkin.MouseState.HOVER;
			LabelFavoriteGamesValue.Name = "LabelFavoriteGamesValue";
			// 
			// LabelFavoriteGames
			// 
			LabelFavoriteGames.Depth = 0;
			resources.ApplyResources(LabelFavoriteGames, "LabelFavoriteGames");
			LabelFavoriteGames.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelFavoriteGames.MouseState = MaterialSkin.MouseState.HOVER;
			LabelFavoriteGames.Name = "LabelFavoriteGames";
			// 
			// LabelGameNotFoundValue
			// 
			LabelGameNotFoundValue.Depth = 0;
			resources.ApplyResources(LabelGameNotFoundValue, "LabelGameNotFoundValue");
			LabelGameNotFoundValue.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelGameNotFoundValue.MouseState = MaterialSkin.MouseState.HOVER;
			LabelGameNotFoundValue.Name = "LabelGameNotFoundValue";
			// 
			// LabelGameNotFound
			// 
			LabelGameNotFound.Depth = 0;
			resources.ApplyResources(LabelGameNotFound, "LabelGameNotFound");
			LabelGameNotFound.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelGameNotFound.MouseState = MaterialSkin.MouseState.HOVER;
			LabelGameNotFound.Name = "LabelGameNotFound";
			// 
			// LabelSavedMediaValue
			// 
			LabelSavedMediaValue.Depth = 0;
			resources.ApplyResources(LabelSavedMediaValue, "LabelSavedMediaValue");
			LabelSavedMediaValue.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelSavedMediaValue.MouseState = MaterialSkin.MouseState.HOVER;
			LabelSavedMediaValue.Name = "LabelSavedMediaValue";
			// 
			// LabelSavedMedia
			// 
			LabelSavedMedia.Depth = 0;
			resources.ApplyResources(LabelSavedMedia, "LabelSavedMedia");
			LabelSavedMedia.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelSavedMedia.MouseState = MaterialSkin.MouseState.HOVER;
			LabelSavedMedia.Name = "LabelSavedMedia";
			// 
			// LabelDownloadedMediaValue
			// 
			LabelDownloadedMediaValue.Depth = 0;
			resources.ApplyResources(LabelDownloadedMediaValue, "LabelDownloadedMediaValue");
			LabelDownloadedMediaValue.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelDownloadedMediaValue.MouseState = MaterialSkin.MouseState.HOVER;
			LabelDownloadedMediaValue.Name = "LabelDownloadedMediaValue";
			// 
			// LabelDownloadedMedia
			// 
			LabelDownloadedMedia.Depth = 0;
			resources.ApplyResources(LabelDownloadedMedia, "LabelDownloadedMedia");
			LabelDownloadedMedia.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelDownloadedMedia.MouseState = MaterialSkin.MouseState.HOVER;
			LabelDownloadedMedia.Name = "LabelDownloadedMedia";
			// 
			// LabelErrorsValue
			// 
			LabelErrorsValue.Depth = 0;
			resources.ApplyResources(LabelErrorsValue, "LabelErrorsValue");
			LabelErrorsValue.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelErrorsValue.MouseState = MaterialSkin.MouseState.HOVER;
			LabelErrorsValue.Name = "LabelErrorsValue";
			// 
			// LabelErrors
			// 
			LabelErrors.Depth = 0;
			resources.ApplyResources(LabelErrors, "LabelErrors");
			LabelErrors.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelErrors.MouseState = MaterialSkin.MouseState.HOVER;
			LabelErrors.Name = "LabelErrors";
			// 
			// LabelScrapedGamesValue
			// 
			LabelScrapedGamesValue.Depth = 0;
			resources.ApplyResources(LabelScrapedGamesValue, "LabelScrapedGamesValue");
			LabelScrapedGamesValue.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelScrapedGamesValue.MouseState = MaterialSkin.MouseState.HOVER;
			LabelScrapedGamesValue.Name = "LabelScrapedGamesValue";
			// 
			// LabelScrapedGames
			// 
			LabelScrapedGames.Depth = 0;
			resources.ApplyResources(LabelScrapedGames, "LabelScrapedGames");
			LabelScrapedGames.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelScrapedGames.MouseState = MaterialSkin.MouseState.HOVER;
			LabelScrapedGames.Name = "LabelScrapedGames";
			// 
			// LabelRequestsValue
			// 
			LabelRequestsValue.Depth = 0;
			resources.ApplyResources(LabelRequestsValue, "LabelRequestsValue");
			LabelRequestsValue.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelRequestsValue.MouseState = MaterialSkin.MouseState.HOVER;
			LabelRequestsValue.Name = "LabelRequestsValue";
			// 
			// LabelRequests
			// 
			LabelRequests.Depth = 0;
			resources.ApplyResources(LabelRequests, "LabelRequests");
			LabelRequests.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelRequests.MouseState = MaterialSkin.MouseState.HOVER;
			LabelRequests.Name = "LabelRequests";
			// 
			// LabelEstimatedTimeValue
			// 
			resources.ApplyResources(LabelEstimatedTimeValue, "LabelEstimatedTimeValue");
			LabelEstimatedTimeValue.Depth = 0;
			LabelEstimatedTimeValue.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelEstimatedTimeValue.MouseState = MaterialSkin.MouseState.HOVER;
			LabelEstimatedTimeValue.Name = "LabelEstimatedTimeValue";
			// 
			// LabelEstimatedTime
			// 
			resources.ApplyResources(LabelEstimatedTime, "LabelEstimatedTime");
			LabelEstimatedTime.Depth = 0;
			LabelEstimatedTime.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelEstimatedTime.MouseState = MaterialSkin.MouseState.HOVER;
			LabelEstimatedTime.Name = "LabelEstimatedTime";
			// 
			// LabelElapsedValue
			// 
			resources.ApplyResources(LabelElapsedValue, "LabelElapsedValue");
			LabelElapsedValue.Depth = 0;
			LabelElapsedValue.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelElapsedValue.MouseState = MaterialSkin.MouseState.HOVER;
			LabelElapsedValue.Name = "LabelElapsedValue";
			// 
			// LabelElapsed
			// 
			resources.ApplyResources(LabelElapsed, "LabelElapsed");
			LabelElapsed.Depth = 0;
			LabelElapsed.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelElapsed.MouseState = MaterialSkin.MouseState.HOVER;
			LabelElapsed.Name = "LabelElapsed";
			// 
			// PanelScrapStatusContainer
			// 
			PanelScrapStatusContainer.BorderStyle = BorderStyle.FixedSingle;
			PanelScrapStatusContainer.Controls.Add(PictureBoxScrapSample2);
			PanelScrapStatusContainer.Controls.Add(PictureBoxScrapSample1);
			PanelScrapStatusContainer.Controls.Add(PictureBoxScrapSample3);
			resources.ApplyResources(PanelScrapStatusContainer, "PanelScrapStatusContainer");
			PanelScrapStatusContainer.Name = "PanelScrapStatusContainer";
			// 
			// PictureBoxScrapSample2
			// 
			resources.ApplyResources(PictureBoxScrapSample2, "PictureBoxScrapSample2");
			PictureBoxScrapSample2.Name = "PictureBoxScrapSample2";
			PictureBoxScrapSample2.TabStop = false;
			// 
			// PictureBoxScrapSample1
			// 
			resources.ApplyResources(PictureBoxScrapSample1, "PictureBoxScrapSample1");
			PictureBoxScrapSample1.Name = "PictureBoxScrapSample1";
			PictureBoxScrapSample1.TabStop = false;
			// 
			// PictureBoxScrapSample3
			// 
			resources.ApplyResources(PictureBoxScrapSample3, "PictureBoxScrapSample3");
			PictureBoxScrapSample3.Name = "PictureBoxScrapSample3";
			PictureBoxScrapSample3.TabStop = false;
			// 
			// PictureBoxGears
			// 
			resources.ApplyResources(PictureBoxGears, "PictureBoxGears");
			PictureBoxGears.Name = "PictureBoxGears";
			PictureBoxGears.TabStop = false;
			// 
			// PanelWorkEngines
			// 
			resources.ApplyResources(PanelWorkEngines, "PanelWorkEngines");
			PanelWorkEngines.Controls.Add(PanelScrapingEngines);
			PanelWorkEngines.Controls.Add(LabelWorkEngines);
			PanelWorkEngines.Controls.Add(PictureBoxWorkEngines);
			PanelWorkEngines.Name = "PanelWorkEngines";
			// 
			// PanelScrapingEngines
			// 
			resources.ApplyResources(PanelScrapingEngines, "PanelScrapingEngines");
			PanelScrapingEngines.Name = "PanelScrapingEngines";
			// 
			// LabelWorkEngines
			// 
			LabelWorkEngines.Depth = 0;
			resources.ApplyResources(LabelWorkEngines, "LabelWorkEngines");
			LabelWorkEngines.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelWorkEngines.MouseState = MaterialSkin.MouseState.HOVER;
			LabelWorkEngines.Name = "LabelWorkEngines";
			// 
			// PictureBoxWorkEngines
			// 
			PictureBoxWorkEngines.BackColor = Color.Transparent;
			PictureBoxWorkEngines.BackgroundImage = Properties.Resources.iconbargraph;
			PictureBoxWorkEngines.Depth = 0;
			PictureBoxWorkEngines.FadeTo = AnchorStyles.None;
			PictureBoxWorkEngines.FadeWidth = 0;
			resources.ApplyResources(PictureBoxWorkEngines, "PictureBoxWorkEngines");
			PictureBoxWorkEngines.MouseState = MaterialSkin.MouseState.HOVER;
			PictureBoxWorkEngines.Name = "PictureBoxWorkEngines";
			PictureBoxWorkEngines.TabStop = false;
			// 
			// FastColoredTextBoxLogging
			// 
			resources.ApplyResources(FastColoredTextBoxLogging, "FastColoredTextBoxLogging");
			FastColoredTextBoxLogging.AutoCompleteBracketsList = new char[] { '(', ')', '{', '}', '[', ']', '\"', '\"', '\'', '\'' };
			FastColoredTextBoxLogging.BackBrush = null;
			FastColoredTextBoxLogging.CharHeight = 14;
			FastColoredTextBoxLogging.CharWidth = 8;
			FastColoredTextBoxLogging.Cursor = Cursors.IBeam;
			FastColoredTextBoxLogging.DisabledColor = Color.FromArgb(100, 180, 180, 180);
			FastColoredTextBoxLogging.IsReplaceMode = false;
			FastColoredTextBoxLogging.LineInterval = 1;
			FastColoredTextBoxLogging.Name = "FastColoredTextBoxLogging";
			FastColoredTextBoxLogging.Paddings = new Padding(4);
			FastColoredTextBoxLogging.ReadOnly = true;
			FastColoredTextBoxLogging.SelectionColor = Color.FromArgb(60, 0, 0, 255);
			FastColoredTextBoxLogging.ServiceColors = (ServiceColors)resources.GetObject("FastColoredTextBoxLogging.ServiceColors");
			FastColoredTextBoxLogging.ServiceLinesColor = Color.LightGray;
			FastColoredTextBoxLogging.ShowScrollBars = false;
			FastColoredTextBoxLogging.Zoom = 100;
			// 
			// PanelSettings
			// 
			resources.ApplyResources(PanelSettings, "PanelSettings");
			PanelSettings.Controls.Add(SettingsTabControl);
			PanelSettings.Controls.Add(TabSelector);
			PanelSettings.Name = "PanelSettings";
			// 
			// SettingsTabControl
			// 
			SettingsTabControl.Controls.Add(TabSource);
			SettingsTabControl.Controls.Add(TabAccount);
			SettingsTabControl.Controls.Add(TabGameList);
			SettingsTabControl.Controls.Add(TabMetadata);
			SettingsTabControl.Controls.Add(TabMedia);
			SettingsTabControl.Controls.Add(TabMiscellaneous);
			SettingsTabControl.Controls.Add(TabOverlays);
			SettingsTabControl.Controls.Add(DebugPanel);
			SettingsTabControl.Depth = 0;
			resources.ApplyResources(SettingsTabControl, "SettingsTabControl");
			SettingsTabControl.MouseState = MaterialSkin.MouseState.HOVER;
			SettingsTabControl.Name = "SettingsTabControl";
			SettingsTabControl.SelectedIndex = 0;
			// 
			// TabSource
			// 
			TabSource.Controls.Add(materialVerticalScrollbar1);
			TabSource.Controls.Add(PanelScrollSourceOuter);
			resources.ApplyResources(TabSource, "TabSource");
			TabSource.Name = "TabSource";
			TabSource.UseVisualStyleBackColor = true;
			// 
			// materialVerticalScrollbar1
			// 
			materialVerticalScrollbar1.BackColor = Color.Transparent;
			materialVerticalScrollbar1.Depth = 0;
			resources.ApplyResources(materialVerticalScrollbar1, "materialVerticalScrollbar1");
			materialVerticalScrollbar1.LinkedPanel = PanelScrollSourceInner;
			materialVerticalScrollbar1.MouseState = MaterialSkin.MouseState.HOVER;
			materialVerticalScrollbar1.Name = "materialVerticalScrollbar1";
			// 
			// PanelScrollSourceInner
			// 
			resources.ApplyResources(PanelScrollSourceInner, "PanelScrollSourceInner");
			PanelScrollSourceInner.Controls.Add(PanelSourceFolder);
			PanelScrollSourceInner.Controls.Add(PanelFrontEnd);
			PanelScrollSourceInner.Controls.Add(PanelGameFileExtensions);
			InitializeComponentPart2();
			InitializeComponentPart3();
			InitializeComponentPart4();
			InitializeComponentPart5();
		}

		#endregion
	}
}
