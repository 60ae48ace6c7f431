/*
 * Wraps one TerminalTemplateScreen for binding. The ids are read-only pass-throughs. SortOrder and
 * TerminalScreen write onto the entity through SetProperty, which raises change notification only
 * when the value differs.
 */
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

    /// <summary>
    /// Returns the instance given to the constructor, which TerminalTemplateModel adds to and
    /// removes from the template's entity list.
    /// </summary>
    public TerminalTemplateScreen GetTerminalTemplateScreen() => _terminalTemplateScreen;

    public Guid? Id { get; }

    // Forward entity properties as model properties, Make PK and ReadOnly properties immutable by removing the setter.
    public Guid? TerminalTemplateId { get => _terminalTemplateScreen.TerminalTemplateId; }

    public Guid? TerminalScreenId { get => _terminalTemplateScreen.TerminalScreenId; }

    public int SortOrder { get => _terminalTemplateScreen.SortOrder; set => SetProperty(_terminalTemplateScreen.SortOrder, value, _terminalTemplateScreen, (p, v) => p.SortOrder = v); }
    
    public TerminalScreen? TerminalScreen { get => _terminalTemplateScreen.TerminalScreen; set => SetProperty(_terminalTemplateScreen.TerminalScreen, value, _terminalTemplateScreen, (p, v) => p.TerminalScreen = v); }
}
