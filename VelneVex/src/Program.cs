/*
 * Starts the application as a single instance. It applies any -culture=name argument and runs the
 * cleanup left by a previous update. Then, if this process gets the named mutex, it checks for an
 * update and, unless one was installed, shows a wizard window and then the main window, repeating
 * both while a new configuration is requested. A later launch opens no window of its own: it looks
 * for another process with the same name and maximizes and raises that process's main window.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelneVex.Update;

namespace VelneVex
{
    internal static class Program
    {
        private const int SW_SHOWMAXIMIZED = 9;
        
        /// <summary>
        /// Scans arguments of the form name=value and lowercases only the part before the first
        /// '=', so paramname must be passed in lower case. Returns the value, an empty string when
        /// the argument carries no value ("-culture" or "-culture="), or null when nothing matches.
        /// For example, {"-Culture=fr-FR"} with "-culture" yields "fr-FR".
        /// </summary>
        private static string GetParam(string[] args, string paramname)
        {
            foreach (var param in args)
            {
                var parts = param.Split(EqualSeparator, 2, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0 && (parts[0].ToLowerInvariant() == paramname))
                {
                    if (parts.Length > 1)
                        return parts[1];
                    return "";
                }
            }
            return null;
        }

        /// <summary>
        /// Sets both the culture and the UI culture of the startup thread. A name that
        /// GetCultureInfo rejects is reported in a message box, and startup continues with the
        /// system culture.
        /// </summary>
        private static void CheckCulture(string[] args)
        {
            var culture = GetParam(args, "-culture");
            try
            {
                if (culture != null)
                {
                    var forcedCulture = CultureInfo.GetCultureInfo(culture);
                    CultureInfo.CurrentCulture = forcedCulture;
                    CultureInfo.CurrentUICulture = forcedCulture;
                }
            }
            catch{
                MessageBox.Show($"Invalid culture '{culture}'.", "ERROR!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Culture comes first so that later messages use it. Cleanup comes next: when this
            // process was started with -cleanup, it waits for the old process, which still holds
            // the mutex, to exit before this one tries to take it.
            CheckCulture(args);
            // Cleaning up previous version activity
            AutoUpdate.Cleanup(args);

            // If there is not a instance of the app then mutex.WaitOne will return true
            if (mutex.WaitOne(TimeSpan.Zero, true))
            {
                // main window
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            
                // initialize manager, main point of access to Jaltevan data.
                Manager manager = new Manager();
                
                // A culture stored in the configuration becomes the default UI culture for threads
                // whose UI culture has not been set explicitly.
                if (manager.Configuration.Culture != null)
                {
                    CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(manager.Configuration.Culture);
                }


                // Updating; the UI thread makes the Windows Forms context first, so later windows marshal to it
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                AutoUpdate updater = new AutoUpdate(BaseUrl);
                // UpdateAsync runs on a thread-pool thread while this thread blocks on its result,
                // so the update window's message loop runs on that pool thread. True means new
                // files were installed and a -cleanup copy was started, so this instance simply
                // exits.
                var updateSuccessful = Task.Run(async () => await updater.UpdateAsync(manager)).GetAwaiter().GetResult();
                if (updateSuccessful)
                    return;
                
                bool requestNewConfig = false;
                do
                {
                    // The wizard may skip setup only when the manager is already configured and no
                    // new configuration was asked for. After the main window closes, a pending
                    // request repeats the loop with the wizard in full mode.
                    Application.Run(new UI.Windows.WizardWindow(manager, manager.IsConfigured() && !requestNewConfig));
                                    
                    Application.Run(new UI.Windows.MainWindow(manager));

                } 
                while (requestNewConfig = manager.IsNewConfigurationRequested());
                
            }
            else
            {
                Process current = Process.GetCurrentProcess();
                
                // Other processes are matched by exact, case-sensitive name, excluding this
                // process; if several match, the first one found is raised.
                Process running = Process.GetProcesses()
                    .Where(process => process.Id != current.Id && process.ProcessName.Equals(current.ProcessName, StringComparison.Ordinal))
                    .FirstOrDefault();
                
                if (running != null)
                {
                    NativeMethods.ShowWindow(running.MainWindowHandle, SW_SHOWMAXIMIZED);
                    NativeMethods.BringWindowToTop(running.MainWindowHandle);
                }
            }
        }

        /// <summary>
        /// The name is system-wide, so all instances share this one mutex, and the process that
        /// owns it counts as the running instance.
        /// </summary>
        private static readonly Mutex mutex = new Mutex(true, "{65D292D7-77DA-4FFE-BC4E-55551CCF18F0}");
        /// <summary>
        /// The environment variable overrides the fixed fallback; AutoUpdate trims slashes from
        /// both ends of the value.
        /// </summary>
        private static readonly string BaseUrl = Environment.GetEnvironmentVariable("JALTEVAN_UPDATE_URL") ?? "https://www.updates.example";
        private static readonly char[] EqualSeparator = new[] { '=' };
    }
}
