/*
 * Holds a debug-mode on/off flag and a debug password string.
 */
namespace JaltevanLibrary2.Configuration;

public class DebugSettings
{
    public bool IsDebugModeActivated { get; set; }
    public string DebugPassword { get; set; }
}
