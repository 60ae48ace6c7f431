namespace Shared.Data.Entities;

/// <summary>
/// Root of every entity: the server identifies, stamps and soft-deletes entities through these members.
/// </summary>
public abstract class BaseEntity
{
    public Guid? Id { get; set; }
    public DateTime UpdatedAt { get; set; }
    public bool IsDeleted { get; set; }
}
