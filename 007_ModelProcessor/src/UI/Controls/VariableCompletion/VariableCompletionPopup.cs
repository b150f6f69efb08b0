/*
 * A templated WPF control that shows completion items grouped by category and reports the one the
 * user accepts. Setting Items rebuilds a ListCollectionView grouped on Category and publishes it
 * through the read-only GroupedItems property for the template to bind to. Selection lives in the
 * template's PART_SuggestionList. SelectNext and SelectPrevious move it within bounds.
 * AcceptSelectedItem or a double-click raises ItemAccepted with the selected item. SetItems also
 * resets the selection to the first item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using ListBox = System.Windows.Controls.ListBox;

namespace ModelProcessor.UI.Controls.VariableCompletion;

[TemplatePart(Name = "PART_SuggestionList", Type = typeof(ListBox))]
public sealed class VariableCompletionPopup : System.Windows.Controls.Control
{
    /// <summary>
    /// Null until a template supplies the part; navigation, selection and SelectedItem do nothing
    /// or return null until then.
    /// </summary>
    private ListBox? _suggestionList;

    /// <summary>
    /// The callback does not run for the default empty array, so GroupedItems stays null until
    /// Items is first set.
    /// </summary>
    public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register(
        nameof(Items),
        typeof(IReadOnlyList<VariableCompletionItem>),
        typeof(VariableCompletionPopup),
        new PropertyMetadata(Array.Empty<VariableCompletionItem>(), OnItemsChanged));

    /// <summary>
    /// Registered read-only so only this control, through the key, can set GroupedItems.
    /// </summary>
    private static readonly DependencyPropertyKey GroupedItemsPropertyKey = DependencyProperty.RegisterReadOnly(
        nameof(GroupedItems),
        typeof(ICollectionView),
        typeof(VariableCompletionPopup),
        new PropertyMetadata());

    public static readonly DependencyProperty GroupedItemsProperty = GroupedItemsPropertyKey.DependencyProperty;

    static VariableCompletionPopup()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(VariableCompletionPopup), new FrameworkPropertyMetadata(typeof(VariableCompletionPopup)));
    }

    public event Action<VariableCompletionItem>? ItemAccepted;

    public IReadOnlyList<VariableCompletionItem> Items
    {
        get => (IReadOnlyList<VariableCompletionItem>)GetValue(ItemsProperty);
        set => SetValue(ItemsProperty, value);
    }

    public ICollectionView GroupedItems => (ICollectionView)GetValue(GroupedItemsProperty);

    public override void OnApplyTemplate()
    {
        if (_suggestionList is not null)
        {
            // Unhooks the previous part before replacing it so a stale list cannot raise
            // ItemAccepted.
            _suggestionList.MouseDoubleClick -= SuggestionList_OnMouseDoubleClick;
        }

        base.OnApplyTemplate();
        _suggestionList = GetTemplateChild("PART_SuggestionList") as ListBox;

        if (_suggestionList is not null)
        {
            _suggestionList.MouseDoubleClick += SuggestionList_OnMouseDoubleClick;
            SelectFirstItem();
        }
    }

    public VariableCompletionItem? SelectedItem => _suggestionList?.SelectedItem as VariableCompletionItem;

    public void SetItems(IReadOnlyList<VariableCompletionItem> items)
    {
        Items = items;
        // Resets the selection to the top each time a new list is supplied.
        SelectFirstItem();
    }

    private static void OnItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var popup = (VariableCompletionPopup)d;
        var items = (IReadOnlyList<VariableCompletionItem>)e.NewValue;
        // ToList copies the items, so later changes to the source list are not shown until Items
        // is set again.
        var view = new ListCollectionView(items.ToList());
        view.GroupDescriptions.Add(new PropertyGroupDescription(nameof(VariableCompletionItem.Category)));
        popup.SetValue(GroupedItemsPropertyKey, view);
    }

    public void SelectNext()
    {
        if (_suggestionList is null || _suggestionList.Items.Count == 0)
        {
            return;
        }

        // Clamped at the last item: with 3 items, index 2 stays 2. With no selection (-1), the
        // first item (index 0) is selected.
        _suggestionList.SelectedIndex = Math.Min(_suggestionList.SelectedIndex + 1, _suggestionList.Items.Count - 1);
        _suggestionList.ScrollIntoView(_suggestionList.SelectedItem);
    }

    public void SelectPrevious()
    {
        if (_suggestionList is null || _suggestionList.Items.Count == 0)
        {
            return;
        }

        // Clamped at 0; from no selection (-1), Max(-2, 0) also selects the first item.
        _suggestionList.SelectedIndex = Math.Max(_suggestionList.SelectedIndex - 1, 0);
        _suggestionList.ScrollIntoView(_suggestionList.SelectedItem);
    }

    public void AcceptSelectedItem()
    {
        if (SelectedItem is { } item)
        {
            ItemAccepted?.Invoke(item);
        }
    }

    private void SuggestionList_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        AcceptSelectedItem();
        // Marked handled so the double-click goes no further up the element tree.
        e.Handled = true;
    }

    private void SelectFirstItem()
    {
        if (_suggestionList is not null)
        {
            // Uses Items.Count to choose index 0, or -1 for no selection when the list is empty.
            _suggestionList.SelectedIndex = Items.Count > 0 ? 0 : -1;
        }
    }
}
