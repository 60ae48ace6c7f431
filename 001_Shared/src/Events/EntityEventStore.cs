/*
 * Keeps handlers per exact event type under a lock and calls them synchronously on Raise.
 */
using Shared.Events.Interfaces;

namespace Shared.Events;

/// <summary>
/// In-process event store: every raised event reaches the handlers subscribed to its type.
/// </summary>
public class EntityEventStore : IEntityEventStore
{
    private readonly Dictionary<Type, List<Delegate>> _handlers = new();

    public void Subscribe<TEvent>(Action<TEvent> handler)
    {
        lock (_handlers)
        {
            if (!_handlers.TryGetValue(typeof(TEvent), out var handlers))
            {
                _handlers[typeof(TEvent)] = handlers = new List<Delegate>();
            }

            handlers.Add(handler);
        }
    }

    public Task Raise<TEvent>(TEvent e)
    {
        List<Delegate> handlers;
        lock (_handlers)
        {
            // Copying under the lock means a handler subscribing during Raise cannot change the
            // list being enumerated.
            handlers = _handlers.TryGetValue(typeof(TEvent), out var list) ? list.ToList() : [];
        }

        // Handlers run in subscription order; a throwing handler stops the rest and the exception
        // escapes Raise.
        foreach (Action<TEvent> handler in handlers)
        {
            handler(e);
        }

        return Task.CompletedTask;
    }
}
