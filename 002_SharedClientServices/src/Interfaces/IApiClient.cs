namespace Shared.Client.Interfaces;

/// <summary>
/// Connection to the remote server: its hub is what the client services call.
/// </summary>
public interface IApiClient
{
    IApiHub Hub { get; }
}
