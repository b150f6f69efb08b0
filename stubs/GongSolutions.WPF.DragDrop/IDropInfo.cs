// Stand-in for gong-wpf-dragdrop's IDropInfo (the library is not served by NuGet here): what is
// dragged, where it is dropped, and the answer a drop target gives.
using System.Windows;

namespace GongSolutions.Wpf.DragDrop;

public interface IDropInfo {
	object Data { get; }

	object TargetItem { get; }

	UIElement VisualTarget { get; }

	string DestinationText { get; set; }

	Type DropTargetAdorner { get; set; }

	DragDropEffects Effects { get; set; }
}
