/*
 * Wraps a Vehicle entity as a bindable model. Each property reads straight from the entity, and
 * its setter uses the toolkit's SetProperty overload that takes the old value, the new value, the
 * entity and a callback. That overload stores the value on the entity and raises PropertyChanged
 * only when the value differs. Id is copied once in the constructor and cannot change.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

/// <summary>
/// Observable model wrapper for Vehicle entity.
/// Holds 8 expedition-relevant properties matching the Vehicle entity schema.
/// </summary>
public class VehicleModel : ObservableValidator
{
    /// <summary>
    /// Holds the caller's Vehicle instance, so every edit made through this model changes that same
    /// object.
    /// </summary>
    private readonly Vehicle _vehicle;

    public VehicleModel(Vehicle vehicle)
    {
        _vehicle = vehicle;
        Id = vehicle.Id;
    }

    public Guid? Id { get; }

    public string? LicensePlate
    {
        get => _vehicle.LicensePlate; 
        // If the value equals the current one, the callback does not run and no notification is
        // raised.
        set => SetProperty(_vehicle.LicensePlate, value,_vehicle, (p,v)=>p.LicensePlate=v);
    }

    public string? Model
    {
        get => _vehicle.Model; 
        set => SetProperty(_vehicle.Model, value,_vehicle, (p,v)=>p.Model=v);
    }

    public DateTime? RegistrationDate
    {
        get => _vehicle.RegistrationDate; 
        set => SetProperty(_vehicle.RegistrationDate, value,_vehicle, (p,v)=>p.RegistrationDate=v);
    }

    public DateTime? ModelYear
    {
        get => _vehicle.ModelYear; 
        set => SetProperty(_vehicle.ModelYear, value,_vehicle, (p,v)=>p.ModelYear=v);
    }

    public string? Color
    {
        get => _vehicle.Color; 
        set => SetProperty(_vehicle.Color, value,_vehicle, (p,v)=>p.Color=v);
    }

    /// <summary>
    /// No range check is made here, so any int, including a negative one, is stored on the entity.
    /// </summary>
    public int NumberOfSeats
    {
        get => _vehicle.NumberOfSeats; 
        set => SetProperty(_vehicle.NumberOfSeats, value,_vehicle, (p,v)=>p.NumberOfSeats=v);
    }

    public int NumberOfDoors
    {
        get => _vehicle.NumberOfDoors; 
        set => SetProperty(_vehicle.NumberOfDoors, value,_vehicle, (p,v)=>p.NumberOfDoors=v);
    }

    public bool Active
    {
        get => _vehicle.Active; 
        set => SetProperty(_vehicle.Active, value,_vehicle, (p,v)=>p.Active=v);
    }
}
