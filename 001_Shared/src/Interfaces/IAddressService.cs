/*
 * Declares an asynchronous lookup of Address entities, with optional includes and a flag for
 * adding deleted entries.
 */
using Shared.Data.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Shared.Interfaces;

public interface IAddressService
{
    Task<List<Address>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
}
