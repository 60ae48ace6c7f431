namespace Shared.Data.Entities;

public class TerminalTemplateScreen : BaseEntity
{
}
