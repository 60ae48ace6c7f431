using System.Linq.Expressions;

namespace Shared.Data.Common;

/// <summary>
/// A key to order entities by, and the direction to order them in.
/// </summary>
public class OrderCriterion<TEntity>
{
    public Expression<Func<TEntity, object>> KeySelector { get; }
    public SortDirection Direction { get; }

    public OrderCriterion(Expression<Func<TEntity, object>> keySelector, SortDirection direction)
    {
        KeySelector = keySelector;
        Direction = direction;
    }
}
