// Stand-in for the update host, which cannot be reached here: the update descriptor and the
// package it names, read from a folder at each request.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.Json.Nodes;

namespace GameDataServer;

/// <summary>
/// Files of the update folder, served under /update/: a .json file is an update descriptor whose
/// Url, when relative, is made absolute on this server's address; "&lt;name&gt;.zip" with no such
/// file but a folder &lt;name&gt; is a zip archive of that folder's files; any other file is
/// served as it is (e.g. a package that is not an archive).
/// </summary>
internal class UpdateHost
{
    private readonly string _Folder;

    public UpdateHost(string folder)
    {
        _Folder = folder;
    }

    /// <summary>
    /// The content of /update/&lt;name&gt;, null when there is none. address is the update
    /// folder's own address (http://127.0.0.1:&lt;port&gt;/update/).
    /// </summary>
    public byte[] Get(string name, Uri address, out string contenttype)
    {
        contenttype = "application/octet-stream";
        if (name.Length == 0 || name.StartsWith(".", StringComparison.Ordinal) || name.IndexOfAny(new[] { '/', '\\' }) >= 0)
            return null;

        var path = Path.Combine(_Folder, name);
        if (File.Exists(path))
        {
            if (!name.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
                return File.ReadAllBytes(path);

            contenttype = "application/json; charset=utf-8";
            var descriptor = JsonNode.Parse(File.ReadAllText(path));
            var url = (string)descriptor["Url"];
            if (url != null)
                descriptor["Url"] = new Uri(address, url).AbsoluteUri;
            return Encoding.UTF8.GetBytes(descriptor.ToJsonString());
        }

        var folder = Path.ChangeExtension(path, null);
        if (!name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) || !Directory.Exists(folder))
            return null;

        contenttype = "application/zip";
        using (var stream = new MemoryStream())
        {
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Create))
                foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                    using (var entry = archive.CreateEntry(file.Substring(folder.Length + 1).Replace('\\', '/')).Open())
                    using (var source = File.OpenRead(file))
                        source.CopyTo(entry);
            return stream.ToArray();
        }
    }
}
