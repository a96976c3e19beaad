using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;

namespace JaltevanLibrary2.Scraping;

/// <summary>
/// The hashes the web API matches ROMs with, computed in a single read of the file.
/// </summary>
internal static class RomHasher
{
    internal sealed class Hashes
    {
        public long Size { get; set; }
        /// <summary>
        /// Upper-case hex, e.g. "27D231B5"; null when not computed.
        /// </summary>
        public string Crc { get; set; }
        /// <summary>
        /// Lower-case hex; null when not computed.
        /// </summary>
        public string Md5 { get; set; }
        public string Sha1 { get; set; }
    }

    private const int _BufferSize = 1 << 20;

    // CRC-32 of zip and PNG: reflected polynomial 0xEDB88320, start and final xor 0xFFFFFFFF.
    private static readonly uint[] _CrcTable = Enumerable.Range(0, 256)
        .Select(n =>
        {
            var c = (uint)n;
            for (var k = 0; k < 8; k++)
                c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            return c;
        })
        .ToArray();

    /// <summary>
    /// The size, and with hash the CRC32, MD5 and SHA1 of a file. Throws
    /// OperationCanceledException when ct is cancelled during the read.
    /// </summary>
    public static Hashes Compute(string path, bool hash, CancellationToken ct)
    {
        var result = new Hashes { Size = new FileInfo(path).Length };
        if (!hash)
            return result;

        using (var md5 = MD5.Create())
        using (var sha1 = SHA1.Create())
        using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, FileOptions.SequentialScan))
        {
            var buffer = new byte[_BufferSize];
            var crc = 0xFFFFFFFFu;
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                ct.ThrowIfCancellationRequested();
                crc = UpdateCrc32(crc, buffer, 0, read);
                md5.TransformBlock(buffer, 0, read, null, 0);
                sha1.TransformBlock(buffer, 0, read, null, 0);
            }
            md5.TransformFinalBlock(buffer, 0, 0);
            sha1.TransformFinalBlock(buffer, 0, 0);

            result.Crc = (~crc).ToString("X8");
            result.Md5 = Hex(md5.Hash);
            result.Sha1 = Hex(sha1.Hash);
        }
        return result;
    }

    public static uint Crc32(byte[] data)
    {
        return ~UpdateCrc32(0xFFFFFFFFu, data, 0, data.Length);
    }

    /// <summary>
    /// Feeds bytes into a running (not yet inverted) CRC register.
    /// </summary>
    private static uint UpdateCrc32(uint crc, byte[] buffer, int offset, int count)
    {
        for (var i = offset; i < offset + count; i++)
            crc = _CrcTable[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
        return crc;
    }

    private static string Hex(byte[] hash)
    {
        return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
    }
}
