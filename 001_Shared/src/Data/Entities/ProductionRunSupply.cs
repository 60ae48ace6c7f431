/*
 * One supply of a production run: its egg producer type, lay date, infeed type, production system,
 * pavilion, supplier and lot, plus a next flag, a sort order, the egg producer code and a zones
 * string. Production system, pavilion, supplier and status each appear twice, as a nullable id and
 * as a nullable navigation.
 */
using Shared.Data.Enums;

namespace Shared.Data.Entities;

public class ProductionRunSupply : BaseEntity
{
    public Guid? ProductionRunId { get; set; }
    public int MobaId { get; set; }
    public EggProducerTypeCode? EggProducerTypeCode { get; set; }
    public DateTime? LayDate { get; set; }
    public InfeedTypeCode? InfeedTypeCode { get; set; }
    public Guid? EggProductionSystemId { get; set; }
    public Guid? PavillionId { get; set; }
    public Guid? SupplierId { get; set; }
    public Guid? LotId { get; set; }
    public bool IsNext { get; set; }
    public int SortOrder { get; set; }
    public string EggProducerCode { get; set; } = string.Empty;
    public string ZonesStr { get; set; } = string.Empty;
    public Guid? ProductionRunSupplyStatusId { get; set; }
    public EggProductionSystem? EggProductionSystem { get; set; }
    public Location? Pavillion { get; set; }
    public Supplier? Supplier { get; set; }
    public ProductionRunSupplyStatus? ProductionRunSupplyStatus { get; set; }
    /// <summary>
    /// Declared non-nullable, but initialised with null!, so it stays null until it is set or
    /// loaded.
    /// </summary>
    public InfeedType InfeedType { get; set; } = null!;
}
