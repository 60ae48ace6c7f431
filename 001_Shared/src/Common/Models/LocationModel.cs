/*
 * Wraps a Location entity and shows its child locations and terminals as observable collections of
 * models. The collections are built recursively, so each child LocationModel wraps its own
 * subtree. Once filled, each collection is watched, and every model added or removed is mirrored
 * into the matching entity list through GetLocation or GetTerminal. Edits made on the model
 * collections therefore reach the wrapped entity graph.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using System.Collections.ObjectModel;

namespace Shared.Common.Models;

public partial class LocationModel : ObservableValidator
{
    private readonly Location _location;
    private readonly ObservableCollection<LocationModel> _children = [];
    private readonly ObservableCollection<TerminalModel> _terminals = [];

    public LocationModel(Location location)
    {
        _location = location;
        Id = location.Id;

        Children.Clear();
        foreach (Location child in _location.Children ?? [])
        {
            Children.Add(new(child));
        }
        // Subscribing only after the loop keeps the initial Adds from being copied back into
        // _location.Children a second time.
        Children.CollectionChanged += Children_CollectionChanged;

        Terminals.Clear();
        foreach (Terminal terminal in _location.Terminals ?? [])
        {
            Terminals.Add(new(terminal));
        }
        Terminals.CollectionChanged += Terminals_CollectionChanged;
    }

    public Location GetLocation() => _location;

    /// <summary>
    /// New items are appended before old ones are removed, so a Replace leaves the new entity in
    /// the list and takes the old one out; a Reset from Clear carries neither list and leaves the
    /// entity list as it is.
    /// </summary>
    private void Children_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // An entity loaded without a children list gets an empty one on the first change.
        _location.Children ??= [];
        if (e.NewItems is not null)
        {
            foreach (LocationModel locationModel in e.NewItems)
            {
                _location.Children.Add(locationModel.GetLocation());
            }
        }

        if (e.OldItems is not null )
        {
            foreach (LocationModel locationModel in e.OldItems)
            {
                _location.Children.Remove(locationModel.GetLocation());
            }
        }
    }

    /// <summary>
    /// Mirrors Terminals into _location.Terminals in the same way as Children_CollectionChanged.
    /// </summary>
    private void Terminals_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        _location.Terminals ??= [];
        if (e.NewItems is not null)
        {
            foreach (TerminalModel terminalModel in e.NewItems)
            {
                _location.Terminals.Add(terminalModel.GetTerminal());
            }
        }

        if (e.OldItems is not null )
        {
            foreach (TerminalModel terminalModel in e.OldItems)
            {
                _location.Terminals.Remove(terminalModel.GetTerminal());
            }
        }
    }

    public Guid? Id { get; }
    public string? Name { get; set; }
    public string? Code { get; set; }
    public Guid? ParentId { get; }
    public Guid? TypeId { get; }
    public bool Active { get; set; }
    public bool CanReceiveEggs { get; set; }
    public bool CanStoreFinishedProducts { get; set; }
    public bool CanSupplyProductionComponents { get; set; }
    public string? EggProducerCode { get; set; }
    public string? PackingCentreCode { get; set; }
    public string? Address { get; set; }
    public string? City { get; set; }
    public string? PostalCode { get; set; }
    public Guid? CountryId { get; }
    public bool IsVirtual { get; set; }
    public string? Gln { get; set; }
    public Location? Parent { get; set; }
    public LocationType? Type { get; set; }
    public Country? Country { get; set; }
    public ObservableCollection<LocationModel> Children => _children;
    public ObservableCollection<TerminalModel> Terminals => _terminals;
    
}
