using System;
using System.Security.Cryptography;

namespace Peltemex.LightHouse;

public static partial class UserGuideImporter
{
    /// <summary>SHA-256 of the bytes as lowercase hex (the cross-ref hash in the summary header).</summary>
    internal static string computeHashHex(byte[] bytes) =>
        Convert.ToHexString(SHA256.HashData(bytes)).ToLowerInvariant();
}
