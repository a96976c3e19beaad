/*
 * Maps the configuration's media settings, image types and mix picture elements to the web API's
 * media names, most preferred first. Of(Media) sends image media to Of(Media.ImageType), and
 * Of(ImageComposition.ElementType) also draws mostly on that table. Changing a name there
 * therefore changes it for both file media and mix elements. Cases that are not mapped get the
 * shared empty array.
 */
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.Imaging;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// The web API's names of the game media each setting asks for, preferred first. An empty list
/// means the API offers no such game media (system pictures, marks, tips, ...).
/// </summary>
internal static class MediaNames
{
    /// <summary>
    /// The parent of a game's own media.
    /// </summary>
    public const string GameParent = "jeu";

    /// <summary>
    /// One zero-length array serves every unmapped case, so these cases need no allocation, and a
    /// length of zero is how callers see that nothing is offered.
    /// </summary>
    private static readonly string[] _None = new string[0];

    /// <summary>
    /// For a file media; mixes are drawn from the names of their elements.
    /// </summary>
    public static string[] Of(Media media)
    {
        // Only image media go through the image table; the other file media have fixed names.
        switch (media.Type)
        {
            case Media.MediaType.Image:
                return Of(media.Image);
            case Media.MediaType.Video:
                return new[] { "video" };
            case Media.MediaType.NormalizedVideo:
                // Asks for the normalized video first and falls back to the plain one.
                return new[] { "video-normalized", "video" };
            case Media.MediaType.Manual:
                return new[] { "manuel" };
            case Media.MediaType.Map:
                return new[] { "maps" };
            default:
                return _None;
        }
    }

    public static string[] Of(Media.ImageType image)
    {
        switch (image)
        {
            case Media.ImageType.Screenshot: return new[] { "ss" };
            case Media.ImageType.TitleScreen: return new[] { "sstitle" };
            case Media.ImageType.FanArt: return new[] { "fanart" };
            case Media.ImageType.Box2D: return new[] { "box-2D" };
            case Media.ImageType.Box2DSide: return new[] { "box-2D-side" };
            case Media.ImageType.Box2DBack: return new[] { "box-2D-back" };
            case Media.ImageType.Box3D: return new[] { "box-3D" };
            case Media.ImageType.BoxTexture: return new[] { "box-texture" };
            case Media.ImageType.Support: return new[] { "support-2D" };
            case Media.ImageType.SupportTexture: return new[] { "support-texture" };
            case Media.ImageType.Wheel: return new[] { "wheel" };
            case Media.ImageType.CarbonWheel: return new[] { "wheel-carbon" };
            case Media.ImageType.SteelWheel: return new[] { "wheel-steel" };
            case Media.ImageType.SteamGrid: return new[] { "steamgrid" };
            case Media.ImageType.ScreenMarquee: return new[] { "screenmarquee" };
            case Media.ImageType.SmallScreenMarquee: return new[] { "screenmarqueesmall" };
            case Media.ImageType.Marquee: return new[] { "marquee" };
            // The only image type with a fallback: "wheel-hd", then "wheel".
            case Media.ImageType.WHEEL_HD: return new[] { "wheel-hd", "wheel" };
            case Media.ImageType.BOX_SCAN_INT: return new[] { "box-scan" };
            case Media.ImageType.MIX_V1_INT: return new[] { "mixrbv1" };
            default: return _None;
        }
    }

    /// <summary>
    /// For a picture element of a mix.
    /// </summary>
    public static string[] Of(ImageComposition.ElementType element)
    {
        switch (element)
        {
            // The wallpaper element draws from the screenshot.
            case ImageComposition.ElementType.WALLPAPER: return Of(Media.ImageType.Screenshot);
            case ImageComposition.ElementType.TITLE_SCREENSHOT: return Of(Media.ImageType.TitleScreen);
            case ImageComposition.ElementType.FANART: return Of(Media.ImageType.FanArt);
            case ImageComposition.ElementType.BOX_2D: return Of(Media.ImageType.Box2D);
            case ImageComposition.ElementType.BOX_2D_SIDE: return Of(Media.ImageType.Box2DSide);
            case ImageComposition.ElementType.BOX_2D_BACK: return Of(Media.ImageType.Box2DBack);
            case ImageComposition.ElementType.BOX_FULL: return Of(Media.ImageType.Box3D);
            case ImageComposition.ElementType.BOX_TEXTURE: return Of(Media.ImageType.BoxTexture);
            case ImageComposition.ElementType.BOX_SUPPORT: return Of(Media.ImageType.Support);
            case ImageComposition.ElementType.SUPPORT_TEXTURE: return Of(Media.ImageType.SupportTexture);
            // The mix's wheel goes through WHEEL_HD, so it gets "wheel-hd" then "wheel", while the
            // Wheel image type asks only for "wheel".
            case ImageComposition.ElementType.WHEEL: return Of(Media.ImageType.WHEEL_HD);
            case ImageComposition.ElementType.WHEEL_CARBON: return Of(Media.ImageType.CarbonWheel);
            case ImageComposition.ElementType.WHEEL_STEEL: return Of(Media.ImageType.SteelWheel);
            case ImageComposition.ElementType.STEAMGRID: return Of(Media.ImageType.SteamGrid);
            case ImageComposition.ElementType.MARQUEE: return Of(Media.ImageType.Marquee);
            // The small marquee element maps to "screenmarqueesmall", not to "marquee".
            case ImageComposition.ElementType.MARQUEE_SMALL: return Of(Media.ImageType.SmallScreenMarquee);
            case ImageComposition.ElementType.SCREEN_MARQUEE: return Of(Media.ImageType.ScreenMarquee);
            // Names "mixrbv1" directly, the same name MIX_V1_INT gives; MIX_V2 has no image type
            // of its own.
            case ImageComposition.ElementType.MIX_V1: return new[] { "mixrbv1" };
            case ImageComposition.ElementType.MIX_V2: return new[] { "mixrbv2" };
            // Any element not listed gets the empty list.
            default: return _None;
        }
    }
}
