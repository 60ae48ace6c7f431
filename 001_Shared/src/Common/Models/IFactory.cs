namespace Shared.Common.Models;

/// <summary>
/// Generic factory model...
/// </summary>
/// <typeparam name="TSelf">Base EF model</typeparam>
/// <typeparam name="TDerived">Inheritted EF model</typeparam>
public interface IFactory<TSelf, TDerived> where TDerived : IFactory<TSelf, TDerived>
{
    static abstract TDerived New(TSelf self);
}
