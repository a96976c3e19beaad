using System.Text.Json.Serialization;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

namespace JaltevanLibrary2.ScreenScraper.Objects;

/// <summary>
/// The web API's answer about the account. GetUser gives one with a null Response when the
/// account cannot be read.
/// </summary>
public class UserResponse
{
    [JsonPropertyName("response")]
    public UserBody Response { get; set; }

    public class UserBody
    {
        [JsonPropertyName("ssuser")]
        public UserObject User { get; set; }
    }
}
