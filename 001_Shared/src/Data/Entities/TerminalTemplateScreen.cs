/*
 * Links a terminal template to one screen, both by id; SortOrder places the link among the
 * template's other screens.
 */
namespace Shared.Data.Entities;

public class TerminalTemplateScreen : BaseEntity
{
    public Guid? TerminalTemplateId { get; set; }
    public Guid? TerminalScreenId { get; set; }
    public int SortOrder { get; set; }
    public TerminalScreen? TerminalScreen { get; set; }
}
