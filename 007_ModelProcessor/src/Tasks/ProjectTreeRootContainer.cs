using CommunityToolkit.Mvvm.Input;
using GongSolutions.Wpf.DragDrop;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks;

/// <summary> Drag-n-Drop target for project tree. </summary>
public class ProjectTreeRootContainer : IDropTarget {
	private readonly ObservableCollection<TreeViewItemVM> _rootElements;

	/// <summary> Drag-n-Drop target for project tree. </summary>
	/// <param name="root"/>
	/// <exception cref="ArgumentNullException"/>
	internal ProjectTreeRootContainer(TreeViewItemVM root) {
		// The collection always starts with exactly this one root; a null root is rejected here,
		// not on first use.
		_rootElements = [root ?? throw new ArgumentNullException(nameof(root))];
		ExpandAllCommand = new(ExpandAll, CanExpandAll);
		CollapseAllCommand = new(CollapseAll, CanCollapseAll);
	}

	/// <summary> Структура, которая должна содержать только корневой элемент проекта. </summary>
	public ObservableCollection<TreeViewItemVM> RootElements => _rootElements;

	#region Collapse and Expand all

	/// <summary> Развернуть все узлы в дереве начиная с указанного. </summary>
	public RelayCommand<TreeViewItemVM> ExpandAllCommand { get; }

	/// <summary> Свернуть все узлы в дереве начиная с указанного. </summary>
	public RelayCommand<TreeViewItemVM> CollapseAllCommand { get; }

	/// <summary>
	/// A null node means the whole tree: every node below each root is collapsed, but the roots
	/// themselves stay expanded.
	/// </summary>
	private void CollapseAll(TreeViewItemVM? absMPZNodeVM) {
		if (!CanCollapseAll(absMPZNodeVM)) return;

		var setAll = (bool v, TreeViewItemVM n) => n.IsExpanded = v;

		if (absMPZNodeVM is null) {
			foreach (var root in RootElements) {
				foreach (var child in root.Children) {
					// FoldlDfs is used only for its side effect on IsExpanded; its result is
					// discarded.
					_ = child.FoldlDfs(false, setAll);
				}
			}
		}
		else {
			foreach (var child in absMPZNodeVM.Children) {
				_ = child.FoldlDfs(false, setAll);
			}
			// The chosen node is collapsed last, after its descendants, so reopening it shows
			// every child folded.
			absMPZNodeVM.IsExpanded = false;
		}
	}

	private bool CanCollapseAll(TreeViewItemVM? absMPZNodeVM) {
		// For the whole tree, collapsing is allowed whenever expanding is, that is, whenever a
		// root exists.
		if (absMPZNodeVM is null) return CanExpandAll(null);
		return false || absMPZNodeVM?.Children is { Count: > 0 };
	}

	private bool CanExpandAll(TreeViewItemVM? absMPZNodeVM) {
		// With no node given, the command works on all roots and is enabled only if at least one
		// root exists; a leaf node disables it.
		if (absMPZNodeVM is null) return false || RootElements is { Count: > 0 };
		return false || absMPZNodeVM?.Children is { Count: > 0 };
	}

	private void ExpandAll(TreeViewItemVM? absMPZNodeVM) {
		if (!CanExpandAll(absMPZNodeVM)) return;
		var setAll = (bool v, TreeViewItemVM n) => n.IsExpanded = v;
		if (absMPZNodeVM is null) {
			foreach (var e in RootElements)
				_ = e.FoldlDfs(true, setAll);
		}
		else {
			// Unlike CollapseAll, the starting node itself is included and expanded too.
			_ = absMPZNodeVM.FoldlDfs(true, setAll);
		}
	}
	#endregion Collapse and Expand all

	#region IDropTarget Members

	/// <inheritdoc/>
	public void DragOver(IDropInfo dropInfo) {
		// Drops over anything other than a tree item are ignored during drag-over, while Drop
		// casts unconditionally.
		if (dropInfo.TargetItem is TreeViewItemVM tvivm)
			tvivm.DragOver(dropInfo);
	}

	/// <inheritdoc/>
	public void Drop(IDropInfo dropInfo) {
		((TreeViewItemVM)dropInfo.TargetItem).Drop(dropInfo);
	}
	#endregion IDropTarget Members
}
