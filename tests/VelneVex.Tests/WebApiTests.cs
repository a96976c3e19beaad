/*
 * Exercises the web API client directly against the test server. Client builds a ScreenScraperApi
 * over a FileCache in a per-test temporary folder. Every client of a test reports into the same
 * ErrorRecorder, so each test can assert the exact error codes its calls produced. The tests cover
 * system and user queries, cache reuse and the daily quota, picture resizing, game lookup by name
 * or CRC, and MediaHelper's choice of media by type, region and parent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using JaltevanLibrary2.Caching;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Scraping.Reporting;
using JaltevanLibrary2.ScreenScraper;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;
using Xunit;

namespace VelneVex.Tests
{
    /// <summary>
    /// The web API client and its cache, against the stand-in server and its data set
    /// (stubs/GameDataServer/data/gamedata.json).
    /// </summary>
    public class WebApiTests : IClassFixture<GameDataServerFixture>, IDisposable
    {
        /// <summary>
        /// One folder per test instance; Dispose deletes it only if it exists.
        /// </summary>
        private readonly string _CacheFolder = Path.Combine(Path.GetTempPath(), "velnevex-cache-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Shared by all clients a test creates, so Codes holds every error code of that test in
        /// order.
        /// </summary>
        private readonly ErrorRecorder _Errors = new ErrorRecorder();

        public WebApiTests(GameDataServerFixture server)
        {
        }

        public void Dispose()
        {
            if (Directory.Exists(_CacheFolder))
                Directory.Delete(_CacheFolder, true);
        }

        /// <summary>
        /// Answers are kept answerlifetime half-hours, media one day.
        /// </summary>
        private ScreenScraperApi Client(string login, string password, int answerlifetime = 0)
        {
            return new ScreenScraperApi(null, new FileCache(answerlifetime, null, 48, _CacheFolder), new Account { Login = login, Password = password }, 1, _Errors);
        }

        [Fact]
        public void SystemsAndAccountsComeFromTheServer()
        {
            // The server's data set holds twelve systems; system 10 has system 9 as its parent.
            var systems = Client("player", "secret").GetSystems().Response.Systems;
            Assert.Equal(12, systems.Length);
            var megadrive = systems.Single(s => s.SystemId == 1);
            Assert.Equal("Genesis", megadrive.Names["us"]);
            Assert.Equal("rom", megadrive.RomType);
            Assert.Contains(megadrive.Medias, m => m.Type == "wheel-hd" && m.Parent == "systeme" && m.Sha1?.Length == 40);
            Assert.Equal(9, systems.Single(s => s.SystemId == 10).ParentId);

            var user = Client("player", "secret").GetUser().Response.User;
            Assert.Equal(4, user.Threads);
            Assert.Equal(20000, user.MaximumRequestsPerDay);
            Assert.True(user.CurrentRequestsPerDay > 120);
            Assert.False(string.IsNullOrEmpty(user.LastVisitTimeStamp));
            Assert.True(string.IsNullOrEmpty(Client("newcomer", "welcome").GetUser().Response.User.LastVisitTimeStamp));
            // No error yet; the wrong password below must add exactly one 403.
            Assert.Empty(_Errors.Codes);

            var wrong = Client("player", "wrong").GetUser();
            // The null-conditional is needed because a refused request may come back without a
            // response.
            Assert.Null(wrong.Response?.User);
            Assert.Equal(new[] { 403 }, _Errors.Codes);
        }

        [Fact]
        public void AnswersComeFromTheCacheUntilTheQuotaEnds()
        {
            // An answer lifetime of 48 half-hours, so the second GetSystems can be served from the
            // cache.
            var client = Client("player", "secret", answerlifetime: 48);
            var before = client.GetUser().Response.User.CurrentRequestsPerDay;
            Assert.NotNull(client.GetSystems());
            Assert.NotNull(client.GetSystems());
            // The server's count must rise by one across both GetSystems calls, and one JSON
            // answer file must sit in cache subfolder 0.
            Assert.Equal(before + 1, client.GetUser().Response.User.CurrentRequestsPerDay);
            Assert.Single(Directory.GetFiles(Path.Combine(_CacheFolder, "0"), client.GetJsonFilePrefix() + "*"));

            // Two requests a day, and nothing kept in the cache.
            var quota = Client("quota", "quota");
            Assert.NotNull(quota.GetSystems());
            Assert.NotNull(quota.GetSystems());
            // The quota account gets two answers. The third call returns null and reports error
            // 430.
            Assert.Null(quota.GetSystems());
            Assert.Equal(new[] { 430 }, _Errors.Codes);
        }

        [Fact]
        public void PicturesFitTheAskedSizeAndGamesAreFound()
        {
            var client = Client("player", "secret");
            var medias = client.GetSystems().Response.Systems.Single(s => s.SystemId == 1).Medias;
            // The hashes coming out of this call are passed on to DownloadResource. The final
            // false leaves region matching non-strict.
            var url = MediaHelper.LookupBestMediaUrl(medias, false, null, new[] { "us" }, "photo", "systeme", out var hashes, false);

            // 0, 0 keeps the original size. 100, 100 fits the width to 100 and scales the height
            // with it, allowing ±1 for rounding; a 640×480 picture would need a height between 74
            // and 76.
            var full = Picture(client.DownloadResource(out var cachefile, 1, url, hashes, 0, 0, default));
            var small = Picture(client.DownloadResource(out _, 1, url, hashes, 100, 100, default));
            // Media are cached in subfolder 1, answers in subfolder 0.
            Assert.StartsWith(Path.Combine(_CacheFolder, "1", client.GetMediaFilePrefix()), cachefile);
            Assert.Equal(100, small.Width);
            Assert.InRange(small.Height, full.Height * 100 / full.Width - 1, full.Height * 100 / full.Width + 1);
            // A null URL yields null without reporting an error; only the 404 below is expected.
            Assert.Null(client.DownloadResource(out _, 1, null, null, 100, 100, default));

            var byname = client.GetGame(out var result, 9, "rom", "Tetris (World) (Rev 1).gb", 32768, null, null, null, default).Response.Game;
            Assert.Equal(LookupResult.Downloaded, result);
            // Size 0 plus the CRC from the first answer must find the same game as the name and
            // size did.
            var bycrc = client.GetGame(out _, 9, "rom", "tetris.gb", 0, byname.Rom.Crc, null, null, default).Response.Game;
            Assert.Equal(byname.Id, bycrc.Id);
            Assert.Equal("Tetris", bycrc.Names.Single(n => n.Region == "wor").Text);
            Assert.Contains(bycrc.Descriptions, d => d.Language == "fr");
            Assert.Equal("1-2", bycrc.Players.Text);
            Assert.Contains(bycrc.Medias, m => m.Type == "sstitle" && m.Parent == "jeu");

            // An unknown game returns null, sets NotFound, and reports a 404.
            Assert.Null(client.GetGame(out result, 9, "rom", "unknown.gb", 1, null, null, null, default));
            Assert.Equal(LookupResult.NotFound, result);
            Assert.Equal(new[] { 404 }, _Errors.Codes);
        }

        [Fact]
        public void BestMediaIsChosenByNameThenRegion()
        {
            MediaObject Media(string type, string region, string parent = "systeme")
            {
                // The URL spells out type/region/parent and the hash spells out type plus region,
                // so each result shows which entry was picked.
                return new MediaObject { Type = type, Region = region, Parent = parent, Url = type + "/" + region + "/" + parent, Sha1 = type + region };
            }
            // The wheel-hd eu entry has parent jeu, so lookups for systeme never take it.
            var medias = new[] { Media("wheel", "eu"), Media("wheel", "wor"), Media("wheel-hd", "jp"), Media("wheel-hd", "us"), Media("wheel-hd", "eu", "jeu") };
            string Best(string[] regions, bool strict, string name1, string name2 = null)
            {
                return name2 == null
                    ? MediaHelper.LookupBestMediaUrl(medias, false, null, regions, name1, "systeme", out _, strict)
                    : MediaHelper.LookupBestMediaUrl(medias, false, null, regions, name1, name2, "systeme", out _, strict);
            }

            // The first name wins over region order: wheel-hd us beats wheel eu, even though eu is
            // listed first.
            Assert.Equal("wheel-hd/us/systeme", Best(new[] { "eu", "us" }, false, "wheel-hd", "wheel"));
            // With a strict list, no systeme wheel-hd matches eu, so the second name's eu entry is
            // used.
            Assert.Equal("wheel/eu/systeme", Best(new[] { "eu" }, true, "wheel-hd", "wheel"));
            // Without the strict flag, an unlisted region falls back to the world entry when one
            // exists.
            Assert.Equal("wheel/wor/systeme", Best(new[] { "fr" }, false, "wheel"));
            // No world wheel-hd exists, so the non-strict lookup still returns the jp one.
            Assert.Equal("wheel-hd/jp/systeme", Best(new[] { "fr" }, false, "wheel-hd"));
            Assert.Null(Best(new[] { "fr" }, true, "wheel-hd"));

            // With the second argument true and jp passed, the jp entry is chosen even though only
            // us is listed; its hash comes out in hashes.
            Assert.Equal("wheel-hd/jp/systeme", MediaHelper.LookupBestMediaUrl(medias, true, "jp", new[] { "us" }, "wheel-hd", "systeme", out var hashes, false));
            Assert.Equal("wheel-hdjp", hashes.Sha1);
            // No media of that type exists, so both the URL and the hashes are null.
            Assert.Null(MediaHelper.LookupBestMediaUrl(medias, false, null, new[] { "eu" }, "photo", "systeme", out hashes, false));
            Assert.Null(hashes);
        }

        private static Size Picture(byte[] png)
        {
            using (var image = Image.FromStream(new MemoryStream(png)))
                return image.Size;
        }

        /// <summary>
        /// Records only error codes, under a lock since errors may be reported from other threads;
        /// the other notifications are dropped.
        /// </summary>
        private sealed class ErrorRecorder : IGlobalReporting
        {
            public List<int> Codes { get; } = new List<int>();

            public void NotifyError(int errorCode)
            {
                lock (Codes)
                    Codes.Add(errorCode);
            }

            public void NotifyWorkEngine(int workEngines)
            {
            }

            public void NotifyWorkingOnSystem(Guid uniqueid)
            {
            }

            public void NotifyGameProgression(int lastFileProcessed, int totalFileToProcess)
            {
            }

            public void NotifySystemProgression(int lastSystemProcessed, int totalSystemToProcess)
            {
            }

            public void NotifyScraperState(ScrapingState state)
            {
            }
        }
    }
}
