/*
 * Kinds of document line, numbered 0 to 3 in declaration order.
 */
namespace Shared.Data.Enums;

public enum DocumentLineType
{
    Component,
    FinishedProduct,
    Rain,
    Information
}
