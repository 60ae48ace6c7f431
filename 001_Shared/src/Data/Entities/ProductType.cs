/*
 * Product type with a Code and an optional lot type.
 */
namespace Shared.Data.Entities;

public class ProductType : BaseEntity
{
    public string Code { get; set; } = string.Empty;
    public LotType? LotType { get; set; }
}
