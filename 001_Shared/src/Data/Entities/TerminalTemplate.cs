/*
 * Terminal template entity: a name and its nullable collection of screen links.
 */
namespace Shared.Data.Entities;

public class TerminalTemplate : BaseEntity
{
    public string? Name { get; set; }
    public ICollection<TerminalTemplateScreen>? TerminalTemplateScreens { get; set; }
}
