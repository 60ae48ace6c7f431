/*
 * Pack spec holding nullable collections of its levels and its products.
 */
namespace Shared.Data.Entities;

public class PackSpec : BaseEntity
{
    public ICollection<PackSpecLevel>? PackSpecLevels { get; set; }
    public ICollection<PackSpecProduct>? PackSpecProducts { get; set; }
}
