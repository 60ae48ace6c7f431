/*
 * Mapping that points back at its product only through ProductId.
 */
namespace Shared.Data.Entities;

public class ProductEggSizeMapping : BaseEntity
{
    public Guid? ProductId { get; set; }
}
