using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.FrontEnds.Gamelists;
using JaltevanLibrary2.Imaging;
using JaltevanLibrary2.Logging;
using JaltevanLibrary2.Scraping.Reporting;
using JaltevanLibrary2.ScreenScraper;
using JaltevanLibrary2.ScreenScraper.Objects.SubObjects;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// One media of the system's list, resolved for the run.
/// </summary>
internal sealed class MediaTarget
{
    /// <summary>
    /// Index in the system's Medias.
    /// </summary>
    public int Index { get; set; }
    public Media Media { get; set; }
    /// <summary>
    /// Full path of the output folder.
    /// </summary>
    public string Folder { get; set; }
    /// <summary>
    /// Added to the file name when another media shares the folder, e.g. "-box2d".
    /// </summary>
    public string Suffix { get; set; } = "";
    /// <summary>
    /// The game-list tag the media is linked in, or null.
    /// </summary>
    public string XmlNode { get; set; }
    /// <summary>
    /// The web API's names of a file media; empty for mixes.
    /// </summary>
    public string[] Names { get; set; }
    /// <summary>
    /// The layout of a mix; null for a file media.
    /// </summary>
    public ImageComposition Composition { get; set; }
    /// <summary>
    /// When the media is optimised, the files saved so far by the SHA1 of their content.
    /// </summary>
    public Dictionary<string, string> Saved { get; } = new Dictionary<string, string>();

    public bool IsPicture => Composition != null || Media.Type == Media.MediaType.Image;
    public bool CanBeFetched => Composition != null || Names.Length > 0;
}

/// <summary>
/// Scrapes the games of one system; Scrape is called by every engine at once.
/// </summary>
internal sealed class SystemScraper
{
    private readonly RetroSystem _System;
    private readonly ScrapingPaths _Paths;
    private readonly IScreenScraperApi _Api;
    private readonly IGameReporting _Reporting;
    private readonly IJaltevanLogger _Logger;
    private readonly PictureSampler _Sampler;
    private readonly CancellationToken _Ct;
    private readonly int[] _SystemIds;
    private readonly string _RomType;

    public SystemScraper(RetroSystem system, ScrapingPaths paths, IScreenScraperApi api, IGameReporting reporting, IJaltevanLogger logger, PictureSampler sampler, CancellationToken ct)
    {
        _System = system;
        _Paths = paths;
        _Api = api;
        _Reporting = reporting;
        _Logger = logger;
        _Sampler = sampler;
        _Ct = ct;
        // A game not found in its system is looked for in the related ones.
        _SystemIds = new[] { system.SystemId }.Concat(system.SecondarySystemIds ?? new int[0]).Where(id => id > 0).Distinct().ToArray();
        _RomType = ConfigurationHelper.IsIso(system.SystemId) ? "iso" : "rom";
        Targets = CreateTargets();
    }

    public MediaTarget[] Targets { get; }

    /// <summary>
    /// Null when the run was aborted during the game, which then counts for nothing.
    /// </summary>
    public ScrapedGame Scrape(int engine, string file)
    {
        var game = new ScrapedGame(file, _System.Medias.Count);
        var filename = Path.GetFileName(file);
        _Reporting.NotifyStartNewGame(engine, filename);
        try
        {
            _Reporting.NotifyHashingFile(engine);
            var method = _System.Miscellaneous.Method;
            var hashes = RomHasher.Compute(file, method != Miscellaneous.DatabaseMatchingMethod.BY_FOLDER_NAME, _Ct);
            game.Hashes = hashes;

            _Reporting.NotifyRequestingScreenScraper(engine);
            var data = Lookup(filename, hashes, method, out var status);
            if (_Ct.IsCancellationRequested)
                return null;

            game.Status = status;
            // Not found, or found by name: the service does not know the file's CRC.
            var knowncrc = data?.Rom?.Crc;
            game.UnknownCrc = hashes.Crc != null && (status == GameStatus.NotFound
                || (status == GameStatus.Found && !string.IsNullOrEmpty(knowncrc) && !string.Equals(knowncrc, hashes.Crc, StringComparison.OrdinalIgnoreCase)));
            switch (status)
            {
                case GameStatus.NotFound:
                    _Reporting.StatisticIncreaseGameNotFound(1);
                    _Logger?.Warning("{0}: not found", filename);
                    return game;
                case GameStatus.Failed:
                    _Reporting.StatisticIncreaseErrors(1);
                    _Logger?.Warning("{0}: the look-up failed", filename);
                    return game;
            }

            _Reporting.StatisticIncreaseGameFound(1);
            GameTexts.Fill(game, data, _System.MetaData, _System.Miscellaneous);
            FetchMedia(engine, game, data);
            if (_Ct.IsCancellationRequested)
                return null;

            _Reporting.NotifySavingAll(engine);
            ShowPicture(game);
            _Logger?.Info("{0}: {1}", filename, game.Name);
            return game;
        }
        catch (OperationCanceledException) when (_Ct.IsCancellationRequested)
        {
            return null;
        }
        catch (Exception ex)
        {
            game.Status = GameStatus.Failed;
            _Reporting.StatisticIncreaseErrors(1);
            _Logger?.Warning("{0}: {1}", filename, ex.Message);
            _Logger?.Exception(ex);
            return game;
        }
        finally
        {
            _Reporting.NotifyStopGame(engine);
        }
    }

    /// <summary>
    /// Every folder a media is written to.
    /// </summary>
    public IEnumerable<string> MediaFolders => Targets.Select(t => t.Folder).Distinct(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Deletes what the output folders of the media marked EmptyOutputFolder hold, except a
    /// folder holding the ROM folder or the game list, which is left as it is.
    /// </summary>
    public void EmptyOutputFolders(string gamelist)
    {
        foreach (var folder in Targets.Where(t => t.Media.EmptyOutputFolder).Select(t => t.Folder).Distinct(StringComparer.OrdinalIgnoreCase))
        {
            if (!Directory.Exists(folder))
                continue;
            if (Inside(folder, _Paths.RomFolder) || (!string.IsNullOrEmpty(gamelist) && Inside(folder, gamelist)))
            {
                _Logger?.Warning("System {0}: {1} holds the ROM folder or the game list, it is not emptied", _System.SystemId, folder);
                continue;
            }

            _Logger?.Info("System {0}: emptying {1}", _System.SystemId, folder);
            try
            {
                foreach (var file in Directory.GetFiles(folder))
                    File.Delete(file);
                foreach (var sub in Directory.GetDirectories(folder))
                    Directory.Delete(sub, true);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                _Reporting.StatisticIncreaseErrors(1);
                _Logger?.Warning("System {0}: cannot empty {1}: {2}", _System.SystemId, folder, ex.Message);
            }
        }
    }

    private static bool Inside(string folder, string path)
    {
        return string.Equals(folder, path, StringComparison.OrdinalIgnoreCase) || ScrapingPaths.RelativeTo(folder, path) != null;
    }

    private MediaTarget[] CreateTargets()
    {
        var medias = _System.Medias;
        var targets = new List<MediaTarget>();
        for (var i = 0; i < medias.Count; i++)
        {
            var media = medias[i];
            var folder = _Paths.Resolve(media.OutputFolder);
            targets.Add(new MediaTarget
            {
                Index = i,
                Media = media,
                Folder = folder.Length > 0 ? folder : _Paths.RomFolder,
                XmlNode = GamelistFactory.GetXmlNode(_System.GameList.Type, medias, i),
                Names = MediaNames.Of(media),
                Composition = CompositionOf(media),
            });
        }

        foreach (var shared in targets.GroupBy(t => t.Folder, StringComparer.OrdinalIgnoreCase).Where(g => g.Count() > 1))
        {
            foreach (var target in shared)
                target.Suffix = "-" + (target.Media.Type == Media.MediaType.Image ? target.Media.Image.ToString() : target.Media.Type.ToString()).ToLowerInvariant();
        }
        return targets.ToArray();
    }

    private ImageComposition CompositionOf(Media media)
    {
        switch (media.Type)
        {
            case Media.MediaType.InternalMix:
                return ImageCompositionFactory.Get(media.InternalMix);
            case Media.MediaType.UserMix:
                // Logs why when the file cannot be used; the media is then skipped.
                return ImageComposition.CreateFromFile(media.LocalMixFile, _System.SystemId, _Logger);
            default:
                return null;
        }
    }

    private GameObject Lookup(string filename, RomHasher.Hashes hashes, Miscellaneous.DatabaseMatchingMethod method, out GameStatus status)
    {
        status = GameStatus.NotFound;
        foreach (var systemid in _SystemIds)
        {
            var answer = _Api.GetGame(out var result, systemid, _RomType, filename, hashes.Size, hashes.Crc, hashes.Md5, hashes.Sha1, _Ct);
            if (result == LookupResult.Cached)
                _Reporting.StatisticIncreaseCachedRequests(1);
            else
                _Reporting.StatisticIncreaseTotalHttpRequest(1);

            if (result == LookupResult.Failed)
            {
                status = GameStatus.Failed;
                return null;
            }

            var game = answer?.Response?.Game;
            if (game == null)
                continue;

            // CRC only: a game the service matched by name alone does not count.
            var crc = game.Rom?.Crc;
            if (method == Miscellaneous.DatabaseMatchingMethod.BY_CRC && !string.IsNullOrEmpty(crc) && !string.Equals(crc, hashes.Crc, StringComparison.OrdinalIgnoreCase))
                continue;

            status = GameStatus.Found;
            return game;
        }
        return null;
    }

    private void FetchMedia(int engine, ScrapedGame game, GameObject data)
    {
        var targets = Targets.Where(t => t.CanBeFetched).ToArray();
        var found = 0;
        for (var k = 0; k < targets.Length && !_Ct.IsCancellationRequested; k++)
        {
            _Reporting.NotifyRequestingMedia(engine, k, targets.Length);
            var target = targets[k];
            try
            {
                var saved = target.Composition != null ? SaveMix(target, game, data) : SaveFile(target, game, data);
                if (saved == null)
                    continue;
                game.MediaFiles[target.Index] = saved;
                found++;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is ExternalException)
            {
                _Reporting.StatisticIncreaseErrors(1);
                _Logger?.Warning("{0}: cannot save media #{1}: {2}", Path.GetFileName(game.File), target.Index + 1, ex.Message);
            }
        }
        if (targets.Length > 0)
            _Reporting.StatisticIncreaseMediaFoundPercent(found, targets.Length);
    }

    private string SaveFile(MediaTarget target, ScrapedGame game, GameObject data)
    {
        var url = BestUrl(data.Medias, target.Names, game.Regions, out var hashes);
        if (url == null)
            return null;

        var content = _Api.DownloadMedia(out _, _System.SystemId, url, hashes, _Ct);
        if (content == null)
        {
            if (!_Ct.IsCancellationRequested)
            {
                _Reporting.StatisticIncreaseErrors(1);
                _Logger?.Warning("{0}: cannot download {1}", Path.GetFileName(game.File), url);
            }
            return null;
        }
        _Reporting.StatisticIncreaseDownloadedMedia(1);

        var format = data.Medias.FirstOrDefault(m => m?.Url == url)?.Format;
        return Store(target, game.File, Extension(format, url, target.Media.Type), content);
    }

    private string SaveMix(MediaTarget target, ScrapedGame game, GameObject data)
    {
        var images = new Dictionary<ImageComposition.ElementType, Image>();
        try
        {
            foreach (var element in target.Composition.Elements.Where(e => e.Picture.HasValue).Select(e => e.Picture.Value).Distinct())
            {
                var url = BestUrl(data.Medias, MediaNames.Of(element), game.Regions, out var hashes);
                var content = url == null ? null : _Api.DownloadResource(out _, _System.SystemId, url, hashes, 0, 0, _Ct);
                if (content == null)
                    continue;
                _Reporting.StatisticIncreaseDownloadedMedia(1);
                images[element] = LoadImage(content);
            }
            if (images.Count == 0)
                return null;

            using (var mix = new ImageComposer(_Logger).BuildMix(target.Composition, images, GameTexts.ForMix(game), _System.SystemId, ConfigurationHelper.GetParent))
            using (var output = new MemoryStream())
            {
                mix.Save(output, ImageFormat.Png);
                return Store(target, game.File, ".png", output.ToArray());
            }
        }
        finally
        {
            foreach (var image in images.Values)
                image.Dispose();
        }
    }

    private string BestUrl(MediaObject[] medias, string[] names, string romregions, out Hashes hashes)
    {
        hashes = null;
        var settings = _System.Miscellaneous;
        foreach (var name in names)
        {
            var url = MediaHelper.LookupBestMediaUrl(medias, settings.RomRegionFirst, romregions, settings.Regions, name, MediaNames.GameParent, out hashes, settings.StrictRegionList);
            if (url != null)
                return url;
        }
        return null;
    }

    /// <summary>
    /// The ROM's name with the media's extension, in the media folder; a ROM in a sub-folder of
    /// the ROM folder gets the same sub-folder.
    /// </summary>
    private string MediaPath(MediaTarget target, string romfile, string extension)
    {
        var romdir = Path.GetDirectoryName(romfile);
        var sub = string.Equals(romdir, _Paths.RomFolder, StringComparison.OrdinalIgnoreCase) ? "" : ScrapingPaths.RelativeTo(_Paths.RomFolder, romdir) ?? "";
        var name = Path.GetFileNameWithoutExtension(romfile) + target.Suffix + extension;
        return Path.Combine(target.Folder, sub.Replace('/', Path.DirectorySeparatorChar), name);
    }

    /// <summary>
    /// Saves a media file, resized when it is a picture. An optimised media saves a content once:
    /// a game whose file would be identical to an earlier one gets the path of that one.
    /// </summary>
    private string Store(MediaTarget target, string romfile, string extension, byte[] content)
    {
        if (target.IsPicture)
            content = Pictures.Resize(content, target.Media, ref extension);
        var path = MediaPath(target, romfile, extension);
        if (!target.Media.Optimize)
        {
            Save(path, content);
            return path;
        }

        string key;
        using (var sha1 = SHA1.Create())
            key = Convert.ToBase64String(sha1.ComputeHash(content));
        lock (target.Saved)
        {
            if (target.Saved.TryGetValue(key, out var saved) && File.Exists(saved))
                return saved;
            Save(path, content);
            target.Saved[key] = path;
        }
        return path;
    }

    private void Save(string path, byte[] content)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, content);
        _Reporting.StatisticIncreaseSavedMedia(1);
    }

    private static string Extension(string format, string url, Media.MediaType type)
    {
        if (!string.IsNullOrWhiteSpace(format) && format.Trim().All(char.IsLetterOrDigit))
            return "." + format.Trim().ToLowerInvariant();

        var fromurl = Uri.TryCreate(url, UriKind.Absolute, out var uri) ? Path.GetExtension(uri.AbsolutePath) : "";
        if (fromurl.Length > 1 && fromurl.Length <= 5 && !fromurl.Equals(".php", StringComparison.OrdinalIgnoreCase))
            return fromurl.ToLowerInvariant();

        switch (type)
        {
            case Media.MediaType.Video:
            case Media.MediaType.NormalizedVideo:
                return ".mp4";
            case Media.MediaType.Manual:
                return ".pdf";
            default:
                return ".png";
        }
    }

    /// <summary>
    /// A picture that no longer needs its bytes.
    /// </summary>
    private static Image LoadImage(byte[] content)
    {
        using (var stream = new MemoryStream(content))
        using (var image = Image.FromStream(stream))
            return new Bitmap(image);
    }

    /// <summary>
    /// Now and then, one of the game's pictures goes to the report.
    /// </summary>
    private void ShowPicture(ScrapedGame game)
    {
        var pictures = Targets.Where(t => t.IsPicture && game.MediaFiles[t.Index] != null).Select(t => game.MediaFiles[t.Index]).ToArray();
        if (pictures.Length == 0 || !_Sampler.Due())
            return;

        try
        {
            _Reporting.DisplayReportRandomScrapedPicture(LoadImage(File.ReadAllBytes(_Sampler.Choose(pictures))));
        }
        catch (Exception ex) when (ex is IOException || ex is ArgumentException || ex is ExternalException || ex is OutOfMemoryException)
        {
            _Logger?.Verbose("No picture shown for {0}: {1}", Path.GetFileName(game.File), ex.Message);
        }
    }
}
