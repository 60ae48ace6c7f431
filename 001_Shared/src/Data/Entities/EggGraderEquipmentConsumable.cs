/*
 * Consumable of equipment; its validator fails when Product is null.
 */
namespace Shared.Data.Entities;

public class EggGraderEquipmentConsumable : BaseEntity
{
    public Product? Product { get; set; }
}
