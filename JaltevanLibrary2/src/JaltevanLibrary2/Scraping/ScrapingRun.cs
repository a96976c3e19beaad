using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using JaltevanLibrary2.Caching;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.Logging;
using JaltevanLibrary2.Scraping.Reporting;
using JaltevanLibrary2.ScreenScraper;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// One scraping run, on its own thread: the systems one after the other, the games of each shared
/// by the engines, then the system's game list.
/// </summary>
internal sealed class ScrapingRun
{
    /// <summary>
    /// The most engine rows the main window shows.
    /// </summary>
    internal const int MaxEngines = 15;

    // CacheTTLInDays counts days, the cache counts half-hours.
    private const int _HalfHoursPerDay = 48;

    private readonly Account _Account;
    private readonly FrontEnd _FrontEnd;
    private readonly RetroSystem[] _Systems;
    private readonly IGlobalReporting _Global;
    private readonly IGameReporting _Game;
    private readonly IJaltevanLogger _Logger;
    private readonly CancellationToken _Ct;
    private readonly Action _Finished;
    private readonly PictureSampler _Sampler = new PictureSampler();

    /// <summary>
    /// finished is called once the work is over, just before the final state is reported.
    /// </summary>
    public ScrapingRun(Account account, FrontEnd frontend, RetroSystem[] systems, IGlobalReporting global, IGameReporting game, IJaltevanLogger logger, CancellationToken ct, Action finished)
    {
        _Account = account ?? new Account();
        _FrontEnd = frontend ?? new FrontEnd();
        _Systems = (systems ?? new RetroSystem[0]).Where(s => s != null).ToArray();
        _Global = global;
        _Game = game;
        _Logger = logger;
        _Ct = ct;
        _Finished = finished;
    }

    public void Run()
    {
        try
        {
            _Global.NotifyScraperState(ScrapingState.Initialize);
            var engines = Math.Min(MaxEngines, Math.Max(1, _Account.Threads));
            _Global.NotifyWorkEngine(engines);
            _Global.NotifySystemProgression(0, _Systems.Length);
            _Logger?.Info("Scraping {0} system(s) with {1} engine(s)", _Systems.Length, engines);

            for (var i = 0; i < _Systems.Length && !_Ct.IsCancellationRequested; i++)
            {
                ScrapeSystem(_Systems[i], engines);
                if (!_Ct.IsCancellationRequested)
                    _Global.NotifySystemProgression(i + 1, _Systems.Length);
            }
        }
        catch (Exception ex)
        {
            _Logger?.Error("Scraping stopped: {0}", ex.Message);
            _Logger?.Exception(ex);
        }
        finally
        {
            _Finished?.Invoke();
            var aborted = _Ct.IsCancellationRequested;
            _Logger?.Info(aborted ? "Scraping aborted" : "Scraping completed");
            _Global.NotifyScraperState(aborted ? ScrapingState.AbortedByUser : ScrapingState.Completed);
        }
    }

    private void ScrapeSystem(RetroSystem system, int engines)
    {
        var paths = new ScrapingPaths(system, _FrontEnd);
        _Global.NotifyWorkingOnSystem(system.UniqueId);
        _Global.NotifyScraperState(ScrapingState.Scraping);
        _Global.NotifyGameProgression(0, 0);

        if (paths.RomFolder.Length == 0 || !Directory.Exists(paths.RomFolder))
        {
            _Game.StatisticIncreaseErrors(1);
            _Logger?.Warning("System {0}: the ROM folder '{1}' does not exist", system.SystemId, system.GamesAndRoms.Path);
            return;
        }

        var output = system.GameList.OutputFile;
        if (string.IsNullOrWhiteSpace(output))
            output = ConfigurationHelper.GetDefaultGameListFullPath(_FrontEnd.Type, system.GameList.Type);
        var listfile = paths.Resolve(output);

        _Logger?.Info("System {0}: scraping {1}", system.SystemId, paths.RomFolder);
        var scraper = new SystemScraper(system, paths, CreateApi(system), _Game, _Logger, _Sampler, _Ct);
        var files = RomFiles.List(paths.RomFolder, system.GamesAndRoms.FileExtensions, scraper.MediaFolders, count => _Global.NotifyGameProgression(0, count), _Logger, _Ct);
        _Global.NotifyGameProgression(0, files.Count);
        _Logger?.Info("System {0}: {1} game file(s)", system.SystemId, files.Count);
        if (files.Count > 0)
            scraper.EmptyOutputFolders(listfile);

        var games = RunEngines(scraper, files, engines);
        if (games.Count == 0)
            return;

        // An aborted system only updates its list: a new one would lose the games not reached.
        var update = system.GameList.Behavior == GameList.Creation.BackupThenUpdate || system.GameList.Behavior == GameList.Creation.Update;
        if (_Ct.IsCancellationRequested && !update)
        {
            _Logger?.Warning("System {0}: aborted, the game list is left as it was", system.SystemId);
            return;
        }

        _Global.NotifyScraperState(ScrapingState.Process);
        var writer = new GameListWriter(system, paths, scraper.Targets, _Game, _Logger);
        writer.Write(listfile, games);
        if (system.Miscellaneous.SaveFCRCMissing)
            writer.WriteMissingCrcs(system.GameList.Type == GameList.ListType.Disabled ? null : listfile, games);
    }

    /// <summary>
    /// Each engine takes the next file until none is left or the run is aborted.
    /// </summary>
    private List<ScrapedGame> RunEngines(SystemScraper scraper, List<string> files, int engines)
    {
        var queue = new ConcurrentQueue<string>(files);
        var games = new List<ScrapedGame>();
        var done = 0;

        void Work(int engine)
        {
            try
            {
                while (!_Ct.IsCancellationRequested && queue.TryDequeue(out var file))
                {
                    var game = scraper.Scrape(engine, file);
                    if (game == null)
                        continue;
                    lock (games)
                        games.Add(game);
                    _Global.NotifyGameProgression(Interlocked.Increment(ref done), files.Count);
                }
            }
            catch (Exception ex)
            {
                _Logger?.Error("Engine {0} stopped: {1}", engine + 1, ex.Message);
                _Logger?.Exception(ex);
            }
        }

        var threads = Enumerable.Range(0, Math.Min(engines, files.Count))
            .Select(engine => new Thread(() => Work(engine)) { IsBackground = true, Name = "Scraping engine " + engine })
            .ToList();
        threads.ForEach(t => t.Start());
        threads.ForEach(t => t.Join());
        return games;
    }

    private IScreenScraperApi CreateApi(RetroSystem system)
    {
        var settings = system.Miscellaneous;
        var lifetime = settings.CacheTTLInDays <= 0 ? 0 : (int)Math.Min(int.MaxValue, (long)settings.CacheTTLInDays * _HalfHoursPerDay);
        return new ScreenScraperApi(_Logger, new FileCache(lifetime, _Logger, lifetime), _Account, settings.HttpMaxRetries, _Global);
    }
}

/// <summary>
/// Lets a scraped picture through to the report at most every two seconds.
/// </summary>
internal sealed class PictureSampler
{
    private static readonly TimeSpan _Interval = TimeSpan.FromSeconds(2);

    private readonly Random _Random = new Random();
    private DateTime _Next = DateTime.MinValue;

    public bool Due()
    {
        lock (_Random)
        {
            var now = DateTime.UtcNow;
            if (now < _Next)
                return false;
            _Next = now + _Interval;
            return true;
        }
    }

    public string Choose(string[] pictures)
    {
        lock (_Random)
            return pictures[_Random.Next(pictures.Length)];
    }
}
