using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class TerminalTemplateScreenModel : ObservableValidator
{
    private readonly TerminalTemplateScreen _terminalTemplateScreen;

    public TerminalTemplateScreenModel(TerminalTemplateScreen terminalTemplateScreen)
    {
        _terminalTemplateScreen = terminalTemplateScreen;
        Id = terminalTemplateScreen.Id;
    }

    public TerminalTemplateScreen GetTerminalTemplateScreen() => _terminalTemplateScreen;

    public Guid? Id { get; }

    // Forward entity properties as model properties, Make PK and ReadOnly properties immutable by removing the setter.
    public Guid? TerminalTemplateId { get; }

    public Guid? TerminalScreenId { get; }

    public int SortOrder { get; set; }
    
    public TerminalScreen? TerminalScreen { get; set; }
}
