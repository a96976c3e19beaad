namespace JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

/// <summary>
/// The hashes of a media file, as the web API lists them; any of them may be missing.
/// </summary>
public class Hashes
{
    public string Crc { get; set; }
    public string Md5 { get; set; }
    public string Sha1 { get; set; }
}
