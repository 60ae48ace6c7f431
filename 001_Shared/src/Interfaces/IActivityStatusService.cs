/*
 * Declares an async lookup of all activity statuses, with optional includes and deleted records.
 */
using Shared.Data.Entities;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Shared.Interfaces;

public interface IActivityStatusService
{
    Task<List<ActivityStatus>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
}
