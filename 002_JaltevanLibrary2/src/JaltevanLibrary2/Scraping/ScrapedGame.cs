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
    }

    /// <summary>
    /// Full path of the ROM file.
    /// </summary>
    public string File { get; }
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
    /// The ROM's regions, comma-separated ("us,eu").
    /// </summary>
    public string Regions { get; set; }
    /// <summary>
    /// Full paths of the saved media, by index in the system's Medias; null where none was saved.
    /// </summary>
    public string[] MediaFiles { get; }
}
