/*
 * Terminal type entity: flags for requiring a location or a series, supporting templates or touch,
 * and being handheld.
 */
namespace Shared.Data.Entities;

public class TerminalType : BaseEntity
{
    public bool RequiresLocation { get; set; }
    public bool SupportsTerminalTemplates { get; set; }
    public bool RequiresSeries { get; set; }
    public bool SupportsTouchInterface { get; set; }
    public bool IsHandheld { get; set; }
}
