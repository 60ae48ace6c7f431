/*
 * Describes an egg size by code, name and weight range; MinWeight always has a value, while
 * MaxWeight may be null, leaving the range open above.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class EggSizeModel : ObservableValidator
{
    private readonly EggSize _eggSize;

    public Guid? Id { get; }
    public string? Code { get; set; }
    public string? Name { get; set; }
    public decimal MinWeight { get; set; }
    public decimal? MaxWeight { get; set; }
    
}
