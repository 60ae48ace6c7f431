// Stands in for the remote server's connection: hands out the in-memory hub in place of the remote one.
using Shared.Client.Interfaces;

namespace Stubs;

public class StubApiClient : IApiClient
{
    public StubApiClient(ApiHubStub hub)
    {
        Hub = hub;
    }

    public IApiHub Hub { get; }
}
