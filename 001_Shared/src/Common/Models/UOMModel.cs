/*
 * Bindable unit of measure that holds its name, abbreviation, category id, Factor and flags as
 * plain auto-properties; Id is get-only and Category holds the related UOMCategory entity.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class UOMModel : ObservableValidator
{
    private readonly UOM _uom;

    public Guid? Id { get; }

    public string? Name { get; set; }

    public string? Abbreviation { get; set; }

    public Guid? CategoryId { get; set; }

    public decimal Factor { get; set; }

    public bool IsReferenceUnit { get; set; }

    public bool Active { get; set; }

    public bool IsSystemBaseUnit { get; set; }

    public UOMCategory? Category { get; set; }
}
