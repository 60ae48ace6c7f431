/*
 * Lot type, named by a Code; ProductType refers to one.
 */
namespace Shared.Data.Entities;

public class LotType : BaseEntity
{
    public string Code { get; set; } = string.Empty;
}
