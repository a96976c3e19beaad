// Stand-in for the game-data web API, which cannot be reached here: the data set it serves,
// read from data/gamedata.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameDataServer;

internal class DataSet
{
    // Media of a system that lists none.
    private static readonly string[] _DefaultSystemMedia = { "wheel-steel(wor)", "wheel-hd(wor)", "wheel(wor)", "logo-monochrome(wor)", "photo(wor)", "icon(wor)" };

    public UserData[] Users { get; set; } = new UserData[0];
    public SystemData[] Systems { get; set; } = new SystemData[0];
    public GameData[] Games { get; set; } = new GameData[0];

    public static DataSet Load(string path)
    {
        var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
        var data = JsonSerializer.Deserialize<DataSet>(File.ReadAllText(path), options);
        foreach (var system in data.Systems)
            system.Media = system.Media ?? _DefaultSystemMedia;
        return data;
    }

    /// <summary>
    /// "box-2D(us)" gives ("box-2D", "us").
    /// </summary>
    public static (string Type, string Region) ParseMedia(string media)
    {
        var open = media.IndexOf('(');
        return open < 0 ? (media, "") : (media.Substring(0, open), media.Substring(open + 1).TrimEnd(')'));
    }
}

internal class UserData
{
    public string Login { get; set; }
    public string Password { get; set; }
    public int Threads { get; set; }
    public long RequestsToday { get; set; }
    public long MaxRequestsPerDay { get; set; }
    /// <summary>
    /// Empty for an account that was never validated.
    /// </summary>
    public string LastVisit { get; set; }
}

internal class SystemData
{
    public int Id { get; set; }
    public int ParentId { get; set; }
    public Dictionary<string, string> Names { get; set; }
    public string Type { get; set; }
    public string RomType { get; set; }
    public string Extensions { get; set; }
    public string[] Media { get; set; }
}

internal class GameData
{
    public int Id { get; set; }
    public int SystemId { get; set; }
    public RomData[] Roms { get; set; }
    /// <summary>
    /// By region.
    /// </summary>
    public Dictionary<string, string> Names { get; set; }
    /// <summary>
    /// By language.
    /// </summary>
    public Dictionary<string, string> Descriptions { get; set; }
    /// <summary>
    /// By region.
    /// </summary>
    public Dictionary<string, string> Dates { get; set; }
    public GenreData[] Genres { get; set; }
    public string Players { get; set; }
    /// <summary>
    /// Out of 20.
    /// </summary>
    public int Rating { get; set; }
    /// <summary>
    /// Age ratings by rating system, e.g. "PEGI": "3".
    /// </summary>
    public Dictionary<string, string> Classifications { get; set; }
    public bool TopStaff { get; set; }
    public string Developer { get; set; }
    public string Publisher { get; set; }
    public string[] Media { get; set; }

    /// <summary>
    /// The ROM matching a hash, else the file name (and the size when both are known).
    /// </summary>
    public RomData Match(string name, long size, string crc, string md5, string sha1)
    {
        return Roms.FirstOrDefault(r => Same(r.Sha1, sha1) || Same(r.Md5, md5) || Same(r.Crc, crc))
            ?? Roms.FirstOrDefault(r => Same(r.Name, name) && (size <= 0 || r.Size <= 0 || r.Size == size));
    }

    private static bool Same(string known, string asked)
    {
        return !string.IsNullOrEmpty(asked) && string.Equals(known, asked.Trim(), StringComparison.OrdinalIgnoreCase);
    }
}

internal class RomData
{
    public string Name { get; set; }
    public long Size { get; set; }
    public string Crc { get; set; }
    public string Md5 { get; set; }
    public string Sha1 { get; set; }
    /// <summary>
    /// Comma-separated.
    /// </summary>
    public string Regions { get; set; }
}

internal class GenreData
{
    public int Id { get; set; }
    public Dictionary<string, string> Names { get; set; }
}
