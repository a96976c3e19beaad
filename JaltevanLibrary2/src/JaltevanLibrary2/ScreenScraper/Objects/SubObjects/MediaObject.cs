using System.Text.Json.Serialization;

namespace JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

/// <summary>
/// One media file the web API offers: its type (e.g. "wheel-hd"), parent ("jeu", "systeme"),
/// region, address, format and hashes.
/// </summary>
public class MediaObject
{
    [JsonPropertyName("type")]
    public string Type { get; set; }
    [JsonPropertyName("parent")]
    public string Parent { get; set; }
    [JsonPropertyName("url")]
    public string Url { get; set; }
    [JsonPropertyName("region")]
    public string Region { get; set; }
    [JsonPropertyName("crc")]
    public string Crc { get; set; }
    [JsonPropertyName("md5")]
    public string Md5 { get; set; }
    [JsonPropertyName("sha1")]
    public string Sha1 { get; set; }
    [JsonPropertyName("format")]
    public string Format { get; set; }
}
