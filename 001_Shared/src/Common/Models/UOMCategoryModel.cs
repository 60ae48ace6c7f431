/*
 * Bindable unit-of-measure category with a get-only Id and a settable Name.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class UOMCategoryModel : ObservableValidator
{
    private readonly UOMCategory _uomCategory;

    public Guid? Id { get; }

    public string? Name { get; set; }
}
