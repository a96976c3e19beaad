using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

/// <summary>
/// One supported system: its ids, names by region, type ("Console", "Arcade", ...), ROM type
/// ("rom", "iso", ...), comma-separated file extensions and system media.
/// </summary>
public class SystemObject
{
    [JsonPropertyName("id")]
    public int SystemId { get; set; }
    [JsonPropertyName("parentid")]
    public int ParentId { get; set; }
    /// <summary>
    /// Keyed by region or language code: "wor", "eu", "us", "jp", "fr", ...
    /// </summary>
    [JsonPropertyName("noms")]
    public Dictionary<string, string> Names { get; set; }
    [JsonPropertyName("type")]
    public string SystemType { get; set; }
    [JsonPropertyName("romtype")]
    public string RomType { get; set; }
    [JsonPropertyName("extensions")]
    public string Extensions { get; set; }
    [JsonPropertyName("medias")]
    public MediaObject[] Medias { get; set; }
}
