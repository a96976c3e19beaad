using System.Threading;
using JaltevanLibrary2.ScreenScraper.Objects;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

namespace JaltevanLibrary2.ScreenScraper;

/// <summary>
/// How a game look-up ended.
/// </summary>
public enum LookupResult
{
    Downloaded,
    Cached,
    NotFound,
    Failed,
}

/// <summary>
/// The game-data web API. HTTP errors are reported to IGlobalReporting.NotifyError.
/// </summary>
public interface IScreenScraperApi
{
    /// <summary>
    /// Null when the list cannot be had.
    /// </summary>
    SystemsResponse GetSystems();

    /// <summary>
    /// Never null: a response with a null Response when the account cannot be read.
    /// </summary>
    UserResponse GetUser();

    /// <summary>
    /// The game matching a ROM by file name, size and any of its hashes, or null. romtype is
    /// "rom", "iso" or "dossier" (a folder name, for arcade and CD games).
    /// </summary>
    GameResponse GetGame(out LookupResult result, int systemid, string romtype, string filename, long size, string crc, string md5, string sha1, CancellationToken ct);

    /// <summary>
    /// The bytes of a media file as served, or null when url is null or the download fails.
    /// cachefile is the path of its copy in the cache, or null when it is not kept.
    /// </summary>
    byte[] DownloadMedia(out string cachefile, int systemid, string url, Hashes hashes, CancellationToken ct);

    /// <summary>
    /// A picture scaled down to fit maxwidth x maxheight (0 for no limit) keeping its ratio, as
    /// PNG bytes; null when url is null, the download fails or it is not a picture. cachefile
    /// is as for DownloadMedia.
    /// </summary>
    byte[] DownloadResource(out string cachefile, int systemid, string url, Hashes hashes, int maxwidth, int maxheight, CancellationToken ct);

    /// <summary>
    /// File-name prefix of the cached JSON answers.
    /// </summary>
    string GetJsonFilePrefix();

    /// <summary>
    /// File-name prefix of the cached media files.
    /// </summary>
    string GetMediaFilePrefix();
}
