/*
 * Location entity forming a tree through Children and listing its terminals.
 */
namespace Shared.Data.Entities;

public class Location : BaseEntity
{
    public ICollection<Location>? Children { get; set; }
    public ICollection<Terminal>? Terminals { get; set; }
}
