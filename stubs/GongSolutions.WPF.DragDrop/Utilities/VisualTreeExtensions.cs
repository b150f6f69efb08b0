// Stand-in for gong-wpf-dragdrop's visual tree helpers (the library is not served by NuGet here):
// the bounds of an element's visible descendants.
using System.Windows;
using System.Windows.Media;

namespace GongSolutions.Wpf.DragDrop.Utilities;

public static class VisualTreeExtensions {
	/// <summary>The union of the visible descendants' bounds in the element's own space; the element's own size when none shows.</summary>
	public static Rect GetVisibleDescendantBounds(this UIElement element) {
		Rect bounds = Rect.Empty;
		AddVisibleBounds(element, element, ref bounds);
		return bounds.IsEmpty ? new Rect(element.RenderSize) : bounds;
	}

	private static void AddVisibleBounds(UIElement root, DependencyObject parent, ref Rect bounds) {
		for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++) {
			if (VisualTreeHelper.GetChild(parent, i) is not UIElement { IsVisible: true } child)
				continue;
			if (child.RenderSize.Width > 0 && child.RenderSize.Height > 0)
				bounds.Union(child.TransformToAncestor(root).TransformBounds(new Rect(child.RenderSize)));
			AddVisibleBounds(root, child, ref bounds);
		}
	}
}
