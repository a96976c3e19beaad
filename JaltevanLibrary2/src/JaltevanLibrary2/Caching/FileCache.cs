using System;
using System.IO;
using JaltevanLibrary2.Logging;

namespace JaltevanLibrary2.Caching;

/// <summary>
/// A cache on disk under a "Cache" folder beside the program, unless another root is given.
/// </summary>
public class FileCache : IFileCache
{
    private const double _MinutesPerUnit = 30;

    private readonly int _AnswerLifetime;
    private readonly int _MediaLifetime;
    private readonly IJaltevanLogger _Logger;
    private readonly string _RootFolder;

    /// <summary>
    /// Both lifetimes count 30-minute units, so a setting in days is given as days * 48; this is
    /// why CacheTTLInDays stores 44739242 (int.MaxValue / 48) for "never expires". 0 (or less)
    /// keeps nothing of that kind. The program's own cache is (0, logger, 240): the system list
    /// and the account are always asked anew, system pictures are kept 240 units = 5 days.
    /// </summary>
    public FileCache(int answerlifetime, IJaltevanLogger logger, int medialifetime, string rootfolder = null)
    {
        _AnswerLifetime = Math.Max(0, answerlifetime);
        _MediaLifetime = Math.Max(0, medialifetime);
        _Logger = logger;
        _RootFolder = string.IsNullOrWhiteSpace(rootfolder) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache") : rootfolder;
    }

    public string GetRootFolder()
    {
        return _RootFolder;
    }

    public string Lookup(int systemid, string filename, CacheEntryKind kind)
    {
        var lifetime = LifetimeOf(kind);
        if (lifetime == 0)
            return null;

        var file = new FileInfo(GetPath(systemid, filename));
        if (!file.Exists)
            return null;

        // Compared as an age, so the "never expires" lifetime cannot overflow a date.
        if ((DateTime.UtcNow - file.LastWriteTimeUtc).TotalMinutes <= lifetime * _MinutesPerUnit)
            return file.FullName;

        try
        {
            file.Delete();
        }
        catch (Exception ex)
        {
            _Logger?.Warning("Cannot delete expired cache file {0}: {1}", file.FullName, ex.Message);
        }
        return null;
    }

    public string Store(int systemid, string filename, CacheEntryKind kind, byte[] content)
    {
        if (LifetimeOf(kind) == 0 || content == null)
            return null;

        var path = GetPath(systemid, filename);
        // Written aside then moved, so a reader on another thread never sees half a file.
        var temp = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(temp, content);
            if (File.Exists(path))
                File.Delete(path);
            File.Move(temp, path);
            return path;
        }
        catch (Exception ex)
        {
            _Logger?.Warning("Cannot write cache file {0}: {1}", path, ex.Message);
            try
            {
                File.Delete(temp);
            }
            catch (Exception)
            {
            }
            return File.Exists(path) ? path : null;
        }
    }

    private int LifetimeOf(CacheEntryKind kind)
    {
        return kind == CacheEntryKind.Media ? _MediaLifetime : _AnswerLifetime;
    }

    private string GetPath(int systemid, string filename)
    {
        return Path.Combine(_RootFolder, systemid.ToString(), filename);
    }
}
