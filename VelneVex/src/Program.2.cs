/*
 * Starts the application: applies an optional -culture argument, lets AutoUpdate finish a pending
 * cleanup, then uses a named mutex so that only the first process runs the UI. That process builds
 * one Manager and applies its configured culture. It then runs the updater and returns if an
 * update was installed; otherwise it alternates the wizard and main windows until no new
 * configuration is requested. A later process instead finds another process with the same name,
 * then maximizes and raises its main window.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VelneVex.Update;
using VelneVex.UI.Windows;

// ReSharper disable once CheckNamespace
namespace VelneVex
{
	internal static class Program
	{
		#region Update related

		private static readonly string BaseUrl = "https://www.appupdates.example";

		#endregion

		/// <summary>
		/// As a static field this mutex is created before Main runs, and only the process that
		/// creates it gets initial ownership, so only that process passes the zero-timeout WaitOne
		/// in Main.
		/// </summary>
		private static Mutex mutex = new Mutex(true, "{65D292D7-77DA-4FFE-BC4E-55551CCF18F0}");
		static readonly char[] EqualSeparator = new[] {'='};
		const int SW_SHOWMAXIMIZED = 9;

		/// <summary>
		/// Returns the value after the first '=' of the first argument whose lowercased key equals
		/// paramname, so paramname must be lowercase. For example, "-Culture=fr-FR" gives "fr-FR",
		/// "-culture" or "-culture=" give "", and no match gives null.
		/// </summary>
		private static string GetParam(string[] args, string paramname)
		{
			foreach (string s in args)
			{
				string[] split = s.Split(EqualSeparator, 2, StringSplitOptions.RemoveEmptyEntries);
				if (split.Length > 0 && split[0].ToLowerInvariant() == paramname)
				{
					return split.Length <= 1 ? "" : split[1];
				}
			}
			return null;
		}

		private static void CheckCulture(string[] args)
		{
			string culture = GetParam(args, "-culture");
			try
			{
				if (culture != null)
				{
					// An unknown culture name throws, and the catch below reports it, leaving both
					// cultures unchanged.
					CultureInfo c = CultureInfo.GetCultureInfo(culture);
					CultureInfo.CurrentCulture = c;
					CultureInfo.CurrentUICulture = c;
				}
			}
			catch
			{
				MessageBox.Show($"Invalid culture '{culture}'.", "ERROR!", MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}

		}
		[STAThread]
		private static void Main(string[] args)
		{
			CheckCulture(args);

			AutoUpdate.Cleanup(args);
			if (mutex.WaitOne(TimeSpan.Zero, true))
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				Manager manager = new Manager();
				if (manager.Configuration.Culture != null)
				{
					CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(manager.Configuration.Culture);
				}

				AutoUpdate u = new AutoUpdate(BaseUrl);
				if (u.Update(manager))
				{
					// Update occured... restart of whole app
					return;
				}

				bool reconfigure = false;
				do
				{
					// The wizard gets true only when the manager is already configured and this
					// pass is not a requested reconfiguration.
					Application.Run(new WizardWindow(manager, manager.IsConfigured() && !reconfigure));
					Application.Run(new MainWindow(manager));
					reconfigure = manager.IsNewConfigurationRequested();
				} while (reconfigure);
			}
			else
			{
				// Show the current window
				Process currentProcess = Process.GetCurrentProcess();
				Process runningProcess = (from process in Process.GetProcesses()
										  where
											  process.Id != currentProcess.Id &&
											  process.ProcessName.Equals(
												  currentProcess.ProcessName)
										  select process).FirstOrDefault();
				if (runningProcess != null)
				{
					NativeMethods.ShowWindow(runningProcess.MainWindowHandle, SW_SHOWMAXIMIZED);
					NativeMethods.BringWindowToTop(runningProcess.MainWindowHandle);
				}
			}
		}
	}

}
