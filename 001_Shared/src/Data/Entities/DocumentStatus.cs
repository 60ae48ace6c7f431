/*
 * Status entity identified by a Code string that defaults to empty.
 */
namespace Shared.Data.Entities;

public class DocumentStatus : BaseEntity
{
    public string Code { get; set; } = string.Empty;
}
