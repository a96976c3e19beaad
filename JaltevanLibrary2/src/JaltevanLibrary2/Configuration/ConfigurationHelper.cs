using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.ScreenScraper.Objects;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

namespace JaltevanLibrary2.Configuration;

/// <summary>
/// System ids are the game-data service's public ids. A built-in table knows the folder names of
/// the common systems; Initialize adds what the service tells about every system (parent, file
/// extensions, arcade and ISO types, names), and that data wins over the table.
/// </summary>
public static class ConfigurationHelper
{
    /// <summary>
    /// A system to scrape: the primary id, plus the related systems scraped with it.
    /// </summary>
    public class SystemSplit
    {
        public SystemSplit(int primary) : this(primary, null)
        {
        }

        public SystemSplit(int primary, int[] secondaries)
        {
            Primary = primary;
            Secondaries = secondaries == null ? new int[0] : secondaries.Where(s => s != 0 && s != primary).Distinct().ToArray();
        }

        public int Primary { get; }
        public int[] Secondaries { get; }
    }

    // Placeholders of the default paths: the system's ROM folder, the front end's home folder and
    // the system's LaunchBox platform.
    internal const string RomPathVariable = "%ROMPATH%";
    internal const string HomePathVariable = "%HOMEPATH%";
    internal const string PlatformVariable = "%PLATFORM%";

    private enum NameTable
    {
        RetroPie,
        LaunchBox,
        Generic,
    }

    private sealed class KnownSystem
    {
        public int Id;
        public string[] RetroPie;
        public string[] LaunchBox;
        public string[] Generic;
        public string[] Extensions;
        public bool Arcade;
        public bool Iso;
        public int Parent;
        public int[] Secondaries;
    }

    private sealed class ServiceSystem
    {
        public int Parent;
        public string[] Extensions;
        public bool Arcade;
        public bool Iso;
        public string[] Names;
    }

    private sealed class ServiceData
    {
        public Dictionary<int, ServiceSystem> Systems = new Dictionary<int, ServiceSystem>();
        public MatchEntry[] Names = new MatchEntry[0];
    }

    private sealed class MatchEntry
    {
        public string Key;
        public string Digits;
        public int Id;
        public int[] Secondaries;
    }

    /// <summary>
    /// The all-systems default, and the list of the arcade systems: archives only.
    /// </summary>
    private static readonly string[] _PackedExtensions = { ".zip", ".7z" };

    // Region keys tried first when the service's names become folder names.
    private static readonly string[] _PreferredNameKeys = { "wor", "eu", "us", "en" };

    // Below this many letters and digits, names match only when equal ("gb" is not "gba").
    private const int _MinFuzzyLength = 5;
    private const string _InvalidFolderChars = "<>:\"/\\|?*";
    private const double _MatchThreshold = 0.85;

    // Names are separated by '|', extensions by ','. RetroPie names also serve Recalbox and
    // EmulationStation; the first name of each list is the preferred one.
    private static readonly KnownSystem[] _Systems =
    {
        Row(1, "megadrive|genesis", "Sega Genesis|Sega Mega Drive", "Mega Drive|Genesis|Sega Mega Drive", ".bin,.gen,.md,.smd,.zip,.7z"),
        Row(2, "mastersystem", "Sega Master System", "Master System|Sega Master System", ".sms,.bin,.zip,.7z"),
        Row(3, "nes", "Nintendo Entertainment System", "NES|Nintendo Entertainment System|Famicom", ".nes,.unf,.unif,.zip,.7z"),
        Row(4, "snes", "Super Nintendo Entertainment System", "Super Nintendo|SNES|Super Famicom", ".sfc,.smc,.fig,.swc,.bs,.zip,.7z"),
        Row(9, "gb", "Nintendo Game Boy", "Game Boy|Nintendo Game Boy", ".gb,.zip,.7z"),
        Row(10, "gbc", "Nintendo Game Boy Color", "Game Boy Color|Nintendo Game Boy Color", ".gbc,.zip,.7z", parent: 9),
        Row(12, "gba", "Nintendo Game Boy Advance", "Game Boy Advance|Nintendo Game Boy Advance", ".gba,.zip,.7z"),
        Row(13, "gc|gamecube", "Nintendo GameCube", "GameCube|Nintendo GameCube", ".iso,.gcm,.gcz,.rvz,.ciso", iso: true),
        Row(14, "n64", "Nintendo 64", "Nintendo 64|N64", ".n64,.v64,.z64,.zip,.7z"),
        Row(15, "nds", "Nintendo DS", "Nintendo DS", ".nds,.zip,.7z"),
        Row(16, "wii", "Nintendo Wii", "Wii|Nintendo Wii", ".iso,.wbfs,.rvz,.ciso,.gcz", iso: true),
        Row(19, "sega32x", "Sega 32X", "32X|Sega 32X", ".32x,.bin,.zip,.7z", parent: 1),
        Row(20, "segacd", "Sega CD", "Mega-CD|Sega CD", ".cue,.chd,.iso,.m3u", iso: true, parent: 1),
        Row(21, "gamegear", "Sega Game Gear", "Game Gear|Sega Game Gear", ".gg,.zip,.7z"),
        Row(22, "saturn", "Sega Saturn", "Saturn|Sega Saturn", ".cue,.chd,.iso,.ccd,.mds,.m3u", iso: true),
        Row(23, "dreamcast", "Sega Dreamcast", "Dreamcast|Sega Dreamcast", ".cdi,.gdi,.chd,.m3u", iso: true),
        Row(25, "ngp", "SNK Neo Geo Pocket", "Neo-Geo Pocket", ".ngp,.zip,.7z"),
        Row(82, "ngpc", "SNK Neo Geo Pocket Color", "Neo-Geo Pocket Color", ".ngc,.zip,.7z", parent: 25),
        Row(26, "atari2600", "Atari 2600", "Atari 2600", ".a26,.bin,.zip,.7z"),
        Row(31, "pcengine|tg16", "NEC TurboGrafx-16", "PC Engine|TurboGrafx-16", ".pce,.zip,.7z", secondaries: new[] { 114 }),
        Row(114, "pcenginecd|tg-cd", "NEC TurboGrafx-CD", "PC Engine CD|TurboGrafx-CD", ".cue,.ccd,.chd,.m3u", iso: true, parent: 31),
        Row(57, "psx", "Sony Playstation", "PlayStation|PSX|Sony PlayStation", ".cue,.chd,.pbp,.m3u,.iso,.img,.ccd", iso: true),
        Row(58, "ps2", "Sony Playstation 2", "PlayStation 2|PS2", ".iso,.chd,.cso,.cue", iso: true),
        Row(61, "psp", "Sony PSP", "PlayStation Portable|PSP", ".iso,.cso,.pbp,.chd", iso: true),
        Row(142, "neogeo", "SNK Neo Geo AES|SNK Neo Geo MVS", "Neo-Geo|SNK Neo-Geo", ".zip,.7z", arcade: true),
        Row(70, "neogeocd", "SNK Neo Geo CD", "Neo-Geo CD", ".cue,.chd,.iso", iso: true, parent: 142),
        Row(75, "mame|arcade|fba|fbneo|mame-libretro|mame-mame4all|mame-advmame|fba_libretro", "Arcade", "Arcade|MAME|FinalBurn Neo", ".zip,.7z", arcade: true),
    };

    private static readonly Dictionary<int, KnownSystem> _SystemsById = _Systems.ToDictionary(s => s.Id);

    private static readonly MatchEntry[] _KnownNames = _Systems
        .SelectMany(s => s.RetroPie.Concat(s.LaunchBox).Concat(s.Generic).Select(n => CreateMatchEntry(n, s.Id, s.Secondaries)))
        .ToArray();

    // Replaced as a whole by Initialize, so readers always see one consistent set.
    private static volatile ServiceData _Service = new ServiceData();

    /// <summary>
    /// Keeps the service's data on every system; a later call replaces it, and null clears it.
    /// </summary>
    public static void Initialize(SystemsResponse systems)
    {
        var data = new ServiceData();
        var names = new List<MatchEntry>();

        foreach (var system in systems?.Response?.Systems ?? new SystemObject[0])
        {
            if (system == null || system.SystemId <= 0)
                continue;

            var service = new ServiceSystem
            {
                Parent = system.ParentId > 0 && system.ParentId != system.SystemId ? system.ParentId : 0,
                Extensions = SplitExtensions(system.Extensions),
                Arcade = string.Equals(system.SystemType, "Arcade", StringComparison.OrdinalIgnoreCase),
                Iso = string.Equals(system.RomType, "iso", StringComparison.OrdinalIgnoreCase),
                Names = (system.Names ?? new Dictionary<string, string>())
                    .OrderBy(kv => PreferredKeyRank(kv.Key))
                    .Select(kv => SanitizeFolderName(kv.Value))
                    .Where(n => n.Length > 0)
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .ToArray(),
            };
            data.Systems[system.SystemId] = service;
            names.AddRange(service.Names.Select(n => CreateMatchEntry(n, system.SystemId, null)));
        }

        data.Names = names.Where(n => n.Key.Length > 0).ToArray();
        _Service = data;
    }

    /// <summary>
    /// 0 when the system has no parent.
    /// </summary>
    public static int GetParent(int systemid)
    {
        if (systemid == 0)
            return 0;
        if (_Service.Systems.TryGetValue(systemid, out var service))
            return service.Parent;
        return _SystemsById.TryGetValue(systemid, out var known) ? known.Parent : 0;
    }

    public static bool IsArcade(int systemid)
    {
        if (_Service.Systems.TryGetValue(systemid, out var service))
            return service.Arcade;
        return _SystemsById.TryGetValue(systemid, out var known) && known.Arcade;
    }

    public static bool IsIso(int systemid)
    {
        if (_Service.Systems.TryGetValue(systemid, out var service))
            return service.Iso;
        return _SystemsById.TryGetValue(systemid, out var known) && known.Iso;
    }

    /// <summary>
    /// The candidate ROM-folder names of the primary system, preferred first: RetroPie names for
    /// Recalbox, RetroPie and EmulationStation, platform names for LaunchBox, generic names for
    /// the others. Generic names fall back on the service's names. Never null.
    /// </summary>
    public static string[] GetFolderNames(FrontEnd.FrontEndType frontend, SystemSplit systems)
    {
        if (systems == null || systems.Primary == 0)
            return new string[0];

        var table = TableOf(frontend);
        if (_SystemsById.TryGetValue(systems.Primary, out var known))
            return (string[])NamesOf(known, table).Clone();

        if (table == NameTable.Generic && _Service.Systems.TryGetValue(systems.Primary, out var service))
            return (string[])service.Names.Clone();

        return new string[0];
    }

    /// <summary>
    /// The system's LaunchBox platform whatever the front end, so it stays right if the front end
    /// is changed to LaunchBox later; else its first generic name, else "".
    /// </summary>
    public static string GetFolderName(FrontEnd.FrontEndType frontend, int systemid)
    {
        var systems = new SystemSplit(systemid);
        return GetFolderNames(FrontEnd.FrontEndType.LaunchBox, systems).FirstOrDefault()
            ?? GetFolderNames(FrontEnd.FrontEndType.Generic_ROMS, systems).FirstOrDefault()
            ?? "";
    }

    /// <summary>
    /// The extensions of the primary and secondary systems, with their leading dot, the same for
    /// every front end. SystemSplit(0), or a system with no known extension, gives the all-systems
    /// default (archives only). packed is true when the list is that default, so a system using it
    /// can follow the all-systems setting.
    /// </summary>
    public static string[] GetFileExtensions(FrontEnd.FrontEndType frontend, SystemSplit systems, out bool packed)
    {
        var extensions = new List<string>();
        if (systems != null && systems.Primary != 0)
        {
            foreach (var id in new[] { systems.Primary }.Concat(systems.Secondaries))
            {
                foreach (var extension in ExtensionsOf(id))
                {
                    if (!extensions.Contains(extension))
                        extensions.Add(extension);
                }
            }
        }

        if (extensions.Count == 0)
            extensions.AddRange(_PackedExtensions);

        packed = extensions.Count == _PackedExtensions.Length && _PackedExtensions.All(extensions.Contains);
        return extensions.ToArray();
    }

    /// <summary>
    /// Exact, case-insensitive lookup of a folder name in the front end's table (the RetroPie one
    /// for Recalbox, RetroPie and EmulationStation). Null when nothing matches.
    /// </summary>
    public static SystemSplit LookupSystemFolders(FrontEnd.FrontEndType frontend, string folderName)
    {
        var name = folderName?.Trim();
        if (string.IsNullOrEmpty(name))
            return null;

        var table = TableOf(frontend);
        var known = _Systems.FirstOrDefault(s => NamesOf(s, table).Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)));
        return known == null ? null : new SystemSplit(known.Id, known.Secondaries);
    }

    /// <summary>
    /// Matches a folder name against every name known (RetroPie, LaunchBox, generic, then the
    /// service's), ignoring case, spaces and punctuation. Short names must be equal, numbers must
    /// agree ("PlayStation 2" is not "PlayStation"), and a name may be found inside a longer folder
    /// name ("Sega Mega Drive"). Null when nothing comes close enough.
    /// </summary>
    public static SystemSplit ApproximateSystemFolders(string folderName)
    {
        var key = Normalize(folderName);
        if (key.Length == 0)
            return null;

        var digits = DigitsOf(key);
        MatchEntry best = null;
        var bestScore = 0.0;
        foreach (var entry in _KnownNames.Concat(_Service.Names))
        {
            var score = Similarity(key, digits, entry);
            if (score > bestScore)
            {
                best = entry;
                bestScore = score;
                if (score >= 1.0)
                    break;
            }
        }

        return bestScore >= _MatchThreshold ? new SystemSplit(best.Id, best.Secondaries) : null;
    }

    /// <summary>
    /// The Samba host names of the Recalbox and RetroPie images; "" for the other front ends.
    /// </summary>
    public static string GetDefaultNetworkHost(FrontEnd.FrontEndType frontend)
    {
        switch (frontend)
        {
            case FrontEnd.FrontEndType.Recalbox:
                return "RECALBOX";
            case FrontEnd.FrontEndType.Retropie:
                return "RETROPIE";
            default:
                return "";
        }
    }

    /// <summary>
    /// A Recalbox or RetroPie reached through its network share must be stopped before its game
    /// lists are written, or it overwrites them when it quits.
    /// </summary>
    public static bool GetDefaultFrontEndStopRequirement(FrontEnd.FrontEndType frontend, string rootpath)
    {
        var isNetworkShare = rootpath != null && (rootpath.StartsWith(@"\\") || rootpath.StartsWith("//"));
        return isNetworkShare && (frontend == FrontEnd.FrontEndType.Recalbox || frontend == FrontEnd.FrontEndType.Retropie);
    }

    /// <summary>
    /// An XML list for the EmulationStation family and for LaunchBox (its platform file), none for
    /// plain ROM folders and Attract-Mode.
    /// </summary>
    public static GameList.ListType GetGameListFromFrontEnd(FrontEnd.FrontEndType frontend)
    {
        switch (frontend)
        {
            case FrontEnd.FrontEndType.Recalbox:
            case FrontEnd.FrontEndType.Retropie:
            case FrontEnd.FrontEndType.EMULATIONSTATION:
            case FrontEnd.FrontEndType.LaunchBox:
                return GameList.ListType.GameListXml;
            default:
                return GameList.ListType.Disabled;
        }
    }

    /// <summary>
    /// The default output file, with %ROMPATH%, %HOMEPATH% and %PLATFORM% standing for the
    /// system's ROM folder, the front end's home folder and the LaunchBox platform. "" when no list
    /// is written.
    /// </summary>
    public static string GetDefaultGameListFullPath(FrontEnd.FrontEndType frontend, GameList.ListType type)
    {
        switch (type)
        {
            case GameList.ListType.GameListXml:
                return frontend == FrontEnd.FrontEndType.LaunchBox
                    ? Path.Combine(HomePathVariable, "Data", "Platforms", PlatformVariable + ".xml")
                    : Path.Combine(RomPathVariable, "gamelist.xml");
            case GameList.ListType.Missing:
                return Path.Combine(RomPathVariable, "missing.txt");
            default:
                return "";
        }
    }

    public static bool HasFolderScrapingSupport(GameList.ListType type)
    {
        return type == GameList.ListType.GameListXml;
    }

    private static KnownSystem Row(int id, string retropie, string launchbox, string generic, string extensions,
        bool arcade = false, bool iso = false, int parent = 0, int[] secondaries = null)
    {
        return new KnownSystem
        {
            Id = id,
            RetroPie = retropie.Split('|'),
            LaunchBox = launchbox.Split('|'),
            Generic = generic.Split('|'),
            Extensions = SplitExtensions(extensions),
            Arcade = arcade,
            Iso = iso,
            Parent = parent,
            Secondaries = secondaries ?? new int[0],
        };
    }

    private static NameTable TableOf(FrontEnd.FrontEndType frontend)
    {
        switch (frontend)
        {
            case FrontEnd.FrontEndType.Recalbox:
            case FrontEnd.FrontEndType.Retropie:
            case FrontEnd.FrontEndType.EMULATIONSTATION:
                return NameTable.RetroPie;
            case FrontEnd.FrontEndType.LaunchBox:
                return NameTable.LaunchBox;
            default:
                return NameTable.Generic;
        }
    }

    private static string[] NamesOf(KnownSystem system, NameTable table)
    {
        switch (table)
        {
            case NameTable.RetroPie:
                return system.RetroPie;
            case NameTable.LaunchBox:
                return system.LaunchBox;
            default:
                return system.Generic;
        }
    }

    private static string[] ExtensionsOf(int systemid)
    {
        if (_Service.Systems.TryGetValue(systemid, out var service) && service.Extensions.Length > 0)
            return service.Extensions;
        return _SystemsById.TryGetValue(systemid, out var known) ? known.Extensions : new string[0];
    }

    /// <summary>
    /// "bin, .GEN,md" gives ".bin", ".gen", ".md".
    /// </summary>
    private static string[] SplitExtensions(string extensions)
    {
        return (extensions ?? "")
            .Split(',')
            .Select(e => e.Trim().ToLowerInvariant())
            .Where(e => e.Length > 0 && e != ".")
            .Select(e => e.StartsWith(".") ? e : "." + e)
            .Distinct()
            .ToArray();
    }

    private static int PreferredKeyRank(string key)
    {
        var rank = Array.IndexOf(_PreferredNameKeys, key?.ToLowerInvariant());
        return rank < 0 ? _PreferredNameKeys.Length : rank;
    }

    /// <summary>
    /// Drops the characters a Windows folder name cannot hold, e.g. "Mega Drive / Genesis" gives
    /// "Mega Drive Genesis".
    /// </summary>
    private static string SanitizeFolderName(string name)
    {
        var kept = new string((name ?? "").Select(c => c < ' ' || _InvalidFolderChars.IndexOf(c) >= 0 ? ' ' : c).ToArray());
        return string.Join(" ", kept.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).TrimEnd('.');
    }

    private static MatchEntry CreateMatchEntry(string name, int id, int[] secondaries)
    {
        var key = Normalize(name);
        return new MatchEntry { Key = key, Digits = DigitsOf(key), Id = id, Secondaries = secondaries };
    }

    /// <summary>
    /// Lower-case letters and digits only: "Neo-Geo Pocket" gives "neogeopocket".
    /// </summary>
    private static string Normalize(string name)
    {
        return new string((name ?? "").ToLowerInvariant().Where(char.IsLetterOrDigit).ToArray());
    }

    private static string DigitsOf(string key)
    {
        return new string(key.Where(char.IsDigit).ToArray());
    }

    /// <summary>
    /// 1 when equal; 0.85 to 0.95 when the name fills at least half of the folder name; else 1
    /// minus the edit distance over the longer length, so a near spelling ("Gameboy Colour") beats
    /// a shorter name found inside ("Game Boy").
    /// </summary>
    private static double Similarity(string key, string digits, MatchEntry entry)
    {
        if (key == entry.Key)
            return 1.0;
        if (key.Length < _MinFuzzyLength || entry.Key.Length < _MinFuzzyLength || digits != entry.Digits)
            return 0.0;

        var longer = Math.Max(key.Length, entry.Key.Length);
        var ratio = (double)Math.Min(key.Length, entry.Key.Length) / longer;
        var score = 0.0;
        // Only the name inside the folder name: a folder "Nintendo" is not "Nintendo DS".
        if (ratio >= 0.5 && key.Contains(entry.Key))
            score = 0.85 + 0.1 * ratio;

        // The distance is at least the difference of lengths, so far lengths cannot reach the
        // threshold.
        if (ratio >= _MatchThreshold)
            score = Math.Max(score, 1.0 - (double)Levenshtein(key, entry.Key) / longer);

        return score;
    }

    private static int Levenshtein(string a, string b)
    {
        var previous = new int[b.Length + 1];
        var current = new int[b.Length + 1];
        for (var j = 0; j <= b.Length; j++)
            previous[j] = j;

        for (var i = 1; i <= a.Length; i++)
        {
            current[0] = i;
            for (var j = 1; j <= b.Length; j++)
            {
                var cost = a[i - 1] == b[j - 1] ? 0 : 1;
                current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + cost);
            }

            var swap = previous;
            previous = current;
            current = swap;
        }

        return previous[b.Length];
    }
}
