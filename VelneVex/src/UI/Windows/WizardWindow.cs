/*
 * Runs a first-run setup wizard in one themed form. The current page is held in a single enum
 * field: ChangeWizardPage picks the next page from that page and the pressed button, and
 * DisplayWizardPage resets the page's controls and the Back, Next and Cancel states. Long work
 * runs on a BackgroundWorker kept in one shared field. The resource download reports percentages
 * through DownloadProgress, and system detection reports each found system through SystemDetected,
 * which hands the tile-building off to the UI thread. The front-end type, home folder, ROM folder
 * and scan flags are kept in fields and passed to the manager when detection starts, while account
 * and theme edits are saved to the manager's configuration as soon as they happen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MaterialSkin;
using MaterialSkin.Controls;
using static JaltevanLibrary2.Configuration.FrontEnd;
using JaltevanLibrary2.Imaging;
using static JaltevanLibrary2.Imaging.ImageComposition;
using VelneVex.Properties;
using VelneVex.UI.Tools;
using VelneVex.UI.WizardInterfaces;

namespace VelneVex.UI.Windows
{
	/// <summary>
	/// The manager calls back through the two interfaces while the worker's DoWork handler runs, so
	/// each callback passes its work to the UI thread (through ReportProgress or a thread-safe
	/// control call) instead of touching controls directly.
	/// </summary>
	public class WizardWindow : MaterialForm, IResourceDownloadProgress, ISystemDetected
	{
		/// <summary>
		/// The button that was pressed; ChangeWizardPage combines it with the current page to
		/// choose the next page.
		/// </summary>
		private enum WizardButton
		{
			Previous,
			Next,
			Cancel
		}

		/// <summary>
		/// Pages in their usual order. None is only the starting value before the constructor
		/// forces the first page, and ChangeWizardPage and DisplayWizardPage both throw
		/// NotImplementedException when they find it.
		/// </summary>
		private enum WizardPage
		{
			None,
			Account,
			Resources,
			SelectFrontEnd,
			SelectFrontEndHome,
			SelectRomPath,
			Summary
		}

		/// <summary>
		/// Holds the configuration that the account, theme and Finish steps write to, each followed
		/// by a SaveConfiguration call.
		/// </summary>
		private readonly Manager _Manager;

		/// <summary>
		/// A new worker replaces this one each time a download or a detection starts.
		/// DownloadProgress reports through whichever worker is current, so this must still be the
		/// download worker while the download runs.
		/// </summary>
		private BackgroundWorker _BackgroundWorker;

		/// <summary>
		/// Set by the four front-end buttons. It decides whether the home-folder page is visited,
		/// which logo, picture and hint that page shows, which checkboxes the ROM page offers, and
		/// what is passed to detection.
		/// </summary>
		private FrontEndType _LastFrontEndSelected;

		/// <summary>
		/// Stays empty until a detection has been launched. The two checkbox handlers rerun
		/// detection only once it holds a path.
		/// </summary>
		private string _LastRomPathSelected = "";

		/// <summary>
		/// Updated only when DetectFrontEndHome accepts the typed folder, so it keeps the last
		/// accepted folder rather than the current text.
		/// </summary>
		private string _LastFrontEndHomeSelected = "";

		/// <summary>
		/// True when the form is opened only to fetch resources. The first page is then Resources,
		/// and completing the download closes the form instead of moving to the next page.
		/// </summary>
		private readonly bool _LoadResourcesOnly;

		/// <summary>
		/// Passed to detection as the recursive option. Both this flag and _AllInclusive are reset
		/// to false each time the ROM path page is shown.
		/// </summary>
		private bool _RecursiveLookup;

		/// <summary>
		/// Passed to detection as the all-inclusive option and set from CheckBoxSearchAll.
		/// </summary>
		private bool _AllInclusive;

		/// <summary>
		/// Set only on the two successful exits: finishing a resource-only download and pressing
		/// Finish on Summary. FormClosed reads it to decide whether to end the process.
		/// </summary>
		private bool _Finished;

		/// <summary>
		/// Current page; ChangeWizardPage assigns it and DisplayWizardPage switches on it.
		/// </summary>
		private WizardPage _WizardPage = WizardPage.None;

		/// <summary>
		/// Designer container for components such as the image list; Dispose releases it.
		/// </summary>
		private IContainer components;

		private MaterialFlatButton ButtonBack;

		private MaterialFlatButton ButtonCancel;

		private MaterialFlatButton ButtonNext;

		private Panel PageAccount;

		private Panel PageLoadResources;

		private Panel PageFrontEndSelect;

		private Panel PageRomPathSelect;

		private Panel PageFrontEndHome;

		private Panel PageSelectMainOutput;

		private MaterialLabel LabelPleaseWait;

		private MaterialProgressBar ResourceProgressBar;

		private ImageList FrontEndImageList;

		private FolderBrowserDialog RomFolderBrowser;

		/// <summary>
		/// Outer panel that clips PanelSystemsIn and shows a background picture until the first
		/// scan removes it.
		/// </summary>
		private Panel PanelSystemsOut;

		private Panel PanelRomPathSelector;

		private MaterialFlatButton ButtonAddSystem;

		private Panel PanelSelectedMediaOuter;

		private PictureBox PictureBoxScreenscraperLogo;

		private MaterialLabel LabelHeader;

		private MaterialSingleLineTextField EditRomPath;

		private MaterialSingleLineTextField EditLogin;

		private MaterialRadioButton RadioButtonDontWantAccount;

		private MaterialRadioButton RadioButtonWantAccount;

		private MaterialRadioButton RadioButtonHaveAccount;

		private MaterialFlatButton ButtonSignUp;

		private MaterialFlatButton ButtonTestAccount;

		private MaterialSingleLineTextField EditPassword;

		private MaterialCheckBox CheckBoxIAmSure;

		private PictureBox PictureBoxPasswordIcon;

		private PictureBox PictureBoxLoginIcon;

		private MaterialLabel LabelAutoDetectMedia;

		private MaterialPictureBox PictureBoxPalette;

		private MaterialSwitch SwitchTheme;

		private MaterialVerticalScrollbar ScrollbarDetectedSystems;

		/// <summary>
		/// Flow panel that receives one tile per detected system; ScrollbarDetectedSystems is
		/// linked to it in the designer code.
		/// </summary>
		private FlowLayoutPanel PanelSystemsIn;

		private MaterialVerticalScrollbar ScrollbarSelectedMedia;

		private Panel PanelSelectedMediaInner;

		private MaterialLabel LabelSystemCount;

		private MaterialCheckBox CheckBoxRecursive;

		private MaterialFlatFlipFlopButton ButtonGeneric;

		private MaterialFlatFlipFlopButton ButtonLaunchbox;

		private MaterialFlatFlipFlopButton ButtonRetropie;

		private MaterialFlatFlipFlopButton ButtonRecalbox;

		private Panel PanelFrontEndHomeSelection;

		private MaterialFlatButton ButtonFrontEndHome;

		private MaterialSingleLineTextField EditFrontEndHome;

		private FolderBrowserDialog FrontEndFolderBrowser;

		private MaterialPictureBox PictureBoxFrontEndHome;

		private MaterialFlatButton ButtonScan;

		private MaterialCheckBox CheckBoxSearchAll;

		private MaterialPictureBox PictureBoxFrontEndHomeLogo;

		private MaterialLabel WarningTime;

		private MaterialPictureBox PictureBoxAlertIcon;

		/// <summary>
		/// Shortcut to the MaterialSkin singleton, used to read the primary text colour for
		/// controls built at runtime.
		/// </summary>
		private MaterialSkinManager _SkinManager => MaterialSkinManager.Instance;

		/// <summary>
		/// AllowNext, AllowBack and AllowCancel only map to the buttons' Enabled flags, so page
		/// logic reads as navigation permissions.
		/// </summary>
		private bool AllowNext
		{
			get
			{
				return ButtonNext.Enabled;
			}
			set
			{
				ButtonNext.Enabled = value;
			}
		}

		private bool AllowBack
		{
			get
			{
				return ButtonBack.Enabled;
			}
			set
			{
				ButtonBack.Enabled = value;
			}
		}

		private bool AllowCancel
		{
			get
			{
				return ButtonCancel.Enabled;
			}
			set
			{
				ButtonCancel.Enabled = value;
			}
		}

		/// <summary>
		/// InitializeComponent must run first so the theme can register the form and the icon and
		/// title can be set. The first page is shown last, after every control exists.
		/// </summary>
		public WizardWindow(Manager manager, bool loadresurceonly)
		{
			_LoadResourcesOnly = loadresurceonly;
			_Manager = manager;
			InitializeComponent();
			manager.Configuration.Theme.AddForm(this);
			PictureBoxAlertIcon.Image = BitmapEffects.FlattenBitmap(Resources.alertwarning, Color.Yellow, 128u);
			// The title is the loading caption in resource-only mode. Otherwise it is the wizard
			// caption formatted with the entry executable's file name without extension, so a path
			// ending in Setup.exe gives Setup.
			Text = (_LoadResourcesOnly ? Resources.WizardWindow_WizardWindow_Load_JaltevanLoading : string.Format(Resources.WizardWindow_WizardWindow_Load_JaltevanWizard, Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)));
			// Uses the forced-page path, so the None state never goes through the transition
			// table; resource-only mode skips the account page.
			ChangeWizardPage(WizardButton.Next, loadresurceonly ? WizardPage.Resources : WizardPage.Account);
		}

		/// <summary>
		/// ReportProgress raises ProgressChanged on the context that started the worker, which is
		/// where the bar is updated. It works only because StartDownloadResources set
		/// WorkerReportsProgress before starting the worker.
		/// </summary>
		public void DownloadProgress(int percent)
		{
			_BackgroundWorker.ReportProgress(percent);
		}

		/// <summary>
		/// Shows the error, then ends the process at once with exit code -1, so no page change or
		/// save follows.
		/// </summary>
		public void CriticalError(string errormessage)
		{
			MessageBox.Show(errormessage, Resources.WizardWindow_CriticalError_FATALERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			Environment.Exit(-1);
		}

		/// <summary>
		/// Sets a 0 to 100 range, wires the three handlers and starts the worker. The bar keeps the
		/// Marquee style set in the designer until the first percentage arrives.
		/// </summary>
		private void StartDownloadResources()
		{
			ResourceProgressBar.Minimum = 0;
			ResourceProgressBar.Maximum = 100;
			ResourceProgressBar.Text = string.Empty;
			_BackgroundWorker = new BackgroundWorker();
			_BackgroundWorker.DoWork += DoDownloadResourcesExecute;
			_BackgroundWorker.ProgressChanged += DoDownloadResourcesReportPercentToUI;
			_BackgroundWorker.RunWorkerCompleted += DoDownloadResourceCompleted;
			_BackgroundWorker.WorkerReportsProgress = true;
			_BackgroundWorker.RunWorkerAsync();
		}

		public void DoDownloadResourcesExecute(object sender, DoWorkEventArgs e)
		{
			_Manager.DownloadResources(this);
		}

		public void DoDownloadResourcesReportPercentToUI(object sender, ProgressChangedEventArgs e)
		{
			// Switching to Continuous on each report turns the marquee into a filled bar from the
			// first report on. A percentage outside 0 to 100 makes the Value setter throw.
			ResourceProgressBar.Style = ProgressBarStyle.Continuous;
			ResourceProgressBar.Value = e.ProgressPercentage;
		}

		/// <summary>
		/// Runs on the UI thread after DoWork returns. In normal mode, Next from the Resources page
		/// leads to SelectFrontEnd.
		/// </summary>
		public void DoDownloadResourceCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (_LoadResourcesOnly)
			{
				// Must be set before Close, so that FormClosed does not end the process.
				_Finished = true;
				Close();
			}
			else
			{
				ChangeWizardPage(WizardButton.Next);
			}
		}

		/// <summary>
		/// The UI method is named as a string, so renaming AddSystemImageUI means changing this
		/// text as well.
		/// </summary>
		public void SystemDetected(string name, string path, Image thumb, Image icon)
		{
			UIThreadCommunication.CallControlMethodThreadSafe(this, "AddSystemImageUI", name, path, thumb, icon);
		}

		/// <summary>
		/// Clears the old tiles and moves the inner panel back to (0,0), so a new list starts at
		/// the top.
		/// </summary>
		private void StartDetectingSystems()
		{
			PanelSystemsIn.Controls.Clear();
			PanelSystemsIn.Location = new Point(0, 0);
			// The inner panel is one scrollbar width wider than its clipping parent. For example,
			// with a 300-pixel outer panel and a 17-pixel scrollbar width it is 317 wide, so the
			// strip where its own scrollbar would be drawn lies outside the visible area.
			PanelSystemsIn.Size = new Size(PanelSystemsOut.Width + SystemInformation.VerticalScrollBarWidth, PanelSystemsOut.Height);
			_BackgroundWorker = new BackgroundWorker();
			_BackgroundWorker.DoWork += DoDetectSystemsExecute;
			_BackgroundWorker.RunWorkerCompleted += DoDetectSystemsCompleted;
			_BackgroundWorker.WorkerReportsProgress = true;
			_BackgroundWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Runs on the worker thread and passes the stored selection fields; each found system
		/// comes back through SystemDetected.
		/// </summary>
		public void DoDetectSystemsExecute(object sender, DoWorkEventArgs e)
		{
			_Manager.AutoDetectEmulatedSystems(this, _LastFrontEndSelected, _LastRomPathSelected, _LastFrontEndHomeSelected, _RecursiveLookup, _AllInclusive);
		}

		/// <summary>
		/// Runs when detection ends and turns all three buttons back on, Next included, however
		/// many systems were found.
		/// </summary>
		public void DoDetectSystemsCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			AllowNext = true;
			AllowBack = true;
			AllowCancel = true;
		}

		/// <summary>
		/// Builds one 214 by 34 tile: a 94 by 34 coloured strip holding the 32 by 32 icon at x=1
		/// and the 60 by 32 thumbnail at x=33, then a label filling the remaining 214-94=120
		/// pixels.
		/// </summary>
		public void AddSystemImageUI(string name, string folder, Image image, Image icon)
		{
			MaterialPictureBox materialPictureBox = new MaterialPictureBox
			{
				BorderStyle = BorderStyle.None,
				SizeMode = PictureBoxSizeMode.CenterImage,
				Image = icon,
				Location = new Point(1, 1),
				Size = new Size(32, 32)
			};
			MaterialPictureBox materialPictureBox2 = new MaterialPictureBox
			{
				BorderStyle = BorderStyle.None,
				SizeMode = PictureBoxSizeMode.StretchImage,
				Image = image,
				Location = new Point(33, 1),
				Size = new Size(60, 32)
			};
			Panel panel = new Panel
			{
				BorderStyle = BorderStyle.None,
				Size = new Size(94, 34),
				BackColor = Color.FromArgb(byte.MaxValue, 221, 184, 97)
			};
			panel.Controls.Add(materialPictureBox);
			panel.Controls.Add(materialPictureBox2);
			// The text is the system name plus the last part of its folder path, so name snes with
			// folder C:\roms\snes gives "snes (snes)".
			Label item = new Label
			{
				ForeColor = _SkinManager.GetPrimaryTextColor(),
				AutoSize = false,
				Location = new Point(panel.Width, 0),
				Size = new Size(214 - panel.Width, panel.Height),
				TextAlign = ContentAlignment.MiddleLeft,
				Text = $"{name} ({Path.GetFileName(folder)})",
				Font = base.SkinManager.ROBOTO_MEDIUM_06
			};
			Panel value = new Panel
			{
				Size = new Size(214, 34)
			};
			value.Controls.Add(panel);
			value.Controls.Add(item);
			PanelSystemsIn.Controls.Add(value);
			// Lays out and repaints at once, so tiles appear while the worker is still sending
			// systems.
			PanelSystemsIn.PerformLayout();
			PanelSystemsIn.Refresh();
			// The count is the number of tiles in the flow panel, which equals the number of
			// systems added since the last clear.
			LabelSystemCount.Text = string.Format(Resources.WizardWindow_AddSystemImageUI_0SystemsDetected, PanelSystemsIn.Controls.Count);
			LabelSystemCount.Refresh();
			ScrollbarDetectedSystems.Refresh();
		}

		/// <summary>
		/// Turns one configured media entry into a sample image and a localized title, then hands
		/// them to the row-building overload. The entry's OutputFolder becomes the row's second
		/// line.
		/// </summary>
		private void AddAutoSelectedMedia(Panel panel, JaltevanLibrary2.Configuration.System.Media media, ref int nextTop)
		{
			switch (media.Type)
			{
			case JaltevanLibrary2.Configuration.System.Media.MediaType.Image:
				// Each image kind maps to exactly one ElementType sample taken from the manager.
				switch (media.Image)
				{
				case JaltevanLibrary2.Configuration.System.Media.ImageType.Screenshot:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.WALLPAPER), Resources.WizardWindow_AddAutoSelectedMedia_Screenshot, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.TitleScreen:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.TITLE_SCREENSHOT), Resources.WizardWindow_AddAutoSelectedMedia_TitleScreenshot, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.FanArt:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.FANART), Resources.WizardWindow_AddAutoSelectedMedia_FanArt, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.Box2D:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.BOX_2D), Resources.WizardWindow_AddAutoSelectedMedia_Box2D, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.Box2DBack:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.BOX_2D_BACK), Resources.WizardWindow_AddAutoSelectedMedia_Box2DBack, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.Box3D:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.BOX_FULL), Resources.WizardWindow_AddAutoSelectedMedia_Box3D, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.BoxTexture:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.BOX_TEXTURE), Resources.WizardWindow_AddAutoSelectedMedia_BoxTexture, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.Support:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.BOX_SUPPORT), Resources.WizardWindow_AddAutoSelectedMedia_Support2D, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SupportTexture:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SUPPORT_TEXTURE), Resources.WizardWindow_AddAutoSelectedMedia_SupportTexture, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.Wheel:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.WHEEL), Resources.WizardWindow_AddAutoSelectedMedia_Wheel, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.CarbonWheel:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.WHEEL_CARBON), Resources.WizardWindow_AddAutoSelectedMedia_CarbonWheel, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SteelWheel:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.WHEEL_STEEL), Resources.WizardWindow_AddAutoSelectedMedia_SteelWheel, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SteamGrid:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.STEAMGRID), Resources.WizardWindow_AddAutoSelectedMedia_SteamGrid, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.ScreenMarquee:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.MARQUEE), Resources.WizardWindow_AddAutoSelectedMedia_ScreenMarquee, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SmallScreenMarquee:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.MARQUEE_SMALL), Resources.WizardWindow_AddAutoSelectedMedia_SmallScreenMarquee, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.Marquee:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.MARQUEE_HD), Resources.WizardWindow_AddAutoSelectedMedia_Marquee, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.Box2DSide:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.BOX_2D_SIDE), Resources.WizardWindow_AddAutoSelectedMedia_Box2DSide, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemBezel43:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SYSTEM_BEZEL_43), Resources.WizardWindow_AddAutoSelectedMedia_SystemBezel43, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemBezel169:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SYSTEM_BEZEL_169), Resources.WizardWindow_AddAutoSelectedMedia_SystemBezel169, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemWheel:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SYSTEM_WHEEL), Resources.WizardWindow_AddAutoSelectedMedia_SystemWheel, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemCarbonWheel:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SYSTEM_WHEEL_CARBON), Resources.WizardWindow_AddAutoSelectedMedia_SystemCarbonWheel, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemSteelWheel:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SYSTEM_WHEEL_STEEL), Resources.WizardWindow_AddAutoSelectedMedia_SystemSteelWheel, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemBlackWhiteLogo:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SYSTEM_LOGO), Resources.WizardWindow_AddAutoSelectedMedia_SystemBlackWhiteLogo, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemIcon:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SYSTEM_ICON), Resources.WizardWindow_AddAutoSelectedMedia_SystemIcon, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemMiniIcon:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SYSTEM_MINI_ICON), Resources.WizardWindow_AddAutoSelectedMedia_SystemMiniIcon, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemPhoto:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SYSTEM_PICTURE), Resources.WizardWindow_AddAutoSelectedMedia_SystemPhoto, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemPicture:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SYSTEM_FRONT_PICTURE), Resources.WizardWindow_AddAutoSelectedMedia_SystemPicture, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemController:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.CONTROLLER), Resources.WizardWindow_AddAutoSelectedMedia_SystemController, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemScreenMarquee:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SCREEN_MARQUEE), Resources.WizardWindow_AddAutoSelectedMedia_SystemScreenMarquee, media.OutputFolder, ref nextTop);
					break;
				case JaltevanLibrary2.Configuration.System.Media.ImageType.SystemWallpaper:
					AddAutoSelectedMedia(panel, _Manager.GetSampleImage(ElementType.SYSTEM_WALLPAPER), Resources.WizardWindow_AddAutoSelectedMedia_SystemWallpaper, media.OutputFolder, ref nextTop);
					break;
				// These kinds, like TheGamesDBScreenshot below, have no sample row and throw
				// NotImplementedException, which then comes out of FillAutoSelectedMedias.
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkIcon:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkBlackWhiteLogo:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkWheel:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkWheelCarbon:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkWheelSteel:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkSteamGrid:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkScreenMarquee:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkSmallScreenMarquee:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkMarquee:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkMiniIcon:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkPicture:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkController:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkScreenMarqueeSystem:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.MarkWallpaper:
				case JaltevanLibrary2.Configuration.System.Media.ImageType.FlyerFront:
					throw new NotImplementedException();
				default:
					throw new Exception("Unknown image type");
				}
				break;
			// Mixed media: the manager composes the sample image and returns its title through the
			// out parameter.
			case JaltevanLibrary2.Configuration.System.Media.MediaType.InternalMix:
			{
				Image image = _Manager.ComposeInternalMixSampleImage(media.InternalMix, out var text);
				AddAutoSelectedMedia(panel, image, text, media.OutputFolder, ref nextTop);
				break;
			}
			case JaltevanLibrary2.Configuration.System.Media.MediaType.TheGamesDBScreenshot:
				throw new NotImplementedException();
			// Both video kinds share one fixed sample and title; the kinds below also use fixed
			// images from Samples.
			case JaltevanLibrary2.Configuration.System.Media.MediaType.Video:
			case JaltevanLibrary2.Configuration.System.Media.MediaType.NormalizedVideo:
				AddAutoSelectedMedia(panel, Samples._video, Resources.WizardWindow_AddAutoSelectedMedia_Video, media.OutputFolder, ref nextTop);
				break;
			case JaltevanLibrary2.Configuration.System.Media.MediaType.Manual:
				AddAutoSelectedMedia(panel, Samples._docpdf, Resources.WizardWindow_AddAutoSelectedMedia_Manual, media.OutputFolder, ref nextTop);
				break;
			case JaltevanLibrary2.Configuration.System.Media.MediaType.Tips:
				AddAutoSelectedMedia(panel, Samples._tips, Resources.WizardWindow_AddAutoSelectedMedia_Tips, media.OutputFolder, ref nextTop);
				break;
			case JaltevanLibrary2.Configuration.System.Media.MediaType.Map:
				AddAutoSelectedMedia(panel, Samples._map, Resources.WizardWindow_AddAutoSelectedMedia_Map, media.OutputFolder, ref nextTop);
				break;
			case JaltevanLibrary2.Configuration.System.Media.MediaType.Pad2Key:
				AddAutoSelectedMedia(panel, Samples._pad2key, Resources.WizardWindow_AddAutoSelectedMedia_Pad2Key, media.OutputFolder, ref nextTop);
				break;
			default:
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Adds one 80-pixel-high row at nextTop and moves nextTop on by 84, leaving a 4-pixel gap.
		/// Three rows therefore sit at 0, 84 and 168 and leave nextTop at 252. The row width is the
		/// panel's client width minus one scrollbar width.
		/// </summary>
		private void AddAutoSelectedMedia(Panel panel, Image image, string text, string desc, ref int nextTop)
		{
			Panel panel2 = new Panel
			{
				Location = new Point(0, nextTop),
				Size = new Size(panel.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth, 80)
			};
			nextTop += 84;
			Panel panel3 = new Panel
			{
				BorderStyle = BorderStyle.None,
				BackgroundImage = image,
				Location = new Point(0, 8),
				Size = new Size(128, 64),
				BackgroundImageLayout = ImageLayout.Zoom
			};
			// The bold title fills the top 40 pixels, starting at x=144: after the 128-pixel
			// thumbnail and a 16-pixel gap.
			Label label = new MaterialLabel
			{
				ForeColor = _SkinManager.GetPrimaryTextColor(),
				AutoSize = false,
				Location = new Point(144, 0),
				Size = new Size(panel2.Width - 144, 40),
				TextAlign = ContentAlignment.MiddleLeft,
				Text = text,
				Font = new Font(base.SkinManager.ROBOTO_MEDIUM_10, FontStyle.Bold)
			};
			// The description is on the lower half, starting at y=39, so it overlaps the title
			// area by one pixel.
			Label label2 = new Label
			{
				ForeColor = _SkinManager.GetPrimaryTextColor(),
				AutoSize = false,
				Location = new Point(144, 39),
				Size = new Size(panel2.Width - 144, 40),
				TextAlign = ContentAlignment.MiddleLeft,
				Text = desc
			};
			// A one-pixel divider on the row's last line, y=79, inside its 80-pixel height.
			MaterialDivider child = new MaterialDivider
			{
				Location = new Point(0, 79),
				Size = new Size(panel2.Width, 1)
			};
			panel2.Controls.Add(panel3);
			panel2.Controls.Add(label);
			panel2.Controls.Add(label2);
			panel2.Controls.Add(child);
			panel.Controls.Add(panel2);
		}

		/// <summary>
		/// Rebuilds the summary list from nothing, with nextTop starting at 0. It switches on the
		/// configuration's FrontEnd.Type, not on _LastFrontEndSelected, and adds one row for each
		/// media entry in AllSystems.Medias.
		/// </summary>
		private void FillAutoSelectedMedias(Panel panel)
		{
			panel.Controls.Clear();
			int nextTop = 0;
			switch (_Manager.Configuration.FrontEnd.Type)
			{
			case FrontEndType.Recalbox:
			case FrontEndType.Retropie:
				// For these two front-end types the game-descriptor row comes first; the LaunchBox
				// case below does the same with its own title and text.
				AddAutoSelectedMedia(panel, Resources.gamelistxml, "GAMELIST.XML", Resources.WizardWindow_FillAutoSelectedMedias_EmulationStationGameDescriptor, ref nextTop);
				{
					foreach (JaltevanLibrary2.Configuration.System.Media media4 in _Manager.Configuration.AllSystems.Medias)
					{
						AddAutoSelectedMedia(panel, media4, ref nextTop);
					}
					break;
				}
			case FrontEndType.LaunchBox:
				AddAutoSelectedMedia(panel, Resources.gamelistxml, "PLATEFORM.XML", Resources.WizardWindow_FillAutoSelectedMedias_LaunchBoxGameDescriptor, ref nextTop);
				{
					foreach (JaltevanLibrary2.Configuration.System.Media media2 in _Manager.Configuration.AllSystems.Medias)
					{
						AddAutoSelectedMedia(panel, media2, ref nextTop);
					}
					break;
				}
			// Generic ROM folders get only the media rows, with no descriptor row.
			case FrontEndType.Generic_ROMS:
				foreach (JaltevanLibrary2.Configuration.System.Media media3 in _Manager.Configuration.AllSystems.Medias)
				{
					AddAutoSelectedMedia(panel, media3, ref nextTop);
				}
				break;
			// Any other front-end type throws NotImplementedException.
			default:
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Tints the login and password icons with the skin's hint colour. It is called after every
		/// theme or palette change so the icons match the new scheme.
		/// </summary>
		private void AdaptItemToCurrentTheme()
		{
			PictureBoxLoginIcon.BackgroundImage = BitmapEffects.AlphaizeBitmap(Resources.iconlogin, base.SkinManager.GetDisabledOrHintColor());
			PictureBoxPasswordIcon.BackgroundImage = BitmapEffects.AlphaizeBitmap(Resources.iconpassword, base.SkinManager.GetDisabledOrHintColor());
		}

		/// <summary>
		/// A transition table. When forcePage is None, the next page comes from the current page
		/// and the button, and any pair not listed throws NotImplementedException. Cancel and
		/// Finish return before the page changes, so DisplayWizardPage does not run for them.
		/// </summary>
		private void ChangeWizardPage(WizardButton button, WizardPage forcePage = WizardPage.None)
		{
			if (forcePage == WizardPage.None)
			{
				switch (_WizardPage)
				{
				case WizardPage.None:
					throw new NotImplementedException();
				case WizardPage.Account:
					if (button == WizardButton.Cancel)
					{
						Close();
						return;
					}
					else if (button == WizardButton.Next)
					{
						forcePage = WizardPage.Resources;
					}
					else
					{
						throw new NotImplementedException();
					}
					break;
				case WizardPage.Resources:
					if (button == WizardButton.Next)
					{
						forcePage = WizardPage.SelectFrontEnd;
					}
					else if (button == WizardButton.Cancel)
					{
						if (PopupBox.ShowDialog(_Manager, Resources.WizardWindow_WizardWindow_Cancel_Ressource_Title, Resources.WizardWindow_WizardWindow_Cancel_Ressource_Message, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
						{
							return;
						}
						// When the user confirms a cancel during the download, the process ends at
						// once with code 0 instead of going through Close.
						Environment.Exit(0);
					}
					else
					{
						throw new NotImplementedException();
					}
					break;
				case WizardPage.SelectFrontEnd:
					if (button == WizardButton.Cancel)
					{
						Close();
						return;
					}
					else if (button == WizardButton.Next)
					{
						// Only LaunchBox and Retropie go through the home-folder page; the other
						// choices go straight to the ROM path page.
						forcePage = ((_LastFrontEndSelected == FrontEndType.LaunchBox || _LastFrontEndSelected == FrontEndType.Retropie) ? WizardPage.SelectFrontEndHome : WizardPage.SelectRomPath);
					}
					else
					{
						throw new NotImplementedException();
					}
					break;
				case WizardPage.SelectFrontEndHome:
					if (button == WizardButton.Cancel)
					{
						Close();
						return;
					}
					else if (button == WizardButton.Next)
					{
						forcePage = WizardPage.SelectRomPath;
					}
					else if (button == WizardButton.Previous)
					{
						forcePage = WizardPage.SelectFrontEnd;
					}
					else
					{
						throw new NotImplementedException();
					}
					break;
				case WizardPage.SelectRomPath:
					if (button == WizardButton.Cancel)
					{
						Close();
						return;
					}
					else if (button == WizardButton.Next)
					{
						forcePage = WizardPage.Summary;
					}
					else if (button == WizardButton.Previous)
					{
						// Back from the ROM path page returns to front-end selection, even when
						// the home-folder page was visited.
						forcePage = WizardPage.SelectFrontEnd;
					}
					else
					{
						throw new NotImplementedException();
					}
					break;
				case WizardPage.Summary:
					if (button == WizardButton.Next)
					{
						// The configuration is saved before Close, and _Finished is set so that
						// FormClosed does not end the process.
						_Finished = true;
						_Manager.SaveConfiguration();
						Close();
						return;
					}
					if (button == WizardButton.Previous)
					{
						forcePage = WizardPage.SelectRomPath;
					}
					else
					{
						if (button == WizardButton.Cancel)
						{
							Close();
							return;
						}
						throw new NotImplementedException();
					}
					break;
				default:
					throw new NotImplementedException();
				}
			}
			// Reached only for real page changes; it records the new page, then rebuilds it.
			_WizardPage = forcePage;
			DisplayWizardPage();
		}

		/// <summary>
		/// Works in three passes: per-page setup and button states, then button captions, then
		/// bringing the page's panel to the front with its Text copied into the header.
		/// </summary>
		private void DisplayWizardPage()
		{
			switch (_WizardPage)
			{
			case WizardPage.None:
				throw new NotImplementedException();
			case WizardPage.Account:
				AllowNext = false;
				AllowBack = false;
				AllowCancel = true;
				// Calls the radio handler as if the have-account option had been picked, matching
				// the designer default where that radio starts checked.
				RadioButtonHaveAccount_CheckedChanged(RadioButtonHaveAccount, null);
				{
					// Both stored values are read into locals before either box is set. The two
					// boxes share a TextChanged handler that writes both texts back and saves, so
					// filling the login first briefly stores the old password text; setting the
					// password next writes the stored value back.
					string login = _Manager.Configuration.ScreenScraperAccount.Login;
					string password = _Manager.Configuration.ScreenScraperAccount.Password;
					EditLogin.Text = login;
					EditPassword.Text = password;
					break;
				}
			case WizardPage.Resources:
				AllowNext = false;
				AllowBack = false;
				AllowCancel = true;
				StartDownloadResources();
				break;
			case WizardPage.SelectFrontEnd:
				AllowNext = false;
				AllowBack = false;
				AllowCancel = true;
				// Pops up every flip-flop button, so Next stays off until a front-end is clicked
				// again and FrontEndSelected turns it on.
				foreach (object control in PageFrontEndSelect.Controls)
				{
					if (control is MaterialFlatFlipFlopButton materialFlatFlipFlopButton)
					{
						materialFlatFlipFlopButton.Pushed = false;
					}
				}
				break;
			case WizardPage.SelectFrontEndHome:
				AllowNext = _LastFrontEndSelected == FrontEndType.Recalbox || _LastFrontEndSelected == FrontEndType.Retropie;
				AllowBack = true;
				AllowCancel = true;
				EditFrontEndHome.Text = "";
				// Called directly because assigning an already empty text raises no TextChanged.
				// The handler sets AllowNext from DetectFrontEndHome on the empty text, replacing
				// the value assigned above.
				EditFrontEndHome_TextChanged(EditFrontEndHome, null);
				if (_LastFrontEndSelected == FrontEndType.Recalbox)
				{
					PictureBoxFrontEndHomeLogo.Image = Resources.logorecalbox;
					PictureBoxFrontEndHome.Image = Resources.RecalBoxFolder;
					EditFrontEndHome.Hint = Resources.WizardWindow_DisplayWizardPage_SelectSystemFolderOfRecalbox;
				}
				else if (_LastFrontEndSelected == FrontEndType.LaunchBox)
				{
					PictureBoxFrontEndHomeLogo.Image = Resources.logolaunchbox;
					PictureBoxFrontEndHome.Image = Resources.LaunchBoxFolder;
					EditFrontEndHome.Hint = Resources.WizardWindow_PageFrontEndHome_Initialize_SelectHomeFolderOfLaunchBox;
				}
				else if (_LastFrontEndSelected == FrontEndType.Retropie)
				{
					PictureBoxFrontEndHomeLogo.Image = Resources.logoretropie;
					PictureBoxFrontEndHome.Image = Resources.RetropieFolder;
					EditFrontEndHome.Hint = Resources.WizardWindow_PageFrontEndHome_Initialize_SelectRetropieSConfigsFolderFromSambaShare;
				}
				break;
			case WizardPage.SelectRomPath:
			{
				// The chained assignment sets both flags and both checkboxes to false. Setting
				// Checked fires a checkbox handler only when the value changes, and that handler
				// rescans if a path was already scanned.
				bool flag = (CheckBoxRecursive.Checked = (_AllInclusive = (_RecursiveLookup = false)));
				CheckBoxSearchAll.Checked = flag;
				switch (_LastFrontEndSelected)
				{
				case FrontEndType.Recalbox:
					CheckBoxSearchAll.Visible = true;
					CheckBoxSearchAll.Text = string.Format(Resources.WizardWindow_SetWizardPage_IncludeNon0RomFolders, Resources.WizardWindow_SetWizardPage_Recalbox);
					break;
				case FrontEndType.Retropie:
					CheckBoxSearchAll.Visible = true;
					CheckBoxSearchAll.Text = string.Format(Resources.WizardWindow_SetWizardPage_IncludeNon0RomFolders, Resources.WizardWindow_SetWizardPage_Retropie);
					break;
				// The Recalbox and Retropie branches leave CheckBoxRecursive's visibility as it
				// already was; this branch makes it visible.
				case FrontEndType.Generic_ROMS:
				default:
					CheckBoxSearchAll.Visible = false;
					CheckBoxRecursive.Visible = true;
					break;
				}
				// Scan and Next both depend on the path box, which FrontEndSelected empties
				// whenever a front-end is picked.
				ButtonScan.Enabled = !string.IsNullOrEmpty(EditRomPath.Text);
				AllowNext = !string.IsNullOrEmpty(EditRomPath.Text);
				AllowBack = true;
				AllowCancel = true;
				break;
			}
			case WizardPage.Summary:
				// Underscores in the enum name become spaces, so Generic_ROMS is shown as "Generic
				// ROMS".
				LabelAutoDetectMedia.Text = string.Format(Resources.WizardWindow_PageSelectMainOutput_Initialize_MediaSelectedFor0, _LastFrontEndSelected.ToString().Replace('_', ' '));
				PanelSelectedMediaInner.Location = new Point(0, 0);
				// Same widening as the detected-systems panel, so the inner panel's own scrollbar
				// strip falls outside the visible area.
				PanelSelectedMediaInner.Size = new Size(PanelSelectedMediaOuter.Width + SystemInformation.VerticalScrollBarWidth, PanelSelectedMediaOuter.Height);
				FillAutoSelectedMedias(PanelSelectedMediaInner);
				AllowNext = true;
				AllowBack = true;
				AllowCancel = true;
				break;
			default:
				throw new NotImplementedException();
			}
			switch (_WizardPage)
			{
			case WizardPage.SelectFrontEndHome:
				ButtonBack.Text = Resources.WizardWindow_DisplayWizardPage_Back;
				// Chosen once when the page is shown: Next if the box is blank and the type is
				// Recalbox or Retropie, otherwise Skip. Typing in the box does not update it.
				ButtonNext.Text = ((string.IsNullOrWhiteSpace(EditFrontEndHome.Text) && (_LastFrontEndSelected == FrontEndType.Recalbox || _LastFrontEndSelected == FrontEndType.Retropie)) ? Resources.WizardWindow_DisplayWizardPage_Next : Resources.WizardWindow_DisplayWizardPage_Skip);
				ButtonCancel.Text = Resources.WizardWindow_DisplayWizardPage_Cancel;
				break;
			case WizardPage.Account:
			case WizardPage.Resources:
			case WizardPage.SelectFrontEnd:
			case WizardPage.SelectRomPath:
				ButtonBack.Text = Resources.WizardWindow_DisplayWizardPage_Back;
				ButtonNext.Text = Resources.WizardWindow_DisplayWizardPage_Next;
				ButtonCancel.Text = Resources.WizardWindow_DisplayWizardPage_Cancel;
				break;
			case WizardPage.Summary:
				ButtonBack.Text = Resources.WizardWindow_DisplayWizardPage_Back;
				ButtonNext.Text = Resources.WizardWindow_DisplayWizardPage_Finish;
				ButtonCancel.Text = Resources.WizardWindow_DisplayWizardPage_Cancel;
				break;
			default:
				throw new NotImplementedException();
			}
			// A new map is built on each call and indexed by the current page. None is rejected by
			// the first switch, so each page reaching this lookup has an entry.
			Panel panel = new Dictionary<WizardPage, Panel>
			{
				{
					WizardPage.Account,
					PageAccount
				},
				{
					WizardPage.Resources,
					PageLoadResources
				},
				{
					WizardPage.SelectFrontEnd,
					PageFrontEndSelect
				},
				{
					WizardPage.SelectFrontEndHome,
					PageFrontEndHome
				},
				{
					WizardPage.SelectRomPath,
					PageRomPathSelect
				},
				{
					WizardPage.Summary,
					PageSelectMainOutput
				}
			}[_WizardPage];
			// The header takes its text from the page panel's Text, which the designer resources
			// supply.
			LabelHeader.Text = panel.Text;
			panel.BringToFront();
			panel.Focus();
		}

		/// <summary>
		/// Runs on every close. Unless the wizard finished or the configuration already reports
		/// itself configured, the process exits with code 0, so cancelling a first run ends the
		/// application.
		/// </summary>
		private void WizardWindow_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (!_Finished && !_Manager.Configuration.IsConfigured)
			{
				Environment.Exit(0);
			}
		}

		/// <summary>
		/// Shared by the browse button, Enter in the path box, Scan and the two checkbox handlers.
		/// It takes the path from the dialog's SelectedPath, so the callers that use typed text
		/// copy it there first.
		/// </summary>
		private void LaunchSystemDetection()
		{
			EditRomPath.Text = RomFolderBrowser.SelectedPath;
			_LastRomPathSelected = RomFolderBrowser.SelectedPath;
			AllowNext = false;
			AllowBack = false;
			AllowCancel = false;
			// Removes the placeholder picture behind the systems list before the tiles arrive.
			PanelSystemsOut.BackgroundImage = null;
			// Navigation stays disabled until DoDetectSystemsCompleted turns it back on.
			StartDetectingSystems();
		}

		private void BrowseRomPathButton_Click(object sender, EventArgs e)
		{
			if (RomFolderBrowser.ShowDialog() == DialogResult.OK)
			{
				LaunchSystemDetection();
			}
		}

		private void PictureBox1_Click(object sender, EventArgs e)
		{
			// Starts a process whose file name is the account service's web address; the sign-up
			// button and the logo both use this handler.
			new Process
			{
				StartInfo = {
					FileName = "https://www.screenscraper.fr"
				}
			}.Start();
		}

		/// <summary>
		/// Shared by all three radio buttons and also called directly by DisplayWizardPage. It
		/// first disables every account control, then turns on only the ones for the sender's
		/// option.
		/// </summary>
		private void RadioButtonHaveAccount_CheckedChanged(object sender, EventArgs e)
		{
			EditLogin.Enabled = false;
			EditPassword.Enabled = false;
			ButtonTestAccount.Enabled = false;
			ButtonSignUp.Enabled = false;
			CheckBoxIAmSure.Enabled = false;
			if (sender == RadioButtonHaveAccount)
			{
				EditLogin.Enabled = true;
				EditPassword.Enabled = true;
				// Test is offered only when both the login and the password are non-empty.
				ButtonTestAccount.Enabled = EditLogin.TextLength != 0 && EditPassword.TextLength != 0;
			}
			else if (sender == RadioButtonWantAccount)
			{
				ButtonSignUp.Enabled = true;
			}
			else if (sender == RadioButtonDontWantAccount)
			{
				CheckBoxIAmSure.Enabled = true;
			}
			CheckNext(sender);
		}

		/// <summary>
		/// Next rules for each option: an existing account needs a completed test (a non-null Tag),
		/// wanting an account keeps Next off, and declining needs the confirmation box ticked.
		/// </summary>
		private void CheckNext(object sender)
		{
			if (sender == RadioButtonHaveAccount)
			{
				AllowNext = ButtonTestAccount.Tag != null;
			}
			else if (sender == RadioButtonWantAccount)
			{
				AllowNext = false;
			}
			else if (sender == RadioButtonDontWantAccount)
			{
				AllowNext = CheckBoxIAmSure.Checked;
			}
		}

		/// <summary>
		/// Shared by the login and password boxes. Any edit clears the test result (Tag set to
		/// null, caption back to Validate), so Next needs a new test, and both texts are saved on
		/// every change.
		/// </summary>
		private void EditLogin_TextChanged(object sender, EventArgs e)
		{
			ButtonTestAccount.Text = Resources.WizardWindow_EditLogin_TextChanged_Validate;
			ButtonTestAccount.Tag = null;
			ButtonTestAccount.Enabled = EditLogin.TextLength != 0 && EditPassword.TextLength != 0;
			_Manager.Configuration.ScreenScraperAccount.Login = EditLogin.Text;
			_Manager.Configuration.ScreenScraperAccount.Password = EditPassword.Text;
			_Manager.SaveConfiguration();
			CheckNext(RadioButtonHaveAccount);
		}

		private void ButtonTestAccount_Click(object sender, EventArgs e)
		{
			// Stores the thread count and request limit returned by the check and saves them; the
			// third out value is not used.
			_Manager.CheckAccount(EditLogin.Text, EditPassword.Text, out var threadsallowed, out long requestsLimit, out long _);
			_Manager.Configuration.ScreenScraperAccount.Threads = threadsallowed;
			_Manager.Configuration.ScreenScraperAccount.RequestsLimit = requestsLimit;
			_Manager.SaveConfiguration();
			// A count of 0 shows the authentication-failed text; any other count is formatted into
			// the threads caption.
			ButtonTestAccount.Text = ((threadsallowed != 0) ? string.Format(Resources.WizardWindow_ButtonTestAccount_Click_0ThreadSEnabled, threadsallowed) : Resources.MainWindow_ButtonTestAccount_Click_AuthenticationFailedRN1ThreadDefault);
			// Set after every check, even one returning 0 threads, and CheckNext only tests Tag
			// against null.
			ButtonTestAccount.Tag = this;
			CheckNext(RadioButtonHaveAccount);
		}

		/// <summary>
		/// Passes the decline radio as the sender so that CheckNext applies the decline rule.
		/// </summary>
		private void CheckBoxIAmSure_CheckedChanged(object sender, EventArgs e)
		{
			CheckNext(RadioButtonDontWantAccount);
		}

		/// <summary>
		/// Toggles the theme, tints the icons for the new colours and saves the choice.
		/// </summary>
		private void SwitchTheme_Switched(object sender, MaterialSkin.Controls.MaterialSwitch.SwitchEventArgs e)
		{
			_Manager.Configuration.Theme.SwitchTheme();
			AdaptItemToCurrentTheme();
			_Manager.SaveConfiguration();
		}

		/// <summary>
		/// Moves to the next colour scheme index, tints the icons again and saves.
		/// </summary>
		private void PictureBoxPalette_Click(object sender, EventArgs e)
		{
			_Manager.Configuration.Theme.ColorSchemeIndex++;
			AdaptItemToCurrentTheme();
			_Manager.SaveConfiguration();
		}

		private void EditRomPath_KeyPress(object sender, KeyPressEventArgs e)
		{
			ButtonScan.Enabled = !string.IsNullOrEmpty(EditRomPath.Text);
			// Enter ('\r') copies the typed path into the dialog and starts a scan.
			if (e.KeyChar == '\r')
			{
				RomFolderBrowser.SelectedPath = EditRomPath.Text;
				LaunchSystemDetection();
			}
		}

		private void ButtonScan_Click(object sender, EventArgs e)
		{
			RomFolderBrowser.SelectedPath = EditRomPath.Text;
			LaunchSystemDetection();
		}

		private void EditRomPath_TextChanged(object sender, EventArgs e)
		{
			LabelSystemCount.Text = "";
		}

		/// <summary>
		/// Stores the flag, then rescans only if a scan has already run; toggling before choosing a
		/// folder just keeps the choice for later.
		/// </summary>
		private void CheckBoxRecursive_CheckedChanged(object sender, EventArgs e)
		{
			_RecursiveLookup = CheckBoxRecursive.Checked;
			if (!string.IsNullOrEmpty(_LastRomPathSelected))
			{
				LaunchSystemDetection();
			}
		}

		private void CheckBoxSearchAll_CheckedChanged(object sender, EventArgs e)
		{
			_AllInclusive = CheckBoxSearchAll.Checked;
			if (!string.IsNullOrEmpty(_LastRomPathSelected))
			{
				LaunchSystemDetection();
			}
		}

		/// <summary>
		/// Common step after any front-end button: removes the old tiles and the typed path, then
		/// turns on Next. It leaves _LastRomPathSelected unchanged.
		/// </summary>
		private void FrontEndSelected()
		{
			PanelSystemsIn.Controls.Clear();
			EditRomPath.Text = string.Empty;
			AllowNext = true;
		}

		private void ButtonRecalbox_Click(object sender, EventArgs e)
		{
			_LastFrontEndSelected = FrontEndType.Recalbox;
			FrontEndSelected();
		}

		private void ButtonRetropie_Click(object sender, EventArgs e)
		{
			_LastFrontEndSelected = FrontEndType.Retropie;
			FrontEndSelected();
		}

		private void ButtonLaunchbox_Click(object sender, EventArgs e)
		{
			_LastFrontEndSelected = FrontEndType.LaunchBox;
			FrontEndSelected();
		}

		private void ButtonGeneric_Click(object sender, EventArgs e)
		{
			_LastFrontEndSelected = FrontEndType.Generic_ROMS;
			FrontEndSelected();
		}

		private void ButtonFrontEndHome_Click(object sender, EventArgs e)
		{
			if (FrontEndFolderBrowser.ShowDialog() == DialogResult.OK)
			{
				EditFrontEndHome.Text = FrontEndFolderBrowser.SelectedPath;
			}
		}

		/// <summary>
		/// Checks whether the typed folder looks like the chosen front-end's home. Recalbox and any
		/// other type not handled below return false.
		/// </summary>
		private bool DetectFrontEndHome()
		{
			string text = EditFrontEndHome.Text;
			switch (_LastFrontEndSelected)
			{
			case FrontEndType.Recalbox:
				return false;
			case FrontEndType.LaunchBox:
				// LaunchBox passes if the folder has an Images or a Data subfolder, or contains
				// LaunchBox.exe.
				if (!Directory.Exists(Path.Combine(text, "Images")) && !Directory.Exists(Path.Combine(text, "Data")))
				{
					return File.Exists(Path.Combine(text, "LaunchBox.exe"));
				}
				return true;
			case FrontEndType.Retropie:
				// Retropie passes if a roms or bios folder sits beside the typed folder, reached
				// through .., or if all\emulationstation\gamelists exists inside it. For example,
				// D:\share\configs passes when D:\share\roms exists.
				if (!Directory.Exists(Path.Combine(text, "..\\roms")) && !Directory.Exists(Path.Combine(text, "..\\bios")))
				{
					return Directory.Exists(Path.Combine(text, "all\\emulationstation\\gamelists"));
				}
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Next follows the result of the check. The caption on the picture reads found in the text
		/// colour at half alpha, or not found in half-transparent red.
		/// </summary>
		private void EditFrontEndHome_TextChanged(object sender, EventArgs e)
		{
			bool flag = DetectFrontEndHome();
			AllowNext = flag;
			if (flag)
			{
				// Only an accepted folder is remembered and later passed to detection.
				_LastFrontEndHomeSelected = EditFrontEndHome.Text;
				PictureBoxFrontEndHome.Text = Resources.WizardWindow_EditFrontEndHome_TextChanged_FOUND;
				PictureBoxFrontEndHome.ForeColor = Color.FromArgb(128, base.SkinManager.GetPrimaryTextColor());
			}
			else
			{
				PictureBoxFrontEndHome.Text = Resources.WizardWindow_EditFrontEndHome_TextChanged_NotFound;
				PictureBoxFrontEndHome.ForeColor = Color.FromArgb(128, Color.Red);
			}
		}

		/// <summary>
		/// The Back, Next and Cancel buttons all go through ChangeWizardPage, which owns the
		/// transition rules.
		/// </summary>
		private void ButtonBack_Click(object sender, EventArgs e)
		{
			ChangeWizardPage(WizardButton.Previous);
		}

		private void ButtonNext_Click(object sender, EventArgs e)
		{
			ChangeWizardPage(WizardButton.Next);
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			ChangeWizardPage(WizardButton.Cancel);
		}

		/// <summary>
		/// Disposes the designer components before the base form releases its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: sizes and texts come from the form's resource file through
		/// ApplyResources. The wiring here shares handlers: both account boxes use
		/// EditLogin_TextChanged, all three radios use one handler, and the sign-up button and the
		/// logo both use PictureBox1_Click. RadioButtonHaveAccount starts checked, and the progress
		/// bar starts in Marquee style.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardWindow));
			ButtonBack = new MaterialFlatButton();
			ButtonCancel = new MaterialFlatButton();
			ButtonNext = new MaterialFlatButton();
			PageRomPathSelect = new Panel();
			ButtonScan = new MaterialFlatButton();
			CheckBoxSearchAll = new MaterialCheckBox();
			CheckBoxRecursive = new MaterialCheckBox();
			LabelSystemCount = new MaterialLabel();
			ScrollbarDetectedSystems = new MaterialVerticalScrollbar();
			PanelSystemsIn = new FlowLayoutPanel();
			PanelRomPathSelector = new Panel();
			ButtonAddSystem = new MaterialFlatButton();
			EditRomPath = new MaterialSingleLineTextField();
			PanelSystemsOut = new Panel();
			PageSelectMainOutput = new Panel();
			ScrollbarSelectedMedia = new MaterialVerticalScrollbar();
			PanelSelectedMediaInner = new Panel();
			LabelAutoDetectMedia = new MaterialLabel();
			PanelSelectedMediaOuter = new Panel();
			PageFrontEndSelect = new Panel();
			ButtonGeneric = new MaterialFlatFlipFlopButton();
			ButtonLaunchbox = new MaterialFlatFlipFlopButton();
			ButtonRetropie = new MaterialFlatFlipFlopButton();
			ButtonRecalbox = new MaterialFlatFlipFlopButton();
			PageFrontEndHome = new Panel();
			PictureBoxFrontEndHomeLogo = new MaterialPictureBox();
			PictureBoxFrontEndHome = new MaterialPictureBox();
			PanelFrontEndHomeSelection = new Panel();
			ButtonFrontEndHome = new MaterialFlatButton();
			EditFrontEndHome = new MaterialSingleLineTextField();
			PageAccount = new Panel();
			PictureBoxPasswordIcon = new PictureBox();
			PictureBoxLoginIcon = new PictureBox();
			CheckBoxIAmSure = new MaterialCheckBox();
			ButtonSignUp = new MaterialFlatButton();
			ButtonTestAccount = new MaterialFlatButton();
			EditPassword = new MaterialSingleLineTextField();
			EditLogin = new MaterialSingleLineTextField();
			RadioButtonDontWantAccount = new MaterialRadioButton();
			RadioButtonWantAccount = new MaterialRadioButton();
			RadioButtonHaveAccount = new MaterialRadioButton();
			PageLoadResources = new Panel();
			WarningTime = new MaterialLabel();
			PictureBoxAlertIcon = new MaterialPictureBox();
			PictureBoxScreenscraperLogo = new PictureBox();
			LabelPleaseWait = new MaterialLabel();
			ResourceProgressBar = new MaterialProgressBar();
			FrontEndImageList = new ImageList(components);
			RomFolderBrowser = new FolderBrowserDialog();
			LabelHeader = new MaterialLabel();
			SwitchTheme = new MaterialSwitch();
			PictureBoxPalette = new MaterialPictureBox();
			FrontEndFolderBrowser = new FolderBrowserDialog();
			PageRomPathSelect.SuspendLayout();
			PanelRomPathSelector.SuspendLayout();
			PanelSystemsOut.SuspendLayout();
			PageSelectMainOutput.SuspendLayout();
			PanelSelectedMediaOuter.SuspendLayout();
			PageFrontEndSelect.SuspendLayout();
			PageFrontEndHome.SuspendLayout();
			((ISupportInitialize)PictureBoxFrontEndHomeLogo).BeginInit();
			((ISupportInitialize)PictureBoxFrontEndHome).BeginInit();
			PanelFrontEndHomeSelection.SuspendLayout();
			PageAccount.SuspendLayout();
			((ISupportInitialize)PictureBoxPasswordIcon).BeginInit();
			((ISupportInitialize)PictureBoxLoginIcon).BeginInit();
			PageLoadResources.SuspendLayout();
			((ISupportInitialize)PictureBoxAlertIcon).BeginInit();
			((ISupportInitialize)PictureBoxScreenscraperLogo).BeginInit();
			((ISupportInitialize)PictureBoxPalette).BeginInit();
			SuspendLayout();
			// ButtonBack
			resources.ApplyResources(ButtonBack, "ButtonBack");
			ButtonBack.BackColor = SystemColors.ControlLight;
			ButtonBack.Depth = 0;
			ButtonBack.Icon = null;
			ButtonBack.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonBack.Name = "ButtonBack";
			ButtonBack.Primary = false;
			ButtonBack.TabStop = false;
			ButtonBack.UseVisualStyleBackColor = false;
			ButtonBack.Click += ButtonBack_Click;
			// ButtonCancel
			resources.ApplyResources(ButtonCancel, "ButtonCancel");
			ButtonCancel.BackColor = SystemColors.ControlLight;
			ButtonCancel.Depth = 0;
			ButtonCancel.Icon = null;
			ButtonCancel.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonCancel.Name = "ButtonCancel";
			ButtonCancel.Primary = false;
			ButtonCancel.TabStop = false;
			ButtonCancel.UseVisualStyleBackColor = false;
			ButtonCancel.Click += ButtonCancel_Click;
			// ButtonNext
			resources.ApplyResources(ButtonNext, "ButtonNext");
			ButtonNext.BackColor = SystemColors.ControlLight;
			ButtonNext.Depth = 0;
			ButtonNext.Icon = null;
			ButtonNext.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonNext.Name = "ButtonNext";
			ButtonNext.Primary = false;
			ButtonNext.TabStop = false;
			ButtonNext.UseVisualStyleBackColor = false;
			ButtonNext.Click += ButtonNext_Click;
			// PageRomPathSelect
			PageRomPathSelect.Controls.Add(ButtonScan);
			PageRomPathSelect.Controls.Add(CheckBoxSearchAll);
			PageRomPathSelect.Controls.Add(CheckBoxRecursive);
			PageRomPathSelect.Controls.Add(LabelSystemCount);
			PageRomPathSelect.Controls.Add(ScrollbarDetectedSystems);
			PageRomPathSelect.Controls.Add(PanelRomPathSelector);
			PageRomPathSelect.Controls.Add(PanelSystemsOut);
			resources.ApplyResources(PageRomPathSelect, "PageRomPathSelect");
			PageRomPathSelect.Name = "PageRomPathSelect";
			// ButtonScan
			resources.ApplyResources(ButtonScan, "ButtonScan");
			ButtonScan.Depth = 0;
			ButtonScan.Icon = Resources.iconsearch;
			ButtonScan.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonScan.Name = "ButtonScan";
			ButtonScan.Primary = false;
			ButtonScan.UseVisualStyleBackColor = true;
			ButtonScan.Click += ButtonScan_Click;
			// CheckBoxSearchAll
			resources.ApplyResources(CheckBoxSearchAll, "CheckBoxSearchAll");
			CheckBoxSearchAll.Depth = 0;
			CheckBoxSearchAll.MouseLocation = new Point(-1, -1);
			CheckBoxSearchAll.MouseState = MaterialSkin.MouseState.HOVER;
			CheckBoxSearchAll.Name = "CheckBoxSearchAll";
			CheckBoxSearchAll.Ripple = true;
			CheckBoxSearchAll.UseVisualStyleBackColor = true;
			CheckBoxSearchAll.CheckedChanged += CheckBoxSearchAll_CheckedChanged;
			// CheckBoxRecursive
			resources.ApplyResources(CheckBoxRecursive, "CheckBoxRecursive");
			CheckBoxRecursive.Depth = 0;
			CheckBoxRecursive.MouseLocation = new Point(-1, -1);
			CheckBoxRecursive.MouseState = MaterialSkin.MouseState.HOVER;
			CheckBoxRecursive.Name = "CheckBoxRecursive";
			CheckBoxRecursive.Ripple = true;
			CheckBoxRecursive.UseVisualStyleBackColor = true;
			CheckBoxRecursive.CheckedChanged += CheckBoxRecursive_CheckedChanged;
			// LabelSystemCount
			LabelSystemCount.Depth = 0;
			resources.ApplyResources(LabelSystemCount, "LabelSystemCount");
			LabelSystemCount.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelSystemCount.MouseState = MaterialSkin.MouseState.HOVER;
			LabelSystemCount.Name = "LabelSystemCount";
			// ScrollbarDetectedSystems
			ScrollbarDetectedSystems.BackColor = Color.Transparent;
			ScrollbarDetectedSystems.Depth = 0;
			ScrollbarDetectedSystems.LinkedPanel = PanelSystemsIn;
			resources.ApplyResources(ScrollbarDetectedSystems, "ScrollbarDetectedSystems");
			ScrollbarDetectedSystems.MouseState = MaterialSkin.MouseState.HOVER;
			ScrollbarDetectedSystems.Name = "ScrollbarDetectedSystems";
			// PanelSystemsIn
			resources.ApplyResources(PanelSystemsIn, "PanelSystemsIn");
			PanelSystemsIn.BackColor = Color.Transparent;
			PanelSystemsIn.Name = "PanelSystemsIn";
			// PanelRomPathSelector
			PanelRomPathSelector.Controls.Add(ButtonAddSystem);
			PanelRomPathSelector.Controls.Add(EditRomPath);
			resources.ApplyResources(PanelRomPathSelector, "PanelRomPathSelector");
			PanelRomPathSelector.Name = "PanelRomPathSelector";
			// ButtonAddSystem
			resources.ApplyResources(ButtonAddSystem, "ButtonAddSystem");
			ButtonAddSystem.Depth = 0;
			ButtonAddSystem.Icon = Resources.iconfolder;
			ButtonAddSystem.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonAddSystem.Name = "ButtonAddSystem";
			ButtonAddSystem.Primary = true;
			ButtonAddSystem.UseVisualStyleBackColor = true;
			ButtonAddSystem.Click += BrowseRomPathButton_Click;
			// EditRomPath
			EditRomPath.Depth = 0;
			resources.ApplyResources(EditRomPath, "EditRomPath");
			EditRomPath.MaxLength = 32767;
			EditRomPath.MouseState = MaterialSkin.MouseState.HOVER;
			EditRomPath.Name = "EditRomPath";
			EditRomPath.PasswordChar = '\0';
			EditRomPath.SelectedText = "";
			EditRomPath.SelectionLength = 0;
			EditRomPath.SelectionStart = 0;
			EditRomPath.TabStop = false;
			EditRomPath.TextAlign = HorizontalAlignment.Left;
			EditRomPath.UseSystemPasswordChar = false;
			EditRomPath.KeyPress += EditRomPath_KeyPress;
			EditRomPath.TextChanged += EditRomPath_TextChanged;
			// PanelSystemsOut
			PanelSystemsOut.BackColor = Color.Transparent;
			PanelSystemsOut.BackgroundImage = Resources.RomFolders;
			resources.ApplyResources(PanelSystemsOut, "PanelSystemsOut");
			PanelSystemsOut.Controls.Add(PanelSystemsIn);
			PanelSystemsOut.Name = "PanelSystemsOut";
			// PageSelectMainOutput
			PageSelectMainOutput.Controls.Add(ScrollbarSelectedMedia);
			PageSelectMainOutput.Controls.Add(LabelAutoDetectMedia);
			PageSelectMainOutput.Controls.Add(PanelSelectedMediaOuter);
			resources.ApplyResources(PageSelectMainOutput, "PageSelectMainOutput");
			PageSelectMainOutput.Name = "PageSelectMainOutput";
			// ScrollbarSelectedMedia
			ScrollbarSelectedMedia.BackColor = Color.Transparent;
			ScrollbarSelectedMedia.Depth = 0;
			ScrollbarSelectedMedia.LinkedPanel = PanelSelectedMediaInner;
			resources.ApplyResources(ScrollbarSelectedMedia, "ScrollbarSelectedMedia");
			ScrollbarSelectedMedia.MouseState = MaterialSkin.MouseState.HOVER;
			ScrollbarSelectedMedia.Name = "ScrollbarSelectedMedia";
			// PanelSelectedMediaInner
			resources.ApplyResources(PanelSelectedMediaInner, "PanelSelectedMediaInner");
			PanelSelectedMediaInner.BackColor = Color.Transparent;
			PanelSelectedMediaInner.Name = "PanelSelectedMediaInner";
			// LabelAutoDetectMedia
			LabelAutoDetectMedia.Depth = 0;
			resources.ApplyResources(LabelAutoDetectMedia, "LabelAutoDetectMedia");
			LabelAutoDetectMedia.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelAutoDetectMedia.MouseState = MaterialSkin.MouseState.HOVER;
			LabelAutoDetectMedia.Name = "LabelAutoDetectMedia";
			// PanelSelectedMediaOuter
			PanelSelectedMediaOuter.Controls.Add(PanelSelectedMediaInner);
			resources.ApplyResources(PanelSelectedMediaOuter, "PanelSelectedMediaOuter");
			PanelSelectedMediaOuter.Name = "PanelSelectedMediaOuter";
			// PageFrontEndSelect
			PageFrontEndSelect.Controls.Add(ButtonGeneric);
			PageFrontEndSelect.Controls.Add(ButtonLaunchbox);
			PageFrontEndSelect.Controls.Add(ButtonRetropie);
			PageFrontEndSelect.Controls.Add(ButtonRecalbox);
			resources.ApplyResources(PageFrontEndSelect, "PageFrontEndSelect");
			PageFrontEndSelect.Name = "PageFrontEndSelect";
			// ButtonGeneric
			resources.ApplyResources(ButtonGeneric, "ButtonGeneric");
			ButtonGeneric.Depth = 0;
			ButtonGeneric.Icon = Resources.logoretrogaming;
			ButtonGeneric.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonGeneric.MutualExclusive = true;
			ButtonGeneric.Name = "ButtonGeneric";
			ButtonGeneric.Primary = false;
			ButtonGeneric.Pushed = false;
			ButtonGeneric.TopWrappingControl = null;
			ButtonGeneric.UseVisualStyleBackColor = true;
			ButtonGeneric.Click += ButtonGeneric_Click;
			// ButtonLaunchbox
			resources.ApplyResources(ButtonLaunchbox, "ButtonLaunchbox");
			ButtonLaunchbox.Depth = 0;
			ButtonLaunchbox.Icon = Resources.logolaunchbox;
			ButtonLaunchbox.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonLaunchbox.MutualExclusive = true;
			ButtonLaunchbox.Name = "ButtonLaunchbox";
			ButtonLaunchbox.Primary = false;
			ButtonLaunchbox.Pushed = false;
			ButtonLaunchbox.TopWrappingControl = null;
			ButtonLaunchbox.UseVisualStyleBackColor = true;
			ButtonLaunchbox.Click += ButtonLaunchbox_Click;
			// ButtonRetropie
			resources.ApplyResources(ButtonRetropie, "ButtonRetropie");
			ButtonRetropie.Depth = 0;
			ButtonRetropie.Icon = Resources.logoretropie;
			ButtonRetropie.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonRetropie.MutualExclusive = true;
			ButtonRetropie.Name = "ButtonRetropie";
			ButtonRetropie.Primary = false;
			ButtonRetropie.Pushed = false;
			ButtonRetropie.TopWrappingControl = null;
			ButtonRetropie.UseVisualStyleBackColor = true;
			ButtonRetropie.Click += ButtonRetropie_Click;
			// ButtonRecalbox
			resources.ApplyResources(ButtonRecalbox, "ButtonRecalbox");
			ButtonRecalbox.Depth = 0;
			ButtonRecalbox.Icon = Resources.logorecalbox;
			ButtonRecalbox.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonRecalbox.MutualExclusive = true;
			ButtonRecalbox.Name = "ButtonRecalbox";
			ButtonRecalbox.Primary = false;
			ButtonRecalbox.Pushed = false;
			ButtonRecalbox.TopWrappingControl = null;
			ButtonRecalbox.UseVisualStyleBackColor = true;
			ButtonRecalbox.Click += ButtonRecalbox_Click;
			// PageFrontEndHome
			PageFrontEndHome.Controls.Add(PictureBoxFrontEndHomeLogo);
			PageFrontEndHome.Controls.Add(PictureBoxFrontEndHome);
			PageFrontEndHome.Controls.Add(PanelFrontEndHomeSelection);
			resources.ApplyResources(PageFrontEndHome, "PageFrontEndHome");
			PageFrontEndHome.Name = "PageFrontEndHome";
			// PictureBoxFrontEndHomeLogo
			PictureBoxFrontEndHomeLogo.BackColor = Color.Transparent;
			PictureBoxFrontEndHomeLogo.Depth = 0;
			PictureBoxFrontEndHomeLogo.FadeTo = AnchorStyles.None;
			PictureBoxFrontEndHomeLogo.FadeWidth = 0;
			resources.ApplyResources(PictureBoxFrontEndHomeLogo, "PictureBoxFrontEndHomeLogo");
			PictureBoxFrontEndHomeLogo.MouseState = MaterialSkin.MouseState.HOVER;
			PictureBoxFrontEndHomeLogo.Name = "PictureBoxFrontEndHomeLogo";
			PictureBoxFrontEndHomeLogo.TabStop = false;
			// PictureBoxFrontEndHome
			PictureBoxFrontEndHome.BackColor = Color.Transparent;
			PictureBoxFrontEndHome.Depth = 0;
			resources.ApplyResources(PictureBoxFrontEndHome, "PictureBoxFrontEndHome");
			PictureBoxFrontEndHome.FadeTo = AnchorStyles.None;
			PictureBoxFrontEndHome.FadeWidth = 0;
			PictureBoxFrontEndHome.MouseState = MaterialSkin.MouseState.HOVER;
			PictureBoxFrontEndHome.Name = "PictureBoxFrontEndHome";
			PictureBoxFrontEndHome.TabStop = false;
			// PanelFrontEndHomeSelection
			PanelFrontEndHomeSelection.Controls.Add(ButtonFrontEndHome);
			PanelFrontEndHomeSelection.Controls.Add(EditFrontEndHome);
			resources.ApplyResources(PanelFrontEndHomeSelection, "PanelFrontEndHomeSelection");
			PanelFrontEndHomeSelection.Name = "PanelFrontEndHomeSelection";
			// ButtonFrontEndHome
			resources.ApplyResources(ButtonFrontEndHome, "ButtonFrontEndHome");
			ButtonFrontEndHome.Depth = 0;
			ButtonFrontEndHome.Icon = Resources.iconfolder;
			ButtonFrontEndHome.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonFrontEndHome.Name = "ButtonFrontEndHome";
			ButtonFrontEndHome.Primary = true;
			ButtonFrontEndHome.UseVisualStyleBackColor = true;
			ButtonFrontEndHome.Click += ButtonFrontEndHome_Click;
			// EditFrontEndHome
			EditFrontEndHome.Depth = 0;
			resources.ApplyResources(EditFrontEndHome, "EditFrontEndHome");
			EditFrontEndHome.MaxLength = 32767;
			EditFrontEndHome.MouseState = MaterialSkin.MouseState.HOVER;
			EditFrontEndHome.Name = "EditFrontEndHome";
			EditFrontEndHome.PasswordChar = '\0';
			EditFrontEndHome.SelectedText = "";
			EditFrontEndHome.SelectionLength = 0;
			EditFrontEndHome.SelectionStart = 0;
			EditFrontEndHome.TabStop = false;
			EditFrontEndHome.TextAlign = HorizontalAlignment.Left;
			EditFrontEndHome.UseSystemPasswordChar = false;
			EditFrontEndHome.TextChanged += EditFrontEndHome_TextChanged;
			// PageAccount
			PageAccount.Controls.Add(PictureBoxPasswordIcon);
			PageAccount.Controls.Add(PictureBoxLoginIcon);
			PageAccount.Controls.Add(CheckBoxIAmSure);
			PageAccount.Controls.Add(ButtonSignUp);
			PageAccount.Controls.Add(ButtonTestAccount);
			PageAccount.Controls.Add(EditPassword);
			PageAccount.Controls.Add(EditLogin);
			PageAccount.Controls.Add(RadioButtonDontWantAccount);
			PageAccount.Controls.Add(RadioButtonWantAccount);
			PageAccount.Controls.Add(RadioButtonHaveAccount);
			resources.ApplyResources(PageAccount, "PageAccount");
			PageAccount.Name = "PageAccount";
			// PictureBoxPasswordIcon
			PictureBoxPasswordIcon.BackgroundImage = Resources.iconpassword;
			resources.ApplyResources(PictureBoxPasswordIcon, "PictureBoxPasswordIcon");
			PictureBoxPasswordIcon.Name = "PictureBoxPasswordIcon";
			PictureBoxPasswordIcon.TabStop = false;
			// PictureBoxLoginIcon
			PictureBoxLoginIcon.BackgroundImage = Resources.iconlogin;
			resources.ApplyResources(PictureBoxLoginIcon, "PictureBoxLoginIcon");
			PictureBoxLoginIcon.Name = "PictureBoxLoginIcon";
			PictureBoxLoginIcon.TabStop = false;
			// CheckBoxIAmSure
			resources.ApplyResources(CheckBoxIAmSure, "CheckBoxIAmSure");
			CheckBoxIAmSure.Depth = 0;
			CheckBoxIAmSure.MouseLocation = new Point(-1, -1);
			CheckBoxIAmSure.MouseState = MaterialSkin.MouseState.HOVER;
			CheckBoxIAmSure.Name = "CheckBoxIAmSure";
			CheckBoxIAmSure.Ripple = true;
			CheckBoxIAmSure.UseVisualStyleBackColor = true;
			CheckBoxIAmSure.CheckedChanged += CheckBoxIAmSure_CheckedChanged;
			// ButtonSignUp
			resources.ApplyResources(ButtonSignUp, "ButtonSignUp");
			ButtonSignUp.Depth = 0;
			ButtonSignUp.Icon = null;
			ButtonSignUp.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonSignUp.Name = "ButtonSignUp";
			ButtonSignUp.Primary = false;
			ButtonSignUp.UseVisualStyleBackColor = true;
			ButtonSignUp.Click += PictureBox1_Click;
			// ButtonTestAccount
			resources.ApplyResources(ButtonTestAccount, "ButtonTestAccount");
			ButtonTestAccount.Depth = 0;
			ButtonTestAccount.Icon = null;
			ButtonTestAccount.MouseState = MaterialSkin.MouseState.HOVER;
			ButtonTestAccount.Name = "ButtonTestAccount";
			ButtonTestAccount.Primary = false;
			ButtonTestAccount.UseVisualStyleBackColor = true;
			ButtonTestAccount.Click += ButtonTestAccount_Click;
			// EditPassword
			EditPassword.Depth = 0;
			resources.ApplyResources(EditPassword, "EditPassword");
			EditPassword.MaxLength = 32767;
			EditPassword.MouseState = MaterialSkin.MouseState.HOVER;
			EditPassword.Name = "EditPassword";
			EditPassword.PasswordChar = '\0';
			EditPassword.SelectedText = "";
			EditPassword.SelectionLength = 0;
			EditPassword.SelectionStart = 0;
			EditPassword.TabStop = false;
			EditPassword.TextAlign = HorizontalAlignment.Left;
			EditPassword.UseSystemPasswordChar = true;
			EditPassword.TextChanged += EditLogin_TextChanged;
			// EditLogin
			EditLogin.Depth = 0;
			resources.ApplyResources(EditLogin, "EditLogin");
			EditLogin.MaxLength = 32767;
			EditLogin.MouseState = MaterialSkin.MouseState.HOVER;
			EditLogin.Name = "EditLogin";
			EditLogin.PasswordChar = '\0';
			EditLogin.SelectedText = "";
			EditLogin.SelectionLength = 0;
			EditLogin.SelectionStart = 0;
			EditLogin.TabStop = false;
			EditLogin.TextAlign = HorizontalAlignment.Left;
			EditLogin.UseSystemPasswordChar = false;
			EditLogin.TextChanged += EditLogin_TextChanged;
			// RadioButtonDontWantAccount
			resources.ApplyResources(RadioButtonDontWantAccount, "RadioButtonDontWantAccount");
			RadioButtonDontWantAccount.Depth = 0;
			RadioButtonDontWantAccount.MouseLocation = new Point(-1, -1);
			RadioButtonDontWantAccount.MouseState = MaterialSkin.MouseState.HOVER;
			RadioButtonDontWantAccount.Name = "RadioButtonDontWantAccount";
			RadioButtonDontWantAccount.Ripple = true;
			RadioButtonDontWantAccount.UseVisualStyleBackColor = true;
			RadioButtonDontWantAccount.CheckedChanged += RadioButtonHaveAccount_CheckedChanged;
			// RadioButtonWantAccount
			resources.ApplyResources(RadioButtonWantAccount, "RadioButtonWantAccount");
			RadioButtonWantAccount.Depth = 0;
			RadioButtonWantAccount.MouseLocation = new Point(-1, -1);
			RadioButtonWantAccount.MouseState = MaterialSkin.MouseState.HOVER;
			RadioButtonWantAccount.Name = "RadioButtonWantAccount";
			RadioButtonWantAccount.Ripple = true;
			RadioButtonWantAccount.UseVisualStyleBackColor = true;
			RadioButtonWantAccount.CheckedChanged += RadioButtonHaveAccount_CheckedChanged;
			// RadioButtonHaveAccount
			resources.ApplyResources(RadioButtonHaveAccount, "RadioButtonHaveAccount");
			RadioButtonHaveAccount.Checked = true;
			RadioButtonHaveAccount.Depth = 0;
			RadioButtonHaveAccount.MouseLocation = new Point(-1, -1);
			RadioButtonHaveAccount.MouseState = MaterialSkin.MouseState.HOVER;
			RadioButtonHaveAccount.Name = "RadioButtonHaveAccount";
			RadioButtonHaveAccount.Ripple = true;
			RadioButtonHaveAccount.TabStop = true;
			RadioButtonHaveAccount.UseVisualStyleBackColor = true;
			RadioButtonHaveAccount.CheckedChanged += RadioButtonHaveAccount_CheckedChanged;
			// PageLoadResources
			PageLoadResources.Controls.Add(WarningTime);
			PageLoadResources.Controls.Add(PictureBoxAlertIcon);
			PageLoadResources.Controls.Add(PictureBoxScreenscraperLogo);
			PageLoadResources.Controls.Add(LabelPleaseWait);
			PageLoadResources.Controls.Add(ResourceProgressBar);
			resources.ApplyResources(PageLoadResources, "PageLoadResources");
			PageLoadResources.Name = "PageLoadResources";
			// WarningTime
			WarningTime.Depth = 0;
			resources.ApplyResources(WarningTime, "WarningTime");
			WarningTime.ForeColor = Color.FromArgb(222, 0, 0, 0);
			WarningTime.MouseState = MaterialSkin.MouseState.HOVER;
			WarningTime.Name = "WarningTime";
			// PictureBoxAlertIcon
			PictureBoxAlertIcon.BackColor = Color.Transparent;
			PictureBoxAlertIcon.Colorized = true;
			PictureBoxAlertIcon.Depth = 0;
			PictureBoxAlertIcon.FadeTo = AnchorStyles.None;
			PictureBoxAlertIcon.FadeWidth = 0;
			PictureBoxAlertIcon.Image = Resources.alertwarning;
			resources.ApplyResources(PictureBoxAlertIcon, "PictureBoxAlertIcon");
			PictureBoxAlertIcon.MouseState = MaterialSkin.MouseState.HOVER;
			PictureBoxAlertIcon.Name = "PictureBoxAlertIcon";
			PictureBoxAlertIcon.TabStop = false;
			// PictureBoxScreenscraperLogo
			PictureBoxScreenscraperLogo.BackgroundImage = Resources.screenscraper;
			resources.ApplyResources(PictureBoxScreenscraperLogo, "PictureBoxScreenscraperLogo");
			PictureBoxScreenscraperLogo.Name = "PictureBoxScreenscraperLogo";
			PictureBoxScreenscraperLogo.TabStop = false;
			PictureBoxScreenscraperLogo.Click += PictureBox1_Click;
			// LabelPleaseWait
			LabelPleaseWait.Depth = 0;
			resources.ApplyResources(LabelPleaseWait, "LabelPleaseWait");
			LabelPleaseWait.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelPleaseWait.MouseState = MaterialSkin.MouseState.HOVER;
			LabelPleaseWait.Name = "LabelPleaseWait";
			// ResourceProgressBar
			ResourceProgressBar.Depth = 0;
			resources.ApplyResources(ResourceProgressBar, "ResourceProgressBar");
			ResourceProgressBar.MarqueeAnimationSpeed = 20;
			ResourceProgressBar.MouseState = MaterialSkin.MouseState.HOVER;
			ResourceProgressBar.Name = "ResourceProgressBar";
			ResourceProgressBar.Step = 1;
			ResourceProgressBar.Style = ProgressBarStyle.Marquee;
			// FrontEndImageList
			FrontEndImageList.ImageStream = (ImageListStreamer)resources.GetObject("FrontEndImageList.ImageStream");
			FrontEndImageList.TransparentColor = Color.Transparent;
			FrontEndImageList.Images.SetKeyName(0, "recalboxlogo.png");
			FrontEndImageList.Images.SetKeyName(1, "retropielogo.png");
			FrontEndImageList.Images.SetKeyName(2, "launchboxlogo.png");
			FrontEndImageList.Images.SetKeyName(3, "retrogamingicon.png");
			// RomFolderBrowser
			resources.ApplyResources(RomFolderBrowser, "RomFolderBrowser");
			// LabelHeader
			LabelHeader.Depth = 0;
			resources.ApplyResources(LabelHeader, "LabelHeader");
			LabelHeader.ForeColor = Color.FromArgb(222, 0, 0, 0);
			LabelHeader.MouseState = MaterialSkin.MouseState.HOVER;
			LabelHeader.Name = "LabelHeader";
			// SwitchTheme
			resources.ApplyResources(SwitchTheme, "SwitchTheme");
			SwitchTheme.BackColor = Color.Transparent;
			SwitchTheme.Depth = 0;
			SwitchTheme.MouseState = MaterialSkin.MouseState.HOVER;
			SwitchTheme.Name = "SwitchTheme";
			SwitchTheme.On = false;
			SwitchTheme.Switched += SwitchTheme_Switched;
			// PictureBoxPalette
			PictureBoxPalette.BackColor = Color.Transparent;
			PictureBoxPalette.BackgroundImage = Resources.iconpalette;
			resources.ApplyResources(PictureBoxPalette, "PictureBoxPalette");
			PictureBoxPalette.Depth = 0;
			PictureBoxPalette.FadeTo = AnchorStyles.None;
			PictureBoxPalette.FadeWidth = 0;
			PictureBoxPalette.MouseState = MaterialSkin.MouseState.HOVER;
			PictureBoxPalette.Name = "PictureBoxPalette";
			PictureBoxPalette.TabStop = false;
			PictureBoxPalette.Click += PictureBoxPalette_Click;
			// WizardWindow
			AutoScaleMode = AutoScaleMode.None;
			BackColor = SystemColors.Window;
			resources.ApplyResources(this, "$this");
			Controls.Add(PageLoadResources);
			Controls.Add(PageFrontEndHome);
			Controls.Add(PageRomPathSelect);
			Controls.Add(PageAccount);
			Controls.Add(PageSelectMainOutput);
			Controls.Add(PictureBoxPalette);
			Controls.Add(SwitchTheme);
			Controls.Add(LabelHeader);
			Controls.Add(PageFrontEndSelect);
			Controls.Add(ButtonCancel);
			Controls.Add(ButtonNext);
			Controls.Add(ButtonBack);
			MaximizeBox = false;
			Name = "WizardWindow";
			Sizable = false;
			TopMost = true;
			FormClosed += WizardWindow_FormClosed;
			PageRomPathSelect.ResumeLayout(false);
			PageRomPathSelect.PerformLayout();
			PanelRomPathSelector.ResumeLayout(false);
			PanelRomPathSelector.PerformLayout();
			PanelSystemsOut.ResumeLayout(false);
			PageSelectMainOutput.ResumeLayout(false);
			PanelSelectedMediaOuter.ResumeLayout(false);
			PageFrontEndSelect.ResumeLayout(false);
			PageFrontEndHome.ResumeLayout(false);
			((ISupportInitialize)PictureBoxFrontEndHomeLogo).EndInit();
			((ISupportInitialize)PictureBoxFrontEndHome).EndInit();
			PanelFrontEndHomeSelection.ResumeLayout(false);
			PanelFrontEndHomeSelection.PerformLayout();
			PageAccount.ResumeLayout(false);
			PageAccount.PerformLayout();
			((ISupportInitialize)PictureBoxPasswordIcon).EndInit();
			((ISupportInitialize)PictureBoxLoginIcon).EndInit();
			PageLoadResources.ResumeLayout(false);
			((ISupportInitialize)PictureBoxAlertIcon).EndInit();
			((ISupportInitialize)PictureBoxScreenscraperLogo).EndInit();
			((ISupportInitialize)PictureBoxPalette).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
