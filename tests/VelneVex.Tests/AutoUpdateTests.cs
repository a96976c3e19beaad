using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using JaltevanLibrary2.ScreenScraper;
using SharpCompress.Common;
using SharpCompress.Writers.Zip;
using VelneVex.Update;
using Xunit;

namespace VelneVex.Tests
{
    /// <summary>
    /// The self-update: version comparison, the install steps on a temporary program folder, the
    /// clean-up of the old versions' folders, and the stand-in server's descriptor and package.
    /// </summary>
    public class AutoUpdateTests : IClassFixture<GameDataServerFixture>, IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so no two test instances share a
        /// root.
        /// </summary>
        readonly string _Root = Path.Combine(Path.GetTempPath(), "autoupdatetests-" + Guid.NewGuid().ToString("N"));
        readonly string _App;
        readonly string _Old;
        readonly Progress _Progress = new Progress();

        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts with an empty app folder.
        /// Only the class fixture is shared between tests.
        /// </summary>
        public AutoUpdateTests(GameDataServerFixture server)
        {
            _App = Path.Combine(_Root, "app");
            // This folder is not created here. It lies inside the program folder, as the tests
            // pass it to the move and rollback steps.
            _Old = Path.Combine(_App, ".version1.0.0.0");
            Directory.CreateDirectory(_App);
        }

        /// <summary>
        /// The recursive delete also removes _Old, since it sits under _Root.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(_Root))
                Directory.Delete(_Root, true);
        }

        /// <summary>
        /// Appends every notification in call order, so a test can check the last percentage or the
        /// full list of states.
        /// </summary>
        sealed class Progress : IUpdateProgress
        {
            public readonly List<UpdateState> States = new List<UpdateState>();
            public readonly List<int> Progression = new List<int>();
            public void NotifyUpdateState(UpdateState state) => States.Add(state);
            public void NotifyProgression(int progression) => Progression.Add(progression);
        }

        /// <summary>
        /// The arguments alternate between an entry name and its text. For example,
        /// Package("a.exe", "x", "b.dll", "y") gives two UTF-8 entries. LeaveStreamOpen keeps the
        /// MemoryStream usable after the writer is disposed.
        /// </summary>
        static MemoryStream Package(params string[] namesAndContents)
        {
            var stream = new MemoryStream();
            using (var writer = new ZipWriter(stream, new ZipWriterOptions(CompressionType.Deflate) { LeaveStreamOpen = true }))
                for (int i = 0; i < namesAndContents.Length; i += 2)
                    writer.Write(namesAndContents[i], new MemoryStream(Encoding.UTF8.GetBytes(namesAndContents[i + 1])), DateTime.Now);
            return stream;
        }

        /// <summary>
        /// Creating the parent folders first lets names with sub-paths such as
        /// "plugins/deep/Old.dll" be written.
        /// </summary>
        void Write(string folder, string name, string content)
        {
            var path = Path.Combine(folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
        }

        string Read(string folder, string name) => File.ReadAllText(Path.Combine(folder, name));

        [Fact]
        public void VersionsCompareFieldByField()
        {
            // Port 1 is never contacted, because no test that uses this updater downloads
            // anything.
            var updater = new AutoUpdate("http://127.0.0.1:1/");

            Assert.True(updater.CompareVersion(new Version("1.0.1.0"), new Version("1.0.0.0")) > 0);
            Assert.True(updater.CompareVersion(new Version("1.0.0.1"), new Version("1.0.0.0")) > 0);
            Assert.True(updater.CompareVersion(new Version("2.0.0.0"), new Version("1.9.9.9")) > 0);
            // The fields compare as numbers, not as text, so minor 2 is below minor 10.
            Assert.True(updater.CompareVersion(new Version("1.2.0.0"), new Version("1.10.0.0")) < 0);
            Assert.Equal(0, updater.CompareVersion(new Version("1.0.0.0"), new Version("1.0.0.0")));
            // A three-part version has no revision, so it only counts as newer from its build number.
            Assert.True(updater.CompareVersion(new Version("1.0.1"), new Version("1.0.0.0")) > 0);
            Assert.True(updater.CompareVersion(new Version("1.0.0"), new Version("1.0.0.0")) < 0);
        }

        [Fact]
        public void InstallMovesTheOldProgramFilesAsideAndUnpacksThePackage()
        {
            Write(_App, "VelneVex.exe", "old exe");
            Write(_App, "Lib.dll", "old dll");
            Write(_App, "Readme.txt", "old readme");
            // Neither the settings file nor Readme.txt is an .exe or .dll. The asserts below show
            // the settings file left untouched and Readme.txt only overwritten.
            Write(_App, "jaltevan.config.mono.json", "settings");
            var updater = new AutoUpdate("http://127.0.0.1:1/");

            // "plugins/New.dll" needs a subfolder that does not exist yet, and installing creates
            // it.
            using (var package = Package("VelneVex.exe", "new exe", "Lib.dll", "new dll", "plugins/New.dll", "new plugin", "Readme.txt", "new readme"))
            {
                Assert.True(updater.VerifyArchive(package, _Progress));
                Assert.True(updater.MoveConflictingFiles(package, _App, _Old));
                Assert.True(updater.InstallNewFiles(package, _App, _Progress));
            }

            Assert.Equal("new exe", Read(_App, "VelneVex.exe"));
            Assert.Equal("new dll", Read(_App, "Lib.dll"));
            Assert.Equal("new plugin", Read(_App, "plugins/New.dll"));
            Assert.Equal("new readme", Read(_App, "Readme.txt"));
            Assert.Equal("settings", Read(_App, "jaltevan.config.mono.json"));
            // Only the .exe and .dll files that were there are kept aside.
            Assert.Equal("old exe", Read(_Old, "VelneVex.exe"));
            Assert.Equal("old dll", Read(_Old, "Lib.dll"));
            // Only .exe and .dll files already in the program folder are moved aside. The new
            // plugin and Readme.txt are not, and the sort makes the comparison independent of
            // listing order.
            Assert.Equal(new[] { "Lib.dll", "VelneVex.exe" }, Directory.GetFiles(_Old, "*", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(100, _Progress.Progression.Last());
            // Across these three calls the only state reported is Verify, and the progress ends at
            // 100.
            Assert.Equal(UpdateState.Verify, Assert.Single(_Progress.States));
        }

        [Fact]
        public void RollbackPutsTheOldProgramFilesBack()
        {
            Write(_App, "VelneVex.exe", "old exe");
            Write(_App, "Lib.dll", "old dll");
            var updater = new AutoUpdate("http://127.0.0.1:1/");

            // New.dll is new in the package: there is nothing of it to put back.
            using (var package = Package("New.dll", "new plugin", "VelneVex.exe", "new exe", "Lib.dll", "new dll", "Readme.txt", "new readme"))
            {
                Assert.True(updater.MoveConflictingFiles(package, _App, _Old));
                // After the move the old executable is gone from the program folder, until the
                // rollback returns it.
                Assert.False(File.Exists(Path.Combine(_App, "VelneVex.exe")));
                Assert.True(updater.RollbackMovedFiles(package, _App, _Old));
            }

            Assert.Equal("old exe", Read(_App, "VelneVex.exe"));
            Assert.Equal("old dll", Read(_App, "Lib.dll"));
            // GetFiles without a search option lists only the top level of _Old, which must be
            // empty once everything is put back.
            Assert.Empty(Directory.GetFiles(_Old));
        }

        [Fact]
        public void FailedMoveIsRolledBack()
        {
            Write(_App, "VelneVex.exe", "old exe");
            Write(_App, "Lib.dll", "old dll");
            // Left from an earlier try: the old Lib.dll cannot be moved over it.
            Write(_Old, "Lib.dll", "older dll");
            var updater = new AutoUpdate("http://127.0.0.1:1/");

            using (var package = Package("VelneVex.exe", "new exe", "Lib.dll", "new dll"))
            {
                // The move stops with false, but the executable it had already moved stays in
                // _Old. So a rollback is needed to restore it.
                Assert.False(updater.MoveConflictingFiles(package, _App, _Old));
                Assert.Equal("old exe", Read(_Old, "VelneVex.exe"));
                updater.RollbackMovedFiles(package, _App, _Old);
            }

            // Lib.dll was never moved, so it still holds its old text, and the rollback returns
            // the executable.
            Assert.Equal("old exe", Read(_App, "VelneVex.exe"));
            Assert.Equal("old dll", Read(_App, "Lib.dll"));
        }

        [Fact]
        public void FailedWriteIsRolledBack()
        {
            Write(_App, "VelneVex.exe", "old exe");
            Write(_App, "Lib.dll", "old dll");
            var updater = new AutoUpdate("http://127.0.0.1:1/");

            using (var package = Package("VelneVex.exe", "new exe", "Lib.dll", "new dll"))
            {
                Assert.True(updater.MoveConflictingFiles(package, _App, _Old));
                // A folder in its place: the new Lib.dll cannot be written.
                Directory.CreateDirectory(Path.Combine(_App, "Lib.dll"));
                Assert.False(updater.InstallNewFiles(package, _App, _Progress));
                // The blocking folder is removed first so that the old Lib.dll can move back. The
                // rollback is then called with the extra true argument that follows a failed
                // install.
                Directory.Delete(Path.Combine(_App, "Lib.dll"));
                Assert.True(updater.RollbackMovedFiles(package, _App, _Old, true));
            }

            Assert.Equal("old exe", Read(_App, "VelneVex.exe"));
            Assert.Equal("old dll", Read(_App, "Lib.dll"));
        }

        [Fact]
        public void CleanupRemovesTheOldVersionsFolders()
        {
            // The program's folder: the one VelneVex.exe was loaded from.
            var program = Path.GetDirectoryName(new Uri(typeof(AutoUpdate).Assembly.CodeBase).LocalPath);
            // The two folders named ".version" plus a version are meant to be removed. The third
            // folder has another name and must survive.
            var first = Path.Combine(program, ".version0.9.0.0");
            var second = Path.Combine(program, ".version1.0.0.0");
            var other = Path.Combine(program, "version-keep-" + Guid.NewGuid().ToString("N"));
            try
            {
                Write(first, "VelneVex.exe", "old exe");
                Write(second, "Lib.dll", "old dll");
                Write(second, "plugins/deep/Old.dll", "old plugin");
                Write(other, "Lib.dll", "kept");

                // With no arguments, or with "-cleanup" placed after another argument, both
                // version folders are kept.
                AutoUpdate.Cleanup(new string[0]);
                AutoUpdate.Cleanup(new[] { "-culture=fr-FR", "-cleanup" });
                Assert.True(Directory.Exists(first));
                Assert.True(Directory.Exists(second));

                // A lone "-cleanup" argument removes both folders, including nested content such
                // as "plugins/deep".
                AutoUpdate.Cleanup(new[] { "-cleanup" });

                Assert.False(Directory.Exists(first));
                Assert.False(Directory.Exists(second));
                Assert.Equal("kept", Read(other, "Lib.dll"));
            }
            finally
            {
                // These folders lie in the program folder, outside _Root, so Dispose would not
                // remove them. They are deleted here even when an assert fails.
                foreach (var folder in new[] { first, second, other })
                    if (Directory.Exists(folder))
                        Directory.Delete(folder, true);
            }
        }

        [Fact]
        public async Task TheStandInOffersThisVersionAndAPackageAtAnAbsoluteAddress()
        {
            var address = new Uri(Environment.GetEnvironmentVariable(ScreenScraperApi.AddressVariable)).GetLeftPart(UriPartial.Authority);
            string json;
            using (var client = new WebClient())
                json = client.DownloadString(address + "/update/update.json");
            var updater = new AutoUpdate(address + "/");

            using (var descriptor = JsonDocument.Parse(json))
            {
                var root = descriptor.RootElement;
                // The descriptor offers exactly the program assembly's own version, so it compares
                // equal and not newer.
                Assert.Equal(0, updater.CompareVersion(new Version(root.GetProperty("Version").GetString()), typeof(AutoUpdate).Assembly.GetName().Version));
                Assert.False(root.GetProperty("Mandatory").GetBoolean());
                var url = root.GetProperty("Url").GetString();
                // The package URL is absolute and built on the same authority as the descriptor.
                Assert.Equal(address + "/update/package.zip", url);

                // The download reports 100 at the end, and the stream it returns is then verified
                // and installed like a local package.
                using (var package = await updater.DownloadRemoteUpdateAsync(url, _Progress))
                {
                    Assert.Equal(100, _Progress.Progression.Last());
                    Assert.True(updater.VerifyArchive(package, _Progress));
                    Assert.True(updater.InstallNewFiles(package, _App, _Progress));
                }
            }

            Assert.True(File.Exists(Path.Combine(_App, "Update.txt")));
            // A package address the server does not have gives null rather than an exception.
            Assert.Null(await updater.DownloadRemoteUpdateAsync(address + "/update/missing.zip", _Progress));
        }
    }
}
