using System.Collections.Generic;
using Shared.Data.Models;

namespace Shared.Common.Dtos;

/// <summary>
/// DTO holding the <see cref="StockLevel"/> entries selected at an egg entry terminal.
/// </summary>
public class EggEntryTerminalState
{
    private List<StockLevel>? _stockLevels;

    public List<StockLevel> SelectedStockLevels { get; set; }
}
