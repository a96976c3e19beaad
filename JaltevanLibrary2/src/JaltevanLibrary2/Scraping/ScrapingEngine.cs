using System.Threading;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Logging;
using JaltevanLibrary2.Scraping.Reporting;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// Runs one scraping at a time on a background thread. The engines (as many as the account has
/// threads, at least one, at most 15) share each system's game files. An abort lets every engine
/// end its current game, then the run reports AbortedByUser.
/// </summary>
public class ScrapingEngine : IScraping
{
    private readonly object _Lock = new object();
    private CancellationTokenSource _Abort;
    private ScrapingRun _Current;

    /// <summary>
    /// Returns at once; everything is reported from the run's threads. Ignored, with a warning,
    /// while a run is in progress.
    /// </summary>
    public void RunScrapingAsync(Account account, FrontEnd frontend, RetroSystem[] systems, IGlobalReporting globalreporting, IGameReporting gamereporting, IJaltevanLogger logger)
    {
        lock (_Lock)
        {
            if (_Current != null)
            {
                logger?.Warning("A scraping run is already in progress");
                return;
            }

            var abort = new CancellationTokenSource();
            ScrapingRun run = null;
            run = new ScrapingRun(account, frontend, systems, globalreporting, gamereporting, logger, abort.Token, () => Finished(run));
            _Abort = abort;
            _Current = run;
            new Thread(run.Run) { IsBackground = true, Name = "Scraping" }.Start();
        }
    }

    /// <summary>
    /// Returns at once; the run reports AbortedByUser when its engines have stopped. Nothing
    /// happens when no run is in progress.
    /// </summary>
    public void AbortScrapingAsync()
    {
        lock (_Lock)
        {
            if (_Current != null)
                _Abort.Cancel();
        }
    }

    private void Finished(ScrapingRun run)
    {
        lock (_Lock)
        {
            if (_Current == run)
                _Current = null;
        }
    }
}
