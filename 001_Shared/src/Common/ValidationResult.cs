namespace Shared.Common;

/// <summary>
/// Represents the result of a domain validation operation.
/// </summary>
public record ValidationResult(bool IsValid, string? Reason = null)
{
    /// <summary>Returns a successful validation result with no failure reason.</summary>
    public static ValidationResult Success() => new(true, null);

    /// <summary>Returns a failed validation result with the specified failure reason.</summary>
    public static ValidationResult Fail(string reason) => new(false, reason);

    /// <summary>
    /// Ensures this result is valid, throwing <see cref="ValidationException"/> if not.
    /// </summary>
    public ValidationResult EnsureValid()
    {
        if (!IsValid)
        {
            throw new ValidationException(Reason ?? "Validation failed.");
        }

        return this;
    }
}
