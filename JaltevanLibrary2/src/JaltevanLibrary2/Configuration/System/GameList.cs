using global::System;

namespace JaltevanLibrary2.Configuration.System;

/// <summary>
/// The game list written for the front end, and the rules that mark games favourite, hidden or
/// excluded.
/// </summary>
public class GameList
{
    /// <summary>
    /// The values are the indexes of the game-list rolling button's items.
    /// </summary>
    public enum ListType
    {
        Disabled = 0,
        GameListXml = 1,
        Missing = 2,
    }

    /// <summary>
    /// The values are the indexes of the behaviour rolling button's items.
    /// </summary>
    public enum Creation
    {
        BackupThenCreate = 0,
        CreateOrOverwrite = 1,
        BackupThenUpdate = 2,
        Update = 3,
    }

    /// <summary>
    /// The values are the indexes of the folder rolling button's items: no folder entry, folder
    /// entries with a grey folder picture, or with a patchwork of their games' first picture media
    /// or of all their picture media.
    /// </summary>
    public enum FolderProcessing
    {
        IGNORE = 0,
        SCRAPE = 1,
        PATCHWORK_FIRST_MEDIA = 2,
        PATCHWORK_ALL_MEDIA = 3,
    }

    [Flags]
    public enum Selections
    {
        Regions = 1,
        Best = 2,
        Demo = 4,
        Translation = 8,
        Hack = 16,
        Beta = 32,
        Prototype = 64,
        Clone = 128,
        Alternate = 256,
        Unlicensed = 512,
        Support = 1024,
    }

    public ListType Type { get; set; } = ListType.GameListXml;
    public Creation Behavior { get; set; }
    public FolderProcessing Folders { get; set; }
    public string OutputFile { get; set; } = "";
    public bool Optimize { get; set; }
    public bool AutoFavoriteRating { get; set; }
    public int AutoFavoriteRatingPercent { get; set; } = 80;
    public bool AutoFavoriteWords { get; set; }
    public string[] AutoFavoriteWordList { get; set; } = new string[0];
    public bool AutoFavoriteTopStaff { get; set; }
    public bool AutoHideUnscraped { get; set; }
    public bool AutoHideWords { get; set; }
    public string[] AutoHideWordList { get; set; } = new string[0];
    public bool AutoHideExtension { get; set; }
    public string[] AutoHideExtensions { get; set; } = new string[0];
    public Selections AutoHideSelection { get; set; }
    public string[] AutoHideRegions { get; set; } = new string[0];
    public bool AutoExcludeUnscraped { get; set; }
    public bool AutoExcludeWords { get; set; }
    public string[] AutoExcludeWordList { get; set; } = new string[0];
    public Selections AutoExcludeSelection { get; set; }
    public string[] AutoExcludeRegions { get; set; } = new string[0];

    public GameList()
    {
    }

    public GameList(GameList source)
    {
        Type = source.Type;
        Behavior = source.Behavior;
        Folders = source.Folders;
        OutputFile = source.OutputFile;
        Optimize = source.Optimize;
        AutoFavoriteRating = source.AutoFavoriteRating;
        AutoFavoriteRatingPercent = source.AutoFavoriteRatingPercent;
        AutoFavoriteWords = source.AutoFavoriteWords;
        AutoFavoriteWordList = source.AutoFavoriteWordList;
        AutoFavoriteTopStaff = source.AutoFavoriteTopStaff;
        AutoHideUnscraped = source.AutoHideUnscraped;
        AutoHideWords = source.AutoHideWords;
        AutoHideWordList = source.AutoHideWordList;
        AutoHideExtension = source.AutoHideExtension;
        AutoHideExtensions = source.AutoHideExtensions;
        AutoHideSelection = source.AutoHideSelection;
        AutoHideRegions = source.AutoHideRegions;
        AutoExcludeUnscraped = source.AutoExcludeUnscraped;
        AutoExcludeWords = source.AutoExcludeWords;
        AutoExcludeWordList = source.AutoExcludeWordList;
        AutoExcludeSelection = source.AutoExcludeSelection;
        AutoExcludeRegions = source.AutoExcludeRegions;
    }
}
