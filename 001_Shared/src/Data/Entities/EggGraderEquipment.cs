/*
 * Equipment entity of an egg grader: a name, a zone number and its consumables.
 */
namespace Shared.Data.Entities;

public class EggGraderEquipment : BaseEntity
{
    public string? Name { get; set; }
    public int EggGraderZone { get; set; }
    public ICollection<EggGraderEquipmentConsumable>? EggGraderEquipmentConsumables { get; set; }
}
