/*
 * Test doubles for scraping runs. ScrapingRecorder implements the global, per-game and logging
 * interfaces at once, so one instance can be passed for all three roles. It keeps the reported
 * states, the found and not-found totals and the error texts, and it sets Ended when a run reaches
 * Completed or AbortedByUser so a test can block on it. TestRoms writes ROM files whose CRC32 is
 * chosen in advance. It runs a zero-filled body through a CRC-32 table, then picks four final
 * bytes that drive the register to the wanted value.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using JaltevanLibrary2.Logging;
using JaltevanLibrary2.Scraping.Reporting;

namespace VelneVex.Tests
{
    /// <summary>
    /// Records what a scraping run reports: its states, found and not-found counts, and errors.
    /// </summary>
    internal sealed class ScrapingRecorder : IGlobalReporting, IGameReporting, IJaltevanLogger
    {
        /// <summary>
        /// A FIFO queue, so the states can be compared in the order they were reported.
        /// </summary>
        public readonly ConcurrentQueue<ScrapingState> States = new ConcurrentQueue<ScrapingState>();
        public readonly ConcurrentQueue<string> Errors = new ConcurrentQueue<string>();
        /// <summary>
        /// Set by the first terminal state and never reset, so a recorder serves a single run.
        /// </summary>
        public readonly ManualResetEventSlim Ended = new ManualResetEventSlim();
        /// <summary>
        /// Updated only through Interlocked.Add, so concurrent reports add up without lost counts;
        /// tests read them after Ended is set.
        /// </summary>
        public int Found, NotFound;

        public void NotifyScraperState(ScrapingState state)
        {
            States.Enqueue(state);
            // Only these two states count as an end. Any other final state would leave Ended
            // unset, and the test's wait would time out.
            if (state == ScrapingState.Completed || state == ScrapingState.AbortedByUser)
                Ended.Set();
        }
        public void StatisticIncreaseGameFound(int count) => Interlocked.Add(ref Found, count);
        public void StatisticIncreaseGameNotFound(int count) => Interlocked.Add(ref NotFound, count);
        /// <summary>
        /// The message is formatted at once, so a format string that does not match its arguments
        /// throws a FormatException inside the reporting caller.
        /// </summary>
        public void Error(string format, params object[] args) => Errors.Enqueue(string.Format(format, args));
        public void Exception(Exception e) => Errors.Enqueue(e.ToString());

        /// <summary>
        /// Every other notification and statistic is accepted and dropped.
        /// </summary>
        public void NotifyWorkEngine(int workEngines) { }
        public void NotifyWorkingOnSystem(Guid uniqueid) { }
        public void NotifyGameProgression(int lastFileProcessed, int totalFileToProcess) { }
        public void NotifySystemProgression(int lastSystemProcessed, int totalSystemToProcess) { }
        public void NotifyError(int errorCode) { }
        public void NotifyStartNewGame(int scrapengineindex, string filename) { }
        public void NotifyHashingFile(int scrapengineindex) { }
        public void NotifyRequestingScreenScraper(int scrapengineindex) { }
        public void NotifyRequestingMedia(int scrapengineindex, int mediaindex, int mediatotal) { }
        public void NotifySavingAll(int scrapengineindex) { }
        public void NotifyStopGame(int scrapengineindex) { }
        public void StatisticIncreaseMediaFoundPercent(int mediafound, int mediatotal) { }
        public void StatisticIncreaseTotalHttpRequest(int count) { }
        public void StatisticIncreaseGameFavorite(int count) { }
        public void StatisticIncreaseGameHidden(int count) { }
        public void StatisticIncreaseErrors(int count) { }
        public void StatisticIncreaseDownloadedMedia(int count) { }
        public void StatisticIncreaseSavedMedia(int count) { }
        public void StatisticIncreaseCachedRequests(int count) { }
        public void DisplayReportRandomScrapedPicture(Image image) { }
        /// <summary>
        /// Returns this same instance whatever the flags, so messages sent to a cloned logger still
        /// land in Errors.
        /// </summary>
        public IJaltevanLogger Clone(bool verbose, bool tofile) => this;
        public void Verbose(string format, params object[] args) { }
        public void Info(string format, params object[] args) { }
        public void Warning(string format, params object[] args) { }
        /// <summary>
        /// Fatal is recorded like Error while Verbose, Info and Warning are dropped, so an empty
        /// Errors means no error, exception or fatal message was reported.
        /// </summary>
        public void Fatal(string format, params object[] args) => Errors.Enqueue(string.Format(format, args));
    }

    /// <summary>
    /// ROM files the stand-in server knows by their CRC32.
    /// </summary>
    internal static class TestRoms
    {
        /// <summary>
        /// The reflected CRC-32 lookup table. Each of the 256 entries is its index shifted right
        /// eight times, with 0xEDB88320 xored in whenever the bit shifted out is 1.
        /// </summary>
        private static readonly uint[] _CrcTable = Enumerable.Range(0, 256)
            .Select(n => Enumerable.Range(0, 8).Aggregate((uint)n, (c, _) => (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1))
            .ToArray();

        /// <summary>
        /// Zeros ending with the four bytes that give the file this CRC32.
        /// </summary>
        public static void Write(string path, int size, uint crc)
        {
            // The body stays all zeros. The register starts at all ones, as in CRC-32, and the
            // final CRC is the complement of the last register.
            var content = new byte[size];
            var register = 0xFFFFFFFFu;
            // Feeds every byte except the last four; a size of 4096 feeds 4092 zeros. A size below
            // 4 makes the indexes in the last loop negative and throws.
            for (var i = 0; i < size - 4; i++)
                register = _CrcTable[(register ^ content[i]) & 0xFF] ^ (register >> 8);

            // For the file to have this CRC, the register after the last byte must equal ~crc.
            var wanted = ~crc;
            var indexes = new int[4];
            for (var k = 3; k >= 0; k--)
            {
                // This works backwards through the four last steps. A step xors one table entry
                // into register >> 8, whose top byte is zero, so the result's top byte comes from
                // the entry alone. The entry with that top byte identifies the index used; every
                // entry of this table has a different top byte.
                indexes[k] = Array.FindIndex(_CrcTable, t => t >> 24 == wanted >> 24);
                // Undoes that step by xoring the entry out and shifting left. The next pass then
                // reads the top byte of the entry used one byte earlier; the low bits shifted in
                // are unknown but never read.
                wanted = (wanted ^ _CrcTable[indexes[k]]) << 8;
            }
            for (var k = 0; k < 4; k++)
            {
                // The update uses index = (register ^ byte) & 0xFF, so the byte that reaches a
                // wanted index is that index xored with the register's low byte. After the fourth
                // byte the register equals ~crc.
                content[size - 4 + k] = (byte)(indexes[k] ^ (register & 0xFF));
                register = _CrcTable[indexes[k]] ^ (register >> 8);
            }
            // Creates the missing parent folders, so paths such as gb/Hacks/... can be written
            // directly.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, content);
        }
    }
}
