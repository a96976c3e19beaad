using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using JaltevanLibrary2.Logging;
using JaltevanLibrary2.PathTool;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// Finds the game files of a ROM folder.
/// </summary>
internal static class RomFiles
{
    private const int _CountingStep = 100;

    /// <summary>
    /// The files of folder and its sub-folders whose extension is listed ("md", ".md" or "*.md"),
    /// sorted. Hidden folders and the skipped ones (the media folders) are not searched, and the
    /// files a listed .cue, .ccd, .gdi, .m3u or .mds refers to are left out: they belong to that
    /// game. counting gets the number found so far every hundred files. An abort gives the files
    /// found until then.
    /// </summary>
    public static List<string> List(string folder, IEnumerable<string> extensions, IEnumerable<string> skipped, Action<int> counting, IJaltevanLogger logger, CancellationToken ct)
    {
        var wanted = new HashSet<string>((extensions ?? new string[0]).Select(NormalizeExtension).Where(e => e.Length > 1), StringComparer.OrdinalIgnoreCase);
        var skip = new HashSet<string>(skipped.Where(s => !string.IsNullOrEmpty(s)), StringComparer.OrdinalIgnoreCase);
        var files = new List<string>();
        var folders = new Stack<string>();
        folders.Push(folder);

        while (folders.Count > 0 && !ct.IsCancellationRequested)
        {
            var current = folders.Pop();
            try
            {
                foreach (var file in Directory.GetFiles(current))
                {
                    if (!wanted.Contains(Path.GetExtension(file)))
                        continue;
                    files.Add(file);
                    if (files.Count % _CountingStep == 0)
                        counting?.Invoke(files.Count);
                }
                foreach (var sub in Directory.GetDirectories(current))
                {
                    if (!Path.GetFileName(sub).StartsWith(".") && !skip.Contains(sub))
                        folders.Push(sub);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                logger?.Warning("Cannot list folder {0}: {1}", current, ex.Message);
            }
        }

        if (MultiDiskFileHelper.ContainsMultiDiskFile(wanted) || wanted.Contains(".mds"))
            files = WithoutReferencedFiles(files, logger);

        files.Sort(StringComparer.OrdinalIgnoreCase);
        return files;
    }

    private static List<string> WithoutReferencedFiles(List<string> files, IJaltevanLogger logger)
    {
        var referenced = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var file in files)
        {
            try
            {
                MultiDiskFileHelper.ExtractUselessFiles(file, referenced);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                logger?.Warning("Cannot read {0}: {1}", file, ex.Message);
            }
        }
        return files.Where(f => !referenced.Contains(f)).ToList();
    }

    private static string NormalizeExtension(string extension)
    {
        var text = (extension ?? "").Trim().TrimStart('*');
        return text.StartsWith(".") ? text : "." + text;
    }
}
