/*
 * Updates the installed application in place from a server descriptor. Update fetches a JSON
 * descriptor and, when its version is newer than the running assembly, shows the Update window.
 * Meanwhile a background task downloads the archive into memory, verifies it by decompressing
 * every entry, and installs it. Installing moves the .exe and .dll files the archive will replace
 * into a .version folder named after the current version, extracts the archive over the
 * application folder, and restarts the executable with -cleanup; on failure the moved files are
 * put back. The restarted process's Cleanup then waits for the old process and deletes those
 * folders.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SharpCompress.Archives;
using SharpCompress.Common;
using VelneVex.Logging;
using VelneVex.UI.Windows;
using JaltevanLibrary2.Logger;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Path = System.IO.Path;

namespace VelneVex.Update
{
	class AutoUpdate
	{
		private const string _RemoteJsonUpdateDescriptor = "update.json";
		private const string _BaseTempFolders = ".version";
		private const string _CleanupArgument = "-cleanup";

		private readonly string _RemoteUrl;
		private ILogger _Logger;

		public AutoUpdate(string RemoteUrl)
		{
			// Slashes at both ends are trimmed so the parts join with one slash; under an attached
			// debugger the file name gains a "test" prefix, giving <base>/update/testupdate.json
			// instead of <base>/update/update.json.
			RemoteUrl = RemoteUrl.Trim('/');
			_RemoteUrl = $"{RemoteUrl}/update/{(Debugger.IsAttached ? "test" : "")}{_RemoteJsonUpdateDescriptor}";
			_Logger = CreateLogger();
		}

		private static ILogger CreateLogger()
		{
			return new Logger(true, true, null, "Update.Logs.txt");
		}

		private static bool IsInFolder(string folder, string path)
		{
			// Both paths are made absolute, which resolves segments such as "..", and the folder
			// gets exactly one trailing separator. So C:\App matches C:\App\x.dll but not
			// C:\AppData\x.dll; case is ignored.
			string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}
		/// <summary>
		/// Uses the event-based download so progress events reach ui, then blocks the calling
		/// thread on waiter until the completion handler runs. It is called from the background
		/// task in Update.
		/// </summary>
		public MemoryStream DownloadRemoteUpdate(string url, IUpdateProgress ui)
		{
			_Logger.Info("Start downloading update files...");
			using (WebClient wc = new WebClient())
			{
				byte[] data = null;
				ManualResetEvent waiter = new ManualResetEvent(false);
				wc.DownloadDataCompleted += (sender, e) =>
				{
					try
					{
						// e.Result throws when the download failed or was cancelled; data then
						// stays null and the method returns null instead of a stream.
						data = e.Result;
					}
					catch (Exception ex)
					{
						_Logger.Exception(ex);
					}
					waiter.Set();
				};
				wc.DownloadProgressChanged += (sender, e) => ui.NotifyProgression(e.ProgressPercentage);

				wc.DownloadDataAsync(new Uri(url));

				waiter.WaitOne();
				if (data != null)
				{
					_Logger.Info("Update files downloaded: {0} bytes", data.Length);
				}
				else
				{
					_Logger.Error("Error downloading update file.");
				}
				return data == null ? null : new MemoryStream(data);
			}
		}
		/// <summary>
		/// Opens the archive and reads every file entry to its end, so a corrupt or truncated entry
		/// fails here before any installed file is touched. Returns false on any failure; only a
		/// failure outside a single entry also shows a message box.
		/// </summary>
		private bool VerifyArchive(MemoryStream stream, IUpdateProgress gui)
		{
			gui.NotifyUpdateState(UpdateState.Verify);
			gui.NotifyProgression(0);
			_Logger.Info("Start verifying new files...");

			try
			{
				byte[] b = new byte[0x20000];
				stream.Seek(0, SeekOrigin.Begin);
				using (IArchive archive = ArchiveFactory.Open(stream))
				{
					// Load entries
					List<IArchiveEntry> entries = new List<IArchiveEntry>(archive.Entries
						.Where(entry => !entry.IsDirectory));

					// Compute total size
					long totalsize = 0;
					foreach (var archiveEntry in entries)
					{
						totalsize += archiveEntry.Size;
					}

					long readsize = 0;
					foreach (var archiveEntry in entries)
					{
						try
						{
							Stream es = archiveEntry.OpenEntryStream();
							// Each entry is read in whole 128 KiB chunks, then the remainder. For
							// a single 300000-byte entry, times is 2, the chunks bring readsize to
							// 262144 and progress to 87, and the last 37856 bytes bring it to 100.
							int times = (int)(archiveEntry.Size / b.Length);
							while (--times >= 0)
							{
								es.Read(b, 0, b.Length);
								readsize += b.Length;
								gui.NotifyProgression((int)(readsize * 100 / totalsize));
							}
							int max = (int)(archiveEntry.Size % b.Length);
							if (max != 0)
							{
								es.Read(b, 0, max);
								readsize += max;
								gui.NotifyProgression((int)(readsize * 100 / totalsize));
							}
						}
						catch (Exception ex)
						{
							_Logger.Exception(ex);
							_Logger.Verbose("Error verifying archive file {0}", archiveEntry.Key);
							return false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				_Logger.Exception(ex);
				_Logger.Verbose("Error verifying update archive.");
				MessageBox.Show("Error verifying update file. Aborting...", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Reverses MoveConflictingFiles: for each .exe or .dll entry whose backup exists in
		/// tmpfolder, moves it back to the application folder. With replace, a file already at the
		/// target is deleted first; without it, an existing target makes File.Move throw and the
		/// method returns false. Entries resolving outside either folder are skipped rather than
		/// failing.
		/// </summary>
		private bool RollbackMovedFiles(Stream zip, string applicationfolder, string tmpfolder, bool replace = false)
		{
			_Logger.Warning("Start rollbacking old files...");
			using (IArchive archive = ArchiveFactory.Open(zip))
			{
				// Load entries
				List<IArchiveEntry> entries = new List<IArchiveEntry>(archive.Entries
					.Where(entry => !entry.IsDirectory));
				// Process
				foreach (var archiveEntry in entries)
				{
					if (!archiveEntry.IsDirectory)
					{
						string entrypath = archiveEntry.Key.Replace('/', Path.DirectorySeparatorChar);
						string fullZipToPath = Path.Combine(tmpfolder, entrypath);
						string fullTargetPath = Path.Combine(applicationfolder, entrypath);

						if (".exe|.dll".Contains(Path.GetExtension(fullZipToPath)
							.ToLowerInvariant()))
						{
							try
							{
								if (!IsInFolder(tmpfolder, fullZipToPath) || !IsInFolder(applicationfolder, fullTargetPath))
								{
									_Logger.Error("Skipping archive entry outside application folder: {0}", archiveEntry.Key);
									continue;
								}
								_Logger.Verbose("Rollbacking file {0} to {1}", fullZipToPath, fullTargetPath);
								if (File.Exists(fullZipToPath))
								{
									if (replace && File.Exists(fullTargetPath))
										File.Delete(fullTargetPath);
									File.Move(fullZipToPath, fullTargetPath);
								}
							}
							catch (Exception ex)
							{
								_Logger.Exception(ex);
								_Logger.Verbose("Error rollbacking file {0} to {1}", fullZipToPath,
									fullTargetPath);
								{
									return false;
								}
							}
						}
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Moves each current .exe and .dll file that the archive will overwrite to the same
		/// relative path under tmpfolder; a running executable or loaded DLL can be moved on
		/// Windows but not overwritten. Other file types are not backed up, so they are overwritten
		/// directly and a rollback cannot restore them. An entry resolving outside either folder
		/// stops with false, leaving earlier moves for Install to roll back.
		/// </summary>
		private bool MoveConflictingFiles(Stream zip, string applicationfolder, string tmpfolder)
		{
			_Logger.Info("Start moving old files...");
			using (IArchive archive = ArchiveFactory.Open(zip))
			{
				// Load entries
				List<IArchiveEntry> entries = new List<IArchiveEntry>(archive.Entries
					.Where(entry => !entry.IsDirectory));
				// Process
				foreach (var archiveEntry in entries)
				{
					if (!archiveEntry.IsDirectory)
					{
						string entrypath = archiveEntry.Key.Replace('/', Path.DirectorySeparatorChar);
						string fullPath = Path.Combine(applicationfolder, entrypath);
						string tmpPath = Path.Combine(tmpfolder, entrypath);

						// This is a substring test against ".exe|.dll": both extensions match, and
						// so does any other substring, including the empty extension of a file
						// that has none.
						if (".exe|.dll".Contains(Path.GetExtension(fullPath)
							.ToLowerInvariant()))
						{
							try
							{
								if (!IsInFolder(applicationfolder, fullPath) || !IsInFolder(tmpfolder, tmpPath))
								{
									_Logger.Error("Archive entry outside application folder: {0}", archiveEntry.Key);
									return false;
								}
								_Logger.Verbose("Moving file {0} to {1}", fullPath, tmpPath);
								// Files that are new in this version have nothing to move.
								if (File.Exists(fullPath))
								{
									Directory.CreateDirectory(Path.GetDirectoryName(tmpPath));
									File.Move(fullPath, tmpPath);
								}
							}
							catch (Exception ex)
							{
								_Logger.Exception(ex);
								_Logger.Verbose("Error moving file from {0} to {1}", fullPath, tmpPath);
								{
									return false;
								}
							}
						}
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Extracts every file entry under applicationfolder, creating directories as needed.
		/// Progress is reported by uncompressed size, so after 3 MB of a 4 MB archive it is 75. The
		/// first entry that falls outside the folder or fails to write stops the method with false,
		/// and entries already written stay in place.
		/// </summary>
		private bool InstallNewFiles(Stream zip, string applicationfolder, IUpdateProgress gui)
		{
			// Unzip archive
			_Logger.Info("Start unzipping new files...");
			using (IArchive archive = ArchiveFactory.Open(zip))
			{
				// Load entries
				List<IArchiveEntry> entries = new List<IArchiveEntry>(archive.Entries
					.Where(entry => !entry.IsDirectory));

				// Compute total size
				long totalsize = 0;
				foreach (var archiveEntry in entries)
				{
					totalsize += archiveEntry.Size;
				}

				// Process
				long processedsize = 0;
				foreach (var archiveEntry in entries)
				{
					if (!archiveEntry.IsDirectory)
					{
						string path = archiveEntry.Key.Replace('/', Path.DirectorySeparatorChar);
						string fullPath = Path.Combine(applicationfolder, path);
						_Logger.Verbose("Writing file {0}", fullPath);
						try
						{
							if (!IsInFolder(applicationfolder, fullPath))
							{
								_Logger.Error("Archive entry outside application folder: {0}", archiveEntry.Key);
								return false;
							}
							// Write file
							Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
							archiveEntry.WriteToFile(fullPath);

							processedsize += archiveEntry.Size;
							gui.NotifyProgression((int) (processedsize * 100 / totalsize));
						}
						catch (Exception ex)
						{
							_Logger.Exception(ex);
							_Logger.Verbose("Error writing file {0}", fullPath);
							return false;
						}
					}
				}
			}
			return true;
		}
		private bool Install(MemoryStream stream, IUpdateProgress gui, Version currentversion)
		{
			_Logger.Info("Start installing new files...");
			// Get application folder
			Assembly exe = Assembly.GetExecutingAssembly();
			string assemblyLocation = exe.CodeBase;
			Uri uri = new Uri(Path.GetDirectoryName(assemblyLocation));
			String applicationFolder = uri.LocalPath;
			String tempFolder = Path.Combine(applicationFolder, _BaseTempFolders + currentversion);

			// Start processing
			stream.Seek(0, SeekOrigin.Begin);
			if (MoveConflictingFiles(stream, applicationFolder, tempFolder))
			{
				// Install new files
				stream.Seek(0, SeekOrigin.Begin);
				if (InstallNewFiles(stream, applicationFolder, gui))
				{
					// Restarts the executable at its path with -cleanup as first argument so the
					// new process removes the backup folder after this one exits.
					Process.Start(exe.CodeBase, _CleanupArgument);
					return true;
				}
				else
				{
					_Logger.Info("Installation failed (Error writing new files).");
					stream.Seek(0, SeekOrigin.Begin);
					// New files may already occupy the targets, so rollback runs with replace to
					// delete them first.
					if (RollbackMovedFiles(stream, applicationFolder, tempFolder, true))
					{
						MessageBox.Show(
							"Something wrong happened while trying to install new files. Rollback to current version...",
							"ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					MessageBox.Show(
						"Something wrong happened while trying to install new files. Please try to reinstall the application manually.",
						"ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			else
			{
				// Rollback
				_Logger.Info("Installation failed (Error processing older version files).");
				MessageBox.Show(
					"Something wrong happened while moving some files. Rollback to current version...",
					"ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
				stream.Seek(0, SeekOrigin.Begin);
				// No new files were written yet, so backups move back without replacing anything.
				if (!RollbackMovedFiles(stream, applicationFolder, tempFolder))
				{
					// ARMAGEDON
					MessageBox.Show(
						"Something really really wrong happened while trying to rollback. Please try to reinstall the application manually.",
						"ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				return false;
			}
		}
		private int CompareVersion(Version a, Version b)
		{
			int i = a.Major - b.Major;
			if (i != 0) return i;
			i = a.Minor - b.Minor;
			if (i != 0) return i;
			i = a.Build - b.Build;
			if (i != 0) return i;
			i = a.Revision - b.Revision;
			return i;
		}
		/// <summary>
		/// Returns true only when a newer version was downloaded, verified and installed and the
		/// new process started. An unreachable server, a descriptor that fails to parse, an
		/// up-to-date version or any failed step returns false.
		/// </summary>
		public bool Update(Manager manager)
		{
			// Get current version
			Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
			_Logger.Info("Current version: {0}", currentVersion);

			// Contact update server
			RemoteUpdateObject remoteVersionObject = null;
			try
			{
				using (WebClient wc = new WebClient())
				{
					_Logger.Verbose("Requesting update information.");
					string result = wc.DownloadString(_RemoteUrl);
					remoteVersionObject = JsonConvert.DeserializeObject<RemoteUpdateObject>(result);
				}
			}
			catch (Exception ex)
			{
				_Logger.Exception(ex);
				_Logger.Verbose("Error requesting update information.");
				return false;
			}

			// Compare version
			Version remoteVersion = new Version(remoteVersionObject.Version ?? "1.0.0.0");
			_Logger.Info("Remote version: {0}", remoteVersion);
			bool updateRequired = CompareVersion(remoteVersion, currentVersion) > 0;
			// Mandatory only changes this log text; the update runs the same way either way.
			_Logger.Info("Update required: {0}",
				updateRequired ? remoteVersionObject.Mandatory ? "Mandatory" : "Optionnal" : "No");
			if (updateRequired)
			{
				bool updateSuccessful = false;

				VelneVex.UI.Windows.Update updateWindow = new VelneVex.UI.Windows.Update(manager);
				IUpdateProgress gui = updateWindow;
				gui.NotifyUpdateState(UpdateState.Start);

				// Download update
				Task.Run(() =>
				{
					try
					{
						gui.NotifyUpdateState(UpdateState.Download);
						MemoryStream zip = DownloadRemoteUpdate(remoteVersionObject.Url, gui);
						if (zip != null)
						{
							gui.NotifyUpdateState(UpdateState.Verify);
							if (VerifyArchive(zip, gui))
							{
								gui.NotifyUpdateState(UpdateState.Install);
								if (Install(zip, gui, currentVersion))
								{
									updateSuccessful = true;
								}
							}
						}
					}
					catch (Exception ex)
					{
						_Logger.Exception(ex);
					}
					gui.NotifyUpdateState(UpdateState.Finish);
				});
				
				Application.Run(updateWindow);

				_Logger.Info("Exit update process {0}", updateSuccessful ? "successfully" : "unsuccessfully");

				return updateSuccessful;
			}

			return false;
		}

		/// <summary>
		/// Acts only when the first argument is exactly "-cleanup"; unlike GetParam, the match is
		/// case-sensitive and must be in first position. Main calls it before its single-instance
		/// check.
		/// </summary>
		public static void Cleanup(string[] args)
		{
			if (args.Length > 0 && args[0] == _CleanupArgument)
			{
				var logger = CreateLogger();
				logger.Info("Previous version cleanup started");
				try
				{
					logger.Info("Waiting for previous process to finish");
					DateTime now = DateTime.UtcNow;
					Process currentProcess = Process.GetCurrentProcess();
					// Polls every 100 ms for another process with this name; once 30 seconds have
					// passed, each poll kills the one it finds, so the loop ends when none remain.
					while (true)
					{
						Process runningProcess = (from process in Process.GetProcesses()
							where
								process.Id != currentProcess.Id &&
								process.ProcessName.Equals(
									currentProcess.ProcessName)
							select process).FirstOrDefault();
						if (runningProcess == null) break;
						// If it is running after more than 30 seconds, consider it has stalled and kill the process
						if ((DateTime.UtcNow - now).TotalSeconds > 30)
						{
							runningProcess.Kill();
							logger.Warning("Process {0}:{1} has not quit properly and has been killed.",
								runningProcess.ProcessName, runningProcess.Id);
						}
						Thread.Sleep(100);
					}
					logger.Verbose("Previous process completed in {0} milliseconds", (int) (DateTime.UtcNow - now).TotalMilliseconds);

					Assembly exe = Assembly.GetExecutingAssembly();
					string assemblyLocation = exe.CodeBase;
					Uri uri = new Uri(Path.GetDirectoryName(assemblyLocation));

					// Matches every top-level folder whose name starts with .version, so backups
					// of any earlier version are removed too.
					String[] folders = Directory.GetDirectories(uri.LocalPath, _BaseTempFolders + "*", SearchOption.TopDirectoryOnly);
					foreach (var folder in folders)
					{
						logger.Info("Cleaning up folder {0}", folder);
						foreach (var file in Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories))
						{
							try
							{
								File.Delete(file);
							}
							catch (Exception ex)
							{
								logger.Exception(ex);
								logger.Error("Error deleting {0}", file);
							}
						}
						List<string> subfolders = new List<string>(Directory.GetDirectories(folder, "*.*", SearchOption.AllDirectories));
						// Descending order puts each subfolder before its parent, such as X\a\b
						// before X\a, because Directory.Delete here removes only empty folders.
						subfolders.Sort((a, b) => -a.CompareTo(b));
						foreach (var subfolder in subfolders)
						{
							try
							{
								Directory.Delete(subfolder);
							}
							catch (Exception ex)
							{
								logger.Exception(ex);
								logger.Error("Error deleting {0}", subfolder);
							}
						}
						try
						{
							Directory.Delete(folder);
						}
						catch (Exception ex)
						{
							logger.Exception(ex);
							logger.Error("Error deleting {0}", folder);
						}
					}

				}
				catch (Exception ex)
				{
					logger.Exception(ex);
					logger.Error("Error cleaning previous version.");
				}
			}
		}

		/// <summary>
		/// Shape of the JSON descriptor; Json.NET fills these properties by name, and Url is the
		/// archive that DownloadRemoteUpdate fetches.
		/// </summary>
		class RemoteUpdateObject
		{
			public string Version { get; set; }
			public bool Mandatory { get; set; }
			public string Url { get; set; }
		}
	}
}
