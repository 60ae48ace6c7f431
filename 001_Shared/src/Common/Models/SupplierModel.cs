using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Shared.Data.Entities;

namespace Shared.Common.Models;

/// <summary>
/// Observable model wrapper for Supplier entity.
/// Provides data binding, change notification, and validation separation.
/// </summary>
public partial class SupplierModel : BaseEntityModel<Supplier, SupplierModel>, IFactory<Supplier, SupplierModel>
{
    /// <summary>
    /// Backing list shown to bindings; the constructor fills it and the change handler mirrors
    /// every later edit into the entity's SupplierProductTypes.
    /// </summary>
    private readonly ObservableCollection<SupplierProductType> _supplierProductTypes =
        new ObservableCollection<SupplierProductType>();

    public SupplierModel(Supplier supplier) : base(supplier)
    {
        // Id is read once here, so a later change to the entity's Id is not reflected by this
        // model.
        Id = supplier.Id;
        SupplierLayingHouses = new ObservableCollection<SupplierLayingHouseModel>();
        
        // Create navigation properties to avoid null reference errors in bindings
        _entity.SupplierLayingHouses ??= new List<SupplierLayingHouse>();

        // Sync on collection properties
        SyncCollection(supplier.SupplierLayingHouses, SupplierLayingHouses);

         // Sync on Entity change and Entity's collection change => Supplier change
        SupplierProductTypes.Clear();
        // A null entity collection counts as empty and stays null until the first model change
        // creates it.
        foreach (var supplierProductType in _entity.SupplierProductTypes ?? new List<SupplierProductType>())
        {
            SupplierProductTypes.Add(supplierProductType);
        }
        // Subscribed only after the initial fill; subscribing earlier would push every existing
        // item into the entity's collection a second time.
        SupplierProductTypes.CollectionChanged += SupplierProductTypes_CollectionChanged;
        
    }

    public static SupplierModel New(Supplier e) => new(e);

    /// <summary>
    /// Keeps the entity's SupplierProductTypes matching the model's items. Membership is mirrored,
    /// not order.
    /// </summary>
    private void SupplierProductTypes_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // #cm# Sync on entity's collection of SupplierProductTypes changes
        if (_entity.SupplierProductTypes == null)
        {
            // Created here on first change, because the constructor leaves a null entity
            // collection as it is.
            _entity.SupplierProductTypes = new List<SupplierProductType>();
        }
        // Clear() raises Reset with no NewItems or OldItems, so the entity's list is rebuilt from
        // the model's current items.
        if (e.Action == NotifyCollectionChangedAction.Reset)
        {
            // #cm# A reset carries no items: the entity's collection takes the model's
            _entity.SupplierProductTypes.Clear();
            foreach (var item in SupplierProductTypes) _entity.SupplierProductTypes.Add(item);
        }
        // Adds run before removes, so a Replace or Move, which fills both lists, leaves each item
        // in the entity's collection once.
        if(e.NewItems != null)
            foreach (SupplierProductType item in e.NewItems)
            {
                // #cm# Sync new item to entity's collection
                _entity.SupplierProductTypes.Add(item);
            }
        if(e.OldItems != null)
            foreach (SupplierProductType item in e.OldItems)
            {
                // #cm# Remove old item from entity's collection
                _entity.SupplierProductTypes.Remove(item);
            }
    }

    // Forward entity properties as model properties, Make PK readOnly properties immutable by removing the setter.
    public Guid? Id { get; }
    
    public string Code { get => _entity.Code; set => SetProperty(_entity.Code, value,_entity, (p,v)=>p.Code=v); }

    // VAT number used for invoicing and tax identification
    public string? VatNumber
    {
        get => _entity.VatNumber; 
        set => SetProperty(_entity.VatNumber, value,_entity, (p,v)=>p.VatNumber=v);
    }

    public string Name { get => _entity.Name; set => SetProperty(_entity.Name, value,_entity, (p,v)=>p.Name=v); }

    // Optional address field
    public string? Address
    {
        get => _entity.Address; 
        set => SetProperty(_entity.Address, value,_entity, (p,v)=>p.Address=v);
    }

    // OPTIONAL: Additional address line field
    public string? Address2
    {
        get => _entity.Address2; 
        set => SetProperty(_entity.Address2, value,_entity, (p,v)=>p.Address2=v);
    }

    // OPTIONAL: City name
    public string? City
    {
        get => _entity.City; 
        set => SetProperty(_entity.City, value,_entity, (p,v)=>p.City=v);
    }

    // OPTIONAL: Postal/zip code
    public string? PostalCode
    {
        get => _entity.PostalCode; 
        set => SetProperty(_entity.PostalCode, value,_entity, (p,v)=>p.PostalCode=v);
    }

    // OPTIONAL: Country reference (null allowed)
    public Guid? CountryId { get => _entity.CountryId; }

    // OPTIONAL: Phone contact
    public string? Phone
    {
        get => _entity.Phone; 
        set => SetProperty(_entity.Phone, value,_entity, (p,v)=>p.Phone=v);
    }

    // OPTIONAL: Mobile/cell phone contact
    public string? Mobile
    {
        get => _entity.Mobile; 
        set => SetProperty(_entity.Mobile, value,_entity, (p,v)=>p.Mobile=v);
    }

    // OPTIONAL: Email contact
    public string? Email
    {
        get => _entity.Email; 
        set => SetProperty(_entity.Email, value,_entity, (p,v)=>p.Email=v);
    }

    // CAE information
    public string? CAE
    {
        get => _entity.CAE; 
        set => SetProperty(_entity.CAE, value,_entity, (p,v)=>p.CAE=v);
    }

    // Active flag for soft-delete pattern
    public bool Active
    {
        get => _entity.Active; 
        set => SetProperty(_entity.Active, value,_entity, (p,v)=>p.Active=v);
    }

    
    // OPTIONAL: Country reference (null allowed)
    public Country? Country
    {
        get => _entity.Country; 
        set => SetProperty(_entity.Country, value,_entity, (p,v)=>p.Country=v);
    }
    
    /// <summary>
    /// Always the same instance, so handlers stay attached; edit it in place rather than replacing
    /// it.
    /// </summary>
    public ObservableCollection<SupplierProductType> SupplierProductTypes { get { return _supplierProductTypes; } }

    public ObservableCollection<SupplierLayingHouseModel> SupplierLayingHouses { get; }
}
