// Stand-in for the game-data web API, which cannot be reached here: the media files it serves,
// drawn at start-up as small placeholder pictures, each with its own colours.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GameDataServer;

internal class MediaFile
{
    public byte[] Content { get; set; }
    public string Format { get; set; }
    public string ContentType { get; set; }
    public string Crc { get; set; }
    public string Md5 { get; set; }
    public string Sha1 { get; set; }
}

internal class MediaStore
{
    private static readonly uint[] _CrcTable = Enumerable.Range(0, 256)
        .Select(n => Enumerable.Range(0, 8).Aggregate((uint)n, (c, _) => (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1))
        .ToArray();

    private readonly Dictionary<string, MediaFile> _Files = new Dictionary<string, MediaFile>(StringComparer.OrdinalIgnoreCase);

    public MediaStore(DataSet data)
    {
        foreach (var system in data.Systems)
            foreach (var media in system.Media)
                _Files[Key("systeme", system.Id, media)] = Create(Key("systeme", system.Id, media), DataSet.ParseMedia(media).Type);
        foreach (var game in data.Games)
            foreach (var media in game.Media)
                _Files[Key("jeu", game.Id, media)] = Create(Key("jeu", game.Id, media), DataSet.ParseMedia(media).Type);
    }

    /// <summary>
    /// parent is "systeme" or "jeu", media is "type(region)".
    /// </summary>
    public static string Key(string parent, int id, string media)
    {
        return parent + "/" + id + "/" + media;
    }

    public MediaFile Get(string key)
    {
        return key != null && _Files.TryGetValue(key, out var file) ? file : null;
    }

    private static MediaFile Create(string key, string type)
    {
        var video = type.StartsWith("video", StringComparison.OrdinalIgnoreCase);
        // Videos are not drawn: their bytes only stand for a file, they do not play.
        var content = video ? Encoding.ASCII.GetBytes("stand-in video " + key) : Draw(key, type);
        using (var md5 = MD5.Create())
        using (var sha1 = SHA1.Create())
        {
            return new MediaFile
            {
                Content = content,
                Format = video ? "mp4" : "png",
                ContentType = video ? "video/mp4" : "image/png",
                Crc = Crc32(content).ToString("x8"),
                Md5 = Hex(md5.ComputeHash(content)),
                Sha1 = Hex(sha1.ComputeHash(content)),
            };
        }
    }

    /// <summary>
    /// A background colour and a shape in its inverse colour, both taken from the key.
    /// </summary>
    private static byte[] Draw(string key, string type)
    {
        var size = SizeOf(type);
        byte[] seed;
        using (var md5 = MD5.Create())
            seed = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
        var background = Color.FromArgb(seed[0], seed[1], seed[2]);
        var shape = Color.FromArgb(255 - seed[0], 255 - seed[1], 255 - seed[2]);

        using (var bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb))
        using (var output = new MemoryStream())
        {
            using (var graphics = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(shape))
            {
                graphics.Clear(background);
                var inner = new Rectangle(size.Width / 4, size.Height / 4, size.Width / 2, size.Height / 2);
                if (seed[3] % 2 == 0)
                    graphics.FillEllipse(brush, inner);
                else
                    graphics.FillRectangle(brush, inner);
            }
            bitmap.Save(output, ImageFormat.Png);
            return output.ToArray();
        }
    }

    private static Size SizeOf(string type)
    {
        switch (type.ToLowerInvariant())
        {
            case "wheel-hd": return new Size(800, 300);
            case "wheel":
            case "wheel-steel":
            case "wheel-carbon":
            case "logo-monochrome": return new Size(400, 150);
            case "photo": return new Size(480, 360);
            case "icon": return new Size(64, 64);
            case "ss":
            case "sstitle": return new Size(320, 224);
            case "box-2d": return new Size(300, 420);
            case "box-3d": return new Size(320, 420);
            case "fanart": return new Size(640, 360);
            default: return new Size(256, 256);
        }
    }

    private static uint Crc32(byte[] content)
    {
        var crc = 0xFFFFFFFF;
        foreach (var b in content)
            crc = _CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
        return ~crc;
    }

    private static string Hex(byte[] hash)
    {
        return string.Concat(hash.Select(b => b.ToString("x2")));
    }
}
