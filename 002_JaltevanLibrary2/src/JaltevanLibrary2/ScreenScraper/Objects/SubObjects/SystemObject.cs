using System.Collections.Generic;

namespace JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

/// <summary>
/// One supported system: its ids, names by region, type ("Console", "Arcade", ...), ROM type
/// ("rom", "iso", ...), comma-separated file extensions and system media.
/// </summary>
public class SystemObject
{
    public int SystemId { get; set; }
    public int ParentId { get; set; }
    public Dictionary<string, string> Names { get; set; }
    public string SystemType { get; set; }
    public string RomType { get; set; }
    public string Extensions { get; set; }
    public MediaObject[] Medias { get; set; }
}
