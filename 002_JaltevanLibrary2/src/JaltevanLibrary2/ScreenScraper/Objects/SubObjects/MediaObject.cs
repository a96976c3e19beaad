namespace JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

/// <summary>
/// One media file the web API offers: its type (e.g. "wheel-hd"), parent ("jeu", "systeme"),
/// region, address, format and hashes.
/// </summary>
public class MediaObject
{
    public string Type { get; set; }
    public string Parent { get; set; }
    public string Url { get; set; }
    public string Region { get; set; }
    public string Crc { get; set; }
    public string Md5 { get; set; }
    public string Sha1 { get; set; }
    public string Format { get; set; }
}
