/*
 * Egg grader entity: its code, machine number and name, its track and lane counts, its import and
 * export paths, and an accumulator flag. Its type and packing centre location each appear twice,
 * as a nullable id and as a nullable navigation. It also holds nullable collections of equipment,
 * laying houses, products and product mappings.
 */
namespace Shared.Data.Entities;

public class EggGrader : BaseEntity
{
    public string? Code { get; set; }
    public ulong MachineNumber { get; set; }
    public string? Name { get; set; }
    public int NumTracks { get; set; }
    public int NumLanes { get; set; }
    public string? ImportPath { get; set; }
    public string? ExportPath { get; set; }
    public bool HasAccumulator { get; set; }
    public Guid? EggGraderTypeId { get; set; }
    public Guid? PackingCenterLocationId { get; set; }
    public EggGraderType? EggGraderType { get; set; }
    public Location? PackingCenterLocation { get; set; }
    /// <summary>
    /// Maps an int key to a list of strings; it starts empty rather than null, unlike the
    /// collections below.
    /// </summary>
    public Dictionary<int, List<string>> TrackGroupLaneMappings { get; set; } = [];
    public ICollection<EggGraderEquipment>? EggGraderEquipments { get; set; }
    public ICollection<EggGraderLayingHouse>? LayingHouses { get; set; }
    public ICollection<EggGraderProduct>? EggGraderProducts { get; set; }
    public ICollection<EggGraderProductMapping>? EggGraderProductMappings { get; set; }
}
