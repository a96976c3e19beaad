using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.Logging;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// Writes a system's game list after its games are scraped: an EmulationStation gamelist.xml, or
/// the list of the files the service does not know, one per line. The create behaviours start
/// from nothing; the update ones keep what the file held and replace what was scraped again.
/// The backup behaviours first copy the file aside.
/// </summary>
internal sealed class GameListWriter
{
    private const string _Source = "ScreenScraper.fr";

    private static readonly Regex _Date = new Regex(@"^(\d{4})(?:-(\d{1,2}))?(?:-(\d{1,2}))?", RegexOptions.CultureInvariant);

    private readonly RetroSystem _System;
    private readonly ScrapingPaths _Paths;
    private readonly IList<MediaTarget> _Targets;
    private readonly IJaltevanLogger _Logger;

    public GameListWriter(RetroSystem system, ScrapingPaths paths, IList<MediaTarget> targets, IJaltevanLogger logger)
    {
        _System = system;
        _Paths = paths;
        _Targets = targets;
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
        var sorted = games.OrderBy(g => g.File, StringComparer.OrdinalIgnoreCase).ToList();
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            if (backup && File.Exists(file))
                Backup(file);

            if (type == GameList.ListType.Missing)
                WriteMissing(file, update, sorted);
            else
                WriteXml(file, update, sorted);
            _Logger?.Info("System {0}: game list written to {1}", _System.SystemId, file);
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
        {
            _Logger?.Error("System {0}: cannot write the game list {1}: {2}", _System.SystemId, file, ex.Message);
        }
    }

    private void WriteXml(string file, bool update, List<ScrapedGame> games)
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
            foreach (var target in _Targets.Where(t => t.XmlNode != null && game.MediaFiles[t.Index] != null))
                Set(entry, target.XmlNode, ListPath(folder, game.MediaFiles[target.Index]));
        }

        var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
        Replace(file, temp =>
        {
            using (var writer = XmlWriter.Create(temp, settings))
                document.Save(writer);
        });
    }

    private void WriteMissing(string file, bool update, List<ScrapedGame> games)
    {
        var lines = new List<string>();
        if (update && File.Exists(file))
        {
            // Files scraped this time are no longer missing, or are listed again below.
            var scraped = new HashSet<string>(games.Select(g => MissingLine(g.File)), StringComparer.OrdinalIgnoreCase);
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
