namespace Shared.Data.Entities;

public class TerminalTemplate : BaseEntity
{
    public ICollection<TerminalTemplateScreen>? TerminalTemplateScreens { get; set; }
}
