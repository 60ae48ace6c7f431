/*
 * Represents a handling unit type by code, name and active flag as an observable, validatable
 * model with a read-only Id.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class HandlingUnitTypeModel : ObservableValidator
{
    private readonly HandlingUnitType _handlingUnitType;

    public Guid? Id { get; }
    public string? Code { get; set; }
    public string? Name { get; set; }
    public bool Active { get; set; }
    
}
