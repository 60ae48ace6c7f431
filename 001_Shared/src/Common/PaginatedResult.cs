using System.Collections.Generic;

namespace Shared.Common;

/// <summary>
/// Result of a paginated query containing page data and metadata
/// </summary>
/// <typeparam name="T">Type of items being paginated</typeparam>
public class PaginatedResult<T> where T : class
{
    /// <summary>
    /// The items on the current page
    /// </summary>
    public required List<T> Items { get; init; }

    /// <summary>Total number of items across all pages</summary>
    public int TotalItems { get; init; }

    /// <summary>Number of items per page</summary>
    public int PageSize { get; init; }

    /// <summary>Total number of pages</summary>
    public int TotalPages { get; init; }

    /// <summary>Current page number (1-based)</summary>
    public int CurrentPage { get; init; }
}
