namespace JaltevanLibrary2.Configuration;

/// <summary>
/// The game-data service account; Threads and RequestsLimit are what the service granted it.
/// </summary>
public class Account
{
    public string Login { get; set; } = "";
    public string Password { get; set; } = "";
    public int Threads { get; set; }
    public long RequestsLimit { get; set; }
}
