using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JaltevanLibrary2.Configuration.System;

namespace JaltevanLibrary2.FrontEnds.Gamelists;

public static class GamelistFactory
{
    private static readonly string[] _None = new string[0];
    private static readonly string[] _MainImage = { "image", "thumbnail" };
    private static readonly string[] _BoxImage = { "thumbnail", "image" };
    private static readonly string[] _Marquee = { "marquee" };
    private static readonly string[] _FanArt = { "fanart" };
    private static readonly string[] _BoxBack = { "boxback" };
    private static readonly string[] _Video = { "video" };
    private static readonly string[] _Manual = { "manual" };
    private static readonly string[] _Map = { "map" };

    /// <summary>
    /// The gamelist.xml tag media #mediaindex is written to: its first candidate tag that no
    /// earlier linked media of the list holds. Null when the list type has no XML, the media is
    /// not linked, it has no tag, or its tags are taken. Example: a screenshot then a mix, both
    /// linked, give "image" then "thumbnail".
    /// </summary>
    public static string GetXmlNode(GameList.ListType type, Collection<Media> medias, int mediaindex)
    {
        if (type != GameList.ListType.GameListXml || medias == null || mediaindex < 0 || mediaindex >= medias.Count)
            return null;

        var taken = new HashSet<string>();
        for (var i = 0; i < mediaindex; i++)
        {
            var node = FirstFreeNode(medias[i], taken);
            if (node != null)
                taken.Add(node);
        }

        return FirstFreeNode(medias[mediaindex], taken);
    }

    private static string FirstFreeNode(Media media, HashSet<string> taken)
    {
        if (media == null || !media.LinkToNode)
            return null;
        return NodesOf(media).FirstOrDefault(n => !taken.Contains(n));
    }

    /// <summary>
    /// The tags a media can fill, preferred first.
    /// </summary>
    private static string[] NodesOf(Media media)
    {
        switch (media.Type)
        {
            case Media.MediaType.Image:
                return NodesOf(media.Image);
            case Media.MediaType.InternalMix:
            case Media.MediaType.UserMix:
            case Media.MediaType.TheGamesDBScreenshot:
                return _MainImage;
            case Media.MediaType.Video:
            case Media.MediaType.NormalizedVideo:
                return _Video;
            case Media.MediaType.Manual:
                return _Manual;
            case Media.MediaType.Map:
                return _Map;
            default:
                return _None;
        }
    }

    private static string[] NodesOf(Media.ImageType image)
    {
        switch (image)
        {
            case Media.ImageType.Screenshot:
            case Media.ImageType.TitleScreen:
            case Media.ImageType.MIX_V1_INT:
                return _MainImage;
            case Media.ImageType.Box2D:
            case Media.ImageType.Box3D:
            case Media.ImageType.BoxTexture:
            case Media.ImageType.BOX_SCAN_INT:
                return _BoxImage;
            case Media.ImageType.Box2DBack:
                return _BoxBack;
            case Media.ImageType.FanArt:
                return _FanArt;
            case Media.ImageType.Wheel:
            case Media.ImageType.WHEEL_HD:
            case Media.ImageType.CarbonWheel:
            case Media.ImageType.SteelWheel:
            case Media.ImageType.Marquee:
            case Media.ImageType.ScreenMarquee:
            case Media.ImageType.SmallScreenMarquee:
                return _Marquee;
            default:
                return _None;
        }
    }
}
