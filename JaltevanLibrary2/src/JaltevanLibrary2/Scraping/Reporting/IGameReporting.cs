using System.Drawing;

namespace JaltevanLibrary2.Scraping.Reporting;

/// <summary>
/// What each scraping engine reports about the game it works on, plus the run's statistics.
/// scrapengineindex is 0-based. No overloads: the UI marshals the calls by method name.
/// </summary>
public interface IGameReporting
{
    void NotifyStartNewGame(int scrapengineindex, string filename);
    void NotifyHashingFile(int scrapengineindex);
    void NotifyRequestingScreenScraper(int scrapengineindex);
    void NotifyRequestingMedia(int scrapengineindex, int mediaindex, int mediatotal);
    void NotifySavingAll(int scrapengineindex);
    void NotifyStopGame(int scrapengineindex);
    void StatisticIncreaseMediaFoundPercent(int mediafound, int mediatotal);
    void StatisticIncreaseTotalHttpRequest(int count);
    void StatisticIncreaseGameFound(int count);
    void StatisticIncreaseGameFavorite(int count);
    void StatisticIncreaseGameHidden(int count);
    void StatisticIncreaseGameNotFound(int count);
    void StatisticIncreaseErrors(int count);
    void StatisticIncreaseDownloadedMedia(int count);
    void StatisticIncreaseSavedMedia(int count);
    void StatisticIncreaseCachedRequests(int count);
    void DisplayReportRandomScrapedPicture(Image image);
}
