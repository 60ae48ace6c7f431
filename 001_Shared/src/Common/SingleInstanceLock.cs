using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Shared.Common;

/// <summary>
/// Ensures only one instance of an application connecting to a specific database
/// can run at a time using a named system mutex based on the connection string hash.
/// </summary>
public sealed partial class SingleInstanceLock : IDisposable
{
    private readonly Mutex? _mutex;
    private readonly bool _ownsLock;

    /// <summary>
    /// Indicates whether this instance owns the lock.
    /// </summary>
    public bool HasOwnership { get; }

    public SingleInstanceLock(string connectionString)
    {
        _mutex = new Mutex(false, $"Global\\{ComputeHash(connectionString)}");

        try
        {
            _ownsLock = _mutex.WaitOne(0);
        }
        catch (AbandonedMutexException)
        {
            // The previous owner ended without releasing the lock: it is ours now
            _ownsLock = true;
        }

        HasOwnership = _ownsLock;
    }

    public void Dispose()
    {
        if (_ownsLock)
        {
            _mutex?.ReleaseMutex();
        }

        _mutex?.Dispose();
    }

    private static string ComputeHash(string input)
    {
        using var sha256 = SHA256.Create();
        var bytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(input));
        return Convert.ToHexString(bytes);
    }
}
