namespace JaltevanLibrary2.Scraping.Reporting;

/// <summary>
/// The life of a scraping run, in the order it goes through: Initialize, then Scraping and
/// Process, then AbortedByUser or Completed. Idle is the default before any run.
/// </summary>
public enum ScrapingState
{
    Idle = 0,
    Initialize = 1,
    Scraping = 2,
    Process = 3,
    AbortedByUser = 4,
    Completed = 5,
}
