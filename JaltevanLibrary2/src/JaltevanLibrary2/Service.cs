using JaltevanLibrary2.Scraping;

namespace JaltevanLibrary2;

public static class Service
{
    /// <summary>
    /// A new scraping engine; each caller keeps its own.
    /// </summary>
    public static IScraping ServiceInstance()
    {
        return new ScrapingEngine();
    }
}
