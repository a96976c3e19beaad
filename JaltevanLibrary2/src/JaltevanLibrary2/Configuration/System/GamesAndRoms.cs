namespace JaltevanLibrary2.Configuration.System;

/// <summary>
/// Where a system's ROMs are and which files are games.
/// </summary>
public class GamesAndRoms
{
    public string Path { get; set; } = "";
    public string Platform { get; set; } = "";
    public string[] FileExtensions { get; set; } = new string[0];

    public GamesAndRoms()
    {
    }

    public GamesAndRoms(GamesAndRoms source)
    {
        Path = source.Path;
        Platform = source.Platform;
        FileExtensions = source.FileExtensions;
    }
}
