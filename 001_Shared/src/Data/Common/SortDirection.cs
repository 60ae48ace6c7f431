/*
 * Direction in which an OrderCriterion sorts its key: ascending or descending.
 */
namespace Shared.Data.Common;

public enum SortDirection
{
    Ascending,
    Descending
}
