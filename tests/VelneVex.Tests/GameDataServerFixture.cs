/*
 * Runs a local game-data server under mono as a child process for the tests and points the API
 * client at it. The constructor takes a free loopback port, starts the server on it, and drains
 * the server's output. It waits until the port accepts connections and only then sets the address
 * environment variable. Dispose restores the previous value and stops the process. ServerPath
 * finds the built executable by climbing up from the test assembly's folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using JaltevanLibrary2.ScreenScraper;

namespace VelneVex.Tests
{
    /// <summary>
    /// Starts the stand-in game-data server (stubs/GameDataServer) on a free loopback port and points
    /// the API client at it through its environment variable; stops it at the end.
    /// </summary>
    public sealed class GameDataServerFixture : IDisposable
    {
        private readonly Process _Server;
        private readonly string _PreviousAddress;

        public GameDataServerFixture()
        {
            // Binding to port 0 lets the OS choose a free port; the listener is stopped at once so
            // that the server can bind the same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            _Server = Process.Start(new ProcessStartInfo("mono", "\"" + ServerPath() + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            // Read, so a full pipe never blocks the server.
            _Server.OutputDataReceived += (sender, e) => { };
            // Error output is copied to the test's stderr with a prefix, so server failures show
            // in the test log.
            _Server.ErrorDataReceived += (sender, e) => { if (e.Data != null) Console.Error.WriteLine("GameDataServer: " + e.Data); };
            _Server.BeginOutputReadLine();
            _Server.BeginErrorReadLine();
            // Blocks until the server accepts connections, throwing if the process exits or the
            // wait runs out.
            WaitUntilListening(port);

            // The old value is kept for Dispose; restoring a null value removes the variable
            // again.
            _PreviousAddress = Environment.GetEnvironmentVariable(ScreenScraperApi.AddressVariable);
            Environment.SetEnvironmentVariable(ScreenScraperApi.AddressVariable, "http://127.0.0.1:" + port + "/api2");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(ScreenScraperApi.AddressVariable, _PreviousAddress);
            // Kill is called only on a running process; the wait then allows up to five seconds
            // for it to exit before the handle is released.
            if (!_Server.HasExited)
                _Server.Kill();
            _Server.WaitForExit(5000);
            _Server.Dispose();
        }

        /// <summary>
        /// stubs/GameDataServer/bin/&lt;configuration&gt;/net48/GameDataServer.exe, the configuration
        /// being the one this test assembly was built with.
        /// </summary>
        private static string ServerPath()
        {
            // CodeBase is a URI, so LocalPath turns it into a file path; the name of the parent
            // folder is taken as the build configuration, as in bin/<configuration>/<framework>.
            var folder = new DirectoryInfo(Path.GetDirectoryName(new Uri(typeof(GameDataServerFixture).Assembly.CodeBase).LocalPath));
            var configuration = folder.Parent.Name;
            // Each folder from the assembly folder up to the file-system root is tried in turn
            // until the executable is found.
            for (var root = folder; root != null; root = root.Parent)
            {
                var server = Path.Combine(root.FullName, "stubs", "GameDataServer", "bin", configuration, "net48", "GameDataServer.exe");
                if (File.Exists(server))
                    return server;
            }
            throw new FileNotFoundException("GameDataServer.exe is not built");
        }

        private void WaitUntilListening(int port)
        {
            // Polls every 100 ms, counting only the sleeps, up to 30000 ms; a successful connect
            // means the server is ready, and the client is closed at once.
            for (var waited = 0; waited < 30000; waited += 100)
            {
                // An early exit is reported with its exit code instead of waiting out the whole
                // timeout.
                if (_Server.HasExited)
                    throw new InvalidOperationException("GameDataServer stopped with code " + _Server.ExitCode);
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("GameDataServer does not answer on port " + port);
        }
    }
}
