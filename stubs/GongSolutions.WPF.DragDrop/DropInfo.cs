// Stand-in for gong-wpf-dragdrop's DropInfo (the library is not served by NuGet here): the drop
// information, with the visual item under the pointer.
using System.Windows;

namespace GongSolutions.Wpf.DragDrop;

public class DropInfo : IDropInfo {
	public object Data { get; init; } = null!;

	public object TargetItem { get; init; } = null!;

	public UIElement VisualTarget { get; init; } = null!;

	public UIElement? VisualTargetItem { get; init; }

	public string DestinationText { get; set; } = "";

	public Type DropTargetAdorner { get; set; } = null!;

	public DragDropEffects Effects { get; set; }
}
