using global::System;

namespace JaltevanLibrary2.Configuration.System;

/// <summary>
/// How names, descriptions and genres are written into the game list.
/// </summary>
public class MetaData
{
    public enum Case
    {
        AsIs = 0,
        Lower = 1,
        Upper = 2,
    }

    /// <summary>
    /// The file-name tags added to a game's name. ORIGINAL_NAME (arcade, whose file names are
    /// short names) keeps the service's name: none is made from the file name or decorated.
    /// </summary>
    [Flags]
    public enum Decorations
    {
        Region = 1,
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
        CloneType = 2048,
        ORIGINAL_NAME = 4096,
    }

    public Case NameCase { get; set; }
    public Case DescriptionCase { get; set; }
    public Case GenreCase { get; set; }
    public Decorations NameDecorations { get; set; }
    public bool MoveArticles { get; set; }
    public bool ExtractRegionFromFileName { get; set; }
    public bool NoSynopsis { get; set; }
    public bool KeepFileNameDecorations { get; set; }
    public bool KeepUndecoratedFileName { get; set; }

    public MetaData()
    {
    }

    public MetaData(MetaData source)
    {
        NameCase = source.NameCase;
        DescriptionCase = source.DescriptionCase;
        GenreCase = source.GenreCase;
        NameDecorations = source.NameDecorations;
        MoveArticles = source.MoveArticles;
        ExtractRegionFromFileName = source.ExtractRegionFromFileName;
        NoSynopsis = source.NoSynopsis;
        KeepFileNameDecorations = source.KeepFileNameDecorations;
        KeepUndecoratedFileName = source.KeepUndecoratedFileName;
    }
}
