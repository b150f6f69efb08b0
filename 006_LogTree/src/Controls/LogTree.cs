/*
 * A WPF tree view for a Log that keeps its SelectedNode dependency property in step with the
 * view's own selection. When the user picks an item, OnSelectedItemChanged copies it into
 * SelectedNode. The property's change callback then clears IsSelected on the previous Node and
 * sets it on the new one. Because of this, bound node objects and the view agree on which item is
 * selected, whichever side made the change.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace LogTree.Controls
{
	public class LogTree : TreeView
	{
		static LogTree() {
			// Makes a theme style keyed by LogTree apply in place of the inherited TreeView style.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(LogTree), new FrameworkPropertyMetadata(typeof(LogTree)));
		}

		public static readonly DependencyProperty ExtraItemsProperty = DependencyProperty.Register(
			nameof(ExtraItems), typeof(IEnumerable), typeof(LogTree)
		);

		public IEnumerable ExtraItems {
			get { return (IEnumerable)GetValue(ExtraItemsProperty); }
			set { SetValue(ExtraItemsProperty, value); }
		}
		public static readonly DependencyProperty LogProperty = DependencyProperty.Register(
			nameof(Log), typeof(Log), typeof(LogTree)
		);

		public Log Log {
			get { return (Log)GetValue(LogProperty); }
			set { SetValue(LogProperty, value); }
		}

		/// <summary>
		/// Runs for changes made from code or bindings as well as from the view, so the node flags
		/// match either way.
		/// </summary>
		private static void SelectedNodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if(e.OldValue == e.NewValue) {
				return;
			}
			// Unselect old
			if(e.OldValue is Node oldNode) {
				oldNode.IsSelected = false;
			}

			// Select new
			if(e.NewValue is Node newNode) {
				newNode.IsSelected = true;
			}
		}

		public static readonly DependencyProperty SelectedNodeProperty = DependencyProperty.Register(
			nameof(SelectedNode), typeof(Node), typeof(LogTree), new PropertyMetadata(null, SelectedNodeChanged)
		);

		public Node SelectedNode {
			get { return (Node)GetValue(SelectedNodeProperty); }
			set { SetValue(SelectedNodeProperty, value); }
		}

		protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e) {
			base.OnSelectedItemChanged(e);
			// An item that is not a Node sets SelectedNode to null, which deselects the previously
			// selected node.
			if(e.NewValue != e.OldValue) {
				SelectedNode = e.NewValue as Node;
			}
		}
	}
}
