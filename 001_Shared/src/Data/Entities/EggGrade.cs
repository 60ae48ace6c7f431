namespace Shared.Data.Entities;

public class EggGrade : BaseEntity
{
    /// <summary>
    /// Id of the seeded egg grade 'A'.
    /// </summary>
    public static readonly Guid AId = new("0a000000-0000-0000-0000-00000000000a");
}
