using System.IO;

namespace JaltevanLibrary2.Scraping;

internal enum GameStatus
{
    Found,
    NotFound,
    /// <summary>
    /// The look-up or the file failed; the game is neither found nor known to be missing.
    /// </summary>
    Failed,
}

/// <summary>
/// What one ROM file gave: its texts as chosen for the system's regions and languages, and the
/// media files saved for it.
/// </summary>
internal sealed class ScrapedGame
{
    public ScrapedGame(string file, int mediacount)
    {
        File = file;
        MediaFiles = new string[mediacount];
        Tags = FileNameTags.Parse(Path.GetFileName(file));
        Regions = Tags.Regions.Length > 0 ? string.Join(",", Tags.Regions) : null;
    }

    /// <summary>
    /// Full path of the ROM file.
    /// </summary>
    public string File { get; }
    public FileNameTags Tags { get; }
    /// <summary>
    /// Null until the file is read.
    /// </summary>
    public RomHasher.Hashes Hashes { get; set; }
    /// <summary>
    /// The file's CRC was computed and the web API does not know it: the game is unknown, or was
    /// found by name.
    /// </summary>
    public bool UnknownCrc { get; set; }
    public GameStatus Status { get; set; } = GameStatus.Failed;
    public int Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Genre { get; set; }
    public string Players { get; set; }
    /// <summary>
    /// Out of 20, as the web API gives it; null when unknown.
    /// </summary>
    public double? Rating { get; set; }
    /// <summary>
    /// As the web API gives it: "1991-06-23", "1991-06" or "1991".
    /// </summary>
    public string ReleaseDate { get; set; }
    public string Developer { get; set; }
    public string Publisher { get; set; }
    /// <summary>
    /// A favourite of the web API's staff.
    /// </summary>
    public bool TopStaff { get; set; }
    /// <summary>
    /// The age rating in the chosen system, e.g. "PEGI 12"; null when unknown.
    /// </summary>
    public string Classification { get; set; }
    /// <summary>
    /// The ROM's regions, comma-separated ("us,eu"): those the web API gives, else those of the
    /// file name (these first when the settings say so); null when unknown.
    /// </summary>
    public string Regions { get; set; }
    /// <summary>
    /// Full paths of the saved media, by index in the system's Medias; null where none was saved.
    /// </summary>
    public string[] MediaFiles { get; }
}
