/*
 * End-to-end checks of per-system scraping settings. Each test writes ROM files with chosen CRC32s
 * under its own temporary root, builds settings through NewSystem, and calls Run, which blocks
 * until the recorder sees the run end. The test then reads the gamelist.xml and media files
 * written into the ROM folders. All helpers work below _Root, so one test's files and output stay
 * apart from another's, and Dispose removes them. Expected names, ratings and picture sizes are
 * those the server returns for the CRCs used here.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using JaltevanLibrary2;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.Logging;
using JaltevanLibrary2.Scraping.Reporting;
using JaltevanLibrary2.ScreenScraper;
using Xunit;

namespace VelneVex.Tests
{
    /// <summary>
    /// The settings of the Metadata, Game list, Media and Miscellaneous tabs, one test per tab, each
    /// on small ROM folders scraped against the stand-in server.
    /// </summary>
    public class ScrapingRulesTests : IClassFixture<GameDataServerFixture>, IDisposable
    {

        /// <summary>
        /// Two CRCs the server knows and one it does not; the unknown one shows up as an unscraped
        /// game and in the missing-CRC list.
        /// </summary>
        private const uint _Tetris = 0x22EACAB6, _Kirby = 0x6D0D51B0, _Unknown = 0x12345678;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own GUID-named root.
        /// </summary>
        private readonly string _Root = Path.Combine(Path.GetTempPath(), "velnevex-rules-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Asking for the fixture makes xUnit build it once and share it across this class's tests;
        /// the constructor itself needs nothing from it.
        /// </summary>
        public ScrapingRulesTests(GameDataServerFixture server)
        {
            Directory.CreateDirectory(_Root);
        }

        public void Dispose()
        {
            Directory.Delete(_Root, true);
        }

        /// <summary>
        /// Paths are relative to _Root. The default size of 4096 is the size the missing-CRC list
        /// reports for such files.
        /// </summary>
        void WriteRom(string path, uint crc, int size = 4096) => TestRoms.Write(Path.Combine(_Root, path), size, crc);

        /// <summary>
        /// Every system writes gamelist.xml into its own ROM folder, since %ROMPATH% stands for
        /// GamesAndRoms.Path, and overwrites it on each run. The media passed in are added after
        /// the object is built.
        /// </summary>
        RetroSystem NewSystem(int id, string folder, string[] extensions, params Media[] medias)
        {
            var system = new RetroSystem
            {
                SystemId = id,
                UniqueId = Guid.NewGuid(),
                GamesAndRoms = { Path = Path.Combine(_Root, folder), FileExtensions = extensions },
                GameList = { Type = GameList.ListType.GameListXml, OutputFile = "%ROMPATH%/gamelist.xml", Behavior = GameList.Creation.CreateOrOverwrite },
                Miscellaneous = { CacheTTLInDays = 0, HttpMaxRetries = 1 },
            };
            foreach (var media in medias)
                system.Medias.Add(media);
            return system;
        }

        /// <summary>
        /// The same recorder fills all three reporter roles. RunScrapingAsync returns before the
        /// run is over, so the wait on Ended is what keeps the files from being read too early.
        /// States and errors are not checked here.
        /// </summary>
        static void Run(params RetroSystem[] systems)
        {
            var recorder = new ScrapingRecorder();
            Service.ServiceInstance().RunScrapingAsync(new Account { Login = "player", Password = "secret", Threads = 4 }, new FrontEnd { Type = FrontEnd.FrontEndType.Retropie }, systems, recorder, recorder, recorder);
            Assert.True(recorder.Ended.Wait(TimeSpan.FromSeconds(60)), "the run did not end");
        }

        XElement[] Entries(string folder, string kind = "game")
        {
            // XDocument.Load throws when the list was not written. kind selects game or folder
            // entries.
            return XDocument.Load(Path.Combine(_Root, folder, "gamelist.xml")).Root.Elements(kind).ToArray();
        }

        XElement Game(string folder, string path)
        {
            // Single throws when the path is absent or listed twice, so every lookup also asserts
            // that exactly one entry exists.
            return Entries(folder).Single(g => (string)g.Element("path") == path);
        }

        static Size SizeOf(string file)
        {
            // The image is disposed before returning, so the file is no longer locked when Dispose
            // deletes the folder.
            using (var image = Image.FromFile(file))
                return image.Size;
        }

        /// <summary>
        /// Two SNES ROMs use the case, article, region and decoration settings. The Game Boy ROM
        /// keeps its file name and drops the synopsis.
        /// </summary>
        [Fact]
        public void MetadataShapesNamesDescriptionsAndGenres()
        {
            WriteRom("snes/Legend of Zelda, The - A Link to the Past (USA) (Beta) [!].sfc", 0xB4EFCD02);
            WriteRom("snes/F-Zero (Japan) [h1C].sfc", 0x9E31964E);
            WriteRom("gb/Dream Land (USA, Europe) (Rev 1) [T+Fre].gb", _Kirby);
            var snes = NewSystem(4, "snes", new[] { "sfc" });
            snes.MetaData = new MetaData
            {
                NameCase = MetaData.Case.Upper,
                DescriptionCase = MetaData.Case.Lower,
                GenreCase = MetaData.Case.Upper,
                MoveArticles = true,
                ExtractRegionFromFileName = true,
                NameDecorations = MetaData.Decorations.Region | MetaData.Decorations.Best | MetaData.Decorations.Beta | MetaData.Decorations.Hack,
            };
            var gb = NewSystem(9, "gb", new[] { "gb" });
            // With both file-name flags set, the name is the file name without its extension,
            // decorations included. NoSynopsis leaves the desc element out.
            gb.MetaData = new MetaData { KeepUndecoratedFileName = true, KeepFileNameDecorations = true, NoSynopsis = true, NameDecorations = MetaData.Decorations.Region };

            Run(snes, gb);

            var zelda = Game("snes", "./Legend of Zelda, The - A Link to the Past (USA) (Beta) [!].sfc");
            // The article moves behind the title, (USA) becomes the short code US, [!] is shown as
            // BEST and (Beta) as BETA, all upper-cased by NameCase.
            Assert.Equal("LEGEND OF ZELDA: A LINK TO THE PAST, THE (US) (BEST) (BETA)", (string)zelda.Element("name"));
            // DescriptionCase lowers the whole synopsis, proper names included.
            Assert.Equal("a young hero moves between a light and a dark world to break a wizard's seal.", (string)zelda.Element("desc"));
            Assert.Equal("ACTION-ADVENTURE", (string)zelda.Element("genre"));
            // The service says Europe, the file name Japan.
            Assert.Equal("F-ZERO (JP) (HACK)", (string)Game("snes", "./F-Zero (Japan) [h1C].sfc").Element("name"));

            var dreamland = Game("gb", "./Dream Land (USA, Europe) (Rev 1) [T+Fre].gb");
            // Expects the file name kept exactly, not the name the server returns for this CRC.
            Assert.Equal("Dream Land (USA, Europe) (Rev 1) [T+Fre]", (string)dreamland.Element("name"));
            Assert.Null(dreamland.Element("desc"));
        }

        /// <summary>
        /// One Game Boy folder exercises the list's optimisation, folder entries, auto-favourite,
        /// auto-hide and auto-exclude rules at once.
        /// </summary>
        [Fact]
        public void GameListMarksFavouritesHidesExcludesAndAddsFolders()
        {
            WriteRom("gb/Tetris (World) (Rev 1).gb", _Tetris);
            WriteRom("gb/Kirby's Dream Land (USA, Europe).gb", _Kirby);
            WriteRom("gb/Hacks/Dream Land (Hack).gb", _Kirby);
            WriteRom("gb/Homebrew.gb", _Unknown);
            WriteRom("gb/Tetris DX.gbc", _Tetris);
            WriteRom("gb/[BIOS] Game Boy (World).gb", 0x0BADF00D);
            WriteRom("gb/Tetris (World) (Beta).gb", _Tetris);
            WriteRom("gb/Tetris (Japan).gb", _Tetris);
            var gb = NewSystem(9, "gb", new[] { "gb", "gbc" }, new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Screenshot, OutputFolder = "media/images", LinkToNode = true });
            gb.MetaData.ExtractRegionFromFileName = true;
            var list = gb.GameList;
            list.Optimize = true;
            list.Folders = GameList.FolderProcessing.PATCHWORK_FIRST_MEDIA;
            list.AutoFavoriteRating = true;
            list.AutoFavoriteRatingPercent = 80;
            list.AutoFavoriteWords = true;
            list.AutoFavoriteWordList = new[] { " kirby" };
            list.AutoHideUnscraped = true;
            list.AutoHideExtension = true;
            list.AutoHideExtensions = new[] { "gbc" };
            list.AutoHideSelection = GameList.Selections.Hack;
            list.AutoExcludeWords = true;
            list.AutoExcludeWordList = new[] { "bios" };
            list.AutoExcludeSelection = GameList.Selections.Beta | GameList.Selections.Regions;
            list.AutoExcludeRegions = new[] { "jp" };

            Run(gb);

            // With Optimize, the XML is written on a single line.
            Assert.DoesNotContain("\n", File.ReadAllText(Path.Combine(_Root, "gb", "gamelist.xml")));
            var games = Entries("gb").ToDictionary(g => (string)g.Element("path"));
            // Five entries remain. [BIOS] is excluded by the word list despite its upper case,
            // (Beta) by the selection, and (Japan) by the jp region rule.
            Assert.Equal(new[] { "./Hacks/Dream Land (Hack).gb", "./Homebrew.gb", "./Kirby's Dream Land (USA, Europe).gb", "./Tetris (World) (Rev 1).gb", "./Tetris DX.gbc" }, games.Keys.OrderBy(k => k, StringComparer.Ordinal));
            // The Tetris by their rating (17/20 = 85 %), the Kirbys by a word: 15/20 is below 80 %.
            Assert.Equal(new[] { "./Hacks/Dream Land (Hack).gb", "./Kirby's Dream Land (USA, Europe).gb", "./Tetris (World) (Rev 1).gb", "./Tetris DX.gbc" }, games.Keys.Where(k => (string)games[k].Element("favorite") == "true").OrderBy(k => k, StringComparer.Ordinal));
            // Each is hidden by a different rule: the hack selection, unscraped status, and the
            // gbc extension. Tetris DX is also a favourite, so both flags can appear on one entry.
            Assert.Equal(new[] { "./Hacks/Dream Land (Hack).gb", "./Homebrew.gb", "./Tetris DX.gbc" }, games.Keys.Where(k => (string)games[k].Element("hidden") == "true").OrderBy(k => k, StringComparer.Ordinal));

            // The Hacks subfolder gets a folder entry whose image is saved under the screenshot
            // media folder, in a subfolder of the same name.
            var folder = Entries("gb", "folder").Single();
            Assert.Equal("./Hacks", (string)folder.Element("path"));
            Assert.Equal("Hacks", (string)folder.Element("name"));
            Assert.Equal("./media/images/Hacks/folder.png", (string)folder.Element("image"));
            // A patchwork fills the canvas; the grey folder has transparent corners.
            using (var picture = new Bitmap(Path.Combine(_Root, "gb", "media", "images", "Hacks", "folder.png")))
                Assert.Equal(255, picture.GetPixel(0, 0).A);
        }

        /// <summary>
        /// Two screenshots of the same game must be stored once. Both media are resized, and only
        /// the screenshot is linked into the list.
        /// </summary>
        [Fact]
        public void MediaAreResizedSavedOnceAndLinkedAsAsked()
        {
            WriteRom("gb/Kirby's Dream Land (USA, Europe).gb", _Kirby);
            WriteRom("gb/Dream Land.gb", _Kirby);
            WriteRom("gb/Tetris (World) (Rev 1).gb", _Tetris);
            // A stale file that EmptyOutputFolder must remove before the new pictures are saved.
            Directory.CreateDirectory(Path.Combine(_Root, "gb", "media", "images"));
            File.WriteAllText(Path.Combine(_Root, "gb", "media", "images", "old.png"), "left from an earlier run");
            var gb = NewSystem(9, "gb", new[] { "gb" },
                new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Screenshot, OutputFolder = "media/images", LinkToNode = true, Optimize = true, EmptyOutputFolder = true, ResizeWidth = true, ResizeWidthValue = 160, KeepRatio = true },
                new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Wheel, OutputFolder = "media/wheels", LinkToNode = false, ResizeWidth = true, ResizeWidthValue = 100, ResizeHeight = true, ResizeHeightValue = 100, KeepRatio = false });

            Run(gb);

            var images = Directory.GetFiles(Path.Combine(_Root, "gb", "media", "images"));
            // Two files: old.png is gone, and the two ROMs sharing Kirby's CRC share one optimised
            // picture, plus Tetris's.
            Assert.Equal(2, images.Length);
            Assert.Equal((string)Game("gb", "./Kirby's Dream Land (USA, Europe).gb").Element("image"), (string)Game("gb", "./Dream Land.gb").Element("image"));
            // 320x224 screenshots, 400x150 wheels.
            Assert.All(images, image => Assert.Equal(new Size(160, 112), SizeOf(image)));
            // Without KeepRatio, both sides are forced, so 400×150 becomes 100×100.
            Assert.Equal(new Size(100, 100), SizeOf(Path.Combine(_Root, "gb", "media", "wheels", "Tetris (World) (Rev 1).png")));
            // The wheel file exists, but LinkToNode false keeps the marquee element out of every
            // entry.
            Assert.All(Entries("gb"), game => Assert.Null(game.Element("marquee")));
        }

        /// <summary>
        /// Language, region order, strict region list and the missing-CRC list, on a Mega Drive
        /// folder.
        /// </summary>
        [Fact]
        public void MiscellaneousChoosesLanguagesRegionsAndListsUnknownCrcs()
        {
            // Both CRCs are known to the server, so neither appears in the missing list.
            WriteRom("md/Streets of Rage 2 (USA).md", 0x64EFF523);
            WriteRom("md/Sonic The Hedgehog (USA, Europe).md", 0x27D231B5);
            // Known by its name and size only.
            WriteRom("md/Gunstar Heroes (Europe).md", 0x0BADF00D, 1048576);
            WriteRom("md/Unknown.md", _Unknown);
            var md = NewSystem(1, "md", new[] { "md" }, new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Wheel, OutputFolder = "media/wheels", LinkToNode = true });
            md.Miscellaneous.Languages = new[] { "fr" };
            md.Miscellaneous.Regions = new[] { "jp", "eu" };
            md.Miscellaneous.RomRegionFirst = true;
            md.Miscellaneous.StrictRegionList = true;
            md.Miscellaneous.SaveFCRCMissing = true;

            Run(md);

            var streets = Game("md", "./Streets of Rage 2 (USA).md");
            // No region decoration is asked for, so the plain name is kept.
            Assert.Equal("Streets of Rage 2", (string)streets.Element("name"));
            // Languages fr picks the French synopsis and genre.
            Assert.StartsWith("Des combattants", (string)streets.Element("desc"));
            Assert.Equal("Beat'em All", (string)streets.Element("genre"));
            // Sonic has a world and a Japanese wheel; Gunstar Heroes only a world one.
            var url = Environment.GetEnvironmentVariable(ScreenScraperApi.AddressVariable) + "/mediaJeu.php?systemeid=1&jeuid=101&media=" + Uri.EscapeDataString("wheel(jp)");
            using (var client = new WebClient())
                Assert.Equal(client.DownloadData(url), File.ReadAllBytes(Path.Combine(_Root, "md", "media", "wheels", "Sonic The Hedgehog (USA, Europe).png")));
            // With StrictRegionList, the world wheel is no fallback, so Gunstar Heroes gets no
            // wheel link.
            Assert.Null(Game("md", "./Gunstar Heroes (Europe).md").Element("marquee"));

            // SaveFCRCMissing writes gamelist.missingcrc.txt next to the list. Each line starts
            // with file name;size;CRC as eight upper-case hex digits.
            var missing = File.ReadAllLines(Path.Combine(_Root, "md", "gamelist.missingcrc.txt"));
            Assert.Equal(2, missing.Length);
            // Listed although scraped by name, because its CRC is unknown.
            Assert.StartsWith("Gunstar Heroes (Europe).md;1048576;0BADF00D;", missing[0]);
            Assert.StartsWith("Unknown.md;4096;12345678;", missing[1]);
        }
    }
}
