using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.Logging;
using JaltevanLibrary2.Scraping.Reporting;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// Writes a system's game list after its games are scraped: an EmulationStation gamelist.xml, or
/// the list of the files the service does not know, one per line. The create behaviours start
/// from nothing; the update ones keep what the file held and replace what was scraped again.
/// The backup behaviours first copy the file aside. The list's rules mark games favourite or
/// hidden, or leave them out (then an entry of the updated list goes too); "unscraped" means not
/// found by the service.
/// </summary>
internal sealed class GameListWriter
{
    private const string _Source = "ScreenScraper.fr";

    private static readonly Regex _Date = new Regex(@"^(\d{4})(?:-(\d{1,2}))?(?:-(\d{1,2}))?", RegexOptions.CultureInvariant);

    private readonly RetroSystem _System;
    private readonly ScrapingPaths _Paths;
    private readonly IList<MediaTarget> _Targets;
    private readonly IGameReporting _Reporting;
    private readonly IJaltevanLogger _Logger;

    public GameListWriter(RetroSystem system, ScrapingPaths paths, IList<MediaTarget> targets, IGameReporting reporting, IJaltevanLogger logger)
    {
        _System = system;
        _Paths = paths;
        _Targets = targets;
        _Reporting = reporting;
        _Logger = logger;
    }

    public void Write(string file, IList<ScrapedGame> games)
    {
        var type = _System.GameList.Type;
        if (type == GameList.ListType.Disabled)
            return;
        if (string.IsNullOrEmpty(file))
        {
            _Logger?.Warning("System {0}: no game list file is set", _System.SystemId);
            return;
        }

        var behavior = _System.GameList.Behavior;
        var update = behavior == GameList.Creation.BackupThenUpdate || behavior == GameList.Creation.Update;
        var backup = behavior == GameList.Creation.BackupThenCreate || behavior == GameList.Creation.BackupThenUpdate;
        var sorted = games.Where(g => !Excluded(g)).OrderBy(g => g.File, StringComparer.OrdinalIgnoreCase).ToList();
        var excluded = games.Except(sorted).ToList();
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            if (backup && File.Exists(file))
                Backup(file);

            if (type == GameList.ListType.Missing)
                WriteMissing(file, update, sorted, excluded);
            else
                WriteXml(file, update, sorted, excluded);
            _Logger?.Info("System {0}: game list written to {1}", _System.SystemId, file);
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
        {
            _Logger?.Error("System {0}: cannot write the game list {1}: {2}", _System.SystemId, file, ex.Message);
        }
    }

    /// <summary>
    /// The files whose CRC the service does not know, one per line as "path;size;crc;md5;sha1",
    /// beside the game list ("gamelist.xml" gives "gamelist.missingcrc.txt"), or in the ROM folder
    /// as "missingcrc.txt" when there is no list.
    /// </summary>
    public void WriteMissingCrcs(string listfile, IList<ScrapedGame> games)
    {
        var file = string.IsNullOrEmpty(listfile)
            ? Path.Combine(_Paths.RomFolder, "missingcrc.txt")
            : Path.Combine(Path.GetDirectoryName(listfile), Path.GetFileNameWithoutExtension(listfile) + ".missingcrc.txt");
        var lines = games.Where(g => g.UnknownCrc)
            .OrderBy(g => g.File, StringComparer.OrdinalIgnoreCase)
            .Select(g => string.Join(";", MissingLine(g.File), g.Hashes.Size, g.Hashes.Crc, g.Hashes.Md5, g.Hashes.Sha1));
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Replace(file, temp => File.WriteAllLines(temp, lines, new UTF8Encoding(false)));
            _Logger?.Info("System {0}: unknown CRCs written to {1}", _System.SystemId, file);
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
        {
            _Logger?.Error("System {0}: cannot write the unknown CRCs to {1}: {2}", _System.SystemId, file, ex.Message);
        }
    }

    private void WriteXml(string file, bool update, List<ScrapedGame> games, List<ScrapedGame> excluded)
    {
        var folder = Path.GetDirectoryName(file);
        var document = update ? Load(file) : null;
        if (document?.Root == null || document.Root.Name != "gameList")
            document = new XDocument(new XElement("gameList"));

        // Existing entries by the full path of their game.
        var entries = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);
        foreach (var entry in document.Root.Elements("game"))
        {
            var path = FullPath(folder, (string)entry.Element("path"));
            if (path != null && !entries.ContainsKey(path))
                entries.Add(path, entry);
        }
        foreach (var game in excluded)
        {
            if (entries.TryGetValue(game.File, out var entry))
                entry.Remove();
        }

        foreach (var game in games)
        {
            var isnew = !entries.TryGetValue(game.File, out var entry);
            if (isnew)
            {
                entry = new XElement("game");
                document.Root.Add(entry);
                entries.Add(game.File, entry);
            }

            Set(entry, "path", ListPath(folder, game.File));
            if (game.Status != GameStatus.Found)
            {
                if (isnew)
                    Set(entry, "name", Path.GetFileNameWithoutExtension(game.File));
                Mark(entry, "hidden", Hidden(game), _Reporting.StatisticIncreaseGameHidden);
                continue;
            }

            entry.SetAttributeValue("id", game.Id);
            entry.SetAttributeValue("source", _Source);
            Set(entry, "name", game.Name);
            Set(entry, "desc", game.Description);
            Set(entry, "rating", game.Rating.HasValue ? Math.Max(0, Math.Min(1, game.Rating.Value / 20)).ToString("0.##", CultureInfo.InvariantCulture) : null);
            Set(entry, "releasedate", ListDate(game.ReleaseDate));
            Set(entry, "developer", game.Developer);
            Set(entry, "publisher", game.Publisher);
            Set(entry, "genre", game.Genre);
            Set(entry, "players", game.Players);
            if (_System.MetaData.NoSynopsis)
                entry.Element("desc")?.Remove();
            foreach (var target in _Targets.Where(t => t.XmlNode != null && game.MediaFiles[t.Index] != null))
                Set(entry, target.XmlNode, ListPath(folder, game.MediaFiles[target.Index]));
            Mark(entry, "favorite", Favorite(game), _Reporting.StatisticIncreaseGameFavorite);
            Mark(entry, "hidden", Hidden(game), _Reporting.StatisticIncreaseGameHidden);
        }

        if (_System.GameList.Folders != GameList.FolderProcessing.IGNORE)
            WriteFolders(document.Root, folder, games);

        // The optimised list is written without indentation or line breaks.
        var settings = new XmlWriterSettings { Indent = !_System.GameList.Optimize, Encoding = new UTF8Encoding(false) };
        Replace(file, temp =>
        {
            using (var writer = XmlWriter.Create(temp, settings))
                document.Save(writer);
        });
    }

    /// <summary>
    /// A folder entry for each sub-folder of the ROM folder holding listed games. Its picture
    /// goes into the first picture media's folder, as "folder.png" in the sub-folder's place, and
    /// tag; without a picture media, the entry has none.
    /// </summary>
    private void WriteFolders(XElement root, string folder, List<ScrapedGame> games)
    {
        var entries = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);
        foreach (var entry in root.Elements("folder"))
        {
            var path = FullPath(folder, (string)entry.Element("path"));
            if (path != null && !entries.ContainsKey(path))
                entries.Add(path, entry);
        }

        var subfolders = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var game in games)
        {
            for (var sub = Path.GetDirectoryName(game.File); ScrapingPaths.RelativeTo(_Paths.RomFolder, sub) != null; sub = Path.GetDirectoryName(sub))
                subfolders.Add(sub);
        }

        var target = _Targets.FirstOrDefault(t => t.IsPicture);
        foreach (var sub in subfolders)
        {
            if (!entries.TryGetValue(sub, out var entry))
            {
                entry = new XElement("folder", new XElement("path", ListPath(folder, sub)), new XElement("name", Path.GetFileName(sub)));
                root.Add(entry);
            }
            var picture = target == null ? null : FolderPicture(target, sub, games);
            if (picture != null)
                Set(entry, target.XmlNode ?? "image", ListPath(folder, picture));
        }
    }

    /// <summary>
    /// A grey folder, or a patchwork of the pictures of the folder's games (those of the first
    /// picture media, or of all of them); the grey folder when the games have no picture. Null
    /// when it cannot be saved.
    /// </summary>
    private string FolderPicture(MediaTarget target, string sub, List<ScrapedGame> games)
    {
        var inside = games.Where(g => ScrapingPaths.RelativeTo(sub, g.File) != null);
        var pictures = new string[0].AsEnumerable();
        if (_System.GameList.Folders == GameList.FolderProcessing.PATCHWORK_FIRST_MEDIA)
            pictures = inside.Select(g => g.MediaFiles[target.Index]);
        else if (_System.GameList.Folders == GameList.FolderProcessing.PATCHWORK_ALL_MEDIA)
            pictures = inside.SelectMany(g => _Targets.Where(t => t.IsPicture).Select(t => g.MediaFiles[t.Index]));

        var path = Path.Combine(target.Folder, ScrapingPaths.RelativeTo(_Paths.RomFolder, sub).Replace('/', Path.DirectorySeparatorChar), "folder.png");
        try
        {
            var content = Pictures.Patchwork(pictures.Where(p => p != null).Distinct(StringComparer.OrdinalIgnoreCase)) ?? Pictures.GreyFolder();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, content);
            return path;
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ExternalException)
        {
            _Logger?.Warning("System {0}: cannot save the folder picture {1}: {2}", _System.SystemId, path, ex.Message);
            return null;
        }
    }

    private bool Favorite(ScrapedGame game)
    {
        var list = _System.GameList;
        return (list.AutoFavoriteRating && game.Rating.HasValue && game.Rating.Value * 5 >= list.AutoFavoriteRatingPercent)
            || (list.AutoFavoriteWords && HasWord(game, list.AutoFavoriteWordList))
            || (list.AutoFavoriteTopStaff && game.TopStaff);
    }

    private bool Hidden(ScrapedGame game)
    {
        var list = _System.GameList;
        return (list.AutoHideUnscraped && game.Status == GameStatus.NotFound)
            || (list.AutoHideWords && HasWord(game, list.AutoHideWordList))
            || (list.AutoHideExtension && HasExtension(game.File, list.AutoHideExtensions))
            || Selected(game, list.AutoHideSelection, list.AutoHideRegions);
    }

    private bool Excluded(ScrapedGame game)
    {
        var list = _System.GameList;
        return (list.AutoExcludeUnscraped && game.Status == GameStatus.NotFound)
            || (list.AutoExcludeWords && HasWord(game, list.AutoExcludeWordList))
            || Selected(game, list.AutoExcludeSelection, list.AutoExcludeRegions);
    }

    /// <summary>
    /// The file name or the game's name holds one of the words, whatever the case.
    /// </summary>
    private static bool HasWord(ScrapedGame game, string[] words)
    {
        var texts = new[] { Path.GetFileNameWithoutExtension(game.File), game.Name ?? "" };
        return (words ?? new string[0]).Select(w => (w ?? "").Trim()).Where(w => w.Length > 0)
            .Any(w => texts.Any(t => t.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0));
    }

    /// <summary>
    /// Extensions are listed as "zip", ".zip" or "*.zip".
    /// </summary>
    private static bool HasExtension(string file, string[] extensions)
    {
        var extension = Path.GetExtension(file);
        return (extensions ?? new string[0]).Select(e => (e ?? "").Trim().TrimStart('*').TrimStart('.'))
            .Any(e => e.Length > 0 && string.Equals("." + e, extension, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// The file name has a tag of a selected kind, or, with Regions, all the game's regions are
    /// listed.
    /// </summary>
    private static bool Selected(ScrapedGame game, GameList.Selections selection, string[] regions)
    {
        if ((selection & game.Tags.Kinds) != 0)
            return true;
        if (!selection.HasFlag(GameList.Selections.Regions) || game.Regions == null)
            return false;
        var listed = (regions ?? new string[0]).Select(r => (r ?? "").Trim()).Where(r => r.Length > 0).ToList();
        return listed.Count > 0 && game.Regions.Split(',').All(r => listed.Contains(r.Trim(), StringComparer.OrdinalIgnoreCase));
    }

    private static void Mark(XElement entry, string name, bool set, Action<int> count)
    {
        if (!set)
            return;
        Set(entry, name, "true");
        count(1);
    }

    private void WriteMissing(string file, bool update, List<ScrapedGame> games, List<ScrapedGame> excluded)
    {
        var lines = new List<string>();
        if (update && File.Exists(file))
        {
            // Files scraped this time are no longer missing, or are listed again below.
            var scraped = new HashSet<string>(games.Concat(excluded).Select(g => MissingLine(g.File)), StringComparer.OrdinalIgnoreCase);
            lines.AddRange(File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !scraped.Contains(l.Trim())));
        }
        lines.AddRange(games.Where(g => g.Status == GameStatus.NotFound).Select(g => MissingLine(g.File)));

        var content = lines.Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(l => l, StringComparer.OrdinalIgnoreCase);
        Replace(file, temp => File.WriteAllLines(temp, content, new UTF8Encoding(false)));
    }

    private XDocument Load(string file)
    {
        if (!File.Exists(file))
            return null;
        try
        {
            return XDocument.Load(file);
        }
        catch (XmlException ex)
        {
            _Logger?.Warning("System {0}: {1} is not a readable game list ({2}); a new one is written", _System.SystemId, file, ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Sets a child's text; an empty value leaves what is there.
    /// </summary>
    private static void Set(XElement entry, string name, string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return;
        var child = entry.Element(name);
        if (child == null)
            entry.Add(new XElement(name, value));
        else
            child.Value = value;
    }

    /// <summary>
    /// "./sub/file.ext" inside the list's folder, else the full path.
    /// </summary>
    private static string ListPath(string folder, string path)
    {
        var relative = ScrapingPaths.RelativeTo(folder, path);
        return relative == null ? path : "./" + relative;
    }

    private static string FullPath(string folder, string listpath)
    {
        if (string.IsNullOrWhiteSpace(listpath))
            return null;
        try
        {
            var path = Path.DirectorySeparatorChar == '/' ? listpath.Trim().Replace('\\', '/') : listpath.Trim();
            return Path.GetFullPath(Path.IsPathRooted(path) ? path : Path.Combine(folder, path));
        }
        catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException || ex is PathTooLongException)
        {
            return null;
        }
    }

    private string MissingLine(string file)
    {
        return ScrapingPaths.RelativeTo(_Paths.RomFolder, file) ?? file;
    }

    /// <summary>
    /// "1991-06-23" gives "19910623T000000"; a missing month or day counts as the first.
    /// </summary>
    private static string ListDate(string date)
    {
        var match = _Date.Match(date ?? "");
        if (!match.Success)
            return null;
        int Part(int group) => match.Groups[group].Success ? Math.Max(1, int.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture)) : 1;
        return string.Format(CultureInfo.InvariantCulture, "{0}{1:00}{2:00}T000000", match.Groups[1].Value, Part(2), Part(3));
    }

    /// <summary>
    /// "gamelist.xml" is copied to "gamelist.xml.20261213-142700.bak".
    /// </summary>
    private void Backup(string file)
    {
        var backup = file + "." + DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture) + ".bak";
        for (var n = 2; File.Exists(backup); n++)
            backup = file + "." + DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture) + "-" + n + ".bak";
        File.Copy(file, backup);
        _Logger?.Info("System {0}: game list saved as {1}", _System.SystemId, backup);
    }

    /// <summary>
    /// Written aside then moved in, so a failure never leaves half a list.
    /// </summary>
    private static void Replace(string file, Action<string> write)
    {
        var temp = file + ".tmp";
        write(temp);
        if (File.Exists(file))
            File.Delete(file);
        File.Move(temp, file);
    }
}
