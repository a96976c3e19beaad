using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.FrontEnds.Gamelists;

namespace JaltevanLibrary2.FrontEnds;

/// <summary>
/// Output folders are relative to the system's ROM folder, except LaunchBox's, which follow its
/// Images, Videos and Manuals layout under %HOMEPATH% (see ConfigurationHelper).
/// </summary>
public static class FrontEndHelper
{
    private sealed class MediaKind
    {
        public Media.MediaType Type;
        public Media.ImageType Image;
        public Media.InternaMixType Mix;
    }

    private static readonly MediaKind[] _RecalboxMedia =
    {
        Mix(Media.InternaMixType.MixV1),
        Image(Media.ImageType.Box2D),
        Other(Media.MediaType.Video),
    };

    // Passes the RetroPie check: a screenshot, a wheel and a box.
    private static readonly MediaKind[] _RetropieMedia =
    {
        Image(Media.ImageType.Screenshot),
        Image(Media.ImageType.Box2D),
        Image(Media.ImageType.Wheel),
        Other(Media.MediaType.Video),
    };

    private static readonly MediaKind[] _LaunchBoxMedia =
    {
        Image(Media.ImageType.Box2D),
        Image(Media.ImageType.Screenshot),
        Image(Media.ImageType.TitleScreen),
        Image(Media.ImageType.Wheel),
        Image(Media.ImageType.FanArt),
        Other(Media.MediaType.Video),
    };

    private static readonly MediaKind[] _GenericMedia =
    {
        Image(Media.ImageType.Screenshot),
        Image(Media.ImageType.Box2D),
        Image(Media.ImageType.Wheel),
        Other(Media.MediaType.Video),
    };

    // Offered by "Add media" once the front end's defaults are all there.
    private static readonly MediaKind[] _MoreMedia =
    {
        Image(Media.ImageType.Screenshot),
        Image(Media.ImageType.TitleScreen),
        Image(Media.ImageType.Box2D),
        Image(Media.ImageType.Box3D),
        Image(Media.ImageType.Wheel),
        Image(Media.ImageType.Marquee),
        Image(Media.ImageType.FanArt),
        Image(Media.ImageType.Box2DBack),
        Image(Media.ImageType.Support),
        Mix(Media.InternaMixType.MixV1),
        Other(Media.MediaType.Video),
        Other(Media.MediaType.Manual),
    };

    /// <summary>
    /// Each media gets its own folder; for the EmulationStation family each one is linked to the
    /// gamelist.xml tag it can take.
    /// </summary>
    public static Collection<Media> GetDefaultMedia(FrontEnd.FrontEndType frontend)
    {
        var medias = new Collection<Media>();
        foreach (var kind in DefaultsOf(frontend))
            medias.Add(Create(frontend, kind, medias, true));
        return medias;
    }

    /// <summary>
    /// The first default media of the front end, then of a wider choice, that current lacks; else
    /// another screenshot, not linked, in a folder of its own.
    /// </summary>
    public static Media GetNextDefaultMedia(FrontEnd.FrontEndType frontend, Collection<Media> current)
    {
        var others = current ?? new Collection<Media>();
        var kind = DefaultsOf(frontend).Concat(_MoreMedia).FirstOrDefault(k => !others.Any(m => IsKind(m, k)));
        if (kind != null)
            return Create(frontend, kind, others, true);

        return Create(frontend, Image(Media.ImageType.Screenshot), others, false);
    }

    /// <summary>
    /// The front end's folder for that media, with "_2", "_3"... added when a media of others
    /// already uses it. The image type only counts for images.
    /// </summary>
    public static string GetDefaultMediaFolder(FrontEnd.FrontEndType frontend, Media.MediaType type, Media.ImageType image, Collection<Media> others)
    {
        var folder = frontend == FrontEnd.FrontEndType.LaunchBox ? LaunchBoxFolder(type, image) : Path.Combine("media", MediaFolder(type, image));

        var taken = new HashSet<string>((others ?? new Collection<Media>())
            .Where(m => m != null && !string.IsNullOrWhiteSpace(m.OutputFolder))
            .Select(m => FolderKey(m.OutputFolder)), StringComparer.OrdinalIgnoreCase);

        var candidate = folder;
        for (var n = 2; taken.Contains(FolderKey(candidate)); n++)
            candidate = folder + "_" + n;
        return candidate;
    }

    private static MediaKind[] DefaultsOf(FrontEnd.FrontEndType frontend)
    {
        switch (frontend)
        {
            case FrontEnd.FrontEndType.Recalbox:
                return _RecalboxMedia;
            case FrontEnd.FrontEndType.Retropie:
            case FrontEnd.FrontEndType.EMULATIONSTATION:
                return _RetropieMedia;
            case FrontEnd.FrontEndType.LaunchBox:
                return _LaunchBoxMedia;
            default:
                return _GenericMedia;
        }
    }

    private static Media Create(FrontEnd.FrontEndType frontend, MediaKind kind, Collection<Media> others, bool link)
    {
        var media = new Media
        {
            Type = kind.Type,
            Image = kind.Image,
            InternalMix = kind.Mix,
            OutputFolder = GetDefaultMediaFolder(frontend, kind.Type, kind.Image, others),
            LinkToNode = link && UsesGameListTags(frontend),
        };

        // Linked only when a tag is left for it after the others.
        if (media.LinkToNode)
        {
            var list = new Collection<Media>(others.Concat(new[] { media }).ToList());
            media.LinkToNode = GamelistFactory.GetXmlNode(GameList.ListType.GameListXml, list, list.Count - 1) != null;
        }

        return media;
    }

    private static bool UsesGameListTags(FrontEnd.FrontEndType frontend)
    {
        return frontend == FrontEnd.FrontEndType.Recalbox
            || frontend == FrontEnd.FrontEndType.Retropie
            || frontend == FrontEnd.FrontEndType.EMULATIONSTATION;
    }

    private static bool IsKind(Media media, MediaKind kind)
    {
        if (media == null || media.Type != kind.Type)
            return false;
        if (kind.Type == Media.MediaType.Image)
            return media.Image == kind.Image;
        if (kind.Type == Media.MediaType.InternalMix)
            return media.InternalMix == kind.Mix;
        return true;
    }

    /// <summary>
    /// The folder name under "media", e.g. "box2dfront".
    /// </summary>
    private static string MediaFolder(Media.MediaType type, Media.ImageType image)
    {
        switch (type)
        {
            case Media.MediaType.Image:
                break;
            case Media.MediaType.InternalMix:
            case Media.MediaType.UserMix:
                return "images";
            case Media.MediaType.Video:
                return "videos";
            case Media.MediaType.NormalizedVideo:
                return "videosnormalized";
            case Media.MediaType.Manual:
                return "manuals";
            case Media.MediaType.Tips:
                return "tips";
            case Media.MediaType.Pad2Key:
                return "pad2key";
            case Media.MediaType.Map:
                return "maps";
            default:
                return "screenshots";
        }

        switch (image)
        {
            case Media.ImageType.Screenshot:
                return "screenshots";
            case Media.ImageType.TitleScreen:
                return "titlescreens";
            case Media.ImageType.FanArt:
                return "fanart";
            case Media.ImageType.Box2D:
                return "box2dfront";
            case Media.ImageType.Box2DSide:
                return "box2dside";
            case Media.ImageType.Box2DBack:
                return "box2dback";
            case Media.ImageType.Box3D:
                return "box3d";
            case Media.ImageType.BoxTexture:
                return "boxtexture";
            case Media.ImageType.BOX_SCAN_INT:
                return "boxscan";
            case Media.ImageType.Support:
                return "support";
            case Media.ImageType.SupportTexture:
                return "supporttexture";
            case Media.ImageType.Wheel:
            case Media.ImageType.WHEEL_HD:
                return "wheels";
            case Media.ImageType.CarbonWheel:
                return "wheelscarbon";
            case Media.ImageType.SteelWheel:
                return "wheelssteel";
            case Media.ImageType.SteamGrid:
                return "steamgrid";
            case Media.ImageType.ScreenMarquee:
                return "screenmarquee";
            case Media.ImageType.SmallScreenMarquee:
                return "screenmarqueesmall";
            case Media.ImageType.Marquee:
                return "marquees";
            case Media.ImageType.MIX_V1_INT:
                return "images";
            default:
                return image.ToString().ToLowerInvariant();
        }
    }

    /// <summary>
    /// LaunchBox's own folders: Images\&lt;platform&gt;\&lt;image type&gt;, Videos\&lt;platform&gt;,
    /// Manuals\&lt;platform&gt;.
    /// </summary>
    private static string LaunchBoxFolder(Media.MediaType type, Media.ImageType image)
    {
        switch (type)
        {
            case Media.MediaType.Video:
                return Path.Combine(ConfigurationHelper.HomePathVariable, "Videos", ConfigurationHelper.PlatformVariable);
            case Media.MediaType.NormalizedVideo:
                return Path.Combine(ConfigurationHelper.HomePathVariable, "Videos", ConfigurationHelper.PlatformVariable, "Normalized");
            case Media.MediaType.Manual:
                return Path.Combine(ConfigurationHelper.HomePathVariable, "Manuals", ConfigurationHelper.PlatformVariable);
            default:
                return Path.Combine(ConfigurationHelper.HomePathVariable, "Images", ConfigurationHelper.PlatformVariable, LaunchBoxImageFolder(type, image));
        }
    }

    private static string LaunchBoxImageFolder(Media.MediaType type, Media.ImageType image)
    {
        switch (type)
        {
            case Media.MediaType.Image:
                break;
            case Media.MediaType.InternalMix:
            case Media.MediaType.UserMix:
                return "Screenshot - Game Select";
            case Media.MediaType.TheGamesDBScreenshot:
                return "Screenshot - Gameplay";
            default:
                return type.ToString();
        }

        switch (image)
        {
            case Media.ImageType.Screenshot:
                return "Screenshot - Gameplay";
            case Media.ImageType.TitleScreen:
                return "Screenshot - Game Title";
            case Media.ImageType.FanArt:
                return "Fanart - Background";
            case Media.ImageType.Box2D:
            case Media.ImageType.BOX_SCAN_INT:
                return "Box - Front";
            case Media.ImageType.Box2DSide:
                return "Box - Spine";
            case Media.ImageType.Box2DBack:
                return "Box - Back";
            case Media.ImageType.Box3D:
                return "Box - 3D";
            case Media.ImageType.BoxTexture:
                return "Box - Full";
            case Media.ImageType.Support:
                return "Cart - Front";
            case Media.ImageType.SupportTexture:
                return "Disc";
            case Media.ImageType.Wheel:
            case Media.ImageType.WHEEL_HD:
                return "Clear Logo";
            case Media.ImageType.CarbonWheel:
                return "Clear Logo - Carbon";
            case Media.ImageType.SteelWheel:
                return "Clear Logo - Steel";
            case Media.ImageType.SteamGrid:
                return "Steam Banner";
            case Media.ImageType.Marquee:
            case Media.ImageType.ScreenMarquee:
                return "Arcade - Marquee";
            case Media.ImageType.SmallScreenMarquee:
                return "Banner";
            case Media.ImageType.MIX_V1_INT:
                return "Screenshot - Game Select";
            default:
                return image.ToString();
        }
    }

    /// <summary>
    /// "media/wheels/" and "media\\wheels" are the same folder.
    /// </summary>
    private static string FolderKey(string folder)
    {
        return folder.Trim().Replace('/', '\\').TrimEnd('\\');
    }

    private static MediaKind Image(Media.ImageType image) => new MediaKind { Type = Media.MediaType.Image, Image = image };

    private static MediaKind Mix(Media.InternaMixType mix) => new MediaKind { Type = Media.MediaType.InternalMix, Mix = mix };

    private static MediaKind Other(Media.MediaType type) => new MediaKind { Type = type };
}
