using System.Text.Json.Serialization;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

namespace JaltevanLibrary2.ScreenScraper.Objects;

/// <summary>
/// The web API's answer to a game look-up.
/// </summary>
public class GameResponse
{
    [JsonPropertyName("response")]
    public GameBody Response { get; set; }

    public class GameBody
    {
        [JsonPropertyName("jeu")]
        public GameObject Game { get; set; }
    }
}
