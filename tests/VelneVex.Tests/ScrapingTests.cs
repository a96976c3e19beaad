/*
 * Runs the whole scraping service on one Game Boy folder and checks the result. WriteRoms fills a
 * temporary folder, and GameBoy builds the system with four media kinds plus a chosen list type
 * and creation rule. Run starts the service, optionally aborts it at once, and waits until the
 * recorder sees the end. Only then does the test read the states, the counters and the written
 * files. Each test gets its own folder, deleted by Dispose.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using JaltevanLibrary2;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.Logging;
using JaltevanLibrary2.Scraping.Reporting;
using Xunit;

namespace VelneVex.Tests
{
    /// <summary>
    /// The scraping engine against the stand-in server, on a Game Boy ROM folder (system 9) holding
    /// the stand-in's two games, a renamed copy it can only know by CRC, and an unknown file.
    /// </summary>
    public class ScrapingTests : IClassFixture<GameDataServerFixture>, IDisposable
    {

        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "velnevex-roms-" + Guid.NewGuid().ToString("N"));

        public ScrapingTests(GameDataServerFixture server)
        {
            Directory.CreateDirectory(_Folder);
        }

        public void Dispose()
        {
            Directory.Delete(_Folder, true);
        }

        /// <summary>
        /// Files go straight into the ROM folder, so list paths read ./name.
        /// </summary>
        void WriteRom(string name, int size, uint crc) => TestRoms.Write(Path.Combine(_Folder, name), size, crc);

        void WriteRoms()
        {
            // Dream Land reuses Kirby's CRC and size, Homebrew Demo's CRC is unknown, and
            // readme.txt has no listed extension, so it is never scraped.
            WriteRom("Tetris (World) (Rev 1).gb", 32768, 0x22EACAB6);
            WriteRom("Kirby's Dream Land (USA, Europe).gb", 262144, 0x6D0D51B0);
            WriteRom("Dream Land.gb", 262144, 0x6D0D51B0);
            WriteRom("Homebrew Demo.gb", 4096, 0x12345678);
            File.WriteAllText(Path.Combine(_Folder, "readme.txt"), "not a game");
        }

        RetroSystem GameBoy(GameList.ListType type, string output, GameList.Creation behavior)
        {
            // Screenshots and videos use paths relative to the ROM folder, while wheels use
            // %ROMPATH%. Both land under _Folder, as the file checks below show. The mix has no
            // link to the list.
            return new RetroSystem
            {
                SystemId = 9,
                UniqueId = Guid.NewGuid(),
                GamesAndRoms = { Path = _Folder, FileExtensions = new[] { "gb", ".zip" } },
                GameList = { Type = type, OutputFile = output, Behavior = behavior },
                Miscellaneous = { CacheTTLInDays = 0, HttpMaxRetries = 1 },
                Medias =
                {
                    new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Screenshot, OutputFolder = "media/images", LinkToNode = true },
                    new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Wheel, OutputFolder = "%ROMPATH%/media/wheels", LinkToNode = true },
                    new Media { Type = Media.MediaType.InternalMix, InternalMix = Media.InternaMixType.MixV1, OutputFolder = "media/mixes" },
                    new Media { Type = Media.MediaType.Video, OutputFolder = "media/videos", LinkToNode = true },
                },
            };
        }

        static ScrapingRecorder Run(RetroSystem system, bool abort = false)
        {
            var recorder = new ScrapingRecorder();
            var engine = Service.ServiceInstance();
            engine.RunScrapingAsync(new Account { Login = "player", Password = "secret", Threads = 4 }, new FrontEnd { Type = FrontEnd.FrontEndType.Retropie }, new[] { system }, recorder, recorder, recorder);
            // The abort is issued straight after starting, before the run can work through the
            // folder.
            if (abort)
                engine.AbortScrapingAsync();
            // The recorder is returned only after Ended is set, so its counts and states are
            // final.
            Assert.True(recorder.Ended.Wait(TimeSpan.FromSeconds(60)), "the run did not end");
            return recorder;
        }

        [Fact]
        public void RunWritesTheGameListAndMediaOfTheKnownGames()
        {
            WriteRoms();

            var run = Run(GameBoy(GameList.ListType.GameListXml, "%ROMPATH%/gamelist.xml", GameList.Creation.CreateOrOverwrite));

            // A full run reports exactly these four states, in this order.
            Assert.Equal(new[] { ScrapingState.Initialize, ScrapingState.Scraping, ScrapingState.Process, ScrapingState.Completed }, run.States.ToArray());
            Assert.Empty(run.Errors);
            // Found covers Tetris, Kirby and Dream Land, the last by CRC; NotFound is Homebrew
            // Demo. readme.txt is skipped, so there are four entries.
            Assert.Equal(3, run.Found);
            Assert.Equal(1, run.NotFound);

            var games = XDocument.Load(Path.Combine(_Folder, "gamelist.xml")).Root.Elements("game").ToDictionary(g => (string)g.Element("path"));
            Assert.Equal(4, games.Count);
            var tetris = games["./Tetris (World) (Rev 1).gb"];
            Assert.Equal("Tetris", (string)tetris.Element("name"));
            Assert.StartsWith("Falling blocks must be turned", (string)tetris.Element("desc"));
            Assert.Equal("Bullet-Proof Software", (string)tetris.Element("developer"));
            Assert.Equal("19890614T000000", (string)tetris.Element("releasedate"));
            // Links are written relative to the ROM folder with a leading ./, and the wheel goes
            // into marquee.
            Assert.Equal("./media/images/Tetris (World) (Rev 1).png", (string)tetris.Element("image"));
            Assert.Equal("./media/wheels/Tetris (World) (Rev 1).png", (string)tetris.Element("marquee"));
            Assert.Null(tetris.Element("video"));
            // The mix is saved like the linked media, though no element points to it.
            foreach (var media in new[] { "images", "wheels", "mixes" })
                Assert.True(File.Exists(Path.Combine(_Folder, "media", media, "Tetris (World) (Rev 1).png")), media);

            // Known by its CRC alone.
            Assert.Equal("Kirby's Dream Land", (string)games["./Dream Land.gb"].Element("name"));
            // An unknown game is still listed, named after its file name, with no image link.
            Assert.Equal("Homebrew Demo", (string)games["./Homebrew Demo.gb"].Element("name"));
            Assert.Null(games["./Homebrew Demo.gb"].Element("image"));
        }

        [Fact]
        public void MissingListIsUpdatedAfterABackup()
        {
            WriteRoms();
            var missing = Path.Combine(_Folder, "missing.txt");
            // Gone.gb has no file on disk, and Tetris will be found during the run.
            File.WriteAllLines(missing, new[] { "Gone.gb", "Tetris (World) (Rev 1).gb" });

            var run = Run(GameBoy(GameList.ListType.Missing, "%ROMPATH%/missing.txt", GameList.Creation.BackupThenUpdate));

            Assert.Equal(ScrapingState.Completed, run.States.Last());
            // Gone.gb stays, Tetris is dropped as found, and Homebrew Demo is added. Kirby and
            // Dream Land are found, so they are not listed.
            Assert.Equal(new[] { "Gone.gb", "Homebrew Demo.gb" }, File.ReadAllLines(missing));
            // The old list is kept once as missing.txt.<suffix>.bak before the update.
            Assert.Single(Directory.GetFiles(_Folder, "missing.txt.*.bak"));
        }

        [Fact]
        public void AbortEndsInAbortedByUser()
        {
            // Twenty small files with CRCs 0 to 19 give the run enough work that the abort lands
            // before all of them are processed.
            for (var i = 0; i < 20; i++)
                WriteRom("Unknown " + i + ".gb", 1024, (uint)i);

            var run = Run(GameBoy(GameList.ListType.GameListXml, "%ROMPATH%/gamelist.xml", GameList.Creation.CreateOrOverwrite), abort: true);

            Assert.Equal(ScrapingState.Initialize, run.States.First());
            Assert.Equal(ScrapingState.AbortedByUser, run.States.Last());
            Assert.DoesNotContain(ScrapingState.Completed, run.States);
            // Fewer than twenty not-found reports show the run stopped early.
            Assert.True(run.NotFound < 20);
            // An aborted run writes no game list.
            Assert.False(File.Exists(Path.Combine(_Folder, "gamelist.xml")));
        }
    }
}
