/*
 * Lot entity: a code and an egg producer code, both of them nullable.
 */
namespace Shared.Data.Entities;

public class Lot : BaseEntity
{
    public string? Code { get; set; }
    public string? EggProducerCode { get; set; }
}
