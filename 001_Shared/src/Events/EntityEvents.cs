namespace Shared.Events;

/// <summary>Raised after an entity was created.</summary>
public record EntityCreatedEvent<TEntity>(TEntity Entity);

/// <summary>Raised after an entity was updated.</summary>
public record EntityUpdatedEvent<TEntity>(TEntity Entity);

/// <summary>Raised after an entity was deleted.</summary>
public record EntityDeletedEvent<TEntity>(TEntity Entity);
