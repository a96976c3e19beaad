using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using JaltevanLibrary2.Configuration.System;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// What a ROM file's name says between brackets, as the No-Intro, TOSEC and GoodTools sets write
/// it: "Tetris (World) (Rev 1).gb" is the title "Tetris" with the tags "(World)" and "(Rev 1)".
/// Tags of no known kind, such as "(Rev 1)" or "(En,Fr)", are only kept in Tags.
/// </summary>
internal sealed class FileNameTags
{
    private static readonly Regex _Tag = new Regex(@"\(([^()]*)\)|\[([^\[\]]*)\]", RegexOptions.CultureInvariant);
    private static readonly Regex _Spaces = new Regex(@"\s+", RegexOptions.CultureInvariant);
    private static readonly Regex _Demo = new Regex(@"^(demo|sample|kiosk)\b", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    private static readonly Regex _Translation = new Regex(@"^(t[+-]|tr\b|trans(lat(ed|ion))?\b)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    private static readonly Regex _Hack = new Regex(@"^hack\b|\bhack$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    private static readonly Regex _Beta = new Regex(@"^beta\b", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    private static readonly Regex _Prototype = new Regex(@"^proto(type)?\b", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    private static readonly Regex _Alternate = new Regex(@"^alt(ernate)?\b", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    private static readonly Regex _Unlicensed = new Regex(@"^unl(icensed)?$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    private static readonly Regex _Support = new Regex(@"^(disc|disk|side|tape|cart|card)\s*(\d+|[a-z]\b)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    private static readonly Regex _Clone = new Regex(@"^(clone|bootleg|pirate)\b|^set\s*\d", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    // GoodTools' short tags between square brackets: [h1C] hack, [a2] alternate, [p1] pirate.
    private static readonly Regex _ShortHack = new Regex(@"^h\d*\w*$", RegexOptions.CultureInvariant);
    private static readonly Regex _ShortAlternate = new Regex(@"^a\d*$", RegexOptions.CultureInvariant);
    private static readonly Regex _ShortPirate = new Regex(@"^p\d*$", RegexOptions.CultureInvariant);

    // The web API's region codes.
    private static readonly Dictionary<string, string> _Regions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        { "World", "wor" }, { "USA", "us" }, { "Europe", "eu" }, { "Japan", "jp" }, { "France", "fr" },
        { "Germany", "de" }, { "Spain", "sp" }, { "Italy", "it" }, { "Netherlands", "nl" }, { "Sweden", "se" },
        { "Brazil", "br" }, { "Korea", "kr" }, { "China", "cn" }, { "Australia", "au" }, { "Asia", "asi" },
        { "Canada", "ca" }, { "Taiwan", "tw" }, { "UK", "uk" }, { "Russia", "ru" }, { "Denmark", "dk" },
        { "Finland", "fi" }, { "Norway", "no" }, { "Portugal", "pt" }, { "Poland", "pl" },
    };

    // GoodTools writes regions as letters: (U), (JUE).
    private static readonly Dictionary<char, string> _RegionLetters = new Dictionary<char, string>
    {
        { 'W', "wor" }, { 'U', "us" }, { 'E', "eu" }, { 'J', "jp" }, { 'F', "fr" }, { 'G', "de" }, { 'S', "sp" },
        { 'I', "it" }, { 'H', "nl" }, { 'B', "br" }, { 'K', "kr" }, { 'C', "cn" }, { 'A', "au" },
    };

    private FileNameTags()
    {
    }

    /// <summary>
    /// The name without its extension and tags, e.g. "Tetris".
    /// </summary>
    public string Title { get; private set; }
    /// <summary>
    /// Every tag with its brackets, in order.
    /// </summary>
    public string[] Tags { get; private set; }
    /// <summary>
    /// The region codes, e.g. "us", "eu"; empty when the name has none.
    /// </summary>
    public string[] Regions { get; private set; }
    /// <summary>
    /// The kinds found among Best, Demo, Translation, Hack, Beta, Prototype, Clone, Alternate,
    /// Unlicensed and Support.
    /// </summary>
    public GameList.Selections Kinds { get; private set; }
    /// <summary>
    /// The disc, disk, side or tape: "1" for "(Disc 1 of 2)", "B" for "(Side B)"; else null.
    /// </summary>
    public string Support { get; private set; }
    /// <summary>
    /// The clone tag as written, e.g. "(Bootleg of Space Wars, Set 2)"; else null.
    /// </summary>
    public string CloneType { get; private set; }

    public static FileNameTags Parse(string filename)
    {
        var name = Path.GetFileNameWithoutExtension(filename ?? "");
        var result = new FileNameTags { Title = _Spaces.Replace(_Tag.Replace(name, " "), " ").Trim() };
        var tags = new List<string>();
        var regions = new List<string>();
        foreach (Match match in _Tag.Matches(name))
        {
            tags.Add(match.Value);
            var square = match.Groups[2].Success;
            var text = (square ? match.Groups[2].Value : match.Groups[1].Value).Trim();
            var kind = KindOf(text, square, regions, out var support);
            result.Kinds |= kind;
            if (kind == GameList.Selections.Support && result.Support == null)
                result.Support = support;
            if (kind == GameList.Selections.Clone && result.CloneType == null)
                result.CloneType = match.Value;
        }
        result.Tags = tags.ToArray();
        result.Regions = regions.Distinct().ToArray();
        return result;
    }

    /// <summary>
    /// 0 for a region tag (its codes are added to regions) or a tag of no known kind.
    /// </summary>
    private static GameList.Selections KindOf(string text, bool square, List<string> regions, out string support)
    {
        support = null;
        if (square && text == "!")
            return GameList.Selections.Best;
        if (AddRegions(text, square, regions))
            return 0;
        if (_Demo.IsMatch(text))
            return GameList.Selections.Demo;
        if (_Translation.IsMatch(text))
            return GameList.Selections.Translation;
        if (_Hack.IsMatch(text) || (square && _ShortHack.IsMatch(text)))
            return GameList.Selections.Hack;
        if (_Beta.IsMatch(text))
            return GameList.Selections.Beta;
        if (_Prototype.IsMatch(text))
            return GameList.Selections.Prototype;
        if (_Alternate.IsMatch(text) || (square && _ShortAlternate.IsMatch(text)))
            return GameList.Selections.Alternate;
        if (_Unlicensed.IsMatch(text))
            return GameList.Selections.Unlicensed;
        var disc = _Support.Match(text);
        if (disc.Success)
        {
            support = disc.Groups[2].Value.ToUpperInvariant();
            return GameList.Selections.Support;
        }
        if (_Clone.IsMatch(text) || (square && _ShortPirate.IsMatch(text)))
            return GameList.Selections.Clone;
        return 0;
    }

    /// <summary>
    /// "USA, Europe" or GoodTools' "JUE"; false, adding nothing, when a part is not a region.
    /// </summary>
    private static bool AddRegions(string text, bool square, List<string> regions)
    {
        if (square || text.Length == 0)
            return false;

        var parts = text.Split(',').Select(p => p.Trim()).ToArray();
        if (parts.All(p => _Regions.ContainsKey(p)))
        {
            regions.AddRange(parts.Select(p => _Regions[p]));
            return true;
        }
        if (text.Length <= 3 && text.All(c => _RegionLetters.ContainsKey(c)))
        {
            regions.AddRange(text.Select(c => _RegionLetters[c]));
            return true;
        }
        return false;
    }
}
