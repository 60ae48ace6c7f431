/*
 * Bindable user account with username, display name, optional email and password, a PIN code and
 * an Active flag; Username and Name start as null! until they are assigned.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class UserModel : ObservableValidator
{
    private readonly User _user;

    public Guid? Id { get; }

    public string Username { get; set; } = null!;

    public string Name { get; set; } = null!;

    public string? Email { get; set; }

    public string? Password { get; set; }

    public string PinCode { get; set; }

    public bool Active { get; set; }
}
