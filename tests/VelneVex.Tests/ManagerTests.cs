/*
 * Exercises Manager against the real file system: detecting systems from folders, creating
 * systems, saving and reloading settings, cleaning the cache, checking mandatory media and
 * filtering errors while scraping. The settings file beside the test binaries is deleted before
 * and after each test, because a new Manager loads it. Each test's folders live under a unique
 * temporary root that Dispose removes. Reporter implements the progress and error callbacks and
 * records what the manager sends it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.FrontEnds;
using JaltevanLibrary2.Scraping.Reporting;
using VelneVex.Update;
using VelneVex.UI.WizardInterfaces;
using Xunit;
using static JaltevanLibrary2.Configuration.FrontEnd;

namespace VelneVex.Tests
{
    public class ManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder name.
        /// </summary>
        readonly string _Root = Path.Combine(Path.GetTempPath(), "managertests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A new Manager reads its saved settings from this path, so deleting the file makes each
        /// test start without saved settings.
        /// </summary>
        static readonly string _SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jaltevan.config.mono.json");

        public ManagerTests()
        {
            File.Delete(_SettingsFile);
        }

        public void Dispose()
        {
            File.Delete(_SettingsFile);
            if (Directory.Exists(_Root))
                Directory.Delete(_Root, true);
        }

        sealed class Reporter : IGlobalReporting, ISystemDetected, IUpdateProgress
        {
            public readonly List<string> Detected = new List<string>();
            public readonly List<int> Errors = new List<int>();
            public readonly List<int> Progression = new List<int>();
            public void SystemDetected(string name, string path, Image thumb, Image icon) => Detected.Add(path);
            /// <summary>
            /// Error notifications can arrive from a background thread, so additions to the list
            /// are locked.
            /// </summary>
            public void NotifyError(int errorCode) { lock (Errors) Errors.Add(errorCode); }
            public void NotifyWorkEngine(int workEngines) { }
            public void NotifyWorkingOnSystem(Guid uniqueid) { }
            public void NotifyGameProgression(int lastFileProcessed, int totalFileToProcess) { }
            public void NotifySystemProgression(int lastSystemProcessed, int totalSystemToProcess) { }
            public void NotifyScraperState(ScrapingState state) { }
            public void NotifyUpdateState(UpdateState state) { }
            public void NotifyProgression(int progression) => Progression.Add(progression);
        }

        [Fact]
        public void DetectionFindsTheFrontEndsSystemFolders()
        {
            foreach (var folder in new[] { "snes", "megadrive", "holidays" })
                Directory.CreateDirectory(Path.Combine(_Root, folder));
            var manager = new Manager();
            var reporter = new Reporter();

            // Of the three folders, snes and megadrive match Retropie names and holidays does not,
            // so two systems are found, with ids 1 and 4.
            var count = manager.AutoDetectEmulatedSystems(reporter, FrontEndType.Retropie, _Root, "", false, false);

            Assert.Equal(2, count);
            Assert.Equal(2, reporter.Detected.Count);
            Assert.True(manager.IsConfigured());
            Assert.Equal(new[] { 1, 4 }, manager.Configuration.Systems.Select(s => s.SystemId).OrderBy(i => i));
            Assert.Contains(manager.Configuration.Systems, s => s.GamesAndRoms.Path == Path.Combine(_Root, "snes"));
            // Detection also fills in front-end defaults: the gamelist.xml list type and a
            // non-empty media set.
            Assert.Equal(GameList.ListType.GameListXml, manager.Configuration.AllSystems.GameList.Type);
            Assert.NotEmpty(manager.Configuration.AllSystems.Medias);
        }

        [Fact]
        public void AddedSystemGetsTheFrontEndsFolderName()
        {
            var manager = new Manager();
            manager.Configuration.AllSystems.GamesAndRoms.Path = _Root;

            manager.Configuration.FrontEnd.Type = FrontEndType.Retropie;
            // The ROM path is the AllSystems path plus the front end's folder name for the id.
            // Once the first system is in the list, a second one with the same id gets a different
            // path and a new UniqueId.
            var snes = manager.CreateNewSystem(4);
            manager.Configuration.Systems.Add(snes);
            var second = manager.CreateNewSystem(4);
            // After switching to LaunchBox, the folder name comes from LaunchBox's naming for id
            // 4, whatever that is.
            manager.Configuration.FrontEnd.Type = FrontEndType.LaunchBox;
            var launchbox = manager.CreateNewSystem(4);

            Assert.Equal(Path.Combine(_Root, "snes"), snes.GamesAndRoms.Path);
            Assert.NotEqual(snes.GamesAndRoms.Path, second.GamesAndRoms.Path);
            Assert.NotEqual(snes.UniqueId, second.UniqueId);
            Assert.Equal(Path.Combine(_Root, ConfigurationHelper.GetFolderName(FrontEndType.LaunchBox, 4)), launchbox.GamesAndRoms.Path);
        }

        [Fact]
        public void SettingsAreSavedAndLoadedAtTheNextStart()
        {
            var manager = new Manager();
            manager.Configuration.IsConfigured = true;
            manager.Configuration.ScreenScraperAccount.Login = "player";
            manager.Configuration.FrontEnd.Type = FrontEndType.Recalbox;
            var system = manager.CreateNewSystem(9, Path.Combine(_Root, "gb"));
            manager.Configuration.Systems.Add(system);

            // A second Manager reads the saved file when it is built, and GetSystem returns the
            // very object held in its list for that UniqueId.
            manager.SaveConfiguration();
            var next = new Manager();

            Assert.True(next.IsConfigured());
            Assert.Equal("player", next.Configuration.ScreenScraperAccount.Login);
            Assert.Equal(FrontEndType.Recalbox, next.Configuration.FrontEnd.Type);
            Assert.Equal(system.UniqueId, Assert.Single(next.Configuration.Systems).UniqueId);
            Assert.Same(next.Configuration.Systems[0], next.GetSystem(system.UniqueId));
        }

        [Fact]
        public void CacheIsCleanedByPrefixAndSystem()
        {
            var cache = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache");
            // Only the file prefixes are needed from the API object, so its other arguments are
            // null or default.
            var api = new JaltevanLibrary2.ScreenScraper.ScreenScraperApi(null, null, new Account(), 0, null);
            // Writes a small file under Cache/<system id>/<prefix><guid> and returns its path.
            string Make(int system, string prefix)
            {
                var path = Path.Combine(cache, system.ToString(), prefix + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "x");
                return path;
            }
            var info4 = Make(4, api.GetJsonFilePrefix());
            var media4 = Make(4, api.GetMediaFilePrefix());
            var info9 = Make(9, api.GetJsonFilePrefix());
            var manager = new Manager();
            var reporter = new Reporter();

            // As the asserts show, (true, false, 4) deletes only JSON-prefixed files of system 4,
            // leaving its media file and system 9 untouched, and the last reported progress is
            // 100.
            manager.CleanCache(reporter, true, false, 4);

            Assert.False(File.Exists(info4));
            Assert.True(File.Exists(media4));
            Assert.True(File.Exists(info9));
            Assert.Equal(100, reporter.Progression.Last());

            // With both flags set and id 0, files of both prefixes go, in system 4 and system 9
            // alike.
            manager.CleanCache(reporter, true, true, 0);

            Assert.False(File.Exists(media4));
            Assert.False(File.Exists(info9));
        }

        [Fact]
        public void RetropieNeedsAScreenAWheelAndABox()
        {
            var manager = new Manager();
            var reporter = new Reporter();
            var medias = manager.Configuration.AllSystems.Medias;
            manager.Configuration.FrontEnd.Type = FrontEndType.Retropie;
            Media Image(Media.ImageType image) => new Media { Type = Media.MediaType.Image, Image = image };

            // Each failed check reports one error code. No media, then wheel only, then wheel plus
            // title screen, then title screen plus 3D box give 1001, 1001, 1003 and 1002 in turn.
            Assert.False(manager.CheckMandatoryMediaAreSelected(reporter));
            medias.Add(Image(Media.ImageType.Wheel));
            Assert.False(manager.CheckMandatoryMediaAreSelected(reporter));
            medias.Add(Image(Media.ImageType.TitleScreen));
            Assert.False(manager.CheckMandatoryMediaAreSelected(reporter));
            // Removes the wheel, leaving the title screen, to which a 3D box is then added.
            medias.Remove(medias[0]);
            medias.Add(Image(Media.ImageType.Box3D));
            Assert.False(manager.CheckMandatoryMediaAreSelected(reporter));
            Assert.Equal(new[] { 1001, 1001, 1003, 1002 }, reporter.Errors);

            // Retropie's default media pass the check and add no further error.
            manager.Configuration.AllSystems.Medias = FrontEndHelper.GetDefaultMedia(FrontEndType.Retropie);
            Assert.True(manager.CheckMandatoryMediaAreSelected(reporter));
            Assert.Equal(4, reporter.Errors.Count);
        }

        [Fact]
        public void OnlyTheSeventhErrorOfABurstReachesTheWindow()
        {
            var manager = new Manager();
            var reporter = new Reporter();
            // This 429 arrives before scraping starts and is never forwarded, as the final
            // assertion shows.
            manager.NotifyError(429);
            // Even with an empty system array, starting scraping turns on the forwarding of errors
            // to this reporter.
            manager.StartScrapping(new RetroSystem[0], reporter, null);

            // Six identical errors stay below the reporting threshold; the 200 ms sleep gives any
            // background forwarding time to happen before the list is checked.
            for (int i = 0; i < 6; i++)
                manager.NotifyError(430);
            Thread.Sleep(200);
            Assert.Empty(reporter.Errors);

            // The seventh 430 is forwarded; the 404 that follows is not, so the list ends as just
            // 430.
            manager.NotifyError(430);
            manager.NotifyError(404);
            // Polls for up to about one second for the first error, then waits a little longer so
            // that a second forward would also be seen.
            for (int i = 0; i < 50 && reporter.Errors.Count == 0; i++)
                Thread.Sleep(20);
            Thread.Sleep(100);
            Assert.Equal(new[] { 430 }, reporter.Errors);
        }
    }
}
