using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

/// <summary>
/// Observable model wrapper for Series entity.
/// Provides data binding, change notification, and validation separation.
/// </summary>
public class SeriesModel : ObservableValidator
{
    private readonly Series _series;
    public Guid? Id { get; }

    public string? Code { get; set; }

    public string? Name { get; set; }

    public bool Active { get; set; }
}
