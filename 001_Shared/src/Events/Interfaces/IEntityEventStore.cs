namespace Shared.Events.Interfaces;

/// <summary>
/// Hands raised entity events on to the handlers subscribed to them.
/// </summary>
public interface IEntityEventStore
{
    Task Raise<TEvent>(TEvent e);
}
