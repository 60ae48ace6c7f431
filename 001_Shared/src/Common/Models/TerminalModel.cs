/*
 * Holds a Terminal entity together with settable properties for a terminal's printers, reports,
 * copy counts, locations, series, grader, template and type. Only Id is copied from the entity;
 * the other properties are plain auto-properties that start unset and neither read from nor write
 * to the entity. The capability flags are read from TerminalType and are false when no type is
 * set.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public partial class TerminalModel : ObservableValidator
{
    private Terminal? _terminalEntity;

    /// <summary>
    /// The toolkit source generator creates an IsConnected property that raises change
    /// notifications; writing the field itself does not raise them.
    /// </summary>
    [ObservableProperty] public bool isConnected = false;

    private Terminal? _terminal { get; set; }

    public TerminalModel(Terminal terminal)
    {
        // The constructor takes a non-null Terminal, which GetTerminal later returns.
        _terminal = terminal;
        Id = terminal.Id;
    }

    /// <summary>
    /// Returns the same Terminal instance passed to the constructor, so changes made to it also
    /// affect the caller's object.
    /// </summary>
    public Terminal GetTerminal() => _terminal!;
    public Guid? Id { get; }

    public string? Name { get; set; }

    public string? Code { get; set; }
    
    public string? DocumentPrinter { get; set; }

    public Guid? DocumentPrinterTerminalId { get; private set; }

    public string? DocumentReport { get; set; }

    /// <summary>
    /// Copy counts are plain ints that default to 0 and have no range check.
    /// </summary>
    public int DocumentNumCopies { get; set; }
    
    public string? PalletLabelPrinter { get; set; }

    public Guid? PalletLabelPrinterTerminalId { get; private set; }

    public string? PalletLabelReport { get; set; }

    public int PalletLabelNumCopies { get; set; }
    
    public string? ExpPalletLabelPrinter { get; set; }

    public Guid? ExpPalletLabelPrinterTerminalId { get; private set; }

    public string? ExpPalletLabelReport { get; set; }

    public int ExpPalletLabelNumCopies { get; set; }
    
    public string? PackagingLabelPrinter { get; set; }

    public Guid? PackagingLabelPrinterTerminalId { get; private set; }

    public string? PackagingLabelReport { get; set; }

    public int PackagingLabelNumCopies { get; set; }
    
    public Guid? LocationId { get; private set; }
    
    public Guid? SeriesId { get; private set; }

    public Guid? EggGraderId { get; private set; }

    public Guid? ComponentLocationId { get; private set; }
    
    public Guid? FinishedProductLocationId { get; private set; }
    
    public Guid? TerminalTemplateId { get; private set; }

    public Guid? TerminalTypeId { get; private set; }

    public bool Active { get; set; }
    

    public Location? Location { get; set; }

    public Series? Series { get; set; }

    public EggGrader? EggGrader { get; set; }

    public Location? ComponentLocation { get; set; }

    public Location? FinishedProductLocation { get; set; }

    public Terminal? DocumentPrinterTerminal { get; set; }

    public Terminal? PalletLabelPrinterTerminal { get; set; }

    public Terminal? PackagingLabelPrinterTerminal { get; set; }
    
    public TerminalTemplate? TerminalTemplate { get; set; }

    public TerminalType? TerminalType { get; set; }
    
    /// <summary>
    /// Each capability flag is false when TerminalType is null.
    /// </summary>
    public bool RequiresLocation => TerminalType?.RequiresLocation ?? false;

    public bool SupportsTerminalTemplates => TerminalType?.SupportsTerminalTemplates ?? false;

    public bool RequiresSeries => TerminalType?.RequiresSeries ?? false;

    public bool SupportsTouchInterface => TerminalType?.SupportsTouchInterface ?? false;

    public bool IsHandheld => TerminalType?.IsHandheld ?? false;
}
