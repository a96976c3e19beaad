using System;
using System.Collections.Generic;
using System.Linq;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

namespace JaltevanLibrary2.ScreenScraper;

public static class MediaHelper
{
    // Regions tried after the preferred ones, unless the region list is strict.
    private static readonly string[] _FallbackRegions = { "wor", "ss" };

    /// <summary>
    /// The address of the best media named medianame whose parent is mediaparent ("jeu",
    /// "systeme"), with its hashes; null when there is none. Regions are tried in this order:
    /// the ROM's regions when romregionfirst (romregions is comma-separated, e.g. "us,eu"), the
    /// preferred regions, then media without region; unless strictregions, then "wor", "ss" and
    /// any other region.
    /// </summary>
    public static string LookupBestMediaUrl(MediaObject[] medias, bool romregionfirst, string romregions, string[] regions, string medianame, string mediaparent, out Hashes hashes, bool strictregions)
    {
        var media = LookupBestMedia(medias, romregionfirst, romregions, regions, medianame, mediaparent, strictregions);
        hashes = media == null ? null : new Hashes { Crc = media.Crc, Md5 = media.Md5, Sha1 = media.Sha1 };
        return media?.Url;
    }

    /// <summary>
    /// As above, with two names: any media named medianame1 is preferred to all media named
    /// medianame2 ("wheel-hd" before "wheel").
    /// </summary>
    public static string LookupBestMediaUrl(MediaObject[] medias, bool romregionfirst, string romregions, string[] regions, string medianame1, string medianame2, string mediaparent, out Hashes hashes, bool strictregions)
    {
        var url = LookupBestMediaUrl(medias, romregionfirst, romregions, regions, medianame1, mediaparent, out hashes, strictregions);
        return url ?? LookupBestMediaUrl(medias, romregionfirst, romregions, regions, medianame2, mediaparent, out hashes, strictregions);
    }

    private static MediaObject LookupBestMedia(MediaObject[] medias, bool romregionfirst, string romregions, string[] regions, string medianame, string mediaparent, bool strictregions)
    {
        var candidates = (medias ?? new MediaObject[0])
            .Where(m => m != null && !string.IsNullOrEmpty(m.Url))
            .Where(m => string.Equals(m.Type, medianame, StringComparison.OrdinalIgnoreCase))
            .Where(m => string.IsNullOrEmpty(mediaparent) || string.Equals(m.Parent, mediaparent, StringComparison.OrdinalIgnoreCase))
            .ToArray();
        if (candidates.Length == 0)
            return null;

        var order = new List<string>();
        if (romregionfirst && !string.IsNullOrWhiteSpace(romregions))
            order.AddRange(romregions.Split(','));
        order.AddRange(regions ?? new string[0]);
        order.Add("");
        if (!strictregions)
            order.AddRange(_FallbackRegions);

        foreach (var region in order.Select(r => (r ?? "").Trim()))
        {
            var found = candidates.FirstOrDefault(m => string.Equals(m.Region ?? "", region, StringComparison.OrdinalIgnoreCase));
            if (found != null)
                return found;
        }
        return strictregions ? null : candidates[0];
    }
}
