using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Logging;
using JaltevanLibrary2.Scraping.Reporting;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// A scraping run: RunScrapingAsync returns at once and reports from worker threads.
/// </summary>
public interface IScraping
{
    void RunScrapingAsync(Account account, FrontEnd frontend, RetroSystem[] systems, IGlobalReporting globalreporting, IGameReporting gamereporting, IJaltevanLogger logger);
    void AbortScrapingAsync();
}
