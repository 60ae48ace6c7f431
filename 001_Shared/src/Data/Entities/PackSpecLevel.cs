/*
 * PackSpecLevel entity holding only a nullable collection of PackSpecMaterial rows.
 */
namespace Shared.Data.Entities;

public class PackSpecLevel : BaseEntity
{
    public ICollection<PackSpecMaterial>? PackSpecMaterials { get; set; }
}
