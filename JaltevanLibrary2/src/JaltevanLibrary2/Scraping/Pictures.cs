using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using JaltevanLibrary2.Configuration.System;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// The pictures the settings make: resized media, and the images of the game list's folders.
/// </summary>
internal static class Pictures
{
    /// <summary>
    /// The most pictures a patchwork holds.
    /// </summary>
    public const int MaxPatchwork = 16;

    private static readonly Size _FolderCanvas = new Size(640, 480);

    /// <summary>
    /// content at the width and/or height the media asks for. Keeping the ratio, the picture fits
    /// both (or the one given); otherwise a size not given stays as it is. A JPEG stays a JPEG,
    /// anything else becomes a PNG and extension says so. content is returned as it is when no
    /// size is asked, the size is already right, or it is not a picture.
    /// </summary>
    public static byte[] Resize(byte[] content, Media media, ref string extension)
    {
        var width = media.ResizeWidth ? Math.Max(0, media.ResizeWidthValue) : 0;
        var height = media.ResizeHeight ? Math.Max(0, media.ResizeHeightValue) : 0;
        if (width == 0 && height == 0)
            return content;

        try
        {
            using (var stream = new MemoryStream(content))
            using (var image = Image.FromStream(stream))
            {
                if (media.KeepRatio)
                {
                    var scale = Math.Min(width > 0 ? (double)width / image.Width : double.MaxValue, height > 0 ? (double)height / image.Height : double.MaxValue);
                    width = Math.Max(1, (int)Math.Round(image.Width * scale));
                    height = Math.Max(1, (int)Math.Round(image.Height * scale));
                }
                else
                {
                    width = width > 0 ? width : image.Width;
                    height = height > 0 ? height : image.Height;
                }
                if (width == image.Width && height == image.Height)
                    return content;

                var jpeg = image.RawFormat.Equals(ImageFormat.Jpeg);
                using (var resized = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                {
                    using (var graphics = Graphics.FromImage(resized))
                        Draw(graphics, image, new Rectangle(0, 0, width, height));
                    if (!jpeg)
                        extension = ".png";
                    return Encode(resized, jpeg ? ImageFormat.Jpeg : ImageFormat.Png);
                }
            }
        }
        catch (Exception ex) when (ex is ArgumentException || ex is ExternalException)
        {
            return content;
        }
    }

    /// <summary>
    /// A plain grey folder on a transparent canvas, as PNG.
    /// </summary>
    public static byte[] GreyFolder()
    {
        using (var bitmap = new Bitmap(_FolderCanvas.Width, _FolderCanvas.Height, PixelFormat.Format32bppArgb))
        {
            using (var graphics = Graphics.FromImage(bitmap))
            using (var back = new SolidBrush(Color.FromArgb(120, 120, 120)))
            using (var front = new SolidBrush(Color.FromArgb(160, 160, 160)))
            {
                graphics.Clear(Color.Transparent);
                graphics.FillRectangle(back, 40, 60, 240, 60);
                graphics.FillRectangle(back, 40, 100, 560, 320);
                graphics.FillRectangle(front, 40, 150, 560, 270);
            }
            return Encode(bitmap, ImageFormat.Png);
        }
    }

    /// <summary>
    /// The first MaxPatchwork pictures in a grid on a grey canvas, each fitted into its cell
    /// keeping its ratio, as PNG; null when none can be read.
    /// </summary>
    public static byte[] Patchwork(IEnumerable<string> files)
    {
        var images = new List<Image>();
        try
        {
            foreach (var file in files)
            {
                if (images.Count == MaxPatchwork)
                    break;
                try
                {
                    using (var stream = new MemoryStream(File.ReadAllBytes(file)))
                    using (var image = Image.FromStream(stream))
                        images.Add(new Bitmap(image));
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is ExternalException)
                {
                }
            }
            if (images.Count == 0)
                return null;

            var columns = (int)Math.Ceiling(Math.Sqrt(images.Count));
            var rows = (images.Count + columns - 1) / columns;
            var cell = new Size(_FolderCanvas.Width / columns, _FolderCanvas.Height / rows);
            using (var bitmap = new Bitmap(_FolderCanvas.Width, _FolderCanvas.Height, PixelFormat.Format32bppArgb))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.FromArgb(96, 96, 96));
                    for (var i = 0; i < images.Count; i++)
                    {
                        var image = images[i];
                        var scale = Math.Min((double)cell.Width / image.Width, (double)cell.Height / image.Height);
                        var size = new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                        var x = i % columns * cell.Width + (cell.Width - size.Width) / 2;
                        var y = i / columns * cell.Height + (cell.Height - size.Height) / 2;
                        Draw(graphics, image, new Rectangle(new Point(x, y), size));
                    }
                }
                return Encode(bitmap, ImageFormat.Png);
            }
        }
        finally
        {
            foreach (var image in images)
                image.Dispose();
        }
    }

    private static void Draw(Graphics graphics, Image image, Rectangle target)
    {
        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
        // Keeps the borders from fading into transparency.
        using (var attributes = new ImageAttributes())
        {
            attributes.SetWrapMode(WrapMode.TileFlipXY);
            graphics.DrawImage(image, target, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
        }
    }

    private static byte[] Encode(Image image, ImageFormat format)
    {
        using (var output = new MemoryStream())
        {
            image.Save(output, format);
            return output.ToArray();
        }
    }
}
