// Stand-in for gong-wpf-dragdrop's DropTargetHighlightAdorner (the library is not served by NuGet
// here): an adorner of the drop target that keeps the drop information for its rendering.
using System.Windows;
using System.Windows.Documents;

namespace GongSolutions.Wpf.DragDrop;

public class DropTargetHighlightAdorner : Adorner {
	public DropTargetHighlightAdorner(UIElement adornedElement, DropInfo dropInfo) : base(adornedElement) {
		DropInfo = dropInfo;
	}

	public DropInfo DropInfo { get; }
}
