using Shared.Data.Common;
using System;
using System.Linq.Expressions;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Shared.Common;

/// <summary>
/// A serializable version of OrderCriterion that stores the property name instead of expression
/// </summary>
public partial class SerializableOrderCriterion
{
    /// <summary>
    /// Name of the property being ordered by, a dotted path for a nested one (e.g. "Country.Code")
    /// </summary>
    public string PropertyName { get; set; }

    /// <summary>
    /// Direction of the order (ascending/descending)
    /// </summary>
    public SortDirection Direction { get; set; }

    public SerializableOrderCriterion(string propertyName, SortDirection direction)
    {
        PropertyName = propertyName;
        Direction = direction;
    }

    /// <summary>
    /// Converts an OrderCriterion to a serializable format
    /// </summary>
    /// <typeparam name="TEntity">Type of entity being ordered</typeparam>
    /// <param name="orderCriteria">The order criterion to convert</param>
    /// <returns>A serializable order criterion</returns>
    /// <exception cref="ArgumentException">Thrown when expression form is invalid</exception>
    public static SerializableOrderCriterion FromOrderCriterion<TEntity>(Data.Common.OrderCriterion<TEntity> orderCriteria)
    {
        // Any unary wrapper around a member is accepted here, not only Convert.
        var expression = orderCriteria.KeySelector;
        var direction = orderCriteria.Direction;

        // Handle conversion expressions (value types get boxed)
        if (expression.Body is UnaryExpression unaryExpr && unaryExpr.Operand is MemberExpression memberExpr)
        {
            // A value-type key arrives wrapped in a boxing Convert, e.g. s => (object)s.Quantity;
            // only the member path inside it is kept.
            return new SerializableOrderCriterion(MemberPath(memberExpr), direction);
        }

        // Handle direct member access
        if (expression.Body is MemberExpression directMemberExpr)
        {
            // Reference-type keys need no conversion, e.g. s => s.Country.Code gives
            // "Country.Code".
            return new SerializableOrderCriterion(MemberPath(directMemberExpr), direction);
        }

        // Method calls, constants or computed keys have no member path and cannot be stored.
        throw new ArgumentException("Invalid expression form");
    }

    // The member chain from the parameter, e.g. "Country.Code" for s => s.Country.Code
    private static string MemberPath(MemberExpression memberExpr) =>
        memberExpr.Expression is MemberExpression parent ? $"{MemberPath(parent)}.{memberExpr.Member.Name}" : memberExpr.Member.Name;

    /// <summary>
    /// Converts back to OrderCriterion by reconstructing the expression
    /// </summary>
    /// <typeparam name="TEntity">Type of entity being ordered</typeparam>
    /// <param name="serializableCriterion">The serializable criterion to convert</param>
    /// <returns>An order criterion with reconstructed expression</returns>
    public static Data.Common.OrderCriterion<TEntity> ToOrderCriterion<TEntity>(SerializableOrderCriterion serializableCriterion)
    {
        var parameter = Expression.Parameter(typeof(TEntity), "entity");
        // Folds each dotted segment onto the parameter, so "Country.Code" rebuilds
        // entity.Country.Code; an unknown name makes PropertyOrField throw ArgumentException.
        Expression body = serializableCriterion.PropertyName.Split('.').Aggregate((Expression)parameter, Expression.PropertyOrField);

        // Always convert to object since our expressions are Expression<Func<TEntity, object>>
        if (body.Type.IsValueType)
        {
            // Expression.Lambda rejects a value-type body for an object-returning delegate, so it
            // is boxed to match what FromOrderCriterion unwraps.
            body = Expression.Convert(body, typeof(object));
        }

        var lambda = Expression.Lambda<Func<TEntity, object>>(body, parameter);

        return new Data.Common.OrderCriterion<TEntity>(lambda, serializableCriterion.Direction);
    }
}
