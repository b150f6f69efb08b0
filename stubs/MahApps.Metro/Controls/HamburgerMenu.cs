// Stand-in for MahApps.Metro's HamburgerMenu (the library is not served by NuGet here): two lists of
// entries (the menu and, below it, the options) beside the content. The selection of one list
// clears the other's. The elements in the entries' Tags become logical children of the menu, so
// they inherit its DataContext before they are shown; the entries are taken when ItemsSource or
// OptionsItemsSource is set.
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls;

public class HamburgerMenu : Control {
	public static readonly DependencyProperty ItemsSourceProperty =
		DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(HamburgerMenu),
			new PropertyMetadata(null, (d, e) => ((HamburgerMenu)d).OnEntriesChanged((IEnumerable?)e.OldValue, (IEnumerable?)e.NewValue)));

	public static readonly DependencyProperty OptionsItemsSourceProperty =
		DependencyProperty.Register(nameof(OptionsItemsSource), typeof(IEnumerable), typeof(HamburgerMenu),
			new PropertyMetadata(null, (d, e) => ((HamburgerMenu)d).OnEntriesChanged((IEnumerable?)e.OldValue, (IEnumerable?)e.NewValue)));

	public static readonly DependencyProperty SelectedItemProperty =
		DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(HamburgerMenu),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((HamburgerMenu)d).OnSelectedItemChanged()));

	public static readonly DependencyProperty SelectedIndexProperty =
		DependencyProperty.Register(nameof(SelectedIndex), typeof(int), typeof(HamburgerMenu),
			new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((HamburgerMenu)d).OnSelectedIndexChanged()));

	public static readonly DependencyProperty SelectedOptionsItemProperty =
		DependencyProperty.Register(nameof(SelectedOptionsItem), typeof(object), typeof(HamburgerMenu),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((HamburgerMenu)d).OnSelectedOptionsItemChanged()));

	/// <summary>
	/// Registered on this class because the stub derives from Control; in MahApps.Metro the menu is
	/// a ContentControl and uses that class's Content property.
	/// </summary>
	public static readonly DependencyProperty ContentProperty =
		DependencyProperty.Register(nameof(Content), typeof(object), typeof(HamburgerMenu), new PropertyMetadata(null));

	public static readonly DependencyProperty ItemTemplateProperty =
		DependencyProperty.Register(nameof(ItemTemplate), typeof(DataTemplate), typeof(HamburgerMenu), new PropertyMetadata(null));

	public static readonly DependencyProperty OptionsItemTemplateProperty =
		DependencyProperty.Register(nameof(OptionsItemTemplate), typeof(DataTemplate), typeof(HamburgerMenu), new PropertyMetadata(null));

	private readonly List<object> _pages = [];

	static HamburgerMenu() {
		DefaultStyleKeyProperty.OverrideMetadata(typeof(HamburgerMenu), new FrameworkPropertyMetadata(typeof(HamburgerMenu)));
	}

	public IEnumerable? ItemsSource {
		get => (IEnumerable?)GetValue(ItemsSourceProperty);
		set => SetValue(ItemsSourceProperty, value);
	}

	public IEnumerable? OptionsItemsSource {
		get => (IEnumerable?)GetValue(OptionsItemsSourceProperty);
		set => SetValue(OptionsItemsSourceProperty, value);
	}

	public object? SelectedItem {
		get => GetValue(SelectedItemProperty);
		set => SetValue(SelectedItemProperty, value);
	}

	public int SelectedIndex {
		get => (int)GetValue(SelectedIndexProperty);
		set => SetValue(SelectedIndexProperty, value);
	}

	public object? SelectedOptionsItem {
		get => GetValue(SelectedOptionsItemProperty);
		set => SetValue(SelectedOptionsItemProperty, value);
	}

	public object? Content {
		get => GetValue(ContentProperty);
		set => SetValue(ContentProperty, value);
	}

	public DataTemplate? ItemTemplate {
		get => (DataTemplate?)GetValue(ItemTemplateProperty);
		set => SetValue(ItemTemplateProperty, value);
	}

	public DataTemplate? OptionsItemTemplate {
		get => (DataTemplate?)GetValue(OptionsItemTemplateProperty);
		set => SetValue(OptionsItemTemplateProperty, value);
	}

	protected override IEnumerator LogicalChildren => _pages.GetEnumerator();

	private void OnEntriesChanged(IEnumerable? oldEntries, IEnumerable? newEntries) {
		foreach (var entry in oldEntries?.OfType<HamburgerMenuIconItem>() ?? []) {
			if (entry.Tag is DependencyObject page && _pages.Remove(page))
				RemoveLogicalChild(page);
		}
		foreach (var entry in newEntries?.OfType<HamburgerMenuIconItem>() ?? []) {
			if (entry.Tag is DependencyObject page && LogicalTreeHelper.GetParent(page) is null) {
				_pages.Add(page);
				AddLogicalChild(page);
			}
		}
		OnSelectedIndexChanged();
	}

	private void OnSelectedIndexChanged() {
		var entries = ItemsSource?.Cast<object>().ToList() ?? [];
		var item = SelectedIndex >= 0 && SelectedIndex < entries.Count ? entries[SelectedIndex] : null;
		if (!Equals(item, SelectedItem))
			SelectedItem = item;
	}

	private void OnSelectedItemChanged() {
		var index = SelectedItem is null ? -1 : ItemsSource?.Cast<object>().ToList().IndexOf(SelectedItem) ?? -1;
		if (index != SelectedIndex)
			SelectedIndex = index;
		if (SelectedItem is not null)
			SelectedOptionsItem = null;
	}

	private void OnSelectedOptionsItemChanged() {
		if (SelectedOptionsItem is not null)
			SelectedItem = null;
	}
}
