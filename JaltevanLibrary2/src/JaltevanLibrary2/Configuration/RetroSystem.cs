/*
 * Holds one system's ids and its five settings sections, each created at construction so none
 * starts null; RetroSystemOverride copies these sections and chooses them section by section by
 * its flags.
 */
using System;
using System.Collections.ObjectModel;
using JaltevanLibrary2.Configuration.System;

namespace JaltevanLibrary2.Configuration;

/// <summary>
/// One system's settings; SystemId 0 holds the settings of all systems.
/// </summary>
public class RetroSystem
{
    public int SystemId { get; set; }
    /// <summary>
    /// Related systems scraped with SystemId; Combine always keeps these, like UniqueId, from the
    /// configured system.
    /// </summary>
    public int[] SecondarySystemIds { get; set; } = new int[0];
    public Guid UniqueId { get; set; }
    public GamesAndRoms GamesAndRoms { get; set; } = new GamesAndRoms();
    public GameList GameList { get; set; } = new GameList();
    public MetaData MetaData { get; set; } = new MetaData();
    public Miscellaneous Miscellaneous { get; set; } = new Miscellaneous();
    public Collection<Media> Medias { get; set; } = new Collection<Media>();
}
