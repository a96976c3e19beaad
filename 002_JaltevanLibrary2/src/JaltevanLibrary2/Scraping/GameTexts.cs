using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// Chooses a game's texts among the web API's versions: names and dates by region (the ROM's own
/// regions first when asked, then the preferred ones, then world), descriptions and genres by
/// language (the preferred ones, then English). Failing those, the first version is taken.
/// </summary>
internal static class GameTexts
{
    private static readonly string[] _FallbackRegions = { "wor", "ss" };
    private static readonly string[] _FallbackLanguages = { "en" };

    public static void Fill(ScrapedGame game, GameObject data, Miscellaneous settings)
    {
        var regions = RegionOrder(data.Rom?.Regions, settings);
        var languages = (settings.Languages ?? new string[0]).Concat(_FallbackLanguages).ToArray();

        game.Id = data.Id;
        game.Regions = data.Rom?.Regions;
        game.Name = Pick(data.Names, t => t.Region, regions);
        game.Description = Pick(data.Descriptions, t => t.Language, languages);
        game.Genre = string.Join(", ", (data.Genres ?? new GenreObject[0])
            .Select(g => Pick(g?.Names, t => t.Language, languages))
            .Where(g => !string.IsNullOrWhiteSpace(g))
            .Distinct(StringComparer.OrdinalIgnoreCase));
        game.ReleaseDate = Pick(data.Dates, t => t.Region, regions);
        game.Players = Trimmed(data.Players?.Text);
        game.Developer = Trimmed(data.Developer?.Text);
        game.Publisher = Trimmed(data.Publisher?.Text);
        game.Rating = double.TryParse(data.Rating?.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var rating) ? rating : (double?)null;
    }

    /// <summary>
    /// The texts a mix can draw, by the keys of its text elements.
    /// </summary>
    public static Dictionary<string, string> ForMix(ScrapedGame game)
    {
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
        };
    }

    private static string[] RegionOrder(string romregions, Miscellaneous settings)
    {
        var order = new List<string>();
        if (settings.RomRegionFirst && !string.IsNullOrWhiteSpace(romregions))
            order.AddRange(romregions.Split(',').Select(r => r.Trim()));
        order.AddRange(settings.Regions ?? new string[0]);
        order.AddRange(_FallbackRegions);
        return order.ToArray();
    }

    private static string Pick(LocalizedText[] texts, Func<LocalizedText, string> key, string[] order)
    {
        var usable = (texts ?? new LocalizedText[0]).Where(t => t != null && !string.IsNullOrWhiteSpace(t.Text)).ToArray();
        foreach (var wanted in order)
        {
            var found = usable.FirstOrDefault(t => string.Equals(key(t), wanted, StringComparison.OrdinalIgnoreCase));
            if (found != null)
                return found.Text.Trim();
        }
        return usable.FirstOrDefault()?.Text.Trim();
    }

    private static string Trimmed(string text)
    {
        return string.IsNullOrWhiteSpace(text) ? null : text.Trim();
    }
}
