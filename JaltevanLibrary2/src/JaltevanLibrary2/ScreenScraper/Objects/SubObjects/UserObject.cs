using System.Text.Json.Serialization;

namespace JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

/// <summary>
/// The account as the web API sees it. An empty LastVisitTimeStamp means an account that was
/// never validated.
/// </summary>
public class UserObject
{
    [JsonPropertyName("id")]
    public string Login { get; set; }
    [JsonPropertyName("maxthreads")]
    public int Threads { get; set; }
    [JsonPropertyName("requeststoday")]
    public long CurrentRequestsPerDay { get; set; }
    [JsonPropertyName("maxrequestsperday")]
    public long MaximumRequestsPerDay { get; set; }
    [JsonPropertyName("datedernierevisite")]
    public string LastVisitTimeStamp { get; set; }
}
