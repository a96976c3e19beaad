namespace JaltevanLibrary2.Configuration.System;

/// <summary>
/// Matching, languages, regions, logs and the web client's retries and cache.
/// </summary>
public class Miscellaneous
{
    /// <summary>
    /// The values are the indexes of the method rolling button's items: CRC then file name, CRC
    /// only, file name only.
    /// </summary>
    public enum DatabaseMatchingMethod
    {
        BY_CRC_THEN_NAME = 0,
        BY_CRC = 1,
        BY_FOLDER_NAME = 2,
    }

    public DatabaseMatchingMethod Method { get; set; }
    public string[] Languages { get; set; } = { "en" };
    public string[] Regions { get; set; } = { "wor", "us", "eu", "jp" };
    public string Classification { get; set; } = "";
    public bool RomRegionFirst { get; set; }
    public bool StrictRegionList { get; set; }
    public bool VerboseLogs { get; set; }
    public bool SaveLogs { get; set; }
    public bool SaveFCRCMissing { get; set; }
    public int HttpMaxRetries { get; set; } = 3;
    public int CacheTTLInDays { get; set; } = 3;

    public Miscellaneous()
    {
    }

    public Miscellaneous(Miscellaneous source)
    {
        Method = source.Method;
        Languages = source.Languages;
        Regions = source.Regions;
        Classification = source.Classification;
        RomRegionFirst = source.RomRegionFirst;
        StrictRegionList = source.StrictRegionList;
        VerboseLogs = source.VerboseLogs;
        SaveLogs = source.SaveLogs;
        SaveFCRCMissing = source.SaveFCRCMissing;
        HttpMaxRetries = source.HttpMaxRetries;
        CacheTTLInDays = source.CacheTTLInDays;
    }
}
