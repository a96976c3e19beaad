using System;
using System.Collections.ObjectModel;
using System.Linq;
using JaltevanLibrary2.Configuration.System;

namespace JaltevanLibrary2.Configuration;

/// <summary>
/// A configured system: each section whose flag is set in Overriden is its own, the others come
/// from the all-systems settings.
/// </summary>
public class RetroSystemOverride : RetroSystem
{
    [Flags]
    public enum Overrides
    {
        None = 0,
        GamesAndRoms = 1,
        GameList = 2,
        MetaData = 4,
        Miscellaneous = 8,
        Media = 16,
        // Single settings of a section: the file extensions, the matching method, the name decorations.
        EXTENSIONS = 32,
        MATCHING_METHOD = 64,
        DECORATION = 128,
    }

    public Overrides Overriden { get; set; }

    public RetroSystemOverride()
    {
    }

    /// <summary>
    /// Starts from a copy of the all-systems settings.
    /// </summary>
    public RetroSystemOverride(RetroSystem allsystems)
    {
        GamesAndRoms = new GamesAndRoms(allsystems.GamesAndRoms);
        GameList = new GameList(allsystems.GameList);
        MetaData = new MetaData(allsystems.MetaData);
        Miscellaneous = new Miscellaneous(allsystems.Miscellaneous);
        Medias = CopyMedias(allsystems.Medias);
    }

    /// <summary>
    /// The settings the scraper uses for this system. The path, platform and ids are always the
    /// system's own.
    /// </summary>
    public RetroSystem Combine(RetroSystem allsystems)
    {
        bool own(Overrides section) => Overriden.HasFlag(section);
        var combined = new RetroSystem
        {
            SystemId = SystemId,
            SecondarySystemIds = SecondarySystemIds,
            UniqueId = UniqueId,
            GamesAndRoms = new GamesAndRoms(own(Overrides.GamesAndRoms) ? GamesAndRoms : allsystems.GamesAndRoms),
            GameList = new GameList(own(Overrides.GameList) ? GameList : allsystems.GameList),
            MetaData = new MetaData(own(Overrides.MetaData) ? MetaData : allsystems.MetaData),
            Miscellaneous = new Miscellaneous(own(Overrides.Miscellaneous) ? Miscellaneous : allsystems.Miscellaneous),
            Medias = CopyMedias(own(Overrides.Media) ? Medias : allsystems.Medias),
        };
        combined.GamesAndRoms.Path = GamesAndRoms.Path;
        combined.GamesAndRoms.Platform = GamesAndRoms.Platform;
        if (own(Overrides.EXTENSIONS))
            combined.GamesAndRoms.FileExtensions = GamesAndRoms.FileExtensions;
        if (own(Overrides.MATCHING_METHOD))
            combined.Miscellaneous.Method = Miscellaneous.Method;
        if (own(Overrides.DECORATION))
            combined.MetaData.NameDecorations = MetaData.NameDecorations;
        return combined;
    }

    static Collection<Media> CopyMedias(Collection<Media> medias) => new Collection<Media>(medias.Select(m => m.Clone()).ToList());
}
