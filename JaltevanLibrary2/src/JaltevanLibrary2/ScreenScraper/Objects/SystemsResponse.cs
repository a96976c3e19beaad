using System.Text.Json.Serialization;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

namespace JaltevanLibrary2.ScreenScraper.Objects;

/// <summary>
/// The web API's answer to the list of supported systems.
/// </summary>
public class SystemsResponse
{
    [JsonPropertyName("response")]
    public SystemsList Response { get; set; }

    public class SystemsList
    {
        [JsonPropertyName("systemes")]
        public SystemObject[] Systems { get; set; }
    }
}
