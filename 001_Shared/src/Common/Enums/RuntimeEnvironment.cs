namespace Shared.Common.Enums;

/// <summary>
/// The physical application
/// </summary>
public enum ApplicationType
{
    Backoffice,         // Owned by the Owner 
    BarnEntry,          // Owned by the farm
    PrintServer,        // Residing on a workstation from the Backoffice Kiosk
    Server              // The remote server
}

/// <summary>
/// Determines development vs production behavior
/// </summary>
public enum RuntimeEnvironment
{
    Development,
    Production
}
