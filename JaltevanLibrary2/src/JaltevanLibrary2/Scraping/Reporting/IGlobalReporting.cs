using System;

namespace JaltevanLibrary2.Scraping.Reporting;

/// <summary>
/// What a scraping run reports about itself as a whole. Calls come from worker threads. No
/// overloads: the UI marshals the calls by method name.
/// </summary>
public interface IGlobalReporting
{
    void NotifyWorkEngine(int workEngines);
    void NotifyWorkingOnSystem(Guid uniqueid);
    /// <summary>
    /// (0, total) while the files are still being counted.
    /// </summary>
    void NotifyGameProgression(int lastFileProcessed, int totalFileToProcess);
    void NotifySystemProgression(int lastSystemProcessed, int totalSystemToProcess);
    /// <summary>
    /// An HTTP status code of the game-data web API (400, 401, 403, 404, 423, 426, 429, 430,
    /// 431, ...), or an application code (1001..1003).
    /// </summary>
    void NotifyError(int errorCode);
    void NotifyScraperState(ScrapingState state);
}
