/*
 * Maps a mix value to a new ImageComposition that holds a caption, the shared canvas size and an
 * array of placed elements. Each call builds new element objects; only the canvas size is shared.
 */
using System;
using System.Drawing;
using JaltevanLibrary2.Configuration.System;

namespace JaltevanLibrary2.Imaging;

/// <summary>
/// The built-in mixes, one per Media.InternaMixType value. Both draw on a transparent 640x480
/// canvas: the screenshot at the back, the 3D box over its lower left corner, the wheel along the
/// bottom right.
/// </summary>
public static class ImageCompositionFactory
{
    /// <summary>
    /// Every rectangle below fits this size exactly or within it; the V1 wheel, for example, starts
    /// at (250, 390) and is 390x90, so it ends at x 640 and y 480.
    /// </summary>
    private static readonly Size _Canvas = new Size(640, 480);

    public static ImageComposition Get(Media.InternaMixType mix)
    {
        switch (mix)
        {
            case Media.InternaMixType.MixV1:
                // The V1 box spans x 0 to 230 and y 190 to 480, so it overlaps the screenshot (x
                // 120 to 640, y 0 to 390) where x runs 120 to 230 and y runs 190 to 390.
                return new ImageComposition("Mix V1: screenshot, 3D box and wheel", _Canvas, new[]
                {
                    new ImageComposition.Element(ImageComposition.ElementType.WALLPAPER, new Rectangle(120, 0, 520, 390)),
                    new ImageComposition.Element(ImageComposition.ElementType.BOX_FULL, new Rectangle(0, 190, 230, 290)),
                    new ImageComposition.Element(ImageComposition.ElementType.WHEEL, new Rectangle(250, 390, 390, 90)),
                });
            case Media.InternaMixType.MixV2:
                // The four text elements fill the 155-pixel column left of the screenshot, which
                // starts at x 160. They stack down to y 170, above the box at y 200.
                return new ImageComposition("Mix V2: screenshot, 3D box, support, wheel and texts", _Canvas, new[]
                {
                    new ImageComposition.Element(ImageComposition.ElementType.WALLPAPER, new Rectangle(160, 0, 480, 360)),
                    new ImageComposition.Element(ImageComposition.ElementType.BOX_FULL, new Rectangle(0, 200, 200, 280)),
                    new ImageComposition.Element(ImageComposition.ElementType.BOX_SUPPORT, new Rectangle(180, 360, 120, 120)),
                    new ImageComposition.Element(ImageComposition.ElementType.WHEEL, new Rectangle(310, 370, 330, 110)),
                    new ImageComposition.Element("name", new Rectangle(0, 0, 155, 64), 18f, Color.White),
                    new ImageComposition.Element("genre", new Rectangle(0, 70, 155, 40), 14f, Color.White),
                    new ImageComposition.Element("players", new Rectangle(0, 116, 155, 24), 14f, Color.White),
                    new ImageComposition.Element("releasedate", new Rectangle(0, 146, 155, 24), 14f, Color.White),
                });
            // Any value other than MixV1 or MixV2 throws here, so callers must handle the
            // exception.
            default:
                throw new ArgumentOutOfRangeException(nameof(mix), mix, "No built-in mix has this value");
        }
    }
}
