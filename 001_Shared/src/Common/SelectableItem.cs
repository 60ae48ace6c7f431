/*
 * Wraps an item with a selection flag that raises change notifications when toggled.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Shared.Common;

public partial class SelectableItem<T>(T item, bool isSelected = false) : ObservableObject
{
    [ObservableProperty]
    private bool isSelected = isSelected;

    public T Item { get; } = item;
}
