/*
 * Gathers into a caller's set the existing files that a disc image descriptor refers to, chosen by
 * the descriptor's extension. ExtractUselessFiles dispatches on that extension: cue, gdi and m3u
 * files are read line by line, while ccd and mds files are only paired with same-named siblings.
 * Every candidate path is resolved against the descriptor's folder and goes through AddIfExist, so
 * only files present on disk are added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace JaltevanLibrary2.PathTool;

public static class MultiDiskFileHelper
{
    private const long sMaxGdiFileSize = 10240; // 10 Ko en octets

    /// <summary>
    /// Exact string matches, so the caller must store extensions lowercased with the dot unless the
    /// set's comparer ignores case.
    /// </summary>
    public static bool ContainsMultiDiskFile(HashSet<string> extensions)
    {
        bool contains = extensions.Contains(".m3u") ||
               extensions.Contains(".cue") ||
               extensions.Contains(".ccd") ||
               extensions.Contains(".gdi");
        return contains;
    }

    /// <summary>
    /// A path already in the set is ignored, so a file named twice is recorded once.
    /// </summary>
    public static void AddIfExist(string path, HashSet<string> list)
    {
        if (File.Exists(path))
        {
            list.Add(path);
        }
    }

    /// <summary>
    /// Returns the first quoted text containing a dot, else the first space-separated word
    /// containing a dot, else an empty string.
    /// </summary>
    public static string ExtractFileNameFromLine(string line)
    {
        if (string.IsNullOrEmpty(line)) return string.Empty;

        int firstQuote = line.IndexOf('"');

        if (firstQuote != -1)
        {
            int secondQuote = line.IndexOf('"', firstQuote + 1);
            if (secondQuote != -1)
            {
                string quoted = line.Substring(firstQuote + 1, secondQuote - firstQuote - 1);
                // FILE "Track 01.bin" BINARY yields Track 01.bin, inner space kept; quoted text
                // without a dot falls through to the word scan.
                if (quoted.Contains('.')) return quoted;
            }
        }

        int start = 0;
        // Running to Length lets the last word be checked; double spaces give empty words that are
        // skipped, so 1 0 4 2352 track01.bin 0 yields track01.bin.
        for (int i = 0; i <= line.Length; i++)
        {
            if (i == line.Length || line[i] == ' ')
            {
                int length = i - start;
                if (length > 0)
                {
                    var word = line.AsSpan(start, length);
                    if (word.IndexOf('.') != -1)
                    {
                        return word.ToString();
                    }
                }
                start = i + 1;
            }
        }

        return string.Empty;
    }

    public static void ExtractUselessFilesFromGdi(string path, HashSet<string> list)
    {
        if (!File.Exists(path)) return;
        string dir = Path.GetDirectoryName(path) ?? string.Empty;

        var lines = File.ReadAllLines(path);
        foreach (var line in lines)
        {
            if (string.IsNullOrWhiteSpace(line)) continue;

            string fileName = ExtractFileNameFromLine(line);
            if (string.IsNullOrEmpty(fileName)) continue;

            string futurePath = Path.Combine(dir, fileName);
            AddIfExist(futurePath, list);
        }
    }

    public static void ExtractUselessFilesFromM3u(string path, HashSet<string> list)
    {
        if (!File.Exists(path)) return;
        string dir = Path.GetDirectoryName(path) ?? string.Empty;

        var lines = File.ReadAllLines(path);
        foreach (var line in lines)
        {
            if (string.IsNullOrWhiteSpace(line)) continue;

            // Lines are used untrimmed as relative paths, and lines that name no existing file are
            // dropped by AddIfExist.
            string futurePath = Path.Combine(dir, line);
            AddIfExist(futurePath, list);
        }
    }

    public static void ExtractUselessFiles(string path, HashSet<string> list)
    {
        var ext = Path.GetExtension(path).ToLower();
        // Lowercasing lets .CUE match; any other extension adds nothing.
        switch (ext)
        {
            case ".cue": ExtractUselessFilesFromCue(path, list); break;
            case ".ccd": ExtractUselessFilesFromCcd(path, list); break;
            case ".gdi":
                {
                    var gdiInfo = new FileInfo(path);
                    if (gdiInfo.Length <= sMaxGdiFileSize)
                    {
                        ExtractUselessFilesFromGdi(path, list);
                    }
                    break;
                }
            case ".m3u": ExtractUselessFilesFromM3u(path, list); break;
            case ".mds": ExtractUselessFilesFromMds(path, list); break;
        }
    }

    public static void ExtractUselessFilesFromCue(string path, HashSet<string> list)
    {
        if (!File.Exists(path)) return;
        string dir = Path.GetDirectoryName(path) ?? string.Empty;

        var lines = File.ReadAllLines(path);
        foreach (var line in lines)
        {
            if(string.IsNullOrEmpty(line)) continue;
            
            // Case-sensitive test, so tracks of other file types are not collected.
            if (line.Contains("FILE") && line.Contains("BINARY"))
            {
                string fileName = ExtractFileNameFromLine(line);
                if(string.IsNullOrEmpty(fileName)) continue;
                
                string futurePath = Path.Combine(dir, fileName);
                AddIfExist(futurePath, list);
            }
        }
    }

    public static void ExtractUselessFilesFromCcd(string path, HashSet<string> list)
    {
        // The ccd is not read: game.ccd yields checks for game.cue, game.bin, game.sub and
        // game.img.
        string dir = Path.GetDirectoryName(path) ?? string.Empty;
        string name = Path.GetFileNameWithoutExtension(path);

        AddIfExist(Path.Combine(dir, name + ".cue"), list);
        AddIfExist(Path.Combine(dir, name + ".bin"), list);
        AddIfExist(Path.Combine(dir, name + ".sub"), list);
        AddIfExist(Path.Combine(dir, name + ".img"), list);
    }

    public static void ExtractUselessFilesFromMds(string path, HashSet<string> list)
    {
        string dir = Path.GetDirectoryName(path) ?? string.Empty;
        string name = Path.GetFileNameWithoutExtension(path);

        // Only game.mdf beside game.mds is checked.
        AddIfExist(Path.Combine(dir, name + ".mdf"), list);
    }
}
