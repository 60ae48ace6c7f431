using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Util;

/// <summary>
/// Utility class for Product entity operations, including Include paths for EF Core queries.
/// </summary>
public static class ProductUtil
{
    /// <summary>
    /// Gets the standard Include paths for loading Product for editing.
    /// </summary>
    public static string[] EditIncludes { get; } = [];
}
