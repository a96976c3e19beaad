/*
 * Fill copies a game's data from the web API into a scraped game. It first settles the game's
 * regions, then builds one region order and one language order that every Pick call walks. Names
 * and dates are picked by region, descriptions and genres by language. The name then goes through
 * Name and MoveArticle, and the name, description and genre go through ChangeCase. ForMix only
 * reads the fields Fill has set, so its texts reflect whatever Fill last wrote.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// Chooses a game's texts among the web API's versions: names and dates by region (the ROM's own
/// regions first when asked, then the preferred ones, then world), descriptions and genres by
/// language (the preferred ones, then English). Failing those, the first version is taken. The
/// metadata settings then shape them: the name's source, articles, decorations and case.
/// </summary>
internal static class GameTexts
{
    /// <summary>
    /// Tried after the ROM's and the preferred regions, in this order; a name or date in none of
    /// them falls back to Pick's first usable version.
    /// </summary>
    private static readonly string[] _FallbackRegions = { "wor", "ss" };
    /// <summary>
    /// Appended after the preferred languages, so English texts win over any other unpreferred
    /// language, and English articles are always looked for by MoveArticle.
    /// </summary>
    private static readonly string[] _FallbackLanguages = { "en" };

    // The articles moved by MoveArticles, by language; English ones are always moved.
    private static readonly Dictionary<string, string[]> _Articles = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
    {
        { "en", new[] { "The", "An", "A" } },
        { "fr", new[] { "Les", "Le", "La", "L'", "Une", "Un" } },
        { "de", new[] { "Der", "Die", "Das", "Eine", "Ein" } },
        { "es", new[] { "Los", "Las", "El", "La", "Una", "Un" } },
        { "it", new[] { "Gli", "Il", "Lo", "La", "Le", "L'", "Una", "Uno", "Un" } },
        { "pt", new[] { "Os", "As", "Uma", "Um" } },
    };

    // The decorations taken from the file name's tags, in the order they are added.
    private static readonly (MetaData.Decorations Decoration, GameList.Selections Kind, string Label)[] _Labels =
    {
        (MetaData.Decorations.Best, GameList.Selections.Best, "(Best)"),
        (MetaData.Decorations.Demo, GameList.Selections.Demo, "(Demo)"),
        (MetaData.Decorations.Translation, GameList.Selections.Translation, "(Trans.)"),
        (MetaData.Decorations.Hack, GameList.Selections.Hack, "(Hack)"),
        (MetaData.Decorations.Beta, GameList.Selections.Beta, "(Beta)"),
        (MetaData.Decorations.Prototype, GameList.Selections.Prototype, "(Proto.)"),
        (MetaData.Decorations.Clone, GameList.Selections.Clone, "(Clone)"),
        (MetaData.Decorations.Alternate, GameList.Selections.Alternate, "(Alt.)"),
        (MetaData.Decorations.Unlicensed, GameList.Selections.Unlicensed, "(Unl.)"),
    };

    public static void Fill(ScrapedGame game, GameObject data, MetaData metadata, Miscellaneous settings)
    {
        // The API's ROM regions are kept unless they are blank, or unless the settings ask for the
        // file name's regions and the file name gave some.
        var romregions = data.Rom?.Regions;
        if (string.IsNullOrWhiteSpace(romregions) || (metadata.ExtractRegionFromFileName && game.Regions != null))
            romregions = game.Regions;
        // Blank becomes null, so Name and RegionOrder only need a null test.
        game.Regions = string.IsNullOrWhiteSpace(romregions) ? null : romregions;

        // E.g. ROM regions "eu, us" with RomRegionFirst and preferred regions {"jp"} give eu, us,
        // jp, wor, ss.
        var regions = RegionOrder(game.Regions, settings);
        // Null entries become empty strings, so Trim never throws.
        var languages = (settings.Languages ?? new string[0]).Select(l => (l ?? "").Trim()).Concat(_FallbackLanguages).ToArray();

        game.Id = data.Id;
        // The name is chosen by region, not language; Name may swap it for the file's title, and
        // ChangeCase returns null unchanged.
        game.Name = ChangeCase(Name(game, Pick(data.Names, t => t.Region, regions), metadata, languages), metadata.NameCase);
        // With NoSynopsis nothing is picked and the description stays null.
        game.Description = metadata.NoSynopsis ? null : ChangeCase(Pick(data.Descriptions, t => t.Language, languages), metadata.DescriptionCase);
        // Each genre picks its own name by language. Genres with no usable name are dropped, and
        // names differing only in case are kept once: "Action", "action", "Shooter" give "Action,
        // Shooter". No genres give "".
        game.Genre = ChangeCase(string.Join(", ", (data.Genres ?? new GenreObject[0])
            .Select(g => Pick(g?.Names, t => t.Language, languages))
            .Where(g => !string.IsNullOrWhiteSpace(g))
            .Distinct(StringComparer.OrdinalIgnoreCase)), metadata.GenreCase);
        // Uses the same region order as the name, but no case change.
        game.ReleaseDate = Pick(data.Dates, t => t.Region, regions);
        game.Players = Trimmed(data.Players?.Text);
        game.Developer = Trimmed(data.Developer?.Text);
        game.Publisher = Trimmed(data.Publisher?.Text);
        // Parsed with the invariant culture so "7.5" reads the same on every machine; a missing or
        // unparsable rating gives null.
        game.Rating = double.TryParse(data.Rating?.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var rating) ? rating : (double?)null;
        game.TopStaff = IsOne(data.TopStaff);
        game.Classification = Classification(data.Classifications, settings.Classification);
    }

    /// <summary>
    /// The texts a mix can draw, by the keys of its text elements.
    /// </summary>
    public static Dictionary<string, string> ForMix(ScrapedGame game)
    {
        // "1-4" gives min "1" and max "4"; "2" gives 2 for both; null players give "" for both,
        // since splitting "" still yields one element.
        var players = (game.Players ?? "").Split('-');
        return new Dictionary<string, string>
        {
            { "name", game.Name },
            { "publisher", game.Publisher },
            { "developer", game.Developer },
            { "description", game.Description },
            { "genre", game.Genre },
            { "players", game.Players },
            { "minplayers", players[0].Trim() },
            { "maxplayers", players[players.Length - 1].Trim() },
            { "region", game.Regions },
            { "releasedate", game.ReleaseDate },
            { "classification", game.Classification },
        };
    }

    /// <summary>
    /// The service's name, or the file's title, with its article moved and its decorations. The
    /// original name (arcade) is the service's, never one made from the file name.
    /// </summary>
    private static string Name(ScrapedGame game, string scraped, MetaData metadata, string[] languages)
    {
        // With this flag the service's name is always used, and only its article may move; no
        // decorations are added.
        var original = metadata.NameDecorations.HasFlag(MetaData.Decorations.ORIGINAL_NAME);
        // The file's title is used only when it is non-empty; otherwise the scraped name stays,
        // which may be null.
        var name = !original && metadata.KeepUndecoratedFileName && game.Tags.Title.Length > 0 ? game.Tags.Title : scraped;
        if (name == null)
            return null;
        if (metadata.MoveArticles)
            name = MoveArticle(name, languages);
        if (original)
            return name;
        // The file name's own tags are appended as they are, instead of the built decorations.
        if (metadata.KeepFileNameDecorations)
            return string.Join(" ", new[] { name }.Concat(game.Tags.Tags));

        var decorations = new List<string>();
        if (metadata.NameDecorations.HasFlag(MetaData.Decorations.Region) && game.Regions != null)
            decorations.Add("(" + game.Regions.ToUpperInvariant().Replace(" ", "") + ")");
        // Labels come in _Labels order, and each needs both the setting's flag and the file name's
        // kind, e.g. a demo hack gives "(Demo) (Hack)".
        decorations.AddRange(_Labels.Where(l => metadata.NameDecorations.HasFlag(l.Decoration) && game.Tags.Kinds.HasFlag(l.Kind)).Select(l => l.Label));
        if (metadata.NameDecorations.HasFlag(MetaData.Decorations.Support) && game.Tags.Support != null)
            decorations.Add("(#" + game.Tags.Support + ")");
        if (metadata.NameDecorations.HasFlag(MetaData.Decorations.CloneType) && game.Tags.CloneType != null)
            decorations.Add(game.Tags.CloneType);
        return string.Join(" ", new[] { name }.Concat(decorations));
    }

    /// <summary>
    /// "The Legend of Zelda" gives "Legend of Zelda, The".
    /// </summary>
    private static string MoveArticle(string name, string[] languages)
    {
        // Languages are tried in preference order and articles in list order; the first prefix
        // that matches wins.
        foreach (var article in languages.Where(_Articles.ContainsKey).SelectMany(l => _Articles[l]))
        {
            // An article ending in an apostrophe takes no space: "L'Empire" gives "Empire, L'".
            var separator = article.EndsWith("'") ? "" : " ";
            // The length test needs text after the article, so "The" alone stays. The match
            // ignores case, and the moved article keeps the name's own spelling: "the Lost
            // Vikings" gives "Lost Vikings, the".
            if (name.Length > article.Length + separator.Length && name.StartsWith(article + separator, StringComparison.OrdinalIgnoreCase))
                return name.Substring(article.Length + separator.Length).TrimStart() + ", " + name.Substring(0, article.Length);
        }
        return name;
    }

    /// <summary>
    /// A number matches only when its raw text is exactly 1 (1.0 does not), and a string matches
    /// when it trims to "1". Any other kind, including an absent value, gives false.
    /// </summary>
    private static bool IsOne(JsonElement flag)
    {
        switch (flag.ValueKind)
        {
            case JsonValueKind.Number:
                return flag.GetRawText() == "1";
            case JsonValueKind.String:
                return flag.GetString().Trim() == "1";
            default:
                return false;
        }
    }

    /// <summary>
    /// Uses invariant casing. Null or empty text, and any case other than Lower or Upper, are
    /// returned unchanged.
    /// </summary>
    private static string ChangeCase(string text, MetaData.Case textcase)
    {
        if (string.IsNullOrEmpty(text))
            return text;
        switch (textcase)
        {
            case MetaData.Case.Lower:
                return text.ToLowerInvariant();
            case MetaData.Case.Upper:
                return text.ToUpperInvariant();
            default:
                return text;
        }
    }

    /// <summary>
    /// "PEGI 12" for the system "PEGI"; null when the game has no rating in it.
    /// </summary>
    private static string Classification(ClassificationObject[] ratings, string system)
    {
        if (string.IsNullOrWhiteSpace(system))
            return null;
        // Takes the first rating that has text and whose type equals the system, ignoring case and
        // surrounding spaces. The output keeps the rating's own spelling: system "pegi" with type
        // "PEGI" and text "12" gives "PEGI 12".
        var rating = (ratings ?? new ClassificationObject[0]).FirstOrDefault(r => r != null && !string.IsNullOrWhiteSpace(r.Text) && string.Equals(r.Type?.Trim(), system.Trim(), StringComparison.OrdinalIgnoreCase));
        return rating == null ? null : rating.Type.Trim() + " " + rating.Text.Trim();
    }

    private static string[] RegionOrder(string romregions, Miscellaneous settings)
    {
        var order = new List<string>();
        // The comma-separated ROM regions go first only when asked and present; repeats later in
        // the order are harmless, because Pick stops at the first match.
        if (settings.RomRegionFirst && !string.IsNullOrWhiteSpace(romregions))
            order.AddRange(romregions.Split(',').Select(r => r.Trim()));
        order.AddRange((settings.Regions ?? new string[0]).Select(r => (r ?? "").Trim()));
        order.AddRange(_FallbackRegions);
        return order.ToArray();
    }

    private static string Pick(LocalizedText[] texts, Func<LocalizedText, string> key, string[] order)
    {
        // Null entries and blank texts are dropped before matching, so a blank preferred version
        // never hides a later one.
        var usable = (texts ?? new LocalizedText[0]).Where(t => t != null && !string.IsNullOrWhiteSpace(t.Text)).ToArray();
        foreach (var wanted in order)
        {
            var found = usable.FirstOrDefault(t => string.Equals(key(t), wanted, StringComparison.OrdinalIgnoreCase));
            if (found != null)
                return found.Text.Trim();
        }
        // When no key matches, the first usable version in the API's order is taken; null when
        // there is none.
        return usable.FirstOrDefault()?.Text.Trim();
    }

    private static string Trimmed(string text)
    {
        // Blank text gives null, so empty API fields are stored as missing.
        return string.IsNullOrWhiteSpace(text) ? null : text.Trim();
    }
}
