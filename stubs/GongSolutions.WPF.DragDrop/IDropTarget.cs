// Stand-in for gong-wpf-dragdrop's IDropTarget (the library is not served by NuGet here): a view
// model that takes drops.
namespace GongSolutions.Wpf.DragDrop;

public interface IDropTarget {
	void DragOver(IDropInfo dropInfo);

	void Drop(IDropInfo dropInfo);
}
