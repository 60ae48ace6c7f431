using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Util;

/// <summary>
/// Utility class for Supplier entity operations, including Include paths for EF Core queries.
/// </summary>
public static class SupplierUtil
{
    /// <summary>
    /// Gets the standard Include paths for loading Supplier with related entities.
    /// </summary>
    public static string[] Includes { get; } = [
        nameof(Supplier.SupplierAddresses),
        nameof(Supplier.Country),
    ];
}
