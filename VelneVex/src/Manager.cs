/*
 * Manages the settings, the system metadata and the scraping runs, all around one shared
 * Configuration object. The configuration is read from a JSON file beside the executable when the
 * object is built, and it is written back only on request. Auto-detection and system creation fill
 * its Systems list from ROM folders. DownloadResources fetches system names, types and artwork
 * from the ScreenScraper API into per-id dictionaries, and the Get* lookups read those
 * dictionaries, so the lookups return fallbacks until a download has run. Scraping runs on a
 * separate service that reports back here, and each notification is passed on to the stored GUI
 * reporter; only errors are filtered and throttled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using MonoTools;
using JaltevanLibrary2.Caching;
using JaltevanLibrary2.Configuration;
using static JaltevanLibrary2.Configuration.FrontEnd;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.FrontEnds;
using JaltevanLibrary2.Imaging;
using JaltevanLibrary2.Logging;
using JaltevanLibrary2.Scraping;
using JaltevanLibrary2.Scraping.Reporting;
using JaltevanLibrary2.ScreenScraper;
using JaltevanLibrary2.ScreenScraper.Objects;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;
using VelneVex.Logging;
using VelneVex.Properties;
using VelneVex.Update;
using VelneVex.UI.WizardInterfaces;

namespace VelneVex
{
    /// <summary>
    /// Implements both reporting interfaces so that it can stand between the scraping service and
    /// the GUI. Each instance has its own state: configuration, API caller, system tables and error
    /// counters. The paths, sample sets and sample texts are static and shared by all instances.
    /// </summary>
    public sealed class Manager : IGlobalReporting, IGameReporting
    {
        // PATH
        private static readonly String _ApplicationPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

        /// <summary>
        /// Scraping service obtained once per Manager. StartScrapping and AbortScrapping both use
        /// this same instance, so an abort reaches the run that was started.
        /// </summary>
        private readonly IScraping _Scraper = JaltevanLibrary2.Service.ServiceInstance();

        /// <summary>
        /// Under Mono a different file name is used, so the two runtimes keep separate settings in
        /// the same folder. LoadConfiguration and SaveConfiguration both read and write this path.
        /// </summary>
        private static readonly String _ConfigurationPath = Path.Combine(_ApplicationPath, Helper.IsMono ? "jaltevan.config.mono.json" : "jaltevan.config.json");

        /// <summary>
        /// Six complete sample sets for previewing compositions without scraping.
        /// Configuration.SampleSet indexes this array, so it must stay within 0..5;
        /// GetSampleImageCount returns 6. The sets differ in which element types they provide: the
        /// first lacks SYSTEM_FRONT_PICTURE, the fourth lacks SYSTEM_BEZEL_43, and the last two
        /// lack BOX_SUPPORT, SUPPORT_TEXTURE, SYSTEM_FRONT_PICTURE, CONTROLLER and SYSTEM_BEZEL_43.
        /// GetSampleImage returns null for any of these. MARQUEE and MARQUEE_HD share one image
        /// within every set, and the flags, rating and front-end pictograms are the same images
        /// across all sets.
        /// </summary>
        private static readonly Dictionary<ImageComposition.ElementType, Image>[] _SampleSets = new[]
        {
            new Dictionary<ImageComposition.ElementType, Image>
            {
                { ImageComposition.ElementType.WALLPAPER, Samples.megadrivess },
                { ImageComposition.ElementType.TITLE_SCREENSHOT, Samples.megadrivesstitle },
                { ImageComposition.ElementType.WHEEL, Samples.megadrivewheel },
                { ImageComposition.ElementType.BOX_SUPPORT, Samples.megadrivesupport2D },
                { ImageComposition.ElementType.BOX_FULL, Samples.megadrivebox3D },
                { ImageComposition.ElementType.MIX_V1, Samples.megadrivemixrbv1 },
                { ImageComposition.ElementType.MIX_V2, Samples.megadrivemixrbv2 },
                { ImageComposition.ElementType.BOX_2D, Samples.megadrivebox2Dfront },
                { ImageComposition.ElementType.BOX_2D_BACK, Samples.megadrivebox2Dback },
                { ImageComposition.ElementType.BOX_2D_SIDE, Samples.megadrivebox2Dside },
                { ImageComposition.ElementType.BOX_TEXTURE, Samples.megadriveboxtexture },
                { ImageComposition.ElementType.SCREENRATING, Samples._classification },
                { ImageComposition.ElementType.FANART, Samples.megadrivefanart },
                { ImageComposition.ElementType.MARQUEE, Samples.megadrivescreenmarquee },
                { ImageComposition.ElementType.MARQUEE_HD, Samples.megadrivescreenmarquee },
                { ImageComposition.ElementType.MARQUEE_SMALL, Samples.megadrivescreenmarqueesmall },
                { ImageComposition.ElementType.STEAMGRID, Samples.megadrivesteamgrid },
                { ImageComposition.ElementType.SUPPORT_TEXTURE, Samples.megadrivesupporttexture },
                { ImageComposition.ElementType.WHEEL_CARBON, Samples.megadrivewheelcarbon },
                { ImageComposition.ElementType.WHEEL_STEEL, Samples.megadrivewheelsteel },
                { ImageComposition.ElementType.FLAG_EU, Samples._flageu },
                { ImageComposition.ElementType.FLAG_US, Samples._flagus },
                { ImageComposition.ElementType.SYSTEM_WHEEL, Samples.megadrivesystemwheel },
                { ImageComposition.ElementType.SYSTEM_WHEEL_CARBON, Samples.megadrivesystemwheelcarbon },
                { ImageComposition.ElementType.SYSTEM_WHEEL_STEEL, Samples.megadrivesystemwheelsteel },
                { ImageComposition.ElementType.SYSTEM_LOGO, Samples.megadrivesystemlogomonochrome },
                { ImageComposition.ElementType.SYSTEM_ICON, Samples.megadrivesystemicon },
                { ImageComposition.ElementType.SYSTEM_MINI_ICON, Samples.megadrivesystemminicon },
                { ImageComposition.ElementType.SYSTEM_PICTURE, Samples.megadrivesystemphoto },
                { ImageComposition.ElementType.CONTROLLER, Samples.megadrivesystemcontrollerphoto },
                { ImageComposition.ElementType.SCREEN_MARQUEE, Samples.megadrivesystemscreenmarquee },
                { ImageComposition.ElementType.SYSTEM_WALLPAPER, Samples.megadrivesystemwallpaper },
                { ImageComposition.ElementType.SYSTEM_BEZEL_43, Samples.megadrivesystembezel43 },
                { ImageComposition.ElementType.SYSTEM_BEZEL_169, Samples.megadrivesystembezel169 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER1, Samples.pictoliste1 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER2, Samples.pictoliste2 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER3, Samples.pictoliste3 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO1, Samples.pictomonochromelogo1 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO2, Samples.pictomonochromelogo2 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO3, Samples.pictomonochromelogo3 },
                { ImageComposition.ElementType.SYSTEM_LOGO_DEV_COLOR, Samples.acmepubcolor },
                { ImageComposition.ElementType.SYSTEM_LOGO_DEV_MONO, Samples.acmepubmono },
                { ImageComposition.ElementType.SYSTEM_LOGO_PUB_COLOR, Samples.acmedevcolor },
                { ImageComposition.ElementType.SYSTEM_LOGO_PUB_MONO, Samples.acmedevmono },
            },
            new Dictionary<ImageComposition.ElementType, Image>
            {
                { ImageComposition.ElementType.WALLPAPER, Samples.snesss },
                { ImageComposition.ElementType.TITLE_SCREENSHOT, Samples.snessstitle },
                { ImageComposition.ElementType.WHEEL, Samples.sneswheel },
                { ImageComposition.ElementType.BOX_SUPPORT, Samples.snessupport2D },
                { ImageComposition.ElementType.BOX_FULL, Samples.snesbox3D },
                { ImageComposition.ElementType.MIX_V1, Samples.snesmixrbv1 },
                { ImageComposition.ElementType.MIX_V2, Samples.snesmixrbv2 },
                { ImageComposition.ElementType.BOX_2D, Samples.snesbox2Dfront },
                { ImageComposition.ElementType.BOX_2D_BACK, Samples.snesbox2Dback },
                { ImageComposition.ElementType.BOX_2D_SIDE, Samples.snesbox2Dside },
                { ImageComposition.ElementType.BOX_TEXTURE, Samples.snesboxtexture },
                { ImageComposition.ElementType.SCREENRATING, Samples._classification },
                { ImageComposition.ElementType.FANART, Samples.snesfanart },
                { ImageComposition.ElementType.MARQUEE, Samples.snesscreenmarquee },
                { ImageComposition.ElementType.MARQUEE_HD, Samples.snesscreenmarquee },
                { ImageComposition.ElementType.MARQUEE_SMALL, Samples.snesscreenmarqueesmall },
                { ImageComposition.ElementType.STEAMGRID, Samples.snessteamgrid },
                { ImageComposition.ElementType.SUPPORT_TEXTURE, Samples.snessupporttexture },
                { ImageComposition.ElementType.WHEEL_CARBON, Samples.sneswheelcarbon },
                { ImageComposition.ElementType.WHEEL_STEEL, Samples.sneswheelsteel },
                { ImageComposition.ElementType.FLAG_EU, Samples._flageu },
                { ImageComposition.ElementType.FLAG_US, Samples._flagus },
                { ImageComposition.ElementType.SYSTEM_WHEEL, Samples.snessystemwheel },
                { ImageComposition.ElementType.SYSTEM_WHEEL_CARBON, Samples.snessystemwheelcarbon },
                { ImageComposition.ElementType.SYSTEM_WHEEL_STEEL, Samples.snessystemwheelsteel },
                { ImageComposition.ElementType.SYSTEM_LOGO, Samples.snessystemlogomonochrome },
                { ImageComposition.ElementType.SYSTEM_ICON, Samples.snessystemicon },
                { ImageComposition.ElementType.SYSTEM_MINI_ICON, Samples.snessystemminicon },
                { ImageComposition.ElementType.SYSTEM_PICTURE, Samples.snessystemphoto },
                { ImageComposition.ElementType.SYSTEM_FRONT_PICTURE, Samples.snessystempicture },
                { ImageComposition.ElementType.CONTROLLER, Samples.snessystemcontroller },
                { ImageComposition.ElementType.SCREEN_MARQUEE, Samples.snessystemscreenmarquee },
                { ImageComposition.ElementType.SYSTEM_WALLPAPER, Samples.snessystemwallpaper },
                { ImageComposition.ElementType.SYSTEM_BEZEL_43, Samples.snessystembezel43 },
                { ImageComposition.ElementType.SYSTEM_BEZEL_169, Samples.snessystembezel169 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER1, Samples.pictoliste1 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER2, Samples.pictoliste2 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER3, Samples.pictoliste3 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO1, Samples.pictomonochromelogo1 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO2, Samples.pictomonochromelogo2 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO3, Samples.pictomonochromelogo3 },
                { ImageComposition.ElementType.SYSTEM_LOGO_DEV_COLOR, Samples.acmepubcolor },
                { ImageComposition.ElementType.SYSTEM_LOGO_DEV_MONO, Samples.acmepubmono },
                { ImageComposition.ElementType.SYSTEM_LOGO_PUB_COLOR, Samples.acmedevcolor },
                { ImageComposition.ElementType.SYSTEM_LOGO_PUB_MONO, Samples.acmedevmono },
            },
            new Dictionary<ImageComposition.ElementType, Image>
            {
                { ImageComposition.ElementType.WALLPAPER, Samples.gbss },
                { ImageComposition.ElementType.TITLE_SCREENSHOT, Samples.gbsstitle },
                { ImageComposition.ElementType.WHEEL, Samples.gbwheel },
                { ImageComposition.ElementType.BOX_SUPPORT, Samples.gbsupport2D },
                { ImageComposition.ElementType.BOX_FULL, Samples.gbbox3D },
                { ImageComposition.ElementType.MIX_V1, Samples.gbmixrbv1 },
                { ImageComposition.ElementType.MIX_V2, Samples.gbmixrbv2 },
                { ImageComposition.ElementType.BOX_2D, Samples.gbbox2Dfront },
                { ImageComposition.ElementType.BOX_2D_BACK, Samples.gbbox2Dback },
                { ImageComposition.ElementType.BOX_2D_SIDE, Samples.gbbox2Dside },
                { ImageComposition.ElementType.BOX_TEXTURE, Samples.gbboxtexture },
                { ImageComposition.ElementType.SCREENRATING, Samples._classification },
                { ImageComposition.ElementType.FANART, Samples.gbfanart },
                { ImageComposition.ElementType.MARQUEE, Samples.gbscreenmarquee },
                { ImageComposition.ElementType.MARQUEE_HD, Samples.gbscreenmarquee },
                { ImageComposition.ElementType.MARQUEE_SMALL, Samples.gbscreenmarqueesmall },
                { ImageComposition.ElementType.STEAMGRID, Samples.gbsteamgrid },
                { ImageComposition.ElementType.SUPPORT_TEXTURE, Samples.gbsupporttexture },
                { ImageComposition.ElementType.WHEEL_CARBON, Samples.gbwheelcarbon },
                { ImageComposition.ElementType.WHEEL_STEEL, Samples.gbwheelsteel },
                { ImageComposition.ElementType.FLAG_EU, Samples._flageu },
                { ImageComposition.ElementType.FLAG_US, Samples._flagus },
                { ImageComposition.ElementType.SYSTEM_WHEEL, Samples.gbsystemwheel },
                { ImageComposition.ElementType.SYSTEM_WHEEL_CARBON, Samples.gbsystemwheelcarbon },
                { ImageComposition.ElementType.SYSTEM_WHEEL_STEEL, Samples.gbsystemwheelsteel },
                { ImageComposition.ElementType.SYSTEM_LOGO, Samples.gbsystemlogomonochrome },
                { ImageComposition.ElementType.SYSTEM_ICON, Samples.gbsystemicon },
                { ImageComposition.ElementType.SYSTEM_MINI_ICON, Samples.gbsystemminicon },
                { ImageComposition.ElementType.SYSTEM_PICTURE, Samples.gbsystemphoto },
                { ImageComposition.ElementType.SYSTEM_FRONT_PICTURE, Samples.gbsystempicture },
                { ImageComposition.ElementType.CONTROLLER, Samples.gbsystemcontroller },
                { ImageComposition.ElementType.SCREEN_MARQUEE, Samples.gbsystemscreenmarquee },
                { ImageComposition.ElementType.SYSTEM_WALLPAPER, Samples.gbsystemwallpaper },
                { ImageComposition.ElementType.SYSTEM_BEZEL_43, Samples.gbsystembezel43 },
                { ImageComposition.ElementType.SYSTEM_BEZEL_169, Samples.gbsystembezel169 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER1, Samples.pictoliste1 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER2, Samples.pictoliste2 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER3, Samples.pictoliste3 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO1, Samples.pictomonochromelogo1 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO2, Samples.pictomonochromelogo2 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO3, Samples.pictomonochromelogo3 },
                { ImageComposition.ElementType.SYSTEM_LOGO_DEV_COLOR, Samples.acmepubcolor },
                { ImageComposition.ElementType.SYSTEM_LOGO_DEV_MONO, Samples.acmepubmono },
                { ImageComposition.ElementType.SYSTEM_LOGO_PUB_COLOR, Samples.acmedevcolor },
                { ImageComposition.ElementType.SYSTEM_LOGO_PUB_MONO, Samples.acmedevmono },
            },
            new Dictionary<ImageComposition.ElementType, Image>
            {
                { ImageComposition.ElementType.WALLPAPER, Samples.dcss },
                { ImageComposition.ElementType.TITLE_SCREENSHOT, Samples.dcsstitle },
                { ImageComposition.ElementType.WHEEL, Samples.dcwheel },
                { ImageComposition.ElementType.BOX_SUPPORT, Samples.dcsupport2D },
                { ImageComposition.ElementType.BOX_FULL, Samples.dcbox3D },
                { ImageComposition.ElementType.MIX_V1, Samples.dcmixrbv1 },
                { ImageComposition.ElementType.MIX_V2, Samples.dcmixrbv2 },
                { ImageComposition.ElementType.BOX_2D, Samples.dcbox2Dfront },
                { ImageComposition.ElementType.BOX_2D_BACK, Samples.dcbox2Dback },
                { ImageComposition.ElementType.BOX_2D_SIDE, Samples.dcbox2Dside },
                { ImageComposition.ElementType.BOX_TEXTURE, Samples.dcboxtexture },
                { ImageComposition.ElementType.SCREENRATING, Samples._classification },
                { ImageComposition.ElementType.FANART, Samples.dcfanart },
                { ImageComposition.ElementType.MARQUEE, Samples.dcscreenmarquee },
                { ImageComposition.ElementType.MARQUEE_HD, Samples.dcscreenmarquee },
                { ImageComposition.ElementType.MARQUEE_SMALL, Samples.dcscreenmarqueesmall },
                { ImageComposition.ElementType.STEAMGRID, Samples.dcsteamgrid },
                { ImageComposition.ElementType.SUPPORT_TEXTURE, Samples.dcsupporttexture },
                { ImageComposition.ElementType.WHEEL_CARBON, Samples.dcwheelcarbon },
                { ImageComposition.ElementType.WHEEL_STEEL, Samples.dcwheelsteel },
                { ImageComposition.ElementType.FLAG_EU, Samples._flageu },
                { ImageComposition.ElementType.FLAG_US, Samples._flagus },
                { ImageComposition.ElementType.SYSTEM_WHEEL, Samples.dcsystemwheel },
                { ImageComposition.ElementType.SYSTEM_WHEEL_CARBON, Samples.dcsystemwheelcarbon },
                { ImageComposition.ElementType.SYSTEM_WHEEL_STEEL, Samples.dcsystemwheelsteel },
                { ImageComposition.ElementType.SYSTEM_LOGO, Samples.dcsystemlogomonochrome },
                { ImageComposition.ElementType.SYSTEM_ICON, Samples.dcsystemicon },
                { ImageComposition.ElementType.SYSTEM_MINI_ICON, Samples.dcsystemminicon },
                { ImageComposition.ElementType.SYSTEM_PICTURE, Samples.dcsystemphoto },
                { ImageComposition.ElementType.SYSTEM_FRONT_PICTURE, Samples.dcsystempicture },
                { ImageComposition.ElementType.CONTROLLER, Samples.dcsystemcontroller },
                { ImageComposition.ElementType.SCREEN_MARQUEE, Samples.dcsystemscreenmarquee },
                { ImageComposition.ElementType.SYSTEM_WALLPAPER, Samples.dcsystemwallpaper },
                { ImageComposition.ElementType.SYSTEM_BEZEL_169, Samples.dcsystembezel169 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER1, Samples.pictoliste1 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER2, Samples.pictoliste2 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER3, Samples.pictoliste3 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO1, Samples.pictomonochromelogo1 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO2, Samples.pictomonochromelogo2 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO3, Samples.pictomonochromelogo3 },
                { ImageComposition.ElementType.SYSTEM_LOGO_DEV_COLOR, Samples.acmepubcolor },
                { ImageComposition.ElementType.SYSTEM_LOGO_DEV_MONO, Samples.acmepubmono },
                { ImageComposition.ElementType.SYSTEM_LOGO_PUB_COLOR, Samples.acmedevcolor },
                { ImageComposition.ElementType.SYSTEM_LOGO_PUB_MONO, Samples.acmedevmono },
            },
            new Dictionary<ImageComposition.ElementType, Image>
            {
                { ImageComposition.ElementType.WALLPAPER, Samples.arcadehss },
                { ImageComposition.ElementType.TITLE_SCREENSHOT, Samples.arcadehsstitle },
                { ImageComposition.ElementType.WHEEL, Samples.arcadehwheel },
                { ImageComposition.ElementType.BOX_FULL, Samples.arcadehbox3D },
                { ImageComposition.ElementType.MIX_V1, Samples.arcadehmixrbv1 },
                { ImageComposition.ElementType.MIX_V2, Samples.arcadehmixrbv2 },
                { ImageComposition.ElementType.BOX_2D, Samples.arcadehbox2Dfront },
                { ImageComposition.ElementType.BOX_2D_BACK, Samples.arcadehbox2Dback },
                { ImageComposition.ElementType.BOX_2D_SIDE, Samples.arcadehbox2Dside },
                { ImageComposition.ElementType.BOX_TEXTURE, Samples.arcadehboxtexture },
                { ImageComposition.ElementType.SCREENRATING, Samples._classification },
                { ImageComposition.ElementType.FANART, Samples.arcadehfanart },
                { ImageComposition.ElementType.MARQUEE, Samples.arcadehscreenmarquee },
                { ImageComposition.ElementType.MARQUEE_HD, Samples.arcadehscreenmarquee },
                { ImageComposition.ElementType.MARQUEE_SMALL, Samples.arcadehscreenmarqueesmall },
                { ImageComposition.ElementType.STEAMGRID, Samples.arcadehsteamgrid },
                { ImageComposition.ElementType.WHEEL_CARBON, Samples.arcadehwheelcarbon },
                { ImageComposition.ElementType.WHEEL_STEEL, Samples.arcadehwheelsteel },
                { ImageComposition.ElementType.FLAG_EU, Samples._flageu },
                { ImageComposition.ElementType.FLAG_US, Samples._flagus },
                { ImageComposition.ElementType.SYSTEM_WHEEL, Samples.mamesystemwheel },
                { ImageComposition.ElementType.SYSTEM_WHEEL_CARBON, Samples.mamesystemwheelcarbon },
                { ImageComposition.ElementType.SYSTEM_WHEEL_STEEL, Samples.mamesystemwheelsteel },
                { ImageComposition.ElementType.SYSTEM_LOGO, Samples.mamesystemlogomonochrome },
                { ImageComposition.ElementType.SYSTEM_ICON, Samples.mamesystemicon },
                { ImageComposition.ElementType.SYSTEM_MINI_ICON, Samples.mamesystemminicon },
                { ImageComposition.ElementType.SYSTEM_PICTURE, Samples.mamesystemphoto },
                { ImageComposition.ElementType.SCREEN_MARQUEE, Samples.mamesystemscreenmarquee },
                { ImageComposition.ElementType.SYSTEM_WALLPAPER, Samples.mamesystemwallpaper },
                { ImageComposition.ElementType.SYSTEM_BEZEL_169, Samples.mamesystembezel169 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER1, Samples.pictoliste1 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER2, Samples.pictoliste2 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER3, Samples.pictoliste3 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO1, Samples.pictomonochromelogo1 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO2, Samples.pictomonochromelogo2 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO3, Samples.pictomonochromelogo3 },
                { ImageComposition.ElementType.SYSTEM_LOGO_DEV_COLOR, Samples.acmepubcolor },
                { ImageComposition.ElementType.SYSTEM_LOGO_DEV_MONO, Samples.acmepubmono },
                { ImageComposition.ElementType.SYSTEM_LOGO_PUB_COLOR, Samples.acmedevcolor },
                { ImageComposition.ElementType.SYSTEM_LOGO_PUB_MONO, Samples.acmedevmono },
            },
            new Dictionary<ImageComposition.ElementType, Image>
            {
                { ImageComposition.ElementType.WALLPAPER, Samples.arcadevss },
                { ImageComposition.ElementType.TITLE_SCREENSHOT, Samples.arcadevsstitle },
                { ImageComposition.ElementType.WHEEL, Samples.arcadevwheel },
                { ImageComposition.ElementType.BOX_FULL, Samples.arcadevbox3D },
                { ImageComposition.ElementType.MIX_V1, Samples.arcadevmixrbv1 },
                { ImageComposition.ElementType.MIX_V2, Samples.arcadevmixrbv2 },
                { ImageComposition.ElementType.BOX_2D, Samples.arcadevbox2Dfront },
                { ImageComposition.ElementType.BOX_2D_BACK, Samples.arcadevbox2Dback },
                { ImageComposition.ElementType.BOX_2D_SIDE, Samples.arcadevbox2Dside },
                { ImageComposition.ElementType.BOX_TEXTURE, Samples.arcadevboxtexture },
                { ImageComposition.ElementType.SCREENRATING, Samples._classification },
                { ImageComposition.ElementType.FANART, Samples.arcadevfanart },
                { ImageComposition.ElementType.MARQUEE, Samples.arcadevscreenmarquee },
                { ImageComposition.ElementType.MARQUEE_HD, Samples.arcadevscreenmarquee },
                { ImageComposition.ElementType.MARQUEE_SMALL, Samples.arcadevscreenmarqueesmall },
                { ImageComposition.ElementType.STEAMGRID, Samples.arcadevsteamgrid },
                { ImageComposition.ElementType.WHEEL_CARBON, Samples.arcadevwheelcarbon },
                { ImageComposition.ElementType.WHEEL_STEEL, Samples.arcadevwheelsteel },
                { ImageComposition.ElementType.FLAG_EU, Samples._flageu },
                { ImageComposition.ElementType.FLAG_US, Samples._flagus },
                { ImageComposition.ElementType.SYSTEM_WHEEL, Samples.mamesystemwheel },
                { ImageComposition.ElementType.SYSTEM_WHEEL_CARBON, Samples.mamesystemwheelcarbon },
                { ImageComposition.ElementType.SYSTEM_WHEEL_STEEL, Samples.mamesystemwheelsteel },
                { ImageComposition.ElementType.SYSTEM_LOGO, Samples.mamesystemlogomonochrome },
                { ImageComposition.ElementType.SYSTEM_ICON, Samples.mamesystemicon },
                { ImageComposition.ElementType.SYSTEM_MINI_ICON, Samples.mamesystemminicon },
                { ImageComposition.ElementType.SYSTEM_PICTURE, Samples.mamesystemphoto },
                { ImageComposition.ElementType.SCREEN_MARQUEE, Samples.mamesystemscreenmarquee },
                { ImageComposition.ElementType.SYSTEM_WALLPAPER, Samples.mamesystemwallpaper },
                { ImageComposition.ElementType.SYSTEM_BEZEL_169, Samples.mamesystembezel169 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER1, Samples.pictoliste1 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER2, Samples.pictoliste2 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_WALLPAPER3, Samples.pictoliste3 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO1, Samples.pictomonochromelogo1 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO2, Samples.pictomonochromelogo2 },
                { ImageComposition.ElementType.SYSTEM_FRONTEND_LOGO3, Samples.pictomonochromelogo3 },
                { ImageComposition.ElementType.SYSTEM_LOGO_DEV_COLOR, Samples.acmepubcolor },
                { ImageComposition.ElementType.SYSTEM_LOGO_DEV_MONO, Samples.acmepubmono },
                { ImageComposition.ElementType.SYSTEM_LOGO_PUB_COLOR, Samples.acmedevcolor },
                { ImageComposition.ElementType.SYSTEM_LOGO_PUB_MONO, Samples.acmedevmono },
            }
        };

        /// <summary>
        /// Placeholder text values passed to ImageComposer.BuildMix together with the sample
        /// images, so text elements in a mix preview get a value. Keys are lower-case field names.
        /// Any field not listed here is simply absent from the dictionary that is passed in.
        /// </summary>
        private static readonly Dictionary<string, string> _SampleTexts = new Dictionary<string, string>
            {
                { "name", "GAME NAME" },
                { "publisher", "Publisher Ltd." },
                { "developer", "Developer Studio" },
                { "description", "This is a very short sample game description. In that game, you just have to play and have fun!" },
                { "genre", "Action" },
                { "players", "1-2" },
                { "minplayers", "1" },
                { "maxplayers", "2" },
                { "region", "EU" },
                { "releasedate", "1987-05-13" }
            };

        /// <summary>
        /// Per-system artwork keyed by system id, filled only by DownloadResources or
        /// Old_DownloadResources. Neither method clears these tables, so images from an earlier
        /// download stay in place and are not fetched again. Until a download has run the tables
        /// are empty, and the Get* image methods return null or the bundled fallback.
        /// </summary>
        private readonly Dictionary<Int32, Image> _SystemIcon = new Dictionary<Int32, Image>();
        private readonly Dictionary<Int32, Image> _SystemWheel = new Dictionary<Int32, Image>();
        private readonly Dictionary<Int32, Image> _SystemWheelSteel = new Dictionary<Int32, Image>();
        private readonly Dictionary<Int32, Image> _SystemLogo = new Dictionary<Int32, Image>();
        private readonly Dictionary<Int32, Image> _SystemPhoto = new Dictionary<Int32, Image>();
        /// <summary>
        /// Display name, type and category per system id. Unlike the image tables, these are
        /// cleared at the start of every resource download and rebuilt from the API response.
        /// GetSortedSystemByName and GetOrderedSystemId enumerate _SystemName, so they return
        /// nothing until a download has returned systems.
        /// </summary>
        private readonly Dictionary<Int32, String> _SystemName = new Dictionary<Int32, String>();
        private readonly Dictionary<Int32, String> _SystemType = new Dictionary<Int32, String>();
        private readonly Dictionary<Int32, String> _SystemCategory = new Dictionary<Int32, String>();

        /// <summary>
        /// Maps two-letter country codes to two-letter continent codes such as EU, AS, NA or OC.
        /// Keys and values are separate code spaces; for example the key NA maps to AF, while NA is
        /// also the value for other keys. The dictionary uses the default case-sensitive comparer,
        /// so a lower-case or unlisted code finds no entry.
        /// </summary>
        private readonly Dictionary<string, string> CountryToContinent = new Dictionary<string, string>()
            {
                { "AD", "EU" },
                { "AE", "AS" },
                { "AF", "AS" },
                { "AG", "NA" },
                { "AI", "NA" },
                { "AL", "EU" },
                { "AM", "AS" },
                { "AN", "NA" },
                { "AO", "AF" },
                { "AQ", "AN" },
                { "AR", "SA" },
                { "AS", "OC" },
                { "AT", "EU" },
                { "AU", "OC" },
                { "AW", "NA" },
                { "AX", "EU" },
                { "AZ", "AS" },
                { "BA", "EU" },
                { "BB", "NA" },
                { "BD", "AS" },
                { "BE", "EU" },
                { "BF", "AF" },
                { "BG", "EU" },
                { "BH", "AS" },
                { "BI", "AF" },
                { "BJ", "AF" },
                { "BL", "NA" },
                { "BM", "NA" },
                { "BN", "AS" },
                { "BO", "SA" },
                { "BQ", "NA" },
                { "BR", "SA" },
                { "BS", "NA" },
                { "BT", "AS" },
                { "BV", "AN" },
                { "BW", "AF" },
                { "BY", "EU" },
                { "BZ", "NA" },
                { "CA", "NA" },
                { "CC", "AS" },
                { "CD", "AF" },
                { "CF", "AF" },
                { "CG", "AF" },
                { "CH", "EU" },
                { "CI", "AF" },
                { "CK", "OC" },
                { "CL", "SA" },
                { "CM", "AF" },
                { "CN", "AS" },
                { "CO", "SA" },
                { "CR", "NA" },
                { "CS", "EU" },
                { "CU", "NA" },
                { "CV", "AF" },
                { "CW", "NA" },
                { "CX", "OC" },
                { "CY", "EU" },
                { "CZ", "EU" },
                { "DE", "EU" },
                { "DJ", "AF" },
                { "DK", "EU" },
                { "DM", "NA" },
                { "DO", "NA" },
                { "DZ", "AF" },
                { "EC", "SA" },
                { "EE", "EU" },
                { "EG", "AF" },
                { "EH", "AF" },
                { "ER", "AF" },
                { "ES", "EU" },
                { "ET", "AF" },
                { "FI", "EU" },
                { "FJ", "OC" },
                { "FK", "SA" },
                { "FM", "OC" },
                { "FO", "EU" },
                { "FR", "EU" },
                { "GA", "AF" },
                { "GB", "EU" },
                { "GD", "NA" },
                { "GE", "AS" },
                { "GF", "SA" },
                { "GG", "EU" },
                { "GH", "AF" },
                { "GI", "EU" },
                { "GL", "NA" },
                { "GM", "AF" },
                { "GN", "AF" },
                { "GP", "NA" },
                { "GQ", "AF" },
                { "GR", "EU" },
                { "GS", "AN" },
                { "GT", "NA" },
                { "GU", "OC" },
                { "GW", "AF" },
                { "GY", "SA" },
                { "HK", "AS" },
                { "HM", "AN" },
                { "HN", "NA" },
                { "HR", "EU" },
                { "HT", "NA" },
                { "HU", "EU" },
                { "ID", "AS" },
                { "IE", "EU" },
                { "IL", "AS" },
                { "IM", "EU" },
                { "IN", "AS" },
                { "IO", "AS" },
                { "IQ", "AS" },
                { "IR", "AS" },
                { "IS", "EU" },
                { "IT", "EU" },
                { "JE", "EU" },
                { "JM", "NA" },
                { "JO", "AS" },
                { "JP", "AS" },
                { "KE", "AF" },
                { "KG", "AS" },
                { "KH", "AS" },
                { "KI", "OC" },
                { "KM", "AF" },
                { "KN", "NA" },
                { "KP", "AS" },
                { "KR", "AS" },
                { "KW", "AS" },
                { "KY", "NA" },
                { "KZ", "AS" },
                { "LA", "AS" },
                { "LB", "AS" },
                { "LC", "NA" },
                { "LI", "EU" },
                { "LK", "AS" },
                { "LR", "AF" },
                { "LS", "AF" },
                { "LT", "EU" },
                { "LU", "EU" },
                { "LV", "EU" },
                { "LY", "AF" },
                { "MA", "AF" },
                { "MC", "EU" },
                { "MD", "EU" },
                { "ME", "EU" },
                { "MF", "NA" },
                { "MG", "AF" },
                { "MH", "OC" },
                { "MK", "EU" },
                { "ML", "AF" },
                { "MM", "AS" },
                { "MN", "AS" },
                { "MO", "AS" },
                { "MP", "OC" },
                { "MQ", "NA" },
                { "MR", "AF" },
                { "MS", "NA" },
                { "MT", "EU" },
                { "MU", "AF" },
                { "MV", "AS" },
                { "MW", "AF" },
                { "MX", "NA" },
                { "MY", "AS" },
                { "MZ", "AF" },
                { "NA", "AF" },
                { "NC", "OC" },
                { "NE", "AF" },
                { "NF", "OC" },
                { "NG", "AF" },
                { "NI", "NA" },
                { "NL", "EU" },
                { "NO", "EU" },
                { "NP", "AS" },
                { "NR", "OC" },
                { "NU", "OC" },
                { "NZ", "OC" },
                { "OM", "AS" },
                { "PA", "NA" },
                { "PE", "SA" },
                { "PF", "OC" },
                { "PG", "OC" },
                { "PH", "AS" },
                { "PK", "AS" },
                { "PL", "EU" },
                { "PM", "NA" },
                { "PN", "OC" },
                { "PR", "NA" },
                { "PS", "AS" },
                { "PT", "EU" },
                { "PW", "OC" },
                { "PY", "SA" },
                { "QA", "AS" },
                { "RE", "AF" },
                { "RO", "EU" },
                { "RS", "EU" },
                { "RU", "EU" },
                { "RW", "AF" },
                { "SA", "AS" },
                { "SB", "OC" },
                { "SC", "AF" },
                { "SD", "AF" },
                { "SE", "EU" },
                { "SG", "AS" },
                { "SH", "AF" },
                { "SI", "EU" },
                { "SJ", "EU" },
                { "SK", "EU" },
                { "SL", "AF" },
                { "SM", "EU" },
                { "SN", "AF" },
                { "SO", "AF" },
                { "SR", "SA" },
                { "SS", "AF" },
                { "ST", "AF" },
                { "SV", "NA" },
                { "SX", "NA" },
                { "SY", "AS" },
                { "SZ", "AF" },
                { "TC", "NA" },
                { "TD", "AF" },
                { "TF", "AN" },
                { "TG", "AF" },
                { "TH", "AS" },
                { "TJ", "AS" },
                { "TK", "OC" },
                { "TL", "OC" },
                { "TM", "AS" },
                { "TN", "AF" },
                { "TO", "OC" },
                { "TR", "AS" },
                { "TT", "NA" },
                { "TV", "OC" },
                { "TW", "AS" },
                { "TZ", "AF" },
                { "UA", "EU" },
                { "UG", "AF" },
                { "UM", "OC" },
                { "US", "NA" },
                { "UY", "SA" },
                { "UZ", "AS" },
                { "VA", "EU" },
                { "VC", "NA" },
                { "VE", "SA" },
                { "VG", "NA" },
                { "VI", "NA" },
                { "VN", "AS" },
                { "VU", "OC" },
                { "WF", "OC" },
                { "WS", "OC" },
                { "XK", "EU" },
                { "YE", "AS" },
                { "YT", "AF" },
                { "ZA", "AF" },
                { "ZM", "AF" },
                { "ZW", "AF" }
            };

        /// <summary>
        /// Current settings. LoadConfiguration and ClearConfiguration replace the whole object, so
        /// a reference taken before those calls keeps pointing at the old instance.
        /// </summary>
        public Configuration Configuration { get; private set; }
        public Object Task { get; internal set; }

        /// <summary>
        /// Disk cache handed to every ScreenScraperApi this class builds, including the callers
        /// rebuilt in CheckAccount and GetCurrentRequests. CleanCache deletes files under its root
        /// folder directly.
        /// </summary>
        private readonly IFileCache _Cache;
        private readonly IJaltevanLogger _Logger;
        /// <summary>
        /// Not readonly because CheckAccount and GetCurrentRequests replace it with a caller bound
        /// to another account. Every later download, including those in DownloadResources, uses the
        /// account set most recently.
        /// </summary>
        private IScreenScraperApi _Caller;

        /// <summary>
        /// Order matters here. The logger is needed by the cache, and LoadConfiguration must run
        /// before the API caller is built because the caller takes the loaded ScreenScraperAccount.
        /// If loading fails, the default Configuration assigned just before is kept. ErrorStatus is
        /// created so that NotifyError has a table before any run starts, and the manager passes
        /// itself to the caller as its reporter.
        /// </summary>
        public Manager()
        {
            _Logger = new Logger( false, false );
            _Cache = new FileCache(0, _Logger, 240);
            this.Configuration = new Configuration();
            _NewConfigurationRequested = false;
            this.LoadConfiguration();
            _Caller = new ScreenScraperApi( _Logger, _Cache, this.Configuration.ScreenScraperAccount, 3, this );
            this.ErrorStatus = new Dictionary<int, Tuple<DateTime, int>>();
        }

        /// <summary>
        /// Builds a name-to-id map ordered by display name with the default string comparer.
        /// Display names must be unique, because SortedDictionary.Add throws ArgumentException when
        /// two system ids share a name. The map is empty before DownloadResources has filled
        /// _SystemName.
        /// </summary>
        public SortedDictionary<string, int> GetSortedSystemByName()
        {
            var sortedList = new SortedDictionary<string, int>();
            foreach ( var system in _SystemName.Keys )
                sortedList.Add( _SystemName[system], system );

            return sortedList;
        }

        /// <summary>
        /// Returns the downloaded icon for the id, or null. Unlike the Best* getters it has no
        /// special case for id 0.
        /// </summary>
        public Image GetIcon( int systemid )
        {
            if ( _SystemIcon.ContainsKey( systemid ) )
                return _SystemIcon[ systemid ];
            return null;
        }

        /// <summary>
        /// Returns the downloaded monochrome logo for the id, or null. It is the last fallback of
        /// GetBestWheel and GetBestSteelWheel, and it is also passed to the detection reporters.
        /// </summary>
        public Image GetLogo( int systemid )
        {
            if ( _SystemLogo.ContainsKey( systemid ) )
                return _SystemLogo[ systemid ];
            return null;
        }

        /// <summary>
        /// Fallback chain for a picture of a system. Id 0 (all systems) gets a bundled resource
        /// image. Any other id tries the photo, then the steel wheel, then the plain wheel, then
        /// returns null. For example, a system whose photo failed to download but whose steel wheel
        /// succeeded gets the steel wheel.
        /// </summary>
        public Image GetBestPhoto( int systemid )
        {
            if ( systemid == 0 )
                return VelneVex.Properties.Resources.allsystems;

            if ( _SystemPhoto.ContainsKey( systemid ) )
                return _SystemPhoto[ systemid ];

            if ( _SystemWheelSteel.ContainsKey( systemid ) )
                return _SystemWheelSteel[ systemid ];

            if ( _SystemWheel.ContainsKey( systemid ) )
                return _SystemWheel[ systemid ];

            return null;
        }

        /// <summary>
        /// Prefers the wheel image and falls back to the logo, then to null. Id 0 returns the
        /// bundled all-systems image.
        /// </summary>
        public Image GetBestWheel( int systemid )
        {
            if ( systemid == 0 )
                return VelneVex.Properties.Resources.allsystems;

            if ( _SystemWheel.ContainsKey( systemid ) )
                return _SystemWheel[ systemid ];

            if ( _SystemLogo.ContainsKey( systemid ) )
                return _SystemLogo[ systemid ];

            return null;
        }

        /// <summary>
        /// Same chain as GetBestWheel with the steel wheel tried first: steel wheel, wheel, logo,
        /// then null.
        /// </summary>
        public Image GetBestSteelWheel( int systemid )
        {
            if ( systemid == 0 )
                return VelneVex.Properties.Resources.allsystems;

            if ( _SystemWheelSteel.ContainsKey( systemid ) )
                return _SystemWheelSteel[ systemid ];

            if ( _SystemWheel.ContainsKey( systemid ) )
                return _SystemWheel[ systemid ];

            if ( _SystemLogo.ContainsKey( systemid ) )
                return _SystemLogo[ systemid ];

            return null;
        }

        /// <summary>
        /// Id 0 gives the localized all-systems label followed by the number of configured systems;
        /// with 12 entries in Configuration.Systems it reads label (12). Ids absent from
        /// _SystemName, which is every id before a download, give Unknown followed by the id.
        /// </summary>
        public string GetSystemName( int systemid )
        {
            if ( systemid == 0 )
                return $"{VelneVex.Properties.Resources.Manager_GetSystemName_ALLSYSTEMS} ({this.Configuration.Systems.Count})";

            if ( _SystemName.ContainsKey( systemid ) )
                return _SystemName[ systemid ];

            return $"Unknown {systemid}";
        }

        /// <summary>
        /// Returns the type text downloaded from the API, a localized all-types label for id 0, or
        /// Unknown plus the id.
        /// </summary>
        public string GetSystemType( int systemid )
        {
            if ( systemid == 0 )
                return VelneVex.Properties.Resources.Manager_GetSystemType_ALLTYPES;

            if ( _SystemType.ContainsKey( systemid ) )
                return _SystemType[ systemid ];

            return $"Unknown {systemid}";
        }

        /// <summary>
        /// Id 0 has no parent. Every other id is resolved by ConfigurationHelper, which
        /// DownloadResources initializes with the downloaded system list.
        /// </summary>
        public int GetSystemParent( int systemid )
        {
            if ( systemid == 0 )
                return 0;

            return ConfigurationHelper.GetParent( systemid );
        }

        /// <summary>
        /// A stored null category becomes the localized uncategorized label, while an id that was
        /// never stored becomes Unknown plus the id. DownloadResources stores the system type here,
        /// so category and type carry the same text for each downloaded system.
        /// </summary>
        public string GetSystemCategory( int systemid )
        {
            if ( systemid == 0 )
                return VelneVex.Properties.Resources.Manager_GetSystemCategory_ALLCATEGORIES;

            if ( _SystemCategory.ContainsKey( systemid ) )
                return _SystemCategory[ systemid ] ?? VelneVex.Properties.Resources.Manager_GetSystemCategory_Uncategorized;

            return $"Unknown {systemid}";
        }

        /// <summary>
        /// Linear search of the configured systems by UniqueId. An id that matches nothing returns
        /// the shared AllSystems entry instead of null.
        /// </summary>
        public RetroSystem GetSystem( Guid uniqueid )
        {
            foreach ( var system in this.Configuration.Systems )
                if ( system.UniqueId == uniqueid )
                    return system;
            return this.Configuration.AllSystems;
        }

        /// <summary>
        /// Deletes cached files for one system's subfolder, or for the whole cache when systemid is
        /// 0, and reports progress from 0 to 100 through update. When both flags are false it
        /// returns before touching the disk or reporting anything.
        /// </summary>
        public void CleanCache( IUpdateProgress update, bool cleaninfo, bool cleanmedia, int systemid )
        {
            if ( !cleaninfo && !cleanmedia )
                return;

            // Pattern choice: info plus media gives * followed by **, which matches every file.
            // Info alone matches files starting with the JSON prefix, and media alone matches
            // files starting with the media prefix. The trailing ** acts as a wildcard after the
            // prefix.
            var pattern = ( cleaninfo ? ( ( cleanmedia )? "*" : _Caller.GetJsonFilePrefix() ) : _Caller.GetMediaFilePrefix() ) + "**";

            // Id 0 cleans from the cache root; any other id cleans only the subfolder named after
            // it, for example root/12. The enumeration below uses SearchOption.AllDirectories, so
            // nested folders are included either way.
            var folder = new DirectoryInfo( systemid == 0 ? _Cache.GetRootFolder() : Path.Combine( _Cache.GetRootFolder(), systemid.ToString() ) );
            var files = Array.Empty<FileInfo>();
            // An enumeration failure, such as a system subfolder that does not exist, is logged
            // and leaves files empty. The method then only reports 0 and returns.
            try
            {
                files = folder.EnumerateFiles( pattern, SearchOption.AllDirectories ).AsParallel().ToArray();
            }
            catch ( Exception ex )
            {
                _Logger.Warning( "Error cleaning files {0}", pattern );
                _Logger.Exception( ex );
            }

            var last_progress = 0;
            var errors = 0;
            var total_work = files.Length;
            update.NotifyProgression( 0 );

            // Deletes from the last file down. A file that cannot be deleted only raises the error
            // count, so one locked file does not stop the remaining deletions.
            for ( var i = files.Length; --i >= 0; )
            {
                try
                {
                    File.Delete( files[ i ].FullName );
                }
                catch
                {
                    errors++;
                }
                // Progress counts the files handled so far: with 4 files, i = 3, 2, 1, 0 gives 25,
                // 50, 75 and 100. total_work cannot be zero here, because the loop body runs only
                // when files is non-empty. Only changed percentages are reported, so many files
                // sharing one percent produce a single update.
                var percent = ( total_work - i ) * 100 / total_work;
                if ( percent != last_progress )
                {
                    update.NotifyProgression( percent );
                    last_progress = percent;
                }
            }

            // Deletion failures are logged once as a total, not per file.
            if ( errors != 0 )
            {
                _Logger.Error( "Error removing {0} file(s)", errors );
            }

            return;
        }

        public bool IsConfigured()
        {
            return this.Configuration.IsConfigured;
        }

        /// <summary>
        /// Read-and-clear flag: it returns true once after RequestNewConfiguration, then false
        /// until a new configuration is requested again.
        /// </summary>
        public bool IsNewConfigurationRequested()
        {
            var requested = _NewConfigurationRequested;
            _NewConfigurationRequested = false;
            return requested;
        }

        public void RequestNewConfiguration()
        {
            _NewConfigurationRequested = true;
        }

        /// <summary>
        /// Resets the settings to defaults in memory only. The file on disk changes only when
        /// SaveConfiguration runs.
        /// </summary>
        public void ClearConfiguration()
        {
            this.Configuration = new Configuration();
        }

        /// <summary>
        /// Reads and deserializes the JSON file, then sorts the systems. Any exception, such as a
        /// missing file on first start or malformed JSON, is logged and not rethrown. If reading or
        /// parsing throws, the Configuration set before the call stays in place.
        /// </summary>
        private void LoadConfiguration()
        {
            try
            {
                var data = File.ReadAllText( _ConfigurationPath );
                this.Configuration = JsonSerializer.Deserialize<Configuration>( data );
                this.Configuration.SortSystems();
            }
            catch ( Exception ex )
            {
                _Logger.Exception( ex );
            }

            return;
        }

        /// <summary>
        /// Writes the whole configuration over the existing file. Output is indented only while a
        /// debugger is attached and compact otherwise. Serialization and write exceptions are
        /// logged and not rethrown, so callers are not told of the failure.
        /// </summary>
        public void SaveConfiguration()
        {
            try
            {
                var opt = new JsonSerializerOptions()
                {
                    WriteIndented = System.Diagnostics.Debugger.IsAttached
                };

                var data = JsonSerializer.Serialize( this.Configuration, opt );
                File.WriteAllText( _ConfigurationPath, data );
            }
            catch ( Exception ex )
            {
                _Logger.Exception( ex );
            }
            return;
        }

        /// <summary>
        /// Same ordering as GetSortedSystemByName, returning only the ids. The same unique-name
        /// requirement applies, because Add throws on a repeated name.
        /// </summary>
        public Int32[] GetOrderedSystemId()
        {
            var sortedList = new SortedDictionary<string, int>();
            foreach ( var system in _SystemName.Keys )
                sortedList.Add( _SystemName[ system ], system );

            return sortedList.Values.ToArray();
        }

        /// <summary>
        /// Picks a ROM folder name for a new system. It tries the front end's candidate names
        /// first, then the Generic_ROMS candidates. It returns the first name that is not the last
        /// path segment of any configured system's GamesAndRoms path.
        /// </summary>
        private string GetNextUnusedFolder( FrontEndType frontend, ConfigurationHelper.SystemSplit systems )
        {
            var folders = ConfigurationHelper.GetFolderNames( frontend, systems );
            foreach ( var folder in folders )
            {
                var used = false;
                foreach ( var system in this.Configuration.Systems )
                {
                    // Only the final folder name is compared, with ordinal case-sensitive
                    // equality, so /a/roms1 and /b/roms1 count as the same folder.
                    if ( Path.GetFileName( system.GamesAndRoms.Path ) == folder )
                    {
                        used = true;
                        break;
                    }
                }
                if ( !used )
                    return folder;
            }

            // Second pass over the generic names, used when every front-end name is already taken.
            folders = ConfigurationHelper.GetFolderNames( FrontEndType.Generic_ROMS, systems );
            foreach ( var folder in folders )
            {
                var used = false;
                foreach ( var system in this.Configuration.Systems )
                {
                    if ( Path.GetFileName( system.GamesAndRoms.Path ) == folder )
                    {
                        used = true;
                        break;
                    }
                }
                if ( !used )
                    return folder;
            }

            // Generate any folder
            if ( folders.Length == 0 )
                return "System" + systems.Primary;

            // When every generic name is already taken, the first generic name is returned even
            // though a configured system already uses it. Only an empty generic list produces the
            // System-plus-id name, for example System12.
            return folders[ 0 ];
        }

        /// <summary>
        /// Wraps the single id in a SystemSplit and delegates to the overload below.
        /// </summary>
        public RetroSystemOverride CreateNewSystem( int systemid, string path = null )
        {
            return CreateNewSystem( new ConfigurationHelper.SystemSplit( systemid ), path );
        }

        /// <summary>
        /// With no path, an unused folder name is chosen and placed under the AllSystems ROM root.
        /// The new override gets a fresh Guid, which GetSystem and NotifyWorkingOnSystem use to
        /// identify it, and ResetSystem then fills in its settings. It is not added to
        /// Configuration.Systems here, so callers must add it themselves, as the auto-detect
        /// methods do.
        /// </summary>
        public RetroSystemOverride CreateNewSystem( ConfigurationHelper.SystemSplit systems, string path = null )
        {
            if ( path == null )
            {
                path = GetNextUnusedFolder( this.Configuration.FrontEnd.Type, systems );
                path = Path.Combine( this.Configuration.AllSystems.GamesAndRoms.Path, path );
            }

            var s = new RetroSystemOverride( this.Configuration.AllSystems )
            {
                UniqueId = Guid.NewGuid()
            };

            ResetSystem( s, systems, path );

            return s;
        }

        /// <summary>
        /// Rewrites a system's ids, ROM folder, metadata and matching settings. Each section is
        /// built from its AllSystems counterpart plus the front end and system defaults. The arcade
        /// and ISO tests use only the primary id.
        /// </summary>
        public void ResetSystem( RetroSystemOverride targetsystem, ConfigurationHelper.SystemSplit systems, string path )
        {
            var isArcade = ConfigurationHelper.IsArcade( systems.Primary );
            var isIso = ConfigurationHelper.IsIso( systems.Primary );

            // packed is returned by the extension lookup and decides below whether the extension
            // list counts as overridden.
            var extensions = ConfigurationHelper.GetFileExtensions( this.Configuration.FrontEnd.Type, systems, out var packed );

            targetsystem.SystemId = systems.Primary;
            targetsystem.SecondarySystemIds = systems.Secondaries;
            targetsystem.GamesAndRoms = new GamesAndRoms( this.Configuration.AllSystems.GamesAndRoms )
            {
                Path = path,
                Platform = ConfigurationHelper.GetFolderName( this.Configuration.FrontEnd.Type, systems.Primary ),
                FileExtensions = extensions
            };
            // Arcade systems get the original-name decoration; every other system gets no
            // decoration flags (0).
            targetsystem.MetaData = new MetaData( this.Configuration.AllSystems.MetaData )
            {
                NameDecorations = ( isArcade ? MetaData.Decorations.ORIGINAL_NAME : 0 )
            };
            // Arcade and ISO-based systems are matched by folder name; others get matching method
            // 0.
            targetsystem.Miscellaneous = new Miscellaneous( this.Configuration.AllSystems.Miscellaneous )
            {
                Method = ( isArcade || isIso ) ? Miscellaneous.DatabaseMatchingMethod.BY_FOLDER_NAME : 0
            };

            // Records which settings this system overrides. An arcade system with packed true gets
            // MATCHING_METHOD | DECORATION. A non-arcade, non-ISO system with packed false gets
            // only EXTENSIONS. An ISO system gets DECORATION flagged even though its decoration
            // value stays 0.
            targetsystem.Overriden = ( packed ? 0 : RetroSystemOverride.Overrides.EXTENSIONS ) | ( ( isArcade || isIso ) ? RetroSystemOverride.Overrides.MATCHING_METHOD | RetroSystemOverride.Overrides.DECORATION : 0 );
        }

        /// <summary>
        /// Scans top-level subfolders only and recognizes them with the Retropie folder-name table,
        /// which is used for Recalbox as well. Each hit becomes a new system rooted at that
        /// subfolder and is reported with a relative path such as ./name. The logo and icon may be
        /// null if DownloadResources has not run. Returns the total size of Configuration.Systems,
        /// not the number found by this call.
        /// </summary>
        private int AutoDetectRecalBoxRetropieConfig( ISystemDetected reporter, string rootpath )
        {
            var subdirs = Directory.GetDirectories( rootpath, "*.*", SearchOption.TopDirectoryOnly );
            foreach ( var subdir in subdirs )
            {
                var subdirname = Path.GetFileName( subdir );

                var system = ConfigurationHelper.LookupSystemFolders( FrontEndType.Retropie, subdirname );
                if ( system != null && system.Primary != 0 )
                {
                    this.Configuration.Systems.Add( this.CreateNewSystem( system, subdir ) );
                    reporter.SystemDetected( GetSystemName( system.Primary ), $".{Path.DirectorySeparatorChar}{subdirname}", GetLogo( system.Primary ), GetIcon( system.Primary ) );
                }
            }
            return this.Configuration.Systems.Count;
        }

        /// <summary>
        /// Uses approximate folder-name matching, over the whole tree when recursive is set. A
        /// folder is skipped when a configured system already has exactly that path, so running
        /// after the Retropie pass does not add a folder twice. The returned count therefore also
        /// includes systems added earlier.
        /// </summary>
        private int AutoDetectLaunchBoxAndGenericConfig( ISystemDetected reporter, string rootpath, bool recursive )
        {
            var subdirs = Directory.GetDirectories( rootpath, "*.*", ( recursive ) ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly );
            for ( var subdiri = 0; subdiri < subdirs.Length; subdiri++ )
            {
                var subdir = subdirs[ subdiri ];
                var subdirname = Path.GetFileName( subdir );

                var system = ConfigurationHelper.ApproximateSystemFolders( subdirname );
                if ( system != null && system.Primary != 0 && this.Configuration.Systems.Count( s => s.GamesAndRoms.Path == subdir ) == 0 )
                {
                    this.Configuration.Systems.Add( this.CreateNewSystem( system, subdir ) );
                    reporter.SystemDetected( GetSystemName( system.Primary ), $".{Path.DirectorySeparatorChar}{subdirname}", GetLogo( system.Primary ), GetIcon( system.Primary ) );
                }
            }
            return this.Configuration.Systems.Count;
        }

        /// <summary>
        /// Rebuilds the configuration from scratch for the chosen front end. It clears all systems,
        /// recreates AllSystems with the root path and defaults, applies the front-end defaults,
        /// and then runs the detector that fits that front end. Returns the number of configured
        /// systems after detection.
        /// </summary>
        public int AutoDetectEmulatedSystems( ISystemDetected reporter, FrontEndType frontend, string rootpath, string frontendhome, bool recursive, bool includenonfrontend )
        {
            this.Configuration.Systems.Clear();
            // The packed output of the extension lookup is discarded for the all-systems entry.
            // The word bios is preset as an auto-hide word for game lists.
            this.Configuration.AllSystems = new RetroSystem
            {
                SystemId = 0,
                GamesAndRoms = new GamesAndRoms
                {
                    Path = rootpath,
                    FileExtensions = ConfigurationHelper.GetFileExtensions( frontend, new ConfigurationHelper.SystemSplit( 0 ), out var packed ),
                },
                GameList = new GameList
                {
                    AutoHideWordList = new[] { "bios" },
                    OutputFile = "",
                },
                Miscellaneous = new Miscellaneous
                {
                    Method = 0
                }
            };

            this.Configuration.FrontEnd.Type = frontend;
            this.Configuration.FrontEnd.HomePath = frontendhome;
            // IsConfigured is set before detection runs, so a scan that finds no folders still
            // leaves the configuration marked as configured.
            this.Configuration.IsConfigured = true;
            this.Configuration.FrontEnd.NetworkHost = ConfigurationHelper.GetDefaultNetworkHost( frontend );
            this.Configuration.FrontEnd.Kill = ConfigurationHelper.GetDefaultFrontEndStopRequirement( frontend, rootpath );

            // GameList.Type must be set first, because the output file path and the folder
            // handling on the next two lines are derived from it.
            this.Configuration.AllSystems.GameList.Type = ConfigurationHelper.GetGameListFromFrontEnd( frontend );
            this.Configuration.AllSystems.GameList.OutputFile = ConfigurationHelper.GetDefaultGameListFullPath( frontend, this.Configuration.AllSystems.GameList.Type );
            this.Configuration.AllSystems.GameList.Folders = ConfigurationHelper.HasFolderScrapingSupport( this.Configuration.AllSystems.GameList.Type ) ? GameList.FolderProcessing.SCRAPE : GameList.FolderProcessing.IGNORE;
            this.Configuration.AllSystems.Medias = FrontEndHelper.GetDefaultMedia( frontend );

            switch ( frontend )
            {
                case FrontEndType.Retropie:
                case FrontEndType.Recalbox:
                {
                    // Front-end folders are detected first. With includenonfrontend, the
                    // approximate scan then adds further folders and skips paths already added.
                    // Its count replaces the first one because both methods return the running
                    // total.
                    var count = this.AutoDetectRecalBoxRetropieConfig( reporter, rootpath );
                    if ( includenonfrontend )
                        count = this.AutoDetectLaunchBoxAndGenericConfig( reporter, rootpath, recursive );

                    return count;
                }

                case FrontEndType.LaunchBox:
                case FrontEndType.EMULATIONSTATION:
                case FrontEndType.Generic_ROMS:
                    return this.AutoDetectLaunchBoxAndGenericConfig( reporter, rootpath, recursive );
            }

            // Any other front-end type throws, but only after Systems has been cleared and
            // AllSystems and the front-end settings have been replaced above.
            throw new ArgumentOutOfRangeException( nameof( frontend ) );
        }

        public int GetSampleImageCount()
        {
            return _SampleSets.Length;
        }

        /// <summary>
        /// Looks the element up in the set chosen by Configuration.SampleSet, and returns null for
        /// elements that set lacks. A SampleSet outside 0..5 throws IndexOutOfRangeException.
        /// </summary>
        public Image GetSampleImage( ImageComposition.ElementType element )
        {
            return _SampleSets[ this.Configuration.SampleSet ].ContainsKey( element ) ? _SampleSets[ this.Configuration.SampleSet ][ element ] : null;
        }

        /// <summary>
        /// Renders a preview of a built-in mix from the selected sample set and the placeholder
        /// texts. System id 0 is passed, and the composer resolves any parent id it asks about
        /// through ConfigurationHelper.GetParent.
        /// </summary>
        public Image ComposeInternalMixSampleImage( Media.InternaMixType mixtype, out string name )
        {
            var composition = ImageCompositionFactory.Get( mixtype );
            var composer = new ImageComposer( _Logger );

            name = composition.Info.LongName;
            return composer.BuildMix( composition, _SampleSets[ this.Configuration.SampleSet ], _SampleTexts, 0, ( int s ) => ConfigurationHelper.GetParent( s ) );
        }

        /// <summary>
        /// Loads a user mix file for the given system and renders it with the sample images. When
        /// CreateFromFile returns null, the bundled invalid-mix image is returned and name stays
        /// null, so callers must accept a null name.
        /// </summary>
        public Image ComposeUserMixSampleImage( string usermixfile, int systemid, out string name )
        {
            name = null;
            var composition = ImageComposition.CreateFromFile( usermixfile, systemid, _Logger );
            if ( composition == null )
            {
                return Resources.invalidmix;
            }

            var composer = new ImageComposer( _Logger );

            name = composition.Info.LongName;
            return composer.BuildMix( composition, _SampleSets[ this.Configuration.SampleSet ], _SampleTexts, systemid, ( int s ) => ConfigurationHelper.GetParent( s ) );
        }

        /// <summary>
        /// Fetches the system list once, then downloads up to five images per system in parallel
        /// and records each system's name, type and category. Each ResourceDefinition ties an API
        /// media name to a destination table and to the size bounds given to the download. Progress
        /// is reported as a percentage of systems times resources.
        /// </summary>
        public void DownloadResources( IResourceDownloadProgress reporter )
        {
            // wheel-hd,wheel names two media types: GetBestMedia splits on the comma and passes
            // both names to the URL lookup. The two numbers in each entry are passed to
            // DownloadResource as the maximum width and height.
            var resources = new ResourceDefinition[]
            {
                new ResourceDefinition("wheel-steel", this._SystemWheelSteel, 300, 200),
                new ResourceDefinition("wheel-hd,wheel", this._SystemWheel, 300, 200),
                new ResourceDefinition("logo-monochrome" , this._SystemLogo, 300, 200),
                new ResourceDefinition("photo", this._SystemPhoto, 400, 400),
                new ResourceDefinition("icon" , this._SystemIcon, 32, 32)
            };

            // The text tables are cleared before the request, so if the system list cannot be
            // fetched they stay empty and name lookups return Unknown. The image tables keep their
            // previous contents.
            _SystemName.Clear();
            _SystemType.Clear();
            _SystemCategory.Clear();

            var systems = this._Caller.GetSystems();
            // A failed call and a response without a systems array are both reported once through
            // CriticalError, and the method stops.
            if ( systems?.Response?.Systems == null )
            {
                reporter.CriticalError( VelneVex.Properties.Resources.Manager_DownloadResources_CannotDownloadScreenScraperSSupportedSystems );
                return;
            }

            // ConfigurationHelper receives the full response, including the systems excluded
            // below.
            ConfigurationHelper.Initialize( systems );

            // Systems of type Flipper and the system with id 168 are removed before counting, so
            // they neither download anything nor count toward progress.
            var validSystems = systems.Response.Systems
                .Where( sys => sys.SystemType != "Flipper" && sys.SystemId != 168 )
                .ToArray();

            // Each system-resource pair is one progress step: 40 systems with 5 resources give 200
            // steps, so each step adds half a percent. An empty list returns without reporting any
            // progress.
            int totalTasks = validSystems.Length * resources.Length;
            if ( totalTasks == 0 )
                return;

            int completedCount = 0;
            int lastReportedPercent = -1;

            // At most 12 systems are processed at once. The tables written below are plain
            // Dictionary instances, which is why every read and write of them is locked.
            var parallelOptions = new ParallelOptions
            {
                MaxDegreeOfParallelism = 12
            };

            Parallel.ForEach( validSystems, parallelOptions, sys =>
            {
                var system_id = sys.SystemId;
                var name = GetBestText( sys.Names );

                // Each table is locked on its own instance, so threads writing different tables do
                // not wait on each other. Indexer assignment is used instead of Add, so an id
                // repeated in the response overwrites the earlier entry and does not throw.
                lock ( _SystemName )
                {
                    this._SystemName[ system_id ] = name;
                }

                lock ( _SystemType )
                {
                    this._SystemType[ system_id ] = sys.SystemType;
                }

                lock ( _SystemCategory )
                {
                    // The category table receives the same SystemType text as the type table.
                    this._SystemCategory[ system_id ] = sys.SystemType;
                }

                // Cache of images downloaded for this one system, keyed by media name and size
                // bounds. It is discarded when this system's iteration ends.
                var localMediaCache = new ConcurrentDictionary<string, Image>();

                foreach ( var res in resources )
                {
                    bool shouldDownload;
                    // The presence check and the later store use separate lock sections, so the
                    // download itself runs without holding the table lock. An id already present
                    // from an earlier call is skipped, so repeated calls do not fetch images that
                    // are already stored.
                    lock ( res.DestinationDictionary )
                    {
                        shouldDownload = !res.DestinationDictionary.ContainsKey( system_id );
                    }

                    if ( shouldDownload )
                    {
                        var cacheKey = $"{res.Name}_{res.MaxWidth}_{res.MaxHeight}";
                        var image = localMediaCache.GetOrAdd( cacheKey, _ =>
                            GetBestMedia( system_id, sys.Medias, res.Name, "systeme", res.MaxWidth, res.MaxHeight ) );

                        // A failed download or an undecodable image stores nothing, and the
                        // getters then fall back to other images or to null.
                        if ( image != null )
                        {
                            lock ( res.DestinationDictionary )
                            {
                                res.DestinationDictionary[ system_id ] = image;
                            }
                        }
                    }

                    // Progress advances even when a resource was skipped or failed, so the count
                    // reaches totalTasks and 100 percent once every pair is done.
                    // Interlocked.Increment gives each step a distinct count across threads.
                    int current = Interlocked.Increment( ref completedCount );
                    int newPercent = ( current * 100 ) / totalTasks;

                    // The plain comparison cheaply filters most repeats. Interlocked.Exchange then
                    // stores the new value and returns the previous one, so only the thread that
                    // actually changes the stored percent reports it. With 200 steps, counts 2 and
                    // 3 both give 1 percent, and only the thread whose exchange finds 0 reports
                    // it.
                    if ( newPercent != lastReportedPercent )
                    {
                        if ( Interlocked.Exchange( ref lastReportedPercent, newPercent ) != newPercent )
                        {
                            reporter.DownloadProgress( newPercent );
                        }
                    }
                }
            } );
        }

        /// <summary>
        /// Sequential form of DownloadResources, with the same resource list and the same
        /// exclusions. It checks only that a response exists, and it reports progress after every
        /// step.
        /// </summary>
        public void Old_DownloadResources( IResourceDownloadProgress reporter )
        {
            var resources = new ResourceDefinition[]
            {
                new ResourceDefinition("wheel-steel", this._SystemWheelSteel, 300, 200),
                new ResourceDefinition("wheel-hd,wheel", this._SystemWheel, 300, 200),
                new ResourceDefinition("logo-monochrome" , this._SystemLogo, 300, 200),
                new ResourceDefinition("photo", this._SystemPhoto, 400, 400),
                new ResourceDefinition("icon" , this._SystemIcon, 32, 32)
            };

            _SystemName.Clear();
            _SystemType.Clear();
            _SystemCategory.Clear();

            var systems = this._Caller.GetSystems();
            if ( systems?.Response == null )
            {
                reporter.CriticalError( VelneVex.Properties.Resources.Manager_DownloadResources_CannotDownloadScreenScraperSSupportedSystems );
                return;
            }

            ConfigurationHelper.Initialize( systems );

            var total_work = systems.Response.Systems.Length * resources.Length;
            var work_count = 0;

            foreach ( var sys in systems.Response.Systems )
            {
                var system_id = sys.SystemId;

                // Exclude Flipper, Pinball
                if ( sys.SystemType == "Flipper" || sys.SystemId == 168 )
                {
                    // Excluded systems still advance progress by the full number of resources, so
                    // the total still reaches 100 percent. They get no name, type or category
                    // entry.
                    reporter.DownloadProgress( ( work_count += resources.Length ) * 100 / total_work );
                    continue;
                }

                foreach ( var res in resources )
                {
                    // Images already stored are kept, so Add never meets an existing key here;
                    // failed downloads add nothing.
                    if ( !res.DestinationDictionary.ContainsKey( system_id ) )
                    {
                        var img = GetBestMedia( system_id, sys.Medias, res.Name, "systeme", res.MaxWidth, res.MaxHeight );
                        if ( img != null )
                            res.DestinationDictionary.Add( system_id, img );
                    }

                    reporter.DownloadProgress( ( work_count += 1 ) * 100 / total_work );
                }

                // Add throws ArgumentException if the response lists the same system id twice,
                // because these tables are cleared only once, before the loop.
                _SystemName.Add( system_id, GetBestText( sys.Names ) );
                _SystemType.Add( system_id, sys.SystemType );
                // Both branches store the same value, so a null SystemType becomes a null
                // category, which GetSystemCategory shows as uncategorized.
                _SystemCategory.Add( system_id, sys.SystemType == null ? null : sys.SystemType );
            }
        }

        /// <summary>
        /// Finds the best media URL among the system's entries using the regions set on AllSystems,
        /// downloads it within the size bounds, and decodes it. A comma-separated name is split,
        /// and its first two parts are passed as separate names; a single name uses the other
        /// lookup overload. Returns null when no bytes come back or when the bytes are not a valid
        /// image.
        /// </summary>
        private Image GetBestMedia( int systemid, MediaObject[] medias, string medianame, string mediaparent, int maxwidth, int maxheight )
        {
            string url;
            Hashes hashes;
            if ( medianame.Split(',').Length > 1 )
            {
                url = MediaHelper.LookupBestMediaUrl( medias, false, null, this.Configuration.AllSystems.Miscellaneous.Regions, medianame.Split( ',' )[0], medianame.Split( ',' )[1], mediaparent, out hashes, false );
            }
            else
            {
                url = MediaHelper.LookupBestMediaUrl( medias, false, null, this.Configuration.AllSystems.Miscellaneous.Regions, medianame, mediaparent, out hashes, false );
            }

            // The download's first out value is discarded, and the default token means this
            // request is never cancelled. The hashes from the lookup are passed along with the
            // URL.
            var res = this._Caller.DownloadResource( out var _, systemid, url, hashes, maxwidth, maxheight, default( CancellationToken ) );
            if ( res != null )
            {
                try
                {
                    // The MemoryStream is not disposed, because Image.FromStream requires its
                    // stream to stay open for as long as the image is used.
                    return Image.FromStream( new MemoryStream( res ) );
                }
                catch(Exception ex)
                {
                    this._Logger.Exception( ex );
                }
            }
            return null;
        }

        /// <summary>
        /// Picks a localized name. Each part of the lower-cased current culture name is tried as a
        /// key, then wor, then the first value in the dictionary's enumeration order, and finally
        /// Unknown. With fr-FR the keys tried are fr and fr. With en-US they are en and us, so a us
        /// entry is chosen when en is absent.
        /// </summary>
        private string GetBestText( Dictionary<string, string> names )
        {
            var cultures = CultureInfo.CurrentCulture.Name.ToLowerInvariant().Split( '-' );
            foreach ( var c in cultures )
            {
                if ( names.ContainsKey( c ) )
                    return names[ c ];
            }
            if ( names.ContainsKey( "wor" ) )
                return names[ "wor" ];
            if (names.Count > 0)
            {
                // Returns the first value enumerated, so the loop body runs at most once.
                foreach(var n in names.Values)
                    return n;
            }
            return "Unknown";
        }

        /// <summary>
        /// Checks credentials by building a new API caller with them and requesting the user
        /// record. That caller replaces _Caller, so the tested account serves later requests, even
        /// when it was rejected, until GetCurrentRequests rebuilds the caller from the saved
        /// configuration. The outputs hold the thread count and the daily request limit and usage,
        /// or zeros when no user comes back.
        /// </summary>
        public void CheckAccount( string login, string password, out int threads, out long maxRequests, out long currentRequests )
        {
            var tmpaccount = new Account()
            {
                Login = login,
                Password = password
            };

            this._Caller = new ScreenScraperApi( _Logger, _Cache, tmpaccount, 3, this );
            var userinfo = this._Caller.GetUser();
            if ( userinfo.Response?.User != null )
            {
                // A user record without a last-visit timestamp is treated like a failed login, and
                // all three outputs are zero.
                if ( string.IsNullOrWhiteSpace( userinfo.Response.User.LastVisitTimeStamp ) )
                {
                    threads = 0;
                    maxRequests = 0;
                    currentRequests = 0;
                    return;
                }

                currentRequests = userinfo.Response.User.CurrentRequestsPerDay;
                threads = userinfo.Response.User.Threads;
                maxRequests = userinfo.Response.User.MaximumRequestsPerDay;
                return;
            }
            currentRequests = 0;
            threads = 0;
            maxRequests = 0;
        }

        /// <summary>
        /// Rebuilds the caller from the configured account on every call, replacing any account set
        /// by CheckAccount. Returns the current and maximum daily request counts, or (0, 0) when no
        /// user is returned.
        /// </summary>
        public (long current, long total) GetCurrentRequests()
        {
            // Rebuild account to perform login check
            this._Caller = new ScreenScraperApi( _Logger, _Cache, this.Configuration.ScreenScraperAccount, 3, this );
            var userinfo = this._Caller.GetUser();
            if ( userinfo.Response?.User != null )
            {
                // Same zero rule as CheckAccount: a blank last-visit timestamp reports (0, 0) even
                // though a user record came back.
                var r = string.IsNullOrWhiteSpace( userinfo.Response.User.LastVisitTimeStamp ) ? (0, 0) : (userinfo.Response.User.CurrentRequestsPerDay, userinfo.Response.User.MaximumRequestsPerDay);
                return (r.Item1, r.Item2);
            }
            return (0, 0);
        }

        /// <summary>
        /// Checks the media selection before a run and reports the first problem found to
        /// reportToGui, which is also stored as the GUI reporter. Every front end needs at least
        /// one media entry (error 1001). Retropie also needs a screenshot, title screen, video or
        /// internal mix (1001), a wheel (1002), and a box, box scan, fan art or mix image (1003).
        /// Returns true when every check passes.
        /// </summary>
        public bool CheckMandatoryMediaAreSelected( IGlobalReporting reportToGui )
        {
            // A screenshot, a title or a wheel should be present
            var medias = this.Configuration.AllSystems.Medias;
            this._GUIReportInterface = reportToGui;

            // A null selection and an empty selection are both rejected with code 1001, the same
            // code used for a missing screenshot under Retropie.
            if ( medias == null || !medias.Any() )
            {
                this._GUIReportInterface.NotifyError( 1001 );
                return false;
            }

            // Only Retropie has further rules; every other front end passes once the list is
            // non-empty.
            switch ( this.Configuration.FrontEnd.Type )
            {
                case FrontEndType.Retropie:
                    {
                        // Ensure some images are present
                        if ( !medias.Any( m => m.Type == Media.MediaType.InternalMix ||
                                               m.Type == Media.MediaType.Video ||
                                               ( m.Type == Media.MediaType.Image && ( m.Image == Media.ImageType.Screenshot || m.Image == Media.ImageType.TitleScreen ) ) ) )
                        {
                            this._GUIReportInterface.NotifyError( 1001 );
                            return false;
                        }

                        // Ensure a wheel is present
                        if ( !medias.Any( m => m.Type == Media.MediaType.Image && ( m.Image == Media.ImageType.Wheel || m.Image == Media.ImageType.WHEEL_HD ) ) )
                        {
                            this._GUIReportInterface.NotifyError( 1002 );
                            return false;
                        }

                        if ( !medias.Any( m => m.Type == Media.MediaType.Image && ( m.Image == Media.ImageType.Box2D ||
                                                                                    m.Image == Media.ImageType.Box2DBack ||
                                                                                    m.Image == Media.ImageType.Box3D ||
                                                                                    m.Image == Media.ImageType.BOX_SCAN_INT ||
                                                                                    m.Image == Media.ImageType.FanArt ||
                                                                                    m.Image == Media.ImageType.MIX_V1_INT ) ) )
                        {
                            this._GUIReportInterface.NotifyError( 1003 );
                            return false;
                        }
                        break;
                    }

                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// For each error code, the time of the last occurrence and the number of occurrences in
        /// the current streak. NotifyError uses it to throttle error notifications to the GUI.
        /// </summary>
        private Dictionary<int, Tuple<DateTime, int>> ErrorStatus;
        /// <summary>
        /// Set by RequestNewConfiguration and cleared when IsNewConfigurationRequested reads it.
        /// </summary>
        private bool _NewConfigurationRequested;
        /// <summary>
        /// Set by StartScrapping and cleared by AbortScrapping; NotifyError ignores every error
        /// while it is false.
        /// </summary>
        private bool _IsRunning;

        /// <summary>
        /// Starts a scraping run. It stores the GUI reporter, expands the all-systems entry, merges
        /// each system's overrides with AllSystems, creates a logger for the run, and hands the
        /// result to the scraping service with this manager as both reporters.
        /// </summary>
        public void StartScrapping( RetroSystem[] systems, IGlobalReporting reportToGUI, IStringLogger uilogger )
        {
            _GUIReportInterface = reportToGUI;
            _IsRunning = true;

            // An empty request only reports Idle, through this manager's own forwarder, which
            // reaches the GUI reporter stored just above.
            if ( systems.Length == 0 )
            {
                ( ( IGlobalReporting ) this ).NotifyScraperState( ScrapingState.Idle );
                return;
            }

            // If we are asked to scrap the allSystem, we will compute all the actual system except "all systems" to scrap it
            if ( systems[ 0 ].SystemId == 0 )
            {
                // When the first entry is the all-systems entry (id 0), the whole request is
                // replaced by every configured system, whatever else was passed.
                var allsys = new RetroSystem[this.Configuration.Systems.Count];
                var i = 0;
                foreach ( var s in this.Configuration.Systems )
                {
                    allsys[ i ] = s;
                    i++;
                }
                systems = allsys;
            }

            var copy = new List<RetroSystem>();

            // Only RetroSystemOverride entries are kept, each combined with AllSystems, and any
            // other RetroSystem is dropped. Walking backwards reverses the order, so [A, B, C]
            // becomes the combined [C, B, A].
            for ( var i = systems.Length; --i >= 0; )
            {
                if ( systems[ i ] is RetroSystemOverride og )
                    copy.Add( og.Combine( this.Configuration.AllSystems ));
            }

            systems = copy.ToArray();

            // A new logger for each run applies the current verbose and save-log settings and
            // sends its output to uilogger as well. ErrorStatus is reset, so error throttling
            // starts from zero for each run.
            var logger = new Logger( this.Configuration.AllSystems.Miscellaneous.VerboseLogs, this.Configuration.AllSystems.Miscellaneous.SaveLogs, uilogger );
            this.ErrorStatus = new Dictionary<int, Tuple<DateTime, int>>();

            // The returned value is not awaited here. Progress, state changes and errors arrive
            // later through the reporting methods below.
            this._Scraper.RunScrapingAsync( this.Configuration.ScreenScraperAccount, this.Configuration.FrontEnd, systems, this, this, logger );
        }

        /// <summary>
        /// Clears _IsRunning before asking the service to stop, so errors raised while the run
        /// winds down are no longer counted or shown.
        /// </summary>
        public void AbortScrapping()
        {
            this._IsRunning = false;
            this._Scraper.AbortScrapingAsync();
        }

        /// <summary>
        /// This and the other IGlobalReporting forwarders call the reporter stored by
        /// StartScrapping or CheckMandatoryMediaAreSelected. Before either has run that field is
        /// null, and a call throws NullReferenceException.
        /// </summary>
        void IGlobalReporting.NotifyWorkEngine( int workEngines )
        {
            this._GUIReportInterface.NotifyWorkEngine( workEngines );
        }

        void IGlobalReporting.NotifyWorkingOnSystem( Guid uniqueid )
        {
            this._GUIReportInterface.NotifyWorkingOnSystem( uniqueid );
        }

        void IGlobalReporting.NotifyGameProgression( int lastFileProcessed, int totalFileToProcess )
        {
            this._GUIReportInterface.NotifyGameProgression( lastFileProcessed, totalFileToProcess );
        }

        void IGlobalReporting.NotifySystemProgression( int lastSystemProcessed, int totalSystemToProcess )
        {
            this._GUIReportInterface.NotifySystemProgression( lastSystemProcessed, totalSystemToProcess );
        }

        /// <summary>
        /// Throttles repeated errors during a run. Each error code is counted, and the GUI is told
        /// only once the stored count is above five. A gap of more than ten minutes since the
        /// previous occurrence restarts the count at one.
        /// </summary>
        public void NotifyError( int errorCode )
        {
            if ( !this._IsRunning )
                return;

            // Trace for one code arriving repeatedly with gaps under ten minutes: calls 1 to 6
            // only count (1 through 6), call 7 sees 6 > 5 and notifies, and every later call
            // notifies while the streak lasts. The timestamp is refreshed on every call, so the
            // ten-minute window is measured from the latest occurrence, not the first.
            if ( !this.ErrorStatus.ContainsKey(errorCode))
            {
                this.ErrorStatus.Add( errorCode, new Tuple<DateTime, int>( DateTime.Now, 1 ) );
            }
            else if ( this.ErrorStatus[ errorCode ]?.Item1 < DateTime.Now.Subtract( new TimeSpan(0,0,10,0) ) )
            {
                this.ErrorStatus[ errorCode ] = new Tuple<DateTime, int>( DateTime.Now, 1 );
            }
            else 
            {
                if (this.ErrorStatus[errorCode].Item2 > 5)
                {
                    // Notify from another thread to avoid blocking in case of errors with MessageBox
                    System.Threading.Tasks.Task.Run( () => this._GUIReportInterface.NotifyError( errorCode ) );
                }

                // A new tuple is stored because Tuple is immutable; this also refreshes the
                // timestamp used by the ten-minute check.
                this.ErrorStatus[ errorCode ] = new Tuple<DateTime, int>( DateTime.Now, this.ErrorStatus[ errorCode ].Item2 + 1 );
            }
        }

        /// <summary>
        /// State changes, including Idle, go straight to the GUI reporter without filtering.
        /// </summary>
        void IGlobalReporting.NotifyScraperState( ScrapingState state )
        {
            this._GUIReportInterface.NotifyScraperState( state );
        }

        /// <summary>
        /// The IGameReporting forwarders cast the stored reporter with as, so it must also
        /// implement IGameReporting. Otherwise the cast yields null and the call throws
        /// NullReferenceException.
        /// </summary>
        void IGameReporting.NotifyStartNewGame( int scrapengineindex, string filename )
        {
            ( _GUIReportInterface as IGameReporting ).NotifyStartNewGame( scrapengineindex, filename );
        }

        void IGameReporting.NotifyHashingFile( int scrapengineindex )
        {
            ( _GUIReportInterface as IGameReporting ).NotifyHashingFile( scrapengineindex );
        }

        void IGameReporting.NotifyRequestingScreenScraper( int scrapengineindex )
        {
            ( _GUIReportInterface as IGameReporting ).NotifyRequestingScreenScraper( scrapengineindex );
        }

        void IGameReporting.NotifyRequestingMedia( int scrapengineindex, int mediaindex, int mediatotal )
        {
            ( this._GUIReportInterface as IGameReporting ).NotifyRequestingMedia( scrapengineindex, mediaindex, mediatotal );
        }

        void IGameReporting.NotifySavingAll( int scrapengineindex )
        {
            ( this._GUIReportInterface as IGameReporting ).NotifySavingAll( scrapengineindex );
        }

        void IGameReporting.NotifyStopGame( int scrapengineindex )
        {
            ( this._GUIReportInterface as IGameReporting ).NotifyStopGame( scrapengineindex );
        }

        void IGameReporting.StatisticIncreaseMediaFoundPercent( int mediafound, int mediatotal )
        {
            ( this._GUIReportInterface as IGameReporting ).StatisticIncreaseMediaFoundPercent( mediafound, mediatotal );
        }

        void IGameReporting.StatisticIncreaseTotalHttpRequest( int count )
        {
            ( this._GUIReportInterface as IGameReporting ).StatisticIncreaseTotalHttpRequest( count );
        }

        void IGameReporting.StatisticIncreaseGameFound( int count )
        {
            ( this._GUIReportInterface as IGameReporting ).StatisticIncreaseGameFound( count );
        }

        void IGameReporting.StatisticIncreaseGameFavorite( int count )
        {
            ( this._GUIReportInterface as IGameReporting ).StatisticIncreaseGameFavorite( count );
        }

        void IGameReporting.StatisticIncreaseGameHidden( int count )
        {
            ( this._GUIReportInterface as IGameReporting ).StatisticIncreaseGameHidden( count );
        }

        void IGameReporting.StatisticIncreaseGameNotFound( int count )
        {
            ( this._GUIReportInterface as IGameReporting ).StatisticIncreaseGameNotFound( count );
        }

        void IGameReporting.StatisticIncreaseErrors( int count )
        {
            ( this._GUIReportInterface as IGameReporting ).StatisticIncreaseErrors( count );
        }

        void IGameReporting.StatisticIncreaseDownloadedMedia( int count )
        {
            (this._GUIReportInterface as IGameReporting ).StatisticIncreaseDownloadedMedia( count );
        }

        void IGameReporting.StatisticIncreaseSavedMedia( int count )
        {
            ( this._GUIReportInterface as IGameReporting ).StatisticIncreaseSavedMedia( count );
        }

        void IGameReporting.StatisticIncreaseCachedRequests( int count )
        {
            ( this._GUIReportInterface as IGameReporting ).StatisticIncreaseCachedRequests( count );
        }

        /// <summary>
        /// Passes the image reference through unchanged to the GUI reporter.
        /// </summary>
        void IGameReporting.DisplayReportRandomScrapedPicture( Image image )
        {
            ( this._GUIReportInterface as IGameReporting ).DisplayReportRandomScrapedPicture( image );
        }

        /// <summary>
        /// Describes one artwork download: the media name given to the URL lookup, the table that
        /// receives the image, and the size bounds. Every copy of this struct holds the same
        /// dictionary reference, so writes through DestinationDictionary land in the Manager's own
        /// tables.
        /// </summary>
        private struct ResourceDefinition
        {
            public string Name;
            public Dictionary<int, Image> DestinationDictionary;
            public int MaxWidth;
            public int MaxHeight;

            public ResourceDefinition( string name, Dictionary<int,Image> dico, int maxwidth, int maxheight )
            {
                this.Name = name;
                this.DestinationDictionary = dico;
                this.MaxWidth = maxwidth;
                this.MaxHeight = maxheight;
            }
        }

        /// <summary>
        /// GUI reporter, replaced by each StartScrapping or CheckMandatoryMediaAreSelected call.
        /// The forwarding methods and the throttled NotifyError all read it.
        /// </summary>
        private IGlobalReporting _GUIReportInterface;
    }
}
