using System.Text.Json;
using System.Text.Json.Serialization;

namespace JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

/// <summary>
/// A game found by the web API: names by region, descriptions by language, release dates by
/// region, genres, players, rating (out of 20), developer, publisher, age ratings, the staff's
/// favourite flag, the matched ROM and media.
/// </summary>
public class GameObject
{
    [JsonPropertyName("id")]
    public int Id { get; set; }
    [JsonPropertyName("noms")]
    public LocalizedText[] Names { get; set; }
    [JsonPropertyName("synopsis")]
    public LocalizedText[] Descriptions { get; set; }
    [JsonPropertyName("dates")]
    public LocalizedText[] Dates { get; set; }
    [JsonPropertyName("genres")]
    public GenreObject[] Genres { get; set; }
    [JsonPropertyName("joueurs")]
    public TextObject Players { get; set; }
    [JsonPropertyName("note")]
    public TextObject Rating { get; set; }
    [JsonPropertyName("developpeur")]
    public TextObject Developer { get; set; }
    [JsonPropertyName("editeur")]
    public TextObject Publisher { get; set; }
    /// <summary>
    /// By rating system ("PEGI", "ESRB", ...).
    /// </summary>
    [JsonPropertyName("classifications")]
    public ClassificationObject[] Classifications { get; set; }
    /// <summary>
    /// "1" (or 1) for a favourite of the staff; kept as read, as the service writes it either way.
    /// </summary>
    [JsonPropertyName("topstaff")]
    public JsonElement TopStaff { get; set; }
    [JsonPropertyName("rom")]
    public RomObject Rom { get; set; }
    [JsonPropertyName("medias")]
    public MediaObject[] Medias { get; set; }
}

/// <summary>
/// A text with the region ("wor", "eu", "us", "jp", ...) or the language ("en", "fr", ...) it
/// belongs to.
/// </summary>
public class LocalizedText
{
    [JsonPropertyName("region")]
    public string Region { get; set; }
    [JsonPropertyName("langue")]
    public string Language { get; set; }
    [JsonPropertyName("text")]
    public string Text { get; set; }
}

public class TextObject
{
    [JsonPropertyName("id")]
    public int Id { get; set; }
    [JsonPropertyName("text")]
    public string Text { get; set; }
}

/// <summary>
/// An age rating: Type is the rating system ("PEGI"), Text the rating ("12").
/// </summary>
public class ClassificationObject
{
    [JsonPropertyName("type")]
    public string Type { get; set; }
    [JsonPropertyName("text")]
    public string Text { get; set; }
}

public class GenreObject
{
    [JsonPropertyName("id")]
    public int Id { get; set; }
    /// <summary>
    /// By language.
    /// </summary>
    [JsonPropertyName("noms")]
    public LocalizedText[] Names { get; set; }
}

/// <summary>
/// The ROM the look-up matched; Regions is comma-separated ("us,eu").
/// </summary>
public class RomObject
{
    [JsonPropertyName("romfilename")]
    public string FileName { get; set; }
    [JsonPropertyName("romsize")]
    public long Size { get; set; }
    [JsonPropertyName("romcrc")]
    public string Crc { get; set; }
    [JsonPropertyName("rommd5")]
    public string Md5 { get; set; }
    [JsonPropertyName("romsha1")]
    public string Sha1 { get; set; }
    [JsonPropertyName("romregions")]
    public string Regions { get; set; }
}
