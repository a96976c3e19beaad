namespace JaltevanLibrary2.Configuration;

public class FrontEnd
{
    /// <summary>
    /// The values are the indexes of the front-end rolling button's items, and are saved as
    /// numbers.
    /// </summary>
    public enum FrontEndType
    {
        Recalbox = 0,
        Retropie = 1,
        LaunchBox = 2,
        ATTRACTMODE = 3,
        Generic_ROMS = 4,
        EMULATIONSTATION = 5,
    }

    public FrontEndType Type { get; set; }
    public string HomePath { get; set; } = "";
    public string NetworkHost { get; set; } = "";
    public bool Kill { get; set; }
}
