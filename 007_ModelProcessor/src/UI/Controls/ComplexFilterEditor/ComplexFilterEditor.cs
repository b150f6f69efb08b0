using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GTTreeView.Commands;
using GTTreeView.ViewModel;
using ModelProcessor.Filters;
using ModelProcessor.ViewModels;

namespace ModelProcessor.UI.Controls.ComplexFilterEditor;

/// <summary>
/// Scroll viewer that exposes a FiltersPageVM for its template to bind to. It and the feature
/// filter editor handle AddNodeCommand for the add buttons of the filter tree they show.
/// </summary>
public class ComplexFilterEditor : ScrollViewer
{
	public static readonly DependencyProperty FiltersPageProperty;

	static ComplexFilterEditor()
	{
		FiltersPageProperty = DependencyProperty.Register("FiltersPage", typeof(FiltersPageVM), typeof(ComplexFilterEditor), new PropertyMetadata(null));

		// Makes the control look up a default style keyed by its own type instead of the
		// ScrollViewer style.
		DefaultStyleKeyProperty.OverrideMetadata(typeof(ComplexFilterEditor), new FrameworkPropertyMetadata(typeof(ComplexFilterEditor)));
		CommandManager.RegisterClassCommandBinding(typeof(ComplexFilterEditor), AddNodeCommandBinding());
	}

	/// <summary>
	/// The binding of AddNodeCommand: the new filter is inserted where the add button stands, in
	/// the data model at the button's data model index.
	/// </summary>
	internal static CommandBinding AddNodeCommandBinding() => new(AddNodeCommand.Command,
		(sender, e) =>
		{
			if (FindInsertion(sender, e.Parameter) is (var parent, var child, var button))
			{
				var newNode = parent.OnAddDmChildToVm(child, parent.ChildIndexOf(button));
				parent.Children.Insert(parent.Children.IndexOf(button), newNode);
			}
		},
		(sender, e) => e.CanExecute = FindInsertion(sender, e.Parameter) is not null);

	/// <summary>
	/// The complex filter of the editor's tree holding the add button the command targets, and what
	/// is added: a palette prototype or a filter data model, or the data model of a new filter view
	/// model (one not in a tree yet). Null when the button isn't in this editor's tree, so the
	/// command goes on to an outer editor.
	/// </summary>
	private static (AbsComplexFilterVM Parent, object Child, AbsGTTreeVM Button)? FindInsertion(object sender, object parameter)
	{
		if (parameter is not AddNodeCommandArgs { Target.IsPlaceholderNode: true } args)
		{
			return null;
		}

		var child = args.NewItem is AbsFilterNodeVM { Parent: null } newFilter ? newFilter.DataModel : args.NewItem;
		if (child is not (FilterPrototype or AbsFilterNodeDM))
		{
			return null;
		}

		var parent = FindParent((sender as ScrollViewer)?.Content as AbsFilterNodeVM, args.Target);
		return parent is null ? null : (parent, child, args.Target);
	}

	private static AbsComplexFilterVM? FindParent(AbsFilterNodeVM? node, AbsGTTreeVM child)
	{
		if (node is not AbsComplexFilterVM complexFilter)
		{
			return null;
		}

		return complexFilter.Children.Contains(child)
			? complexFilter
			: complexFilter.Children.OfType<AbsFilterNodeVM>().Select(c => FindParent(c, child)).FirstOrDefault(p => p is not null);
	}

	public FiltersPageVM FiltersPage
	{
		get { return (FiltersPageVM)GetValue(FiltersPageProperty); }
		set { SetValue(FiltersPageProperty, value); }
	}
}
