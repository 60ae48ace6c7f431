/*
 * Two infeed type codes: Both is 0, Ready is 1.
 */
namespace Shared.Data.Enums;

public enum InfeedTypeCode
{
    Both,
    Ready
}
