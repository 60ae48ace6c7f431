using System.Security.Cryptography;
using System.Text;

namespace Shared.Util;

public static class SequenceCounterUtil
{
    /// <summary>
    /// Converts scope key to 32-byte hash
    /// </summary>
    public static byte[] HashScopeKey(string scopeKey)
    {
        using var sha256 = SHA256.Create();
        return sha256.ComputeHash(Encoding.UTF8.GetBytes(scopeKey));
    }
}
