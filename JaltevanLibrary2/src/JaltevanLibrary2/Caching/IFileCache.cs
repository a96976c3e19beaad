namespace JaltevanLibrary2.Caching;

/// <summary>
/// What a cached file holds; each kind has its own time to live.
/// </summary>
public enum CacheEntryKind
{
    /// <summary>
    /// A JSON answer of the web API.
    /// </summary>
    Answer,
    /// <summary>
    /// A downloaded media file (picture, video, ...).
    /// </summary>
    Media,
}

/// <summary>
/// Files kept on disk, in one sub-folder per system id under the root folder (0 for answers that
/// belong to no system). File names are chosen by the caller.
/// </summary>
public interface IFileCache
{
    string GetRootFolder();

    /// <summary>
    /// The path of the entry, or null when it is missing, expired (it is then deleted) or when
    /// entries of this kind are not kept.
    /// </summary>
    string Lookup(int systemid, string filename, CacheEntryKind kind);

    /// <summary>
    /// Writes the entry and returns its path, or null when entries of this kind are not kept or
    /// the write failed.
    /// </summary>
    string Store(int systemid, string filename, CacheEntryKind kind, byte[] content);
}
