/*
 * Product entity: name, optional references to type, unit, activity status, stock tracking type,
 * egg grade and production system, an integer ExpirationDays, and nullable collections of egg size
 * mappings, packagings and suppliers.
 */
namespace Shared.Data.Entities;

public class Product : BaseEntity
{
    public string? Name { get; set; }
    public ProductType? ProductType { get; set; }
    public UOM? UOM { get; set; }
    public ActivityStatus? ActivityStatus { get; set; }
    public StockTrackingType? StockTrackingType { get; set; }
    public EggGrade? EggGrade { get; set; }
    public EggProductionSystem? EggProductionSystem { get; set; }
    public int ExpirationDays { get; set; }
    public ICollection<ProductEggSizeMapping>? ProductEggSizeMappings { get; set; }
    public ICollection<ProductPackaging>? ProductPackagings { get; set; }
    public ICollection<ProductSupplier>? ProductSuppliers { get; set; }
}
