namespace Shared.Common;

/// <summary>
/// Represents a selectable option with an item and display text - comparable to an HTML select option
/// </summary>
/// <typeparam name="T">The type of the item</typeparam>
public class Option<T>
{
    /// <summary>
    /// Gets the item for this option
    /// </summary>
    public T Item { get; }

    /// <summary>
    /// Gets the display text for this option
    /// </summary>
    public string Display { get; }

    /// <summary>
    /// Initializes a new instance of the Option class
    /// </summary>
    /// <param name="item">The item</param>
    /// <param name="display">The display text</param>
    public Option(T item, string display)
    {
        Item = item;
        Display = display;
    }
}
