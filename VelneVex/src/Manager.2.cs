/*
 * Acts as the single back end of the desktop UI. It reads and writes the JSON configuration, fills
 * in-memory dictionaries keyed by system id from the ScreenScraper system list and system artwork,
 * and answers the UI's lookups from them with fallbacks. It builds, resets and auto-detects
 * per-system configuration entries under a ROM root, renders mix previews from built-in sample
 * image sets, and starts or aborts scraping. The constructor loads the configuration before
 * creating the API caller. Name and image lookups return only fallbacks until DownloadResources
 * has run. Scraper callbacks arrive here and are relayed to the interface that StartScrapping
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using Newtonsoft.Json;
using SharpCompress.Archives.Zip;
using JaltevanLibrary2.Caching;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.FrontEnd;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.FrontEnds;
using JaltevanLibrary2.Imaging;
using JaltevanLibrary2.Logger;
using JaltevanLibrary2.Scraping;
using JaltevanLibrary2.Scraping.Reporting;
using JaltevanLibrary2.Scraping.ScrapEngines;
using JaltevanLibrary2.ScreenScraper;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;
using VelneVex.Logging;
using VelneVex.Properties;
using VelneVex.Update;
using VelneVex.UI.WizardInterfaces;
using InternaMixType = JaltevanLibrary2.Configuration.System.Media.InternaMixType;

// -----------------------------------------------------------------------
// Controlling, telling, thinking for the UI
// -----------------------------------------------------------------------

namespace VelneVex
{
    /// <summary>
    /// Implements both reporting interfaces so StartScrapping can hand this same instance to the
    /// scraper as its global reporter and its per-game reporter. The explicit implementations at
    /// the end pass each call on to _GUIReportInterface. Instance state is the configuration, the
    /// API caller, the file cache, the logger and the per-system dictionaries. The public methods
    /// below read or replace that state, and none of them adds locking around it.
    /// </summary>
    public sealed class Manager : IGlobalReporting, IGameReporting
    {
        #region Properties

        /// <summary>
        /// Developer intput : full path to the configuration file
        /// </summary>
        private static readonly string _ApplicationPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        /// <summary>
        /// Resolved once from the entry assembly's folder. Under Mono the mono-specific JSON file
        /// is used, otherwise the default one. LoadConfiguration and SaveConfiguration both use
        /// this path, so a configuration saved on one runtime is not read back on the other.
        /// </summary>
        private static readonly string _ConfigurationPath = Path.Combine(_ApplicationPath, MonoTools.Helper.IsMono ? "jaltevan.config.mono.json" : "jaltevan.config.json");

        /// <summary>
        /// Real configuration view
        /// </summary>
        public Configuration Configuration { get; private set; }

        /// <summary>
        /// Set when the user has requested a new configuration
        /// </summary>
        private bool _NewConfigurationRequested;

        /// <summary>
        /// To access ScreenScraper.fr
        /// </summary>
        private IScreenScraperApi _Caller;
        public object Task { get; internal set; }

        /// <summary>
        /// Current caching system (file based)
        /// </summary>
        private IFileCache _Cache;
        /// <summary>
        /// Shared by the file cache, the API caller and the image composers created in the preview
        /// methods. Scraping runs get their own logger, built in StartScrapping from the verbose
        /// and save-log settings and the UI string logger, so messages from a scrape run do not
        /// pass through this instance.
        /// </summary>
        private ILogger _Logger;

        /// <summary>
        /// This is the UI scraper to interact with
        /// </summary>
        private IScraping _Scraper = JaltevanLibrary2.Service.ServiceInstance();
        /// <summary>
        /// Set by StartScrapping and read by every reporting method at the end of the class. Those
        /// relays use it directly, so scraper callbacks depend on StartScrapping having stored a
        /// GUI reporter first. For the IGameReporting calls the stored object is cast to that
        /// interface, so it has to implement both interfaces or each cast throws
        /// InvalidCastException.
        /// </summary>
        IGlobalReporting _GUIReportInterface;


        #region System data

        /// <summary>
        /// Database : Image of icons from ScreenScrapre
        /// </summary>
        private Dictionary<int, Image> _SystemIcon = new Dictionary<int, Image>();

        /// <summary>
        /// Database : Image of full wheel from ScreenScrapre
        /// </summary>
        private Dictionary<int, Image> _SystemWheel = new Dictionary<int, Image>();

        /// <summary>
        /// Database : Image of full wheel from ScreenScrapre
        /// </summary>
        private Dictionary<int, Image> _SystemWheelSteel = new Dictionary<int, Image>();

        /// <summary>
        /// Database : Image of logo from ScreenScrapre
        /// </summary>
        private Dictionary<int, Image> _SystemLogo = new Dictionary<int, Image>();

        /// <summary>
        /// Database : Image of photo from ScreenScrapre
        /// </summary>
        private Dictionary<int, Image> _SystemPhoto = new Dictionary<int, Image>();

        /// <summary>
        /// Database : Name of systems from ScreenScrapre
        /// </summary>
        private Dictionary<int, string> _SystemName = new Dictionary<int, string>();

        /// <summary>
        /// Database : Batch description for the system
        /// </summary>
        private Dictionary<int, string> _SystemType = new Dictionary<int, string>();

        /// <summary>
        /// Database : Batch category for the system
        /// </summary>
        private Dictionary<int, string> _SystemCategory = new Dictionary<int, string>();

        /// <summary>
        /// Country code to continent code
        /// </summary>
        private readonly Dictionary<string, string> CountryToContinent = new Dictionary<string, string>()
        {
            { "AD", "EU" }, { "AE", "AS" }, { "AF", "AS" }, { "AG", "NA" }, { "AI", "NA" }, { "AL", "EU" }, { "AM", "AS" }, { "AN", "NA" },
            { "AO", "AF" }, { "AQ", "AN" }, { "AR", "SA" }, { "AS", "OC" }, { "AT", "EU" }, { "AU", "OC" }, { "AW", "NA" }, { "AX", "EU" },
            { "AZ", "AS" }, { "BA", "EU" }, { "BB", "NA" }, { "BD", "AS" }, { "BE", "EU" }, { "BF", "AF" }, { "BG", "EU" }, { "BH", "AS" },
            { "BI", "AF" }, { "BJ", "AF" }, { "BL", "NA" }, { "BM", "NA" }, { "BN", "AS" }, { "BO", "SA" }, { "BQ", "NA" }, { "BR", "SA" },
            { "BS", "NA" }, { "BT", "AS" }, { "BV", "AN" }, { "BW", "AF" }, { "BY", "EU" }, { "BZ", "NA" }, { "CA", "NA" }, { "CC", "AS" },
            { "CD", "AF" }, { "CF", "AF" }, { "CG", "AF" }, { "CH", "EU" }, { "CI", "AF" }, { "CK", "OC" }, { "CL", "SA" }, { "CM", "AF" },
            { "CN", "AS" }, { "CO", "SA" }, { "CR", "NA" }, { "CS", "EU" }, { "CU", "NA" }, { "CV", "AF" }, { "CW", "NA" }, { "CX", "OC" },
            { "CY", "EU" }, { "CZ", "EU" }, { "DE", "EU" }, { "DJ", "AF" }, { "DK", "EU" }, { "DM", "NA" }, { "DO", "NA" }, { "DZ", "AF" },
            { "EC", "SA" }, { "EE", "EU" }, { "EG", "AF" }, { "EH", "AF" }, { "ER", "AF" }, { "ES", "EU" }, { "ET", "AF" }, { "FI", "EU" },
            { "FJ", "OC" }, { "FK", "SA" }, { "FM", "OC" }, { "FO", "EU" }, { "FR", "EU" }, { "GA", "AF" }, { "GB", "EU" }, { "GD", "NA" },
            { "GE", "AS" }, { "GF", "SA" }, { "GG", "EU" }, { "GH", "AF" }, { "GI", "EU" }, { "GL", "NA" }, { "GM", "AF" }, { "GN", "AF" },
            { "GP", "NA" }, { "GQ", "AF" }, { "GR", "EU" }, { "GS", "AN" }, { "GT", "NA" }, { "GU", "OC" }, { "GW", "AF" }, { "GY", "SA" },
            { "HK", "AS" }, { "HM", "AN" }, { "HN", "NA" }, { "HR", "EU" }, { "HT", "NA" }, { "HU", "EU" }, { "ID", "AS" }, { "IE", "EU" },
            { "IL", "AS" }, { "IM", "EU" }, { "IN", "AS" }, { "IO", "AS" }, { "IQ", "AS" }, { "IR", "AS" }, { "IS", "EU" }, { "IT", "EU" },
            { "JE", "EU" }, { "JM", "NA" }, { "JO", "AS" }, { "JP", "AS" }, { "KE", "AF" }, { "KG", "AS" }, { "KH", "AS" }, { "KI", "OC" },
            { "KM", "AF" }, { "KN", "NA" }, { "KP", "AS" }, { "KR", "AS" }, { "KW", "AS" }, { "KY", "NA" }, { "KZ", "AS" }, { "LA", "AS" },
            { "LB", "AS" }, { "LC", "NA" }, { "LI", "EU" }, { "LK", "AS" }, { "LR", "AF" }, { "LS", "AF" }, { "LT", "EU" }, { "LU", "EU" },
            { "LV", "EU" }, { "LY", "AF" }, { "MA", "AF" }, { "MC", "EU" }, { "MD", "EU" }, { "ME", "EU" }, { "MF", "NA" }, { "MG", "AF" },
            { "MH", "OC" }, { "MK", "EU" }, { "ML", "AF" }, { "MM", "AS" }, { "MN", "AS" }, { "MO", "AS" }, { "MP", "OC" }, { "MQ", "NA" },
            { "MR", "AF" }, { "MS", "NA" }, { "MT", "EU" }, { "MU", "AF" }, { "MV", "AS" }, { "MW", "AF" }, { "MX", "NA" }, { "MY", "AS" },
            { "MZ", "AF" }, { "NA", "AF" }, { "NC", "OC" }, { "NE", "AF" }, { "NF", "OC" }, { "NG", "AF" }, { "NI", "NA" }, { "NL", "EU" },
            { "NO", "EU" }, { "NP", "AS" }, { "NR", "OC" }, { "NU", "OC" }, { "NZ", "OC" }, { "OM", "AS" }, { "PA", "NA" }, { "PE", "SA" },
            { "PF", "OC" }, { "PG", "OC" }, { "PH", "AS" }, { "PK", "AS" }, { "PL", "EU" }, { "PM", "NA" }, { "PN", "OC" }, { "PR", "NA" },
            { "PS", "AS" }, { "PT", "EU" }, { "PW", "OC" }, { "PY", "SA" }, { "QA", "AS" }, { "RE", "AF" }, { "RO", "EU" }, { "RS", "EU" },
            { "RU", "EU" }, { "RW", "AF" }, { "SA", "AS" }, { "SB", "OC" }, { "SC", "AF" }, { "SD", "AF" }, { "SE", "EU" }, { "SG", "AS" },
            { "SH", "AF" }, { "SI", "EU" }, { "SJ", "EU" }, { "SK", "EU" }, { "SL", "AF" }, { "SM", "EU" }, { "SN", "AF" }, { "SO", "AF" },
            { "SR", "SA" }, { "SS", "AF" }, { "ST", "AF" }, { "SV", "NA" }, { "SX", "NA" }, { "SY", "AS" }, { "SZ", "AF" }, { "TC", "NA" },
            { "TD", "AF" }, { "TF", "AN" }, { "TG", "AF" }, { "TH", "AS" }, { "TJ", "AS" }, { "TK", "OC" }, { "TL", "OC" }, { "TM", "AS" },
            { "TN", "AF" }, { "TO", "OC" }, { "TR", "AS" }, { "TT", "NA" }, { "TV", "OC" }, { "TW", "AS" }, { "TZ", "AF" }, { "UA", "EU" },
            { "UG", "AF" }, { "UM", "OC" }, { "US", "NA" }, { "UY", "SA" }, { "UZ", "AS" }, { "VA", "EU" }, { "VC", "NA" }, { "VE", "SA" },
            { "VG", "NA" }, { "VI", "NA" }, { "VN", "AS" }, { "VU", "OC" }, { "WF", "OC" }, { "WS", "OC" }, { "XK", "EU" }, { "YE", "AS" },
            { "YT", "AF" }, { "ZA", "AF" }, { "ZM", "AF" }, { "ZW", "AF" },
        };

        #endregion

        #endregion

        #region Custom mix

        /// <summary>
        /// Text used to compose MIX images
        /// </summary>
        private static readonly Dictionary<string, string> _SampleTexts = new Dictionary<string, string>()
         {
             {"name", "GAME NAME"},
             {"publisher", "Publisher Ltd."},
             {"developer", "Developer Studio"},
             {"description", "This is a very short sample game description. In that game, you just have to play and have fun!"},
             {"genre", "Action"},
             {"players", "1-2"},
             {"minplayers", "1"},
             {"maxplayers", "2"},
             {"region", "EU"},
             {"releasedate", "1987-05-13"},
         };
        /// <summary>
        /// Six sample sets in this order: Megadrive, SNES, GameBoy, Dreamcast, Arcade and Arcade
        /// Vertical. Configuration.SampleSet indexes this array directly, so valid values run from
        /// 0 to 5. Not every set defines every element type. Dreamcast lacks the 4:3 bezel. Both
        /// arcade sets lack the 2D support, sleeve texture, system picture, controller and 4:3
        /// bezel. Megadrive lacks the system picture. Lookups for these return null. Flags,
        /// classification, pictograms and company logos are the same images in every set.
        /// </summary>
        private static readonly Dictionary<ImageComposition.ElementType, Image>[] _SampleSets = new[]
        {
            // Megadrive
            new Dictionary<ImageComposition.ElementType, Image>
            {
                { ImageComposition.ElementType.GameImageScreenShot, Samples.megadrivess },
                { ImageComposition.ElementType.GameImageTitle, Samples.megadrivesstitle },
                { ImageComposition.ElementType.GameImageWheel, Samples.megadrivewheel },
                { ImageComposition.ElementType.GameImageSupport2D, Samples.megadrivesupport2D },
                { ImageComposition.ElementType.GameImageBox3D, Samples.megadrivebox3D },
                { ImageComposition.ElementType.GameImageMix1, Samples.megadrivemixrbv1 },
                { ImageComposition.ElementType.GameImageMix2, Samples.megadrivemixrbv2 },
                { ImageComposition.ElementType.GameImageSleeve2DFront, Samples.megadrivebox2Dfront },
                { ImageComposition.ElementType.GameImageSleeve2DBack, Samples.megadrivebox2Dback },
                { ImageComposition.ElementType.GameImageSleeve2DSide, Samples.megadrivebox2Dside },
                { ImageComposition.ElementType.GameImageFrame, Samples.megadriveboxtexture },
                { ImageComposition.ElementType.GameImageClassification, Samples._classification },
                { ImageComposition.ElementType.GameImageFanart, Samples.megadrivefanart },
                { ImageComposition.ElementType.GameImageMarquee, Samples.megadrivescreenmarquee },
                { ImageComposition.ElementType.GameImageScreenMarquee, Samples.megadrivescreenmarquee },
                { ImageComposition.ElementType.GameImageMarqueeSmall, Samples.megadrivescreenmarqueesmall },
                { ImageComposition.ElementType.GameImageSteamGrid, Samples.megadrivesteamgrid },
                { ImageComposition.ElementType.GameImageSleeveTexture, Samples.megadrivesupporttexture },
                { ImageComposition.ElementType.GameImageWheelCarbon, Samples.megadrivewheelcarbon },
                { ImageComposition.ElementType.GameImageWheelSteel, Samples.megadrivewheelsteel },
                { ImageComposition.ElementType.GameImageFlagEurope, Samples._flageu },
                { ImageComposition.ElementType.GameImageFlagUs, Samples._flagus },
                { ImageComposition.ElementType.SystemImageWheel, Samples.megadrivesystemwheel },
                { ImageComposition.ElementType.SystemImageWheelCarbon, Samples.megadrivesystemwheelcarbon },
                { ImageComposition.ElementType.SystemImageWheelSteel, Samples.megadrivesystemwheelsteel },
                { ImageComposition.ElementType.SystemImageLogoMonochrome, Samples.megadrivesystemlogomonochrome },
                { ImageComposition.ElementType.SystemImageIcon, Samples.megadrivesystemicon },
                { ImageComposition.ElementType.SystemImageMiniature, Samples.megadrivesystemminicon },
                { ImageComposition.ElementType.SystemImagePhoto, Samples.megadrivesystemphoto },
                { ImageComposition.ElementType.SystemImageController, Samples.megadrivesystemcontrollerphoto },
                { ImageComposition.ElementType.SystemImageMarquee, Samples.megadrivesystemscreenmarquee },
                { ImageComposition.ElementType.SystemImageWallpaper, Samples.megadrivesystemwallpaper },
                { ImageComposition.ElementType.SystemBezel430x307x16, Samples.megadrivesystembezel43 },
                { ImageComposition.ElementType.SystemBezel1920x1080x32, Samples.megadrivesystembezel169 },
                { ImageComposition.ElementType.SystemPictogramReleaseYear, Samples.pictoliste1 },
                { ImageComposition.ElementType.SystemPictogramRegionSummary, Samples.pictoliste2 },
                { ImageComposition.ElementType.SystemPictogramCompanyDeveloper, Samples.pictoliste3 },
                { ImageComposition.ElementType.SystemMonochromeLogoReleaseYear, Samples.pictomonochromelogo1 },
                { ImageComposition.ElementType.SystemMonochromeLogoRegionSummary, Samples.pictomonochromelogo2 },
                { ImageComposition.ElementType.SystemMonochromeLogoCompanyDeveloper, Samples.pictomonochromelogo3 },
                { ImageComposition.ElementType.SystemCompanyPublisherColor, Samples.acmepubcolor },
                { ImageComposition.ElementType.SystemCompanyPublisherMonochrome, Samples.acmepubmono },
                { ImageComposition.ElementType.SystemCompanyDeveloperColor, Samples.acmedevcolor },
                { ImageComposition.ElementType.SystemCompanyDeveloperMonochrome, Samples.acmedevmono },
            },

            // SNES
            new Dictionary<ImageComposition.ElementType, Image>
            {
                { ImageComposition.ElementType.GameImageScreenShot, Samples.snesss },
                { ImageComposition.ElementType.GameImageTitle, Samples.snessstitle },
                { ImageComposition.ElementType.GameImageWheel, Samples.sneswheel },
                { ImageComposition.ElementType.GameImageSupport2D, Samples.snessupport2D },
                { ImageComposition.ElementType.GameImageBox3D, Samples.snesbox3D },
                { ImageComposition.ElementType.GameImageMix1, Samples.snesmixrbv1 },
                { ImageComposition.ElementType.GameImageMix2, Samples.snesmixrbv2 },
                { ImageComposition.ElementType.GameImageSleeve2DFront, Samples.snesbox2Dfront },
                { ImageComposition.ElementType.GameImageSleeve2DBack, Samples.snesbox2Dback },
                { ImageComposition.ElementType.GameImageSleeve2DSide, Samples.snesbox2Dside },
                { ImageComposition.ElementType.GameImageFrame, Samples.snesboxtexture },
                { ImageComposition.ElementType.GameImageClassification, Samples._classification },
                { ImageComposition.ElementType.GameImageFanart, Samples.snesfanart },
                { ImageComposition.ElementType.GameImageMarquee, Samples.snesscreenmarquee },
                { ImageComposition.ElementType.GameImageScreenMarquee, Samples.snesscreenmarquee },
                { ImageComposition.ElementType.GameImageMarqueeSmall, Samples.snesscreenmarqueesmall },
                { ImageComposition.ElementType.GameImageSteamGrid, Samples.snessteamgrid },
                { ImageComposition.ElementType.GameImageSleeveTexture, Samples.snessupporttexture },
                { ImageComposition.ElementType.GameImageWheelCarbon, Samples.sneswheelcarbon },
                { ImageComposition.ElementType.GameImageWheelSteel, Samples.sneswheelsteel },
                { ImageComposition.ElementType.GameImageFlagEurope, Samples._flageu },
                { ImageComposition.ElementType.GameImageFlagUs, Samples._flagus },
                { ImageComposition.ElementType.SystemImageWheel, Samples.snessystemwheel },
                { ImageComposition.ElementType.SystemImageWheelCarbon, Samples.snessystemwheelcarbon },
                { ImageComposition.ElementType.SystemImageWheelSteel, Samples.snessystemwheelsteel },
                { ImageComposition.ElementType.SystemImageLogoMonochrome, Samples.snessystemlogomonochrome },
                { ImageComposition.ElementType.SystemImageIcon, Samples.snessystemicon },
                { ImageComposition.ElementType.SystemImageMiniature, Samples.snessystemminicon },
                { ImageComposition.ElementType.SystemImagePhoto, Samples.snessystemphoto },
                { ImageComposition.ElementType.SystemImagePicture, Samples.snessystempicture },
                { ImageComposition.ElementType.SystemImageController, Samples.snessystemcontroller },
                { ImageComposition.ElementType.SystemImageMarquee, Samples.snessystemscreenmarquee },
                { ImageComposition.ElementType.SystemImageWallpaper, Samples.snessystemwallpaper },
                { ImageComposition.ElementType.SystemBezel430x307x16, Samples.snessystembezel43 },
                { ImageComposition.ElementType.SystemBezel1920x1080x32, Samples.snessystembezel169 },
                { ImageComposition.ElementType.SystemPictogramReleaseYear, Samples.pictoliste1 },
                { ImageComposition.ElementType.SystemPictogramRegionSummary, Samples.pictoliste2 },
                { ImageComposition.ElementType.SystemPictogramCompanyDeveloper, Samples.pictoliste3 },
                { ImageComposition.ElementType.SystemMonochromeLogoReleaseYear, Samples.pictomonochromelogo1 },
                { ImageComposition.ElementType.SystemMonochromeLogoRegionSummary, Samples.pictomonochromelogo2 },
                { ImageComposition.ElementType.SystemMonochromeLogoCompanyDeveloper, Samples.pictomonochromelogo3 },
                { ImageComposition.ElementType.SystemCompanyPublisherColor, Samples.acmepubcolor },
                { ImageComposition.ElementType.SystemCompanyPublisherMonochrome, Samples.acmepubmono },
                { ImageComposition.ElementType.SystemCompanyDeveloperColor, Samples.acmedevcolor },
                { ImageComposition.ElementType.SystemCompanyDeveloperMonochrome, Samples.acmedevmono },
            },

            // GameBoy
            new Dictionary<ImageComposition.ElementType, Image>
            {
                { ImageComposition.ElementType.GameImageScreenShot, Samples.gbss },
                { ImageComposition.ElementType.GameImageTitle, Samples.gbsstitle },
                { ImageComposition.ElementType.GameImageWheel, Samples.gbwheel },
                { ImageComposition.ElementType.GameImageSupport2D, Samples.gbsupport2D },
                { ImageComposition.ElementType.GameImageBox3D, Samples.gbbox3D },
                { ImageComposition.ElementType.GameImageMix1, Samples.gbmixrbv1 },
                { ImageComposition.ElementType.GameImageMix2, Samples.gbmixrbv2 },
                { ImageComposition.ElementType.GameImageSleeve2DFront, Samples.gbbox2Dfront },
                { ImageComposition.ElementType.GameImageSleeve2DBack, Samples.gbbox2Dback },
                { ImageComposition.ElementType.GameImageSleeve2DSide, Samples.gbbox2Dside },
                { ImageComposition.ElementType.GameImageFrame, Samples.gbboxtexture },
                { ImageComposition.ElementType.GameImageClassification, Samples._classification },
                { ImageComposition.ElementType.GameImageFanart, Samples.gbfanart },
                { ImageComposition.ElementType.GameImageMarquee, Samples.gbscreenmarquee },
                { ImageComposition.ElementType.GameImageScreenMarquee, Samples.gbscreenmarquee },
                { ImageComposition.ElementType.GameImageMarqueeSmall, Samples.gbscreenmarqueesmall },
                { ImageComposition.ElementType.GameImageSteamGrid, Samples.gbsteamgrid },
                { ImageComposition.ElementType.GameImageSleeveTexture, Samples.gbsupporttexture },
                { ImageComposition.ElementType.GameImageWheelCarbon, Samples.gbwheelcarbon },
                { ImageComposition.ElementType.GameImageWheelSteel, Samples.gbwheelsteel },
                { ImageComposition.ElementType.GameImageFlagEurope, Samples._flageu },
                { ImageComposition.ElementType.GameImageFlagUs, Samples._flagus },
                { ImageComposition.ElementType.SystemImageWheel, Samples.gbsystemwheel },
                { ImageComposition.ElementType.SystemImageWheelCarbon, Samples.gbsystemwheelcarbon },
                { ImageComposition.ElementType.SystemImageWheelSteel, Samples.gbsystemwheelsteel },
                { ImageComposition.ElementType.SystemImageLogoMonochrome, Samples.gbsystemlogomonochrome },
                { ImageComposition.ElementType.SystemImageIcon, Samples.gbsystemicon },
                { ImageComposition.ElementType.SystemImageMiniature, Samples.gbsystemminicon },
                { ImageComposition.ElementType.SystemImagePhoto, Samples.gbsystemphoto },
                { ImageComposition.ElementType.SystemImagePicture, Samples.gbsystempicture },
                { ImageComposition.ElementType.SystemImageController, Samples.gbsystemcontroller },
                { ImageComposition.ElementType.SystemImageMarquee, Samples.gbsystemscreenmarquee },
                { ImageComposition.ElementType.SystemImageWallpaper, Samples.gbsystemwallpaper },
                { ImageComposition.ElementType.SystemBezel430x307x16, Samples.gbsystembezel43 },
                { ImageComposition.ElementType.SystemBezel1920x1080x32, Samples.gbsystembezel169 },
                { ImageComposition.ElementType.SystemPictogramReleaseYear, Samples.pictoliste1 },
                { ImageComposition.ElementType.SystemPictogramRegionSummary, Samples.pictoliste2 },
                { ImageComposition.ElementType.SystemPictogramCompanyDeveloper, Samples.pictoliste3 },
                { ImageComposition.ElementType.SystemMonochromeLogoReleaseYear, Samples.pictomonochromelogo1 },
                { ImageComposition.ElementType.SystemMonochromeLogoRegionSummary, Samples.pictomonochromelogo2 },
                { ImageComposition.ElementType.SystemMonochromeLogoCompanyDeveloper, Samples.pictomonochromelogo3 },
                { ImageComposition.ElementType.SystemCompanyPublisherColor, Samples.acmepubcolor },
                { ImageComposition.ElementType.SystemCompanyPublisherMonochrome, Samples.acmepubmono },
                { ImageComposition.ElementType.SystemCompanyDeveloperColor, Samples.acmedevcolor },
                { ImageComposition.ElementType.SystemCompanyDeveloperMonochrome, Samples.acmedevmono },
            },

            // Dreamcast
            new Dictionary<ImageComposition.ElementType, Image>
            {
                { ImageComposition.ElementType.GameImageScreenShot, Samples.dcss },
                { ImageComposition.ElementType.GameImageTitle, Samples.dcsstitle },
                { ImageComposition.ElementType.GameImageWheel, Samples.dcwheel },
                { ImageComposition.ElementType.GameImageSupport2D, Samples.dcsupport2D },
                { ImageComposition.ElementType.GameImageBox3D, Samples.dcbox3D },
                { ImageComposition.ElementType.GameImageMix1, Samples.dcmixrbv1 },
                { ImageComposition.ElementType.GameImageMix2, Samples.dcmixrbv2 },
                { ImageComposition.ElementType.GameImageSleeve2DFront, Samples.dcbox2Dfront },
                { ImageComposition.ElementType.GameImageSleeve2DBack, Samples.dcbox2Dback },
                { ImageComposition.ElementType.GameImageSleeve2DSide, Samples.dcbox2Dside },
                { ImageComposition.ElementType.GameImageFrame, Samples.dcboxtexture },
                { ImageComposition.ElementType.GameImageClassification, Samples._classification },
                { ImageComposition.ElementType.GameImageFanart, Samples.dcfanart },
                { ImageComposition.ElementType.GameImageMarquee, Samples.dcscreenmarquee },
                { ImageComposition.ElementType.GameImageScreenMarquee, Samples.dcscreenmarquee },
                { ImageComposition.ElementType.GameImageMarqueeSmall, Samples.dcscreenmarqueesmall },
                { ImageComposition.ElementType.GameImageSteamGrid, Samples.dcsteamgrid },
                { ImageComposition.ElementType.GameImageSleeveTexture, Samples.dcsupporttexture },
                { ImageComposition.ElementType.GameImageWheelCarbon, Samples.dcwheelcarbon },
                { ImageComposition.ElementType.GameImageWheelSteel, Samples.dcwheelsteel },
                { ImageComposition.ElementType.GameImageFlagEurope, Samples._flageu },
                { ImageComposition.ElementType.GameImageFlagUs, Samples._flagus },
                { ImageComposition.ElementType.SystemImageWheel, Samples.dcsystemwheel },
                { ImageComposition.ElementType.SystemImageWheelCarbon, Samples.dcsystemwheelcarbon },
                { ImageComposition.ElementType.SystemImageWheelSteel, Samples.dcsystemwheelsteel },
                { ImageComposition.ElementType.SystemImageLogoMonochrome, Samples.dcsystemlogomonochrome },
                { ImageComposition.ElementType.SystemImageIcon, Samples.dcsystemicon },
                { ImageComposition.ElementType.SystemImageMiniature, Samples.dcsystemminicon },
                { ImageComposition.ElementType.SystemImagePhoto, Samples.dcsystemphoto },
                { ImageComposition.ElementType.SystemImagePicture, Samples.dcsystempicture },
                { ImageComposition.ElementType.SystemImageController, Samples.dcsystemcontroller },
                { ImageComposition.ElementType.SystemImageMarquee, Samples.dcsystemscreenmarquee },
                { ImageComposition.ElementType.SystemImageWallpaper, Samples.dcsystemwallpaper },
                { ImageComposition.ElementType.SystemBezel1920x1080x32, Samples.dcsystembezel169 },
                { ImageComposition.ElementType.SystemPictogramReleaseYear, Samples.pictoliste1 },
                { ImageComposition.ElementType.SystemPictogramRegionSummary, Samples.pictoliste2 },
                { ImageComposition.ElementType.SystemPictogramCompanyDeveloper, Samples.pictoliste3 },
                { ImageComposition.ElementType.SystemMonochromeLogoReleaseYear, Samples.pictomonochromelogo1 },
                { ImageComposition.ElementType.SystemMonochromeLogoRegionSummary, Samples.pictomonochromelogo2 },
                { ImageComposition.ElementType.SystemMonochromeLogoCompanyDeveloper, Samples.pictomonochromelogo3 },
                { ImageComposition.ElementType.SystemCompanyPublisherColor, Samples.acmepubcolor },
                { ImageComposition.ElementType.SystemCompanyPublisherMonochrome, Samples.acmepubmono },
                { ImageComposition.ElementType.SystemCompanyDeveloperColor, Samples.acmedevcolor },
                { ImageComposition.ElementType.SystemCompanyDeveloperMonochrome, Samples.acmedevmono },
            },

            // Arcade
            new Dictionary<ImageComposition.ElementType, Image>
            {
                { ImageComposition.ElementType.GameImageScreenShot, Samples.arcadehss },
                { ImageComposition.ElementType.GameImageTitle, Samples.arcadehsstitle },
                { ImageComposition.ElementType.GameImageWheel, Samples.arcadehwheel },
                { ImageComposition.ElementType.GameImageBox3D, Samples.arcadehbox3D },
                { ImageComposition.ElementType.GameImageMix1, Samples.arcadehmixrbv1 },
                { ImageComposition.ElementType.GameImageMix2, Samples.arcadehmixrbv2 },
                { ImageComposition.ElementType.GameImageSleeve2DFront, Samples.arcadehbox2Dfront },
                { ImageComposition.ElementType.GameImageSleeve2DBack, Samples.arcadehbox2Dback },
                { ImageComposition.ElementType.GameImageSleeve2DSide, Samples.arcadehbox2Dside },
                { ImageComposition.ElementType.GameImageFrame, Samples.arcadehboxtexture },
                { ImageComposition.ElementType.GameImageClassification, Samples._classification },
                { ImageComposition.ElementType.GameImageFanart, Samples.arcadehfanart },
                { ImageComposition.ElementType.GameImageMarquee, Samples.arcadehscreenmarquee },
                { ImageComposition.ElementType.GameImageScreenMarquee, Samples.arcadehscreenmarquee },
                { ImageComposition.ElementType.GameImageMarqueeSmall, Samples.arcadehscreenmarqueesmall },
                { ImageComposition.ElementType.GameImageSteamGrid, Samples.arcadehsteamgrid },
                { ImageComposition.ElementType.GameImageWheelCarbon, Samples.arcadehwheelcarbon },
                { ImageComposition.ElementType.GameImageWheelSteel, Samples.arcadehwheelsteel },
                { ImageComposition.ElementType.GameImageFlagEurope, Samples._flageu },
                { ImageComposition.ElementType.GameImageFlagUs, Samples._flagus },
                { ImageComposition.ElementType.SystemImageWheel, Samples.mamesystemwheel },
                { ImageComposition.ElementType.SystemImageWheelCarbon, Samples.mamesystemwheelcarbon },
                { ImageComposition.ElementType.SystemImageWheelSteel, Samples.mamesystemwheelsteel },
                { ImageComposition.ElementType.SystemImageLogoMonochrome, Samples.mamesystemlogomonochrome },
                { ImageComposition.ElementType.SystemImageIcon, Samples.mamesystemicon },
                { ImageComposition.ElementType.SystemImageMiniature, Samples.mamesystemminicon },
                { ImageComposition.ElementType.SystemImagePhoto, Samples.mamesystemphoto },
                { ImageComposition.ElementType.SystemImageMarquee, Samples.mamesystemscreenmarquee },
                { ImageComposition.ElementType.SystemImageWallpaper, Samples.mamesystemwallpaper },
                { ImageComposition.ElementType.SystemBezel1920x1080x32, Samples.mamesystembezel169 },
                { ImageComposition.ElementType.SystemPictogramReleaseYear, Samples.pictoliste1 },
                { ImageComposition.ElementType.SystemPictogramRegionSummary, Samples.pictoliste2 },
                { ImageComposition.ElementType.SystemPictogramCompanyDeveloper, Samples.pictoliste3 },
                { ImageComposition.ElementType.SystemMonochromeLogoReleaseYear, Samples.pictomonochromelogo1 },
                { ImageComposition.ElementType.SystemMonochromeLogoRegionSummary, Samples.pictomonochromelogo2 },
                { ImageComposition.ElementType.SystemMonochromeLogoCompanyDeveloper, Samples.pictomonochromelogo3 },
                { ImageComposition.ElementType.SystemCompanyPublisherColor, Samples.acmepubcolor },
                { ImageComposition.ElementType.SystemCompanyPublisherMonochrome, Samples.acmepubmono },
                { ImageComposition.ElementType.SystemCompanyDeveloperColor, Samples.acmedevcolor },
                { ImageComposition.ElementType.SystemCompanyDeveloperMonochrome, Samples.acmedevmono },
            },

            // Arcade Vertical
            new Dictionary<ImageComposition.ElementType, Image>
            {
                { ImageComposition.ElementType.GameImageScreenShot, Samples.arcadevss },
                { ImageComposition.ElementType.GameImageTitle, Samples.arcadevsstitle },
                { ImageComposition.ElementType.GameImageWheel, Samples.arcadevwheel },
                { ImageComposition.ElementType.GameImageBox3D, Samples.arcadevbox3D },
                { ImageComposition.ElementType.GameImageMix1, Samples.arcadevmixrbv1 },
                { ImageComposition.ElementType.GameImageMix2, Samples.arcadevmixrbv2 },
                { ImageComposition.ElementType.GameImageSleeve2DFront, Samples.arcadevbox2Dfront },
                { ImageComposition.ElementType.GameImageSleeve2DBack, Samples.arcadevbox2Dback },
                { ImageComposition.ElementType.GameImageSleeve2DSide, Samples.arcadevbox2Dside },
                { ImageComposition.ElementType.GameImageFrame, Samples.arcadevboxtexture },
                { ImageComposition.ElementType.GameImageClassification, Samples._classification },
                { ImageComposition.ElementType.GameImageFanart, Samples.arcadevfanart },
                { ImageComposition.ElementType.GameImageMarquee, Samples.arcadevscreenmarquee },
                { ImageComposition.ElementType.GameImageScreenMarquee, Samples.arcadevscreenmarquee },
                { ImageComposition.ElementType.GameImageMarqueeSmall, Samples.arcadevscreenmarqueesmall },
                { ImageComposition.ElementType.GameImageSteamGrid, Samples.arcadevsteamgrid },
                { ImageComposition.ElementType.GameImageWheelCarbon, Samples.arcadevwheelcarbon },
                { ImageComposition.ElementType.GameImageWheelSteel, Samples.arcadevwheelsteel },
                { ImageComposition.ElementType.GameImageFlagEurope, Samples._flageu },
                { ImageComposition.ElementType.GameImageFlagUs, Samples._flagus },
                { ImageComposition.ElementType.SystemImageWheel, Samples.mamesystemwheel },
                { ImageComposition.ElementType.SystemImageWheelCarbon, Samples.mamesystemwheelcarbon },
                { ImageComposition.ElementType.SystemImageWheelSteel, Samples.mamesystemwheelsteel },
                { ImageComposition.ElementType.SystemImageLogoMonochrome, Samples.mamesystemlogomonochrome },
                { ImageComposition.ElementType.SystemImageIcon, Samples.mamesystemicon },
                { ImageComposition.ElementType.SystemImageMiniature, Samples.mamesystemminicon },
                { ImageComposition.ElementType.SystemImagePhoto, Samples.mamesystemphoto },
                { ImageComposition.ElementType.SystemImageMarquee, Samples.mamesystemscreenmarquee },
                { ImageComposition.ElementType.SystemImageWallpaper, Samples.mamesystemwallpaper },
                { ImageComposition.ElementType.SystemBezel1920x1080x32, Samples.mamesystembezel169 },
                { ImageComposition.ElementType.SystemPictogramReleaseYear, Samples.pictoliste1 },
                { ImageComposition.ElementType.SystemPictogramRegionSummary, Samples.pictoliste2 },
                { ImageComposition.ElementType.SystemPictogramCompanyDeveloper, Samples.pictoliste3 },
                { ImageComposition.ElementType.SystemMonochromeLogoReleaseYear, Samples.pictomonochromelogo1 },
                { ImageComposition.ElementType.SystemMonochromeLogoRegionSummary, Samples.pictomonochromelogo2 },
                { ImageComposition.ElementType.SystemMonochromeLogoCompanyDeveloper, Samples.pictomonochromelogo3 },
                { ImageComposition.ElementType.SystemCompanyPublisherColor, Samples.acmepubcolor },
                { ImageComposition.ElementType.SystemCompanyPublisherMonochrome, Samples.acmepubmono },
                { ImageComposition.ElementType.SystemCompanyDeveloperColor, Samples.acmedevcolor },
                { ImageComposition.ElementType.SystemCompanyDeveloperMonochrome, Samples.acmedevmono },
            }
        };

        #endregion

        #region Construction

        /// <summary>
        /// Build all components
        /// </summary>
        public Manager()
        {
            // Initialize logger
            _Logger = new Logger(false, false, null, null);

            // Initialize cache
            _Cache = new FileCache(0, _Logger, 240);

            // Initialize configuration
            Configuration = new Configuration();
            // The flag starts cleared on every run, so a request made through
            // RequestNewConfiguration only lasts for the current session and is never written to
            // the configuration file.
            _NewConfigurationRequested = false;
            // Loading comes before the caller is built because ScreenScraperApi takes the account
            // from Configuration. If reading or parsing the file throws, the empty Configuration
            // created just above stays in place, and its account is what the caller receives.
            LoadConfiguration();

            // Initialize caller
            _Caller = new ScreenScraperApi(_Logger, _Cache, Configuration.ScreenScraperAccount, 3);
        }

        #endregion

        #region Interface functions

        /// <summary>
        /// Return a dictionary of name sorted with their id
        /// </summary>
        /// <returns></returns>
        public SortedDictionary<string, int> GetSortedSystemByName()
        {
            // Keys are display names, so enumeration follows the default string comparer's order
            // over names, not over ids. This relies on names being distinct, because
            // SortedDictionary.Add throws ArgumentException when two systems share a name. Before
            // DownloadResources has filled _SystemName, the result is simply empty.
            SortedDictionary<string, int> sorted = new SortedDictionary<string, int>();
            foreach (int system in _SystemName.Keys)
            {
                // Each entry inverts the name dictionary, turning id to name into name to id so
                // the UI can list names alphabetically and still recover the id from a selection.
                sorted.Add(_SystemName[system], system);
            }
            return sorted;
        }

        /// <summary>
        /// Return the image for the system (nullable)
        /// </summary>
        public Image GetIcon(int systemid)
        {
            // Returns null for ids with no stored icon. This covers id 0, ids unknown to
            // ScreenScraper, and ids whose icon lookup or download failed or produced bytes that
            // could not be decoded.
            return _SystemIcon.ContainsKey(systemid) ? _SystemIcon[systemid] : null;
        }

        /// <summary>
        /// Return the image for the system (nullable)
        /// </summary>
        public Image GetLogo(int systemid)
        {
            // The logo dictionary holds the monochrome logo fetched in DownloadResources. Null
            // means nothing was stored for that id, so callers have to handle a missing image.
            return _SystemLogo.ContainsKey(systemid) ? _SystemLogo[systemid] : null;
        }

        /// <summary>
        /// Return the best photo available for the system (nullable)
        /// </summary>
        
        public Image GetBestPhoto(int systemid)
        {
            // Id 0 stands for all systems and gets the bundled picture.
            if (systemid == 0) return VelneVex.Properties.Resources.allsystems;
            // Otherwise the fallback order is photo, steel wheel, plain wheel, then null. For
            // example, a system with only a plain wheel returns that wheel, and one with both a
            // photo and a wheel returns the photo.
            if (_SystemPhoto.ContainsKey(systemid)) return _SystemPhoto[systemid];
            if (_SystemWheelSteel.ContainsKey(systemid)) return _SystemWheelSteel[systemid];
            return _SystemWheel.ContainsKey(systemid) ? _SystemWheel[systemid] : null;
        }
        /// <summary>
        /// Prefers the wheel, then the monochrome logo. Id 0 returns the bundled all-systems
        /// picture, and an id with neither image returns null. The steel wheel and the photo are
        /// not considered here.
        /// </summary>
        public Image GetBestWheel(int systemid)
        {
            if (systemid == 0) return VelneVex.Properties.Resources.allsystems;
            if (_SystemWheel.ContainsKey(systemid)) return _SystemWheel[systemid];
            return _SystemLogo.ContainsKey(systemid) ? _SystemLogo[systemid] : null;
        }
        /// <summary>
        /// Works like GetBestWheel with the steel wheel tried first: steel wheel, then plain wheel,
        /// then logo, then null. Id 0 again returns the bundled all-systems picture.
        /// </summary>
        public Image GetBestSteelWheel(int systemid)
        {
            if (systemid == 0) return VelneVex.Properties.Resources.allsystems;
            if (_SystemWheelSteel.ContainsKey(systemid)) return _SystemWheelSteel[systemid];
            if (_SystemWheel.ContainsKey(systemid)) return _SystemWheel[systemid];
            return _SystemLogo.ContainsKey(systemid) ? _SystemLogo[systemid] : null;
        }

        /// <summary>
        /// Return the system name
        /// </summary>
        public string GetSystemName(int systemid)
        {
            // Id 0 yields the localized all-systems label with the number of configured entries
            // appended, so twelve configured entries give the label followed by " (12)". The count
            // is that of Configuration.Systems at the moment of the call, so it changes after
            // auto-detection or edits.
            if (systemid == 0) return $"{Resources.Manager_GetSystemName_ALLSYSTEMS} ({Configuration.Systems.Count})";
            // Ids missing from _SystemName give "Unknown 42" for id 42. Every non-zero id gets
            // this before DownloadResources has run.
            return _SystemName.ContainsKey(systemid) ? _SystemName[systemid] : $"Unknown {systemid}";
        }

        /// <summary>
        /// Return the batch for that system
        /// </summary>
        public string GetSystemType(int systemid)
        {
            // Returns the SystemType string stored for the id. The same string is also stored in
            // _SystemCategory, so type and category currently show the same text. Unknown ids
            // produce "Unknown <id>", and id 0 gets the localized all-types label.
            if (systemid == 0) return Resources.Manager_GetSystemType_ALLTYPES;
            return _SystemType.ContainsKey(systemid) ? _SystemType[systemid] : $"Unknown {systemid}";
        }

        /// <summary>
        /// Return the parent of that system
        /// </summary>
        public int GetSystemParent(int systemid)
        {

            // Id 0 has no parent and answers 0 without consulting ConfigurationHelper. Every other
            // id goes straight to ConfigurationHelper.GetParent, whose table is filled in
            // DownloadResources.
            if (systemid == 0) return 0;
            int parent =  ConfigurationHelper.GetParent(systemid);
            return (parent);
        }

        /// <summary>
        /// Return the batch for that system
        /// </summary>
        public string GetSystemCategory(int systemid)
        {
            if (systemid == 0) return Resources.Manager_GetSystemCategory_ALLCATEGORIES;
            // Three outcomes. The stored category is returned when present. The localized
            // Uncategorized text is returned when the stored value is null. "Unknown <id>" is
            // returned when the id was never stored. The ?? belongs to the dictionary lookup
            // inside the true branch of the conditional, not to the whole expression.
            return _SystemCategory.ContainsKey(systemid) ? _SystemCategory[systemid] ?? Resources.Manager_GetSystemCategory_Uncategorized : $"Unknown {systemid}";
        }

        /// <summary>
        /// Return a system settings from a unique identifier
        /// </summary>
        public RetroSystem GetSystem(Guid uniqueid)
        {
            // Find system
            foreach (RetroSystem system in Configuration.Systems)
            {
                // Linear scan over the configured entries comparing UniqueId, and the first match
                // wins. An id that matches no entry falls back to the global AllSystems settings
                // instead of null, so callers always get a usable RetroSystem.
                if (system.UniqueId == uniqueid) return system;
            }

            // Return global otherwise
            return Configuration.AllSystems;
        }

        /// <summary>
        /// Clean the cache
        /// </summary>
        public void CleanCache(IUpdateProgress update, bool cleaninfo, bool cleanmedia, int systemid)
        {
            // With neither flag set the method does nothing, not even a progress notification. The
            // glob below is "*" plus "**" when both flags are set. It is the JSON file prefix plus
            // "**" for info only, and the media file prefix plus "**" for media only.
            if ((!cleaninfo) && (!cleanmedia)) return;

            // What to eliminate
            string search = (cleaninfo ? cleanmedia ? "*" : _Caller.GetJsonFilePrefix() : _Caller.GetMediaFilePrefix()) + "**";
            // Id 0 cleans from the cache root. Any other id limits the search to the subfolder
            // named after the id, so id 4 searches <root>/4. Matching then descends into every
            // nested folder below that start folder.
            var start = systemid == 0 ? _Cache.GetRootFolder() : Path.Combine(_Cache.GetRootFolder(), systemid.ToString());

            // Which files to remove
            var folder = new DirectoryInfo(start);
            FileInfo[] toremove = new FileInfo[0];
            try
            {
                // The file list is materialized into an array before anything is deleted, so
                // deletion never runs against a live directory enumeration. If the start folder is
                // missing or unreadable, the exception is logged and toremove stays empty. The
                // loop below is then skipped and only the initial 0% notification reaches the
                // caller.
                toremove = folder.EnumerateFiles(search, SearchOption.AllDirectories).AsParallel().ToArray();
            }
            catch (Exception error)
            {
                // The search pattern is logged before the exception so the log shows which kind of
                // cleaning failed.
                _Logger.Warning("Error cleaning files {0}", search);
                _Logger.Exception(error);
            }

            // Remove those files
            int percentage = 0;
            int errors = 0;
            int total = toremove.Length;
            // The 0% notification is sent even when there is nothing to delete, so the progress
            // display is reset in every case that gets this far.
            update.NotifyProgression(0);
            // Files are removed from the end of the array backwards. A file that cannot be
            // deleted, for example because it is locked, only increments errors, and the loop goes
            // on with the remaining files.
            for (int f = toremove.Length - 1; f >= 0; f--)
            {
                try
                {
                    File.Delete(toremove[f].FullName);
                }
                catch
                {
                    errors++;
                }

                // Update percentage
                int newpercentage = (total - f) * 100 / total;
                // Progress is (total - f) * 100 / total. With four files, f runs 3, 2, 1, 0 and
                // the reports are 25, 50, 75 and 100. A report is sent only when the integer
                // percentage changes, so thousands of files produce at most 100 notifications.
                // total is never 0 at this point because the loop body only runs for a non-empty
                // array.
                if (newpercentage != percentage)
                {
                    update.NotifyProgression(newpercentage);
                    percentage = newpercentage;
                }
            }

            // Not counted as an error actually
            if (errors != 0)
            {
                _Logger.Error("Error removing {0} file(s)", errors);
            }
        }

        /// <summary>
        /// If a new configuration is required
        /// </summary>
        /// <returns></returns>
        public bool IsConfigured()
        {
            // Reads the IsConfigured flag held in Configuration, which AutoDetectEmulatedSystems
            // sets to true. After ClearConfiguration the value is whatever a freshly constructed
            // Configuration holds.
            bool isconfigured = Configuration.IsConfigured;
            return isconfigured;
        }

        /// <summary>
        /// Find out if user has requested a new configuration
        /// If yes, then clear the flag and return true.
        /// </summary>
        /// <returns></returns>
        public bool IsNewConfigurationRequested()
        {
            // Read-and-clear. After RequestNewConfiguration the first call returns true, and every
            // following call returns false until the next request. Only one caller can therefore
            // observe each request.
            bool actual = _NewConfigurationRequested;
            _NewConfigurationRequested = false;
            return actual;
        }

        /// <summary>
        /// Flag that the user has requested a new configuration
        /// </summary>
        public void RequestNewConfiguration()
        {
            // Only sets the in-memory flag. Nothing is saved, and a new Manager starts with the
            // flag cleared.
            _NewConfigurationRequested = true;
        }

        /// <summary>
        /// Clear configuration
        /// </summary>
        public void ClearConfiguration()
        {
            // Replaces the object in memory only. The file on disk keeps the old content until
            // SaveConfiguration writes the new one. Anything still holding a reference to the
            // previous Configuration keeps seeing the old data.
            Configuration = new Configuration();
        }

        /// <summary>
        /// Load current application confguration
        /// </summary>
        private void LoadConfiguration()
        {
            try
            {
                // A missing or unreadable file, or JSON that fails to parse, is only logged, and
                // Configuration keeps the value it had before the call. The constructor relies on
                // this to fall back to its empty configuration on first start.
                string json = File.ReadAllText(_ConfigurationPath);
                // Deserialization replaces the Configuration object wholesale. The sort that
                // follows acts on this new object, so the entry order seen by the rest of the
                // class is the sorted one, not the order in the file.
                Configuration = JsonConvert.DeserializeObject<Configuration>(json);

                // Sort them to easy access
                Configuration.SortSystems();
            }
            catch (Exception error)
            {
                _Logger.Exception(error);
            }
        }

        /// <summary>
        /// Save current application confguration
        /// </summary>
        public void SaveConfiguration()
        {
            try
            {
                // The JSON is indented only when a debugger is attached and compact otherwise.
                // Both forms load back the same way. Write failures are logged and swallowed, so
                // callers get no indication that the save did not happen.
                string json = JsonConvert.SerializeObject(Configuration, Debugger.IsAttached ? Formatting.Indented : Formatting.None);
                File.WriteAllText(_ConfigurationPath, json);
            }
            catch (Exception error)
            {
                _Logger.Exception(error);
            }
        }
        #endregion

        #region Configuration helpers

        /// <summary>
        /// Return the systems id ordered by systems names
        /// </summary>
        public int[] GetOrderedSystemId()
        {
            // Uses the same ordering as GetSortedSystemByName but returns only the ids. With names
            // {5: "Zeta", 3: "Alpha"} the result is [3, 5]. Duplicate names make
            // SortedDictionary.Add throw here too.
            SortedDictionary<string, int> sorted = new SortedDictionary<string, int>();
            foreach (int system in _SystemName.Keys)
            {
                sorted.Add(_SystemName[system], system);
            }
            return sorted.Values.ToArray();
        }

        /// <summary>
        /// Return the folder name that is not already configured.
        /// </summary>
        private string GetNextUnusedFolder(FrontEndType frontend, ConfigurationHelper.SystemSplit systems)
        {
            // Get all names matching that system
            string[] names = ConfigurationHelper.GetFolderNames(frontend, systems);

            // Test if the name is already used
            foreach (string name in names)
            {
                // Does it already exists ?
                bool exists = false;
                // Only the last path segment of each configured ROM path is compared, so "/a/snes"
                // and "/b/snes" both count as using "snes". The comparison is exact string
                // equality, so case differences count as different names.
                foreach (RetroSystemOverride system in Configuration.Systems)
                {
                    if (Path.GetFileName(system.GamesAndRoms.Path) == name)
                    {
                        exists = true;
                        break;
                    }
                }

                // If not exists, present that name
                if (!exists) return name;
            }

            // Use next unique system name
            names = ConfigurationHelper.GetFolderNames(FrontEndType.GenericFrontEnd, systems);
            // Second pass over the generic frontend's candidate names. It is reached when every
            // frontend-specific name is already taken or none exist. If the generic names are all
            // taken as well, the first generic name is returned regardless. Only an empty generic
            // list produces "System" plus the primary id, such as "System57".
            foreach (string name in names)
            {
                // Does it already exists ?
                bool exists = false;
                foreach (RetroSystemOverride system in Configuration.Systems)
                {
                    if (Path.GetFileName(system.GamesAndRoms.Path) == name)
                    {
                        exists = true;
                        break;
                    }
                }

                // If not exists, present that name
                if (!exists) return name;
            }

            // If not name found
            if (names.Length == 0)
            {
                // Name arbitrary system
                return "System" + systems.Primary;
            }

            // Return first name default
            return names[0];
        }

        /// <summary>
        /// Create a new system settings
        /// </summary>
        public RetroSystemOverride CreateNewSystem(int systemid, string path = null)
        {
            // Create a new system with a calculated path
            ConfigurationHelper.SystemSplit systems = new ConfigurationHelper.SystemSplit(systemid);
            // Wraps the single id in a SystemSplit and delegates. A null path lets the overload
            // below choose and build a folder path.
            return CreateNewSystem(systems, path);
        }

        /// <summary>
        /// Create a new system settings
        /// </summary>
        public RetroSystemOverride CreateNewSystem(ConfigurationHelper.SystemSplit systems, string path = null)
        {
            // Auto compute path if required
            if (path == null)
            {
                // Picks the first unused folder name for the configured frontend and then roots it
                // under the global ROM path. With root "/roms" and name "snes", the path becomes
                // "/roms/snes". An explicit path is used exactly as given.
                path = GetNextUnusedFolder(Configuration.FrontEnd.Type, systems);
                path = Path.Combine(Configuration.AllSystems.GamesAndRoms.Path, path);
            }

            // Create system
            RetroSystemOverride targetsystem = new RetroSystemOverride(Configuration.AllSystems)
            {
                UniqueId = Guid.NewGuid()
            };

            // Reset the core of the system
            ResetSystem(targetsystem, systems, path);
            // The new entry gets a fresh UniqueId and is built from Configuration.AllSystems. It
            // is not added to Configuration.Systems here, so callers add it themselves, as both
            // auto-detect methods do.
            return targetsystem;
        }

        /// <summary>
        /// Reset a system to default
        /// </summary>
        public void ResetSystem(RetroSystemOverride targetsystem, ConfigurationHelper.SystemSplit systems, string path)
        {
            // Arcade status drives three defaults below: console-variant name decorations,
            // matching by file name instead of CRC16 only, and not inspecting archives.
            bool isarcade = ConfigurationHelper.IsArcade(systems.Primary);

            // Get matching extensions     
            string[] exts = ConfigurationHelper.GetFileExtensions(Configuration.FrontEnd.Type, systems, out bool distinct);

            // Create system
            targetsystem.SystemId = systems.Primary;
            // Secondary ids are kept next to the primary id that becomes SystemId. Both come from
            // the same SystemSplit, so resetting with a different split replaces both.
            targetsystem.SecondarySystemIds = systems.Secondaries;
            // Each section is constructed from the matching AllSystems section and then given its
            // own values. The ROM path, the platform folder name for the configured frontend and
            // the extension list are set for this entry on top of the global section.
            targetsystem.GamesAndRoms = new GamesAndRoms(Configuration.AllSystems.GamesAndRoms)
            {
                Path = path,
                Platform = ConfigurationHelper.GetFolderName(Configuration.FrontEnd.Type, systems.Primary),
                FileExtentions = exts,
            };
            targetsystem.MetaData = new MetaData(Configuration.AllSystems.MetaData)
            {
                NameDecorations = isarcade ? MetaData.Decorations.GenericConsoleVariant : MetaData.Decorations.None
            };
            targetsystem.Miscellaneous = new Miscellaneous(Configuration.AllSystems.Miscellaneous)
            {
                Method = isarcade ? Miscellaneous.DatabaseMatchingMethod.FileName : Miscellaneous.DatabaseMatchingMethod.CRC16Only,
                DoNotInspectArchives = isarcade
            };
            // The override flags are built from two independent parts. Extensions is set when
            // GetFileExtensions reported distinct as false. GenericConsoleVariant and FileName are
            // set for arcade systems. An arcade system with distinct false gets all three flags. A
            // non-arcade system with distinct true gets none, the value 0.
            targetsystem.Overriden = (distinct ? 0 : RetroSystemOverride.Overrides.Extensions) | (isarcade ? RetroSystemOverride.Overrides.GenericConsoleVariant | RetroSystemOverride.Overrides.FileName : 0);
        }

        /// <summary>
        /// Let the manager detect the configuration of the frontend installed
        /// </summary>
        private int AutoDetectRecalBoxRetropieConfig(ISystemDetected reporter, string rootpath)
        {
            // Detect systems
            string[] subfolders = Directory.GetDirectories(rootpath, "*.*", SearchOption.TopDirectoryOnly);
            // Only the first level of folders under the root is examined. Nested folders are
            // ignored even when they carry a known system name.
            foreach (string subfolder in subfolders)
            {
                // Get short name and lookup folder
                string shortname = Path.GetFileName(subfolder);
                // Each folder name is looked up in the Retropie naming table, whatever frontend
                // the caller chose. Folders that map to nothing, or to primary id 0, are skipped.
                ConfigurationHelper.SystemSplit systems = ConfigurationHelper.LookupSystemFolders(FrontEndType.Retropie, shortname);

                // If found, add
                if ((systems != null)&&(systems.Primary != 0))
                {
                    // Unlike the approximate detector, no check is made for an entry with the same
                    // path. This detector runs first, on a list AutoDetectEmulatedSystems has just
                    // cleared. The reporter receives the display name, a relative path such as
                    // "./snes", and the logo and icon, which are null if DownloadResources stored
                    // none.
                    Configuration.Systems.Add(CreateNewSystem(systems, subfolder));
                    reporter.SystemDetected(GetSystemName(systems.Primary), string.Format(".{0}{1}", Path.DirectorySeparatorChar, shortname), GetLogo(systems.Primary), GetIcon(systems.Primary));
                }
            }
            // Returns the total size of Configuration.Systems, not the number added by this call.
            return Configuration.Systems.Count;
        }

        /// <summary>
        /// Let the manager detect the configuration of the frontend installed
        /// </summary>
        private int AutoDetectLaunchBoxAndGenericConfig(ISystemDetected reporter, string rootpath, bool recursive)
        {
            // Detect systems
            string[] subfolders = Directory.GetDirectories(rootpath, "*.*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            // With recursive set, folders at every depth are considered, so a tree like
            // roms/nintendo/snes can match on its "snes" folder as well as on "nintendo".
            for (int f = 0; f < subfolders.Length; f++)
            {
                string subfolder = subfolders[f];

                // Get short name and lookup folder
                string shortname = Path.GetFileName(subfolder);
                // Matching is approximate and uses only the folder's short name, unlike the exact
                // frontend table used for Retropie-style layouts.
                ConfigurationHelper.SystemSplit systems = ConfigurationHelper.ApproximateSystemFolders(shortname);

                // If found and not already configured, add
                if ((systems != null)&&(systems.Primary != 0)&&(Configuration.Systems.Count(s => s.GamesAndRoms.Path == subfolder) == 0))
                {
                    // A folder whose full path already belongs to an entry is skipped by the
                    // condition above. This keeps a second detection pass over the same root from
                    // adding duplicates. The comparison is exact string equality on the full path.
                    Configuration.Systems.Add(CreateNewSystem(systems, subfolder));
                    reporter.SystemDetected(GetSystemName(systems.Primary), string.Format(".{0}{1}", Path.DirectorySeparatorChar, shortname), GetLogo(systems.Primary), GetIcon(systems.Primary));
                }
            }
            // As with the Retropie detector, the count is the size of the whole list, so a caller
            // running both detectors gets the combined total.
            return Configuration.Systems.Count;
        }

        /// <summary>
        /// Detect supported systems in the specified directory
        /// Caution : This function could take a long time
        /// </summary>
        public int AutoDetectEmulatedSystems(ISystemDetected reporter, FrontEndType frontend, string rootpath, string frontendhome, bool recursive, bool includenonfrontend)
        {
            // Forget all systems overriders
            Configuration.Systems.Clear();

            // Jaltevan final configuration core is to create the ALLSYSTEM
            bool recursivezip;
            // Configuration.Systems was cleared just above, so detection starts from an empty
            // list. The global entry is then rebuilt from scratch with id 0, rooted at the given
            // folder and given the frontend's default extensions. The out value from
            // GetFileExtensions is discarded. Every entry the detectors create afterwards takes
            // its defaults from this new object.
            Configuration.AllSystems = new RetroSystem()
            {
                SystemId = 0,
                GamesAndRoms = new GamesAndRoms
                {
                    Path = rootpath,
                    FileExtentions = ConfigurationHelper.GetFileExtensions(frontend, new ConfigurationHelper.SystemSplit(0), out recursivezip),
                },
                GameList = new GameList
                {
                    AutoHideWordList = new[] { "bios" },
                    OutputFile = "",
                },
                Miscellaneous = new Miscellaneous
                {
                    Method = Miscellaneous.DatabaseMatchingMethod.CRC16Only,
                    DoNotInspectArchives = false
                }
            };

            // Complete the parameters frontend
            Configuration.FrontEnd.Type = frontend;
            Configuration.FrontEnd.HomePath = frontendhome;
            Configuration.IsConfigured = true;
            // Frontend type and home path are stored as given. The network host and the stop
            // requirement come from per-frontend defaults, and the stop requirement also depends
            // on the ROM root.
            Configuration.FrontEnd.NetworkHost = ConfigurationHelper.GetDefaultNetworkHost(frontend);
            Configuration.FrontEnd.Kill = ConfigurationHelper.GetDefaultFrontEndStopRequirement(frontend, rootpath);
            // The game-list type must be assigned before the next two lines, because the default
            // output file and the folder-processing mode are both derived from it. Folder metadata
            // is enabled only for game-list types that support folder scraping.
            Configuration.AllSystems.GameList.Type = ConfigurationHelper.GetGameListFromFrontEnd(frontend);
            Configuration.AllSystems.GameList.OutputFile = ConfigurationHelper.GetDefaultGameListFullPath(frontend, Configuration.AllSystems.GameList.Type);
            Configuration.AllSystems.GameList.Folders = ConfigurationHelper.HasFolderScrapingSupport(Configuration.AllSystems.GameList.Type) ? GameList.FolderProcessing.MetadataOnly : GameList.FolderProcessing.NoFolder;
            // The default media list for the frontend goes on the global entry, so every system
            // detected below starts from it.
            Configuration.AllSystems.Medias = FrontEndHelper.GetDefaultMedia(frontend);

            // Create default systems from them.
            int found = 0;
            // Emulationstation and Retropie use the exact folder table first. When
            // includenonfrontend is set, the approximate scan then runs over the same root and
            // skips folders already added. LaunchBox offline database and generic frontends use
            // only the approximate scan. Any other frontend type throws NotImplementedException.
            switch (frontend)
            {
                case FrontEndType.Emulationstation:
                case FrontEndType.Retropie:
                    found = AutoDetectRecalBoxRetropieConfig(reporter, rootpath);
                    // found is overwritten rather than added to. The second detector returns the
                    // size of the whole list, which already includes the first pass.
                    if (includenonfrontend) found = AutoDetectLaunchBoxAndGenericConfig(reporter, rootpath, recursive);
                    break;

                case FrontEndType.LaunchBoxOfflineDatabase:
                case FrontEndType.GenericFrontEnd:
                    found = AutoDetectLaunchBoxAndGenericConfig(reporter, rootpath, recursive);
                    break;

                default:
                    throw new NotImplementedException();
            }

            // Return system found
            return found;
        }

        #endregion

        #region Mix visualizer

        /// <summary>
        /// Return the number of image sets integrated
        /// </summary>
        /// <returns></returns>
        public int GetSampleImageCount()
        {
            // Returns the number of built-in sets, which is 6. Valid SampleSet values are 0
            // through this count minus one.
            return _SampleSets.Length;
        }

        /// <summary>
        /// Return a sample image for preview
        /// </summary>
        public Image GetSampleImage(ImageComposition.ElementType element)
        {
            // Looks up the element in the set selected by Configuration.SampleSet. Element types
            // that set does not define, such as the 4:3 bezel in the Dreamcast set, return null. A
            // SampleSet outside 0 to 5 throws IndexOutOfRangeException from the array access.
            return _SampleSets[Configuration.SampleSet].ContainsKey(element) ? _SampleSets[Configuration.SampleSet][element] : null;
        }

        /// <summary>
        /// Build a sample image from an internal definition
        /// </summary>
        public Image ComposeInternalMixSampleImage(InternaMixType mixtype, out string name)
        {
            // The composition comes from the library factory for the built-in mix type. Its long
            // name is returned through the out parameter for display next to the preview.
            ImageComposition imagecomposition = ImageCompositionFactory.Get(mixtype);
            ImageComposer composer = new ImageComposer(_Logger);
            name = imagecomposition.Info.LongName;
            // The preview is built from the current sample set and the fixed sample texts, with
            // system id 0 and a resolver that maps any system id to its parent through
            // ConfigurationHelper.
            return composer.BuildMix(imagecomposition, _SampleSets[Configuration.SampleSet], _SampleTexts, 0, s => ConfigurationHelper.GetParent(s));
        }

        /// <summary>
        /// Build a sample image from an user definition
        /// </summary>
        public Image ComposeUserMixSampleImage(string usermixfile, int systemid, out string name)
        {
            name = null;
            // name stays null when the file cannot be turned into a composition. In that case the
            // bundled invalid-mix image is returned instead of a render.
            ImageComposition imagecomposition = ImageComposition.CreateFromFile(usermixfile, systemid, _Logger);
            if (imagecomposition == null) return Resources.invalidmix;
            ImageComposer composer = new ImageComposer(_Logger);
            name = imagecomposition.Info.LongName;
            // Unlike the built-in mix preview, the caller's system id is passed to both the file
            // loader and the composer.
            return composer.BuildMix(imagecomposition, _SampleSets[Configuration.SampleSet], _SampleTexts, systemid, s => ConfigurationHelper.GetParent(s));
        }

        #endregion

        #region Online check

        /// <summary>
        /// Where to store a downloaded system resource
        /// </summary>
        private struct ResourceDefinition
        {
            /// <summary>
            /// Name may hold two media names separated by a comma, which GetBestMedia splits.
            /// DestinationDictionary refers to one of the Manager's dictionaries. Because
            /// Dictionary is a reference type, adding through a copy of this struct fills the
            /// Manager field itself.
            /// </summary>
            public string Name;
            public Dictionary<int, Image> DestinationDictionary;
            /// <summary>
            /// MaxWidth and MaxHeight are passed to the download call as the size limits for that
            /// resource. Icons use 32 by 32, photos 400 by 400, and wheels and logos 300 by 200.
            /// </summary>
            public int MaxWidth;
            public int MaxHeight;

            public ResourceDefinition(string name, Dictionary<int, Image> dico, int maxwidth, int maxheight)
            {
                Name = name;
                DestinationDictionary = dico;
                MaxWidth = maxwidth;
                MaxHeight = maxheight;
            }
        }

        /// <summary>
        /// Download resources from the ScreenScraper server (Images)
        /// </summary>
        public void DownloadResources(IResourceDownloadProgress reporter)
        {
            // Define where to injec things
            ResourceDefinition[] resources = new[]
            {
                new ResourceDefinition("wheel-steel", _SystemWheelSteel, 300, 200),
                new ResourceDefinition("wheel-hd,wheel", _SystemWheel, 300, 200),
                new ResourceDefinition("logo-monochrome", _SystemLogo, 300, 200),
                new ResourceDefinition("photo", _SystemPhoto, 400, 400),
                new ResourceDefinition("icon", _SystemIcon, 32, 32),
            };

            // Clear all
            _SystemName.Clear();
            // Names, types and categories are rebuilt on each call, while the image dictionaries
            // are kept. The loop below fetches images only for ids not already present, so a
            // second call reuses what the first one stored.
            _SystemType.Clear();
            _SystemCategory.Clear();

            // Get all systems id to proceed
            JaltevanLibrary2.ScreenScraper.Objects.SystemsResponse systems = _Caller.GetSystems();
            // A null response, or one without a payload, stops everything after a critical error
            // is reported. The name dictionaries were already cleared, so lookups fall back to
            // "Unknown <id>" until a later call succeeds.
            if (systems?.Response == null)
            {
                reporter.CriticalError(Resources.Manager_DownloadResources_CannotDownloadScreenScraperSSupportedSystems);
                return;
            }

            // Cache all systems ids to create a list of supported systems from single file
            ConfigurationHelper.Initialize(systems);

            // Fetch all images
            int total = systems.Response.Systems.Length * resources.Length;
            // Progress counts one step per system per resource. With 20 systems and the five
            // resources, total is 100, and after the second system the reporter receives 10.
            int current = 0;
            foreach (JaltevanLibrary2.ScreenScraper.Objects.SubObjects.SystemObject system in systems.Response.Systems)
            {
                int systemid = system.SystemId;

                // Systems matching this condition are skipped entirely. They get no images and no
                // name, type or category entry, so lookups for them return the fallbacks. Their
                // steps are still added to current so the percentage can reach 100.
                if ((system.SystemType == "Flipper") || (system.SystemId == 168))
                {
                    current += resources.Length;
                    reporter.DownloadProgress(current * 100 / total);
                    continue;
                }

                // Get descriptives from system
                foreach (ResourceDefinition resource in resources)
                {
                    // Specified image for that system is available ?
                    if (!resource.DestinationDictionary.ContainsKey(systemid))
                    {
                        // Lookup best medias
                        Image image = GetBestMedia(systemid, system.Medias, resource.Name, "systeme", resource.MaxWidth, resource.MaxHeight);
                        // A failed lookup or download stores nothing. The id stays absent, so the
                        // next DownloadResources call tries that resource again.
                        if (image != null)
                        {
                            resource.DestinationDictionary.Add(systemid, image);
                        }
                    }

                    // Update percent
                    current++;
                    reporter.DownloadProgress(current * 100 / total);
                }

                // Get names
                _SystemName.Add(systemid, GetBestText(system.Names));
                // Type and category both receive system.SystemType. Every id is added with Add, so
                // a response listing the same id twice throws ArgumentException on the second
                // occurrence.
                _SystemType.Add(systemid, system.SystemType);
                _SystemCategory.Add(systemid, system.SystemType);
            }
        }

        /// <summary>
        /// Return the best media, downloading from web or from cache
        /// </summary>
        private Image GetBestMedia(int systemid, MediaObject[] medias, string medianame, string mediaparent, int maxwidth, int maxheight)
        {
            // Get best url
            string url;
            // hashes comes back from the URL lookup and is handed to DownloadResource together
            // with the URL.
            Hashes hashes;
            // A comma-separated name such as "wheel-hd,wheel" is split, and its first two parts go
            // to the two-name lookup overload. A single name uses the other overload. Both use the
            // global region preferences from AllSystems.
            string[] split = medianame.Split(',');
            if (split.Length > 1)
            {
                url = MediaHelper.LookupBestMediaUrl(medias, false, null, Configuration.AllSystems.Miscellaneous.Regions, split[0], split[1], mediaparent, out hashes, false);
            }
            else
            {
                url = MediaHelper.LookupBestMediaUrl(medias, false, null, Configuration.AllSystems.Miscellaneous.Regions, medianame, mediaparent, out hashes, false);
            }
            

            // Get resource
            byte[] buffer = _Caller.DownloadResource(systemid, url, hashes, maxwidth, maxheight);
            // A null buffer gives null, and so do bytes that GDI+ cannot decode. Decode errors are
            // logged and not rethrown.
            if (buffer != null)
            {
                try
                {
                    // The MemoryStream is not disposed, because an Image created with
                    // Image.FromStream needs its stream for as long as the image is used.
                    return Image.FromStream(new MemoryStream(buffer));
                }
                catch (Exception error)
                {
                    _Logger.Exception(error);
                }
            }
            return null;
        }

        /// <summary>
        /// Find the best text according to
        /// </summary>
        private string GetBestText(Dictionary<string, string> names)
        {
            // The current culture name is lower-cased and split on '-', and each part is tried as
            // a key in order. "fr-CA" tries "fr" and then "ca", and "en-US" tries "en" and then
            // "us".
            string[] parts = CultureInfo.CurrentCulture.Name.ToLowerInvariant().Split('-');
            foreach (string part in parts)
            {
                if (names.ContainsKey(part)) return names[part];
            }
            // Without a culture match, the "wor" entry is used next. After that comes whichever
            // value the dictionary enumerates first, and "Unknown" only when the dictionary is
            // empty.
            if (names.ContainsKey("wor")) return names["wor"];
            if (names.Count > 0)
            {
                foreach (string name in names.Values)
                {
                    return name;
                }
            }

            return "Unknown";
        }

        /// <summary>
        /// Force an account usage to get threads count
        /// </summary>
        public int CheckAccount(string login, string password)
        {
            Account account = new Account()
            {
                Login = login,
                Password = password,
            };
            // The caller is replaced, not just tested. Every later request in this session uses
            // this login until another CheckAccount call, even when the account turns out to be
            // invalid.
            _Caller = new ScreenScraperApi(_Logger, _Cache, account, 3);
            JaltevanLibrary2.ScreenScraper.Objects.UserResponse user = _Caller.GetUser();
            // No response, or no user object in it, gives 0 threads.
            if ((user.Response != null)&&(user.Response.User != null))
            {
                // A user with an empty or whitespace LastVisitTimeStamp also counts as 0 threads.
                // Otherwise the server's thread count is returned as is.
                if (string.IsNullOrWhiteSpace(user.Response.User.LastVisitTimeStamp)) return 0;
                return user.Response.User.Threads;
            }
            return 0;
        }

        #endregion

        #region Automatic detection services

        /// <summary>
        /// Launch the scrapping on all specified systems
        /// </summary>
        public void StartScrapping(RetroSystem[] systems, IGlobalReporting reportToGUI, IStringLogger uilogger)
        {
            // Stored before the empty check so the Completed notification sent just below, through
            // this object's own relay, already has a target.
            _GUIReportInterface = reportToGUI;

            // Are there any systems to check?
            if (systems.Length == 0)
            {
                // @STATECHANGED : We're done
                ((IGlobalReporting)this).NotifyScraperState(ScrapingState.Completed);
                return;
            }
            
            // Check all system
            if (systems[0].SystemId == 0)
            {
                // A first entry with id 0 means all systems, and the list is replaced by every
                // configured entry.
                systems = Configuration.Systems.ToArray();
            }
            // Get real configuration
            List<RetroSystem> parses = new List<RetroSystem>();
            // Only RetroSystemOverride entries survive, each merged with AllSystems through
            // Combine. The global entry and any plain RetroSystem are dropped. Walking backwards
            // reverses the order, so input [A, B, C] becomes [C, B, A].
            for (int s = systems.Length - 1; s >= 0; s--)
            {
                if (systems[s] is RetroSystemOverride parse)
                {
                    parses.Add(parse.Combine(Configuration.AllSystems));
                }
            }
            // An empty result is still handed to the scraper. The run's logger follows the global
            // verbose and save-log settings and writes to the UI logger. The scraper receives this
            // object as both reporters and is started through its Async method.
            systems = parses.ToArray();

            // Create a proper logger from UI
            ILogger logger = new Logger(Configuration.AllSystems.Miscellaneous.VerboseLogs, Configuration.AllSystems.Miscellaneous.SaveLogs, uilogger, null);

            // Start scrapping asynchronously and tell info to the GUI
            _Scraper.RunScrapingAsync(Configuration.ScreenScraperAccount, Configuration.FrontEnd, systems, this, this, logger);
        }

        /// <summary>
        /// Stop scrapping
        /// </summary>
        public void AbortScrapping()
        {
            // Forwards the abort request to the same scraper instance that StartScrapping used.
            _Scraper.AbortScrapingAsync();
        }

        #endregion

        #region Reporting events

        /// <summary>
        /// The number of scrap engines reported by the scraper is passed on unchanged.
        /// </summary>
        void IGlobalReporting.NotifyWorkEngine(int workEngines)
        {
            _GUIReportInterface.NotifyWorkEngine(workEngines);
        }

        /// <summary>
        /// The Guid identifies the configured entry being processed, and the GUI can resolve it
        /// with GetSystem.
        /// </summary>
        void IGlobalReporting.NotifyWorkingOnSystem(Guid uniqueid)
        {
            _GUIReportInterface.NotifyWorkingOnSystem(uniqueid);
        }

        /// <summary>
        /// File counts for the current system, forwarded as received.
        /// </summary>
        void IGlobalReporting.NotifyGameProgression(int lastFileProcessed, int totalFileToProcess)
        {
            _GUIReportInterface.NotifyGameProgression(lastFileProcessed, totalFileToProcess);
        }

        /// <summary>
        /// System counts for the whole run. Their total matches the array built in StartScrapping.
        /// </summary>
        void IGlobalReporting.NotifySystemProgression(int lastSystemProcessed, int totalSystemToProcess)
        {
            _GUIReportInterface.NotifySystemProgression(lastSystemProcessed, totalSystemToProcess);
        }

        /// <summary>
        /// Also used by StartScrapping itself to report Completed when no systems were given.
        /// </summary>
        void IGlobalReporting.NotifyScraperState(ScrapingState state)
        {
            _GUIReportInterface.NotifyScraperState(state);
        }

        /// <summary>
        /// Every per-game relay casts the stored reporter to IGameReporting. An engine index
        /// identifies which parallel worker the event concerns.
        /// </summary>
        void IGameReporting.NotifyStartNewGame(int scrapengineindex, string filename)
        {
            ((IGameReporting)_GUIReportInterface).NotifyStartNewGame(scrapengineindex, filename);
        }

        /// <summary>
        /// Signals that the given engine is hashing its current file.
        /// </summary>
        void IGameReporting.NotifyHashingFile(int scrapengineindex)
        {
            ((IGameReporting)_GUIReportInterface).NotifyHashingFile(scrapengineindex);
        }

        /// <summary>
        /// Signals that the given engine is querying ScreenScraper for its current game.
        /// </summary>
        void IGameReporting.NotifyRequestingScreenScraper(int scrapengineindex)
        {
            ((IGameReporting)_GUIReportInterface).NotifyRequestingScreenScraper(scrapengineindex);
        }

        /// <summary>
        /// mediaindex and mediatotal describe the media download progress of one game on one
        /// engine.
        /// </summary>
        void IGameReporting.NotifyRequestingMedia(int scrapengineindex, int mediaindex, int mediatotal)
        {
            ((IGameReporting)_GUIReportInterface).NotifyRequestingMedia(scrapengineindex, mediaindex, mediatotal);
        }

        /// <summary>
        /// Signals that the engine is writing out the results for its current game.
        /// </summary>
        void IGameReporting.NotifySavingAll(int scrapengineindex)
        {
            ((IGameReporting)_GUIReportInterface).NotifySavingAll(scrapengineindex);
        }

        /// <summary>
        /// Ends the per-engine sequence that NotifyStartNewGame began.
        /// </summary>
        void IGameReporting.NotifyStopGame(int scrapengineindex)
        {
            ((IGameReporting)_GUIReportInterface).NotifyStopGame(scrapengineindex);
        }

        /// <summary>
        /// Found and total media counts are forwarded for the GUI to turn into a percentage.
        /// </summary>
        void IGameReporting.StatisticIncreaseMediaFoundPercent(int mediafound, int mediatotal)
        {
            ((IGameReporting)_GUIReportInterface).StatisticIncreaseMediaFoundPercent(mediafound, mediatotal);
        }

        /// <summary>
        /// Each statistic relay passes an increment, not a running total.
        /// </summary>
        void IGameReporting.StatisticIncreaseTotalHttpRequest(int count)
        {
            ((IGameReporting)_GUIReportInterface).StatisticIncreaseTotalHttpRequest(count);
        }

        void IGameReporting.StatisticIncreaseGameFound(int count)
        {
            ((IGameReporting)_GUIReportInterface).StatisticIncreaseGameFound(count);
        }

        void IGameReporting.StatisticIncreaseGameFavorite(int count)
        {
            ((IGameReporting)_GUIReportInterface).StatisticIncreaseGameFavorite(count);
        }

        void IGameReporting.StatisticIncreaseGameHidden(int count)
        {
            ((IGameReporting)_GUIReportInterface).StatisticIncreaseGameHidden(count);
        }

        void IGameReporting.StatisticIncreaseGameNotFound(int count)
        {
            ((IGameReporting)_GUIReportInterface).StatisticIncreaseGameNotFound(count);
        }

        void IGameReporting.StatisticIncreaseErrors(int count)
        {
            ((IGameReporting)_GUIReportInterface).StatisticIncreaseErrors(count);
        }

        void IGameReporting.StatisticIncreaseDownloadedMedia(int count)
        {
            ((IGameReporting)_GUIReportInterface).StatisticIncreaseDownloadedMedia(count);
        }

        void IGameReporting.StatisticIncreaseSavedMedia(int count)
        {
            ((IGameReporting)_GUIReportInterface).StatisticIncreaseSavedMedia(count);
        }

        /// <summary>
        /// The image is forwarded as received, and this class keeps no reference to it.
        /// </summary>
        void IGameReporting.DisplayReportRandomScrapedPicture(Image image)
        {
            ((IGameReporting)_GUIReportInterface).DisplayReportRandomScrapedPicture(image);
        }

        #endregion
    }
}
