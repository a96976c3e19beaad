/*
 * Checks a remote JSON descriptor for a newer version. When one exists, it downloads an archive
 * that SharpCompress can open, reads every entry once to confirm it decompresses, and extracts it
 * over the application folder. Before extracting, existing .exe and .dll files named by the
 * archive are moved into a folder named after the current version, and any failure moves them
 * back. On success the executable is started again with -cleanup; that copy's Cleanup waits for
 * the old process to end and deletes the version folders. Download, verify and install share one
 * stream in sequence, and each archive step seeks to its start before reading.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SharpCompress.Archives;
using SharpCompress.Common;
using JaltevanLibrary2.Logging;
using VelneVex.Logging;
using VelneVex.UI.Windows;

namespace VelneVex.Update
{
    /// <summary>
    /// Holds the remote descriptor address and the logger; each instance handles one update check.
    /// </summary>
    class AutoUpdate
    {
        /// <summary>
        /// Appended to the update path, with a "test" prefix while a debugger is attached.
        /// </summary>
        private const string _RemoteJsonUpdateDescriptor = "update.json";
        private const string _BaseTempFolders = ".version";
        /// <summary>
        /// Passed as the first argument to the newly installed executable and recognised only in
        /// that position by Cleanup.
        /// </summary>
        private const string _CleanupArgument = "-cleanup";

        private class RemoteUpdateObject
        {
            public string Version { get; set; }
            public bool Mandatory { get; set; }
            public string Url { get; set; }
        }


        private readonly string _RemoteUrl;

        private readonly IJaltevanLogger _Logger;

        public AutoUpdate(string RemoteUrl)
        {
            // Trims slashes from both ends, so a base of "base/" becomes
            // "base/update/update.json", or "base/update/testupdate.json" under a debugger.
            RemoteUrl = RemoteUrl.Trim('/');
            this._RemoteUrl = $"{RemoteUrl}/update/{(Debugger.IsAttached ? "test" : "")}{_RemoteJsonUpdateDescriptor}";

            _Logger = CreateLogger();
        }

        /// <summary>
        /// Static so that Cleanup can log before any AutoUpdate exists; every path writes to the
        /// same Update.Logs.txt.
        /// </summary>
        private static IJaltevanLogger CreateLogger()
        {
            return new Logger(true, true, null, "Update.Logs.txt");
        }


        /// <summary>
        ///     Downloads the new version from the server
        /// </summary>
        /// <param name="url"></param>
        /// <param name="ui"></param>
        /// <returns></returns>
        private MemoryStream DownloadRemoteUpdate(string url, IUpdateProgress ui)
        {
            // Blocking download used by Update. WebClient's event-based download is turned into a
            // wait on a ManualResetEvent.
            _Logger.Info("Start downloading update files...");
            WebClient wc = new WebClient();
            byte[] data = null;
            
            ManualResetEvent waiter = new ManualResetEvent(false);
            
            // Reading e.Result throws when the download failed or was cancelled. The exception is
            // logged and data stays null, so the method returns null instead of throwing.
            wc.DownloadDataCompleted += (sender, e) =>
                                        {
                                            try
                                            {
                                                data = e.Result;
                                            }
                                            catch (Exception ex)
                                            {
                                                _Logger.Exception(ex);
                                            }
                                            // Set is called on both outcomes; without it the
                                            // WaitOne below would block forever.
                                            waiter.Set();
                                        };
            wc.DownloadProgressChanged += (sender, e) => { ui.NotifyProgression(e.ProgressPercentage); };
            wc.DownloadDataAsync(new Uri(url));
            waiter.WaitOne();
            if (data != null)
                _Logger.Info("Update files downloaded: {0} bytes", data.Length);
            else
                _Logger.Error("Error downloading update file.");
            if (data == null) return null;
            // Wraps the whole byte array, positioned at 0, for VerifyArchive and Install.
            return new MemoryStream(data);
        }
        
        
        /// <summary>
        /// Streams the response in 8 KB chunks and reports progress only when the server sends
        /// Content-Length. For example, 40,000 of 80,000 bytes gives 50. A non-success status or
        /// any read error is logged and yields null.
        /// </summary>
        public async Task<MemoryStream> DownloadRemoteUpdateAsync(string url, IUpdateProgress ui)
        {
            _Logger.Info("Start downloading update files (Async)...");

            var client = new HttpClient();
            try
            {
                // ResponseHeadersRead returns once the headers arrive, so the body is read below
                // in chunks instead of being buffered first.
                using var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
            
                response.EnsureSuccessStatusCode();

                var totalBytes = response.Content.Headers.ContentLength;
                using var contentStream = await response.Content.ReadAsStreamAsync();
                var buffer = new byte[1024 * 8];
                bool isMoreToRead = true;
                long totalRead = 0;
                
                using var ms = new MemoryStream();
                while (isMoreToRead)
                {
                    var read = await contentStream.ReadAsync(buffer, 0, buffer.Length);
                    if (read == 0)
                    {
                        isMoreToRead = false;
                    }
                    else
                    {
                        await ms.WriteAsync(buffer, 0, read);

                        totalRead += read;
                        if (totalBytes.HasValue)
                        {
                            var dl = (int)((totalRead * 100) / totalBytes.Value);
                            ui.NotifyProgression(dl);
                        }
                    }
                }
                
                _Logger.Info("Update files downloaded: {0} bytes",  ms.Length);
                // The buffer stream is disposed by its using, so its bytes are copied into a fresh
                // stream that the caller owns and disposes.
                return new MemoryStream(ms.ToArray());
            }
            catch (Exception e)
            {
                _Logger.Exception(e);
                _Logger.Error("Error downloading update file.");
                return null;
            }
        }

        /// <summary>
        ///     Verifies the integrity of the archive.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="gui"></param>
        /// <returns></returns>
        internal bool VerifyArchive(MemoryStream stream, IUpdateProgress gui)
        {
            // Resets the progress bar for this phase; progress is then driven by uncompressed
            // bytes.
            gui.NotifyUpdateState(UpdateState.Verify);
            gui.NotifyProgression(0);

            _Logger.Info("Start verifying new files...");
            try
            {
                stream.Seek(0, SeekOrigin.Begin);
                using (IArchive archive = ArchiveFactory.OpenArchive(stream))
                {
                    // Only file entries count; their declared sizes add up to the total used for
                    // percentages.
                    var items = archive.Entries.Where(entry => !entry.IsDirectory).ToList();

                    long total = 0;
                    long processed = 0;

                    var buffer = new byte[128 * 1024];
                    foreach (var entry in items) total += entry.Size;
                    foreach (var entry in items)
                    {
                        try
                        {
                            var source = entry.OpenEntryStream();
                            int read;
                            // Reads in full 128 KB blocks, then the remainder. For example, a
                            // 307,200-byte entry gives iter = 2 and a final read of 45,056 bytes.
                            // Progress counts requested bytes, not the count Read returns.
                            int iter = (int)(entry.Size / buffer.Length);
                            while (iter-- > 0)
                            {
                                read = source.Read(buffer, 0, buffer.Length);
                                processed += buffer.Length;
                                gui.NotifyProgression((int)((processed * 100) / total));
                            }

                            read = (int)(entry.Size % buffer.Length);
                            if (read != 0)
                            {
                                source.Read(buffer, 0, read);
                                processed += read;
                                gui.NotifyProgression((int)((processed * 100) / total));
                            }
                        }
                        catch (Exception e)
                        {
                            _Logger.Exception(e);
                            _Logger.Verbose("Error verifying archive file {0}", entry.Key);
                            // Rethrows so that the outer handler shows one message box and returns
                            // false for the whole archive.
                            throw;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _Logger.Exception(e);
                _Logger.Verbose("Error verifying update archive.");
                MessageBox.Show("Error verifying update file. Aborting...", "ERROR", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Moves each backed-up .exe/.dll from tmpfolder to its original path; entries with no
        /// backup are skipped. With replace set, a file already at the original path is deleted
        /// first, because File.Move throws when the destination exists. Stops and returns false at
        /// the first error, leaving the rest in tmpfolder.
        /// </summary>
        internal bool RollbackMovedFiles(Stream zip, string applicationfolder, string tmpfolder, bool replace = false)
        {
            _Logger.Warning("Start rollbacking old files...");
            zip.Seek(0, SeekOrigin.Begin);
            using (IArchive archive = ArchiveFactory.OpenArchive(zip))
            {
                var items = archive.Entries.Where(entry => !entry.IsDirectory).ToList();
                foreach (var entry in items)
                {
                    if (entry.IsDirectory) continue;
                    var key = entry.Key.Replace('/', Path.DirectorySeparatorChar);
                    var tmppath = Path.Combine(tmpfolder, key);
                    var path = Path.Combine(applicationfolder, key);
                    // Only entries whose lowercased extension occurs in the text ".exe|.dll" are
                    // handled; the extraction step simply overwrites other files.
                    if (".exe|.dll".Contains(Path.GetExtension(tmppath).ToLowerInvariant()))
                    {
                        try
                        {
                            if (File.Exists(tmppath))
                            {
                                _Logger.Verbose("Rollbacking file {0} to {1}", tmppath, path);
                                if (replace && File.Exists(path))
                                    File.Delete(path);
                                File.Move(tmppath, path);
                            }
                        }
                        catch (Exception e)
                        {
                            _Logger.Exception(e);
                            _Logger.Verbose("Error rollbacking file {0} to {1}", tmppath, path);
                            return false;
                        }
                    }
                }
                return true;
            }
        }
        
        /// <summary>
        /// Moves each existing .exe/.dll that the archive will replace into tmpfolder, keeping its
        /// relative path and creating subfolders as needed. Files not already present are skipped.
        /// The first error returns false, and Install then moves back whatever was already moved.
        /// </summary>
        internal bool MoveConflictingFiles(Stream zip, string applicationfolder, string tmpfolder)
        {
            _Logger.Info("Start moving old files...");
            zip.Seek(0, SeekOrigin.Begin);
            using (IArchive archive = ArchiveFactory.OpenArchive(zip))
            {
                var items = archive.Entries.Where(entry => !entry.IsDirectory).ToList();
                foreach (var entry in items)
                {
                    if (entry.IsDirectory) continue;
                    var key = entry.Key.Replace('/', Path.DirectorySeparatorChar);
                    var path = Path.Combine(applicationfolder, key);
                    var tmppath = Path.Combine(tmpfolder, key);
                    if (".exe|.dll".Contains(Path.GetExtension(path).ToLowerInvariant()))
                    {
                        try
                        {
                            _Logger.Verbose("Moving file {0} to {1}", path, tmppath);
                            if (File.Exists(path))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(tmppath));
                                File.Move(path, tmppath);
                            }
                        }
                        catch (Exception e)
                        {
                            _Logger.Exception(e);
                            _Logger.Verbose("Error moving file from {0} to {1}", path, tmppath);
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Extracts every file entry under applicationfolder, creating its directory first.
        /// Progress is cumulative by size: entries of 100 and 300 bytes report 25 and then 100.
        /// Stops at the first error and leaves files already written in place for the caller to
        /// roll back.
        /// </summary>
        internal bool InstallNewFiles(Stream zip, string applicationfolder, IUpdateProgress gui)
        {
            _Logger.Info("Start unzipping new files...");
            zip.Seek(0, SeekOrigin.Begin);
            using (IArchive archive = ArchiveFactory.OpenArchive(zip))
            {
                var items = archive.Entries.Where(entry => !entry.IsDirectory).ToList();
                long total = 0;
                long processed = 0;
                foreach (var entry in items)
                    total += entry.Size;
                foreach (var entry in items)
                {
                    if (entry.IsDirectory) continue;
                    var key = entry.Key.Replace('/', Path.DirectorySeparatorChar);
                    var path = Path.Combine(applicationfolder, key);
                    _Logger.Verbose("Writing file {0}", path);
                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        entry.WriteToFile(path);
                        processed += entry.Size;
                        gui.NotifyProgression((int)((processed * 100) / total));
                    }
                    catch (Exception e)
                    {
                        _Logger.Exception(e);
                        _Logger.Verbose("Error writing file {0}", path);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves the folder of the running assembly and a backup folder inside it named after
        /// the current version. The order is move, then extract, then start the new executable.
        /// </summary>
        private bool Install(MemoryStream stream, IUpdateProgress gui, Version currentversion)
        {
            _Logger.Info("Start installing new files...");
            var assemblyLocation = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            var application = new Uri(Path.GetDirectoryName(assemblyLocation));
            var applicationfolder = application.LocalPath;
            var tmpfolder = Path.Combine(applicationfolder,
                _BaseTempFolders + currentversion);
            if (!MoveConflictingFiles(stream, applicationfolder, tmpfolder))
            {
                _Logger.Info("Installation failed (Error processing older version files).");
                MessageBox.Show("Something wrong happened while moving some files. Rollback to current version...", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Rollback here runs without replace because nothing new has been written yet.
                if (!RollbackMovedFiles(stream, applicationfolder, tmpfolder))
                {
                    MessageBox.Show("Something really really wrong happened while trying to rollback. Please try to reinstall the application manually.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            if (InstallNewFiles(stream, applicationfolder, gui))
            {
                // Starts the executable just written at the same path with -cleanup while this
                // process is still running; the new process waits in Cleanup until this one exits.
                Process.Start(assemblyLocation, _CleanupArgument);
                return true;
            }
            
            _Logger.Info("Installation failed (Error writing new files).");
            // With replace set, the newly written .exe/.dll files are deleted before the originals
            // move back.
            if (RollbackMovedFiles(stream, applicationfolder, tmpfolder, true))
            {
                MessageBox.Show("Something wrong happened while trying to install new files. Rollback to current version...", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            MessageBox.Show("Something wrong happened while trying to install new files. Please try to reinstall the application manually.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }


        internal int CompareVersion(Version a, Version b)
        {
            int value = a.Major - b.Major;
            if (value != 0) return value;
            value = a.Minor - b.Minor;
            if (value != 0) return value;
            value = a.Build - b.Build;
            if (value != 0) return value;
            value = a.Revision - b.Revision;
            return value;
        }

        /// <summary>
        /// Synchronous path: fetches the descriptor with WebClient and returns false on any error
        /// or when the remote version is not newer. Whether the update is mandatory is only logged
        /// here; no question is asked.
        /// </summary>
        public bool Update(Manager manager)
        {

            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = assembly.GetName();
            var currentVersion = assemblyName.Version;
            _Logger.Info("Current version: {0}", currentVersion);

            RemoteUpdateObject remoteVersionObject = null;
            try
            {
                using (var wc = new WebClient())
                {
                    _Logger.Verbose("Requesting update information.");

                    string jsonString = wc.DownloadString(_RemoteUrl);
                    remoteVersionObject = JsonSerializer.Deserialize<RemoteUpdateObject>(jsonString);
                }
            }
            catch (Exception e)
            {
                _Logger.Exception(e);
                _Logger.Verbose("Error requesting update information.");
                return false;
            }
            var remoteVersion = new Version(remoteVersionObject.Version ?? "1.0.0.0");
            _Logger.Info("Remote version: {0}", remoteVersion);
            
            bool requireUpdate = CompareVersion(remoteVersion, currentVersion) > 0;
            _Logger.Info("Update required: {0}", requireUpdate ? (remoteVersionObject.Mandatory ? "Mandatory" : "Optionnal") : "No");

            if (!requireUpdate)
                return false;
            
            bool updateSuccessful = false;
            var updateGui = new UI.Windows.Update(manager);
            IUpdateProgress gui = updateGui;

            gui.NotifyUpdateState(UpdateState.Start);
         
            // The work starts before the window's message loop, and each stage runs only if the
            // previous one succeeded.
            Task.Run(() =>
            {
                try
                {
                    // Download
                    gui.NotifyUpdateState(UpdateState.Download);
                    var stream = DownloadRemoteUpdate(remoteVersionObject.Url, gui);
                    if (stream != null)
                    {
                        // Verify
                        gui.NotifyUpdateState(UpdateState.Verify);
                        if (VerifyArchive(stream, gui))
                        {
                            // Install
                            gui.NotifyUpdateState(UpdateState.Install);
                            if (Install(stream, gui, currentVersion))
                            {
                                updateSuccessful = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    _Logger.Exception(e);
                }

                gui.NotifyUpdateState(UpdateState.Finish);
            });
            
            // Application.Run returns when the update window closes; the result returned is
            // whatever the work task had set by then.
            Application.Run(updateGui);
            _Logger.Info("Exit update process {0}", updateSuccessful ? "successfully" : "unsuccessfully");
            return updateSuccessful;
        }
        
        
        
        
        
        // ASYNC VERSION
        
        public async Task<bool> UpdateAsync(Manager manager)
        {
            // Version of the running assembly, compared against the descriptor below.
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = assembly.GetName();
            var currentVersion = assemblyName.Version;
            _Logger.Info("Current version: {0}", currentVersion);

            RemoteUpdateObject remoteVersionObject = null;
            try
            {
                _Logger.Verbose("Requesting update information.");
                var httpClient = new HttpClient();
                // A failed request, or JSON that cannot be deserialized, is logged and ends with
                // false, so startup continues without updating.
                string jsonString = await httpClient.GetStringAsync(_RemoteUrl);
                remoteVersionObject = JsonSerializer.Deserialize<RemoteUpdateObject>(jsonString);
            }
            catch (Exception e)
            {
                _Logger.Exception(e);
                _Logger.Verbose("Error requesting update information.");
                return false;
            }
            var remoteVersion = new Version(remoteVersionObject.Version ?? "1.0.0.0");
            _Logger.Info("Remote version: {0}", remoteVersion);
            
            bool requireUpdate = CompareVersion(remoteVersion, currentVersion) > 0;
            if (!requireUpdate)
                return false;

            // An optional update asks the user first, and No ends the check; mandatory updates go
            // straight to the download.
            if (!remoteVersionObject.Mandatory)
            {
                _Logger.Info("Optional update available.");
                if (PopupBox.ShowDialog(manager, "Jaltevan Update available",
                        $"A new version of Jaltevan is available {currentVersion} -> {remoteVersion}.\nDo you want to update now?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return false;
                }
            }
            
            bool updateSuccessful = false;
            var updateGui = new UI.Windows.Update(manager);
            IUpdateProgress gui = updateGui;

            // Local function that captures gui, remoteVersionObject and updateSuccessful. The
            // finally block reports Finish on every outcome, including exceptions.
            async Task WorkTask()
            {
                
                try
                {
                    // Download
                    gui.NotifyUpdateState(UpdateState.Download);
                    // A null result is allowed by using; the stream is disposed after installation
                    // finishes.
                    using (var stream = await DownloadRemoteUpdateAsync(remoteVersionObject.Url, gui))
                    {
                        if (stream != null)
                        {
                            // Verify
                            gui.NotifyUpdateState(UpdateState.Verify);
                            if (VerifyArchive(stream, gui))
                            {
                                // Install
                                gui.NotifyUpdateState(UpdateState.Install);
                                if (Install(stream, gui, currentVersion))
                                {
                                    updateSuccessful = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    _Logger.Exception(e);
                }
                finally
                {
                    gui.NotifyUpdateState(UpdateState.Finish);
                }
            }
            
            // Started before the message loop so that the window receives state and progress
            // notifications while it runs.
            var task = Task.Run(WorkTask);
            Application.Run(updateGui);
            // Awaited after the window closes, so updateSuccessful is final before it is logged
            // and returned.
            await task;
            _Logger.Info("Exit update process {0}", updateSuccessful ? "successfully" : "unsuccessfully");
            return updateSuccessful;
        }

        
        
        
        
        
        /// <summary>
        /// Does nothing unless the first argument is exactly -cleanup.
        /// </summary>
        public static void Cleanup(string[] args)
        {
            if (args.Length == 0 || args[0] != _CleanupArgument)
                return;

            var logger = CreateLogger();
            logger.Info("Previous version cleanup started");
            try
            {
                logger.Info("Waiting for previous process to finish");
                // Polls every 100 ms for another process with the same name. Once 30 seconds have
                // passed, a process still found is killed, and polling continues until none
                // remains.
                DateTime start = DateTime.UtcNow;
                Process current = Process.GetCurrentProcess();
                // waiting for previous process to close

                while (true)
                {
                    Process running = Process.GetProcessesByName(current.ProcessName)
                        .Where(process => process.Id != current.Id)
                        .FirstOrDefault();
                    
                    if (running == null)
                    {
                        break;
                    }

                    // wait for 30 seconds
                    if ((DateTime.UtcNow - start).TotalSeconds > 30)
                    {
                        running.Kill();
                        logger.Warning("Process {0}:{1} has not quit properly and has been killed.",
                                           running.ProcessName,
                                           running.Id);
                    }
                    
                    Thread.Sleep(100);
                }
                logger.Verbose("Previous process completed in {0} milliseconds", (int)(DateTime.UtcNow - start).TotalMilliseconds);
                
                // Resolves the application folder the same way Install does, so the backup folders
                // it created are found here.
                var application = new Uri(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath));
                // Removes every top-level folder whose name starts with ".version", whatever
                // version follows.
                foreach (var folder in Directory.GetDirectories(application.LocalPath, _BaseTempFolders + "*",
                    SearchOption.TopDirectoryOnly))
                {
                    logger.Info("Cleaning up folder {0}", folder);
                    // Files are deleted first because Directory.Delete without recursion only
                    // removes empty directories; a file that fails is logged and skipped.
                    foreach (var file in Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories))
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch (Exception e)
                        {
                            logger.Exception(e);
                            logger.Error("Error deleting {0}", file);
                        }
                    }

                    var list = Directory.GetDirectories(folder, "*.*", SearchOption.AllDirectories).ToList();
                    // Sorted in descending order: a path that extends another path sorts after it,
                    // so reversing the order deletes children before their parents.
                    list.Sort((a, b) => -a.CompareTo(b));
                    foreach (var dir in list)
                    {
                        try
                        {
                            Directory.Delete(dir);
                        }
                        catch (Exception e)
                        {
                            logger.Exception(e);
                            logger.Error("Error deleting {0}", dir);
                        }
                    }

                    try
                    {
                        // Succeeds only when every file and subfolder above was removed; otherwise
                        // the error is logged and the next folder is tried.
                        Directory.Delete(folder);
                    }
                    catch (Exception e)
                    {
                        logger.Exception(e);
                        logger.Error("Error deleting {0}", folder);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure outside the per-item handlers stops the cleanup but is only logged,
                // so normal startup still continues.
                logger.Exception(e);
                logger.Error("Error cleaning previous version.");
            }
        }
    }
}
