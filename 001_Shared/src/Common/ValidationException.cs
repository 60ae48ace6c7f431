namespace Shared.Common;

/// <summary>
/// Thrown when a domain validation fails.
/// </summary>
public class ValidationException : Exception
{
    public ValidationException(string message) : base(message)
    {
    }
}
