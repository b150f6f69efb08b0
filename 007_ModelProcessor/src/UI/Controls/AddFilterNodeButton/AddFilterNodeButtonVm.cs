/*
 * View model for the placeholder node that ends a filter tree and accepts drag-and-drop to add new
 * nodes. DragOver sorts the dragged data into three kinds: an existing filter node, an MPZFilterVM
 * module or a palette object. It asks AddNodeCommand.CanExecute with this node as the target and,
 * on success, sets the highlight adorner, the drag effect and a translated hint. Drop builds the
 * matching AddNodeCommandArgs and runs AddNodeCommand. The nested adorner draws a rounded
 * rectangle around the target item, using a brush, pen and radius taken from application
 * resources.
 */
using GongSolutions.Wpf.DragDrop;
using GongSolutions.Wpf.DragDrop.Utilities;
using GTTreeView;
using GTTreeView.Commands;
using GTTreeView.ViewModel;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.Palette;
using ModelProcessor.Filters;
using ModelProcessor.Filters.LinkedFilter;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.Translator;
using System.Windows;
using System.Windows.Media;

namespace ModelProcessor.UI.Controls.AddFilterNodeButton
{
    class AddFilterNodeButtonVm : ModelBase, AbsGTTreeVM, IDropTarget, ILineSetter
    {
        public bool IsPlaceholderNode => true;

        /// <summary>
        /// Shared probe used only in DragOver to ask whether a linked filter could be added; the
        /// real linked filter, carrying the module's relative path, is built in Drop.
        /// </summary>
        private static readonly LinkedFilterVM emptyLinkedFilter = new LinkedFilterVM(new LinkedFilterDM());

        public void DragOver(IDropInfo dropInfo)
        {
            if (dropInfo.Data is AbsFilterNodeVM filterNodeVm)
            {
                if (AddNodeCommand.CanExecute(new AddNodeCommandArgs(this, filterNodeVm), dropInfo.VisualTarget))
                {
                    dropInfo.DropTargetAdorner = typeof(AddFilterNodeButtonDropTargetHighlightAdorner);
                    dropInfo.Effects = DragDropEffects.Move;
                    dropInfo.DestinationText = GTLangUtil.GetTranslation("Filter_Screen_Tree_DragDrop_Move");
                }
            }
            else if (dropInfo.Data is MPZFilterVM)
            {
                if (AddNodeCommand.CanExecute(new AddNodeCommandArgs(this, emptyLinkedFilter), dropInfo.VisualTarget))
                {
                    dropInfo.DropTargetAdorner = typeof(AddFilterNodeButtonDropTargetHighlightAdorner);
                    // Copy and Link together signal that dropping a module creates a new linked
                    // filter that refers to it.
                    dropInfo.Effects = DragDropEffects.Copy | DragDropEffects.Link;
                    dropInfo.DestinationText = GTLangUtil.GetTranslation("Filter_Screen_Tree_DragDrop_NewLinked");
                }
            }
            else if (dropInfo.Data is IFilterPaletteObject filterPaletteObject)
            {
                if (AddNodeCommand.CanExecute(new AddNodeCommandArgs(this, filterPaletteObject), dropInfo.VisualTarget))
                {
                    dropInfo.DropTargetAdorner = typeof(AddFilterNodeButtonDropTargetHighlightAdorner);
                    dropInfo.Effects = DragDropEffects.Copy;
                    dropInfo.DestinationText = GTLangUtil.GetTranslation("Filter_Screen_Tree_DragDrop_Copy");
                }
            }
        }

        public void Drop(IDropInfo dropInfo)
        {
            var filterNodeVm = dropInfo.Data;
            if (filterNodeVm is not AbsFilterNodeVM)
            {
                if (filterNodeVm is not MPZFilterVM module)
                {
                    if (filterNodeVm is not IFilterPaletteObject filterNodeDm)
                    {
                        return;
                    }

                    if (AddNodeCommand.CanExecute(new AddNodeCommandArgs(this, filterNodeDm), dropInfo.VisualTarget))
                    {
                        AddNodeCommand.Execute(new AddNodeCommandArgs(this, filterNodeDm), dropInfo.VisualTarget);
                    }
                }
                else
                {
                    // The new LinkedFilterDM points at the dropped module through its
                    // RelativePath, so each drop creates a fresh linked filter.
                    AddNodeCommand.Execute(new AddNodeCommandArgs(this, new LinkedFilterVM(new LinkedFilterDM()
                    {
                        LinkedPath = module.DataModel.RelativePath
                    })), dropInfo.VisualTarget);
                }
            }
        }
        public string ConnectorLineStyleDynamicResourceKey => "GTTreeViewAddNodeButtonConnectorLine";

        public class AddFilterNodeButtonDropTargetHighlightAdorner : DropTargetHighlightAdorner
        {
            public AddFilterNodeButtonDropTargetHighlightAdorner(UIElement adornedElement, DropInfo dropInfo) : base(adornedElement, dropInfo)
            {
            }

            protected Brush Brush { get; private set; } = null;

            protected Pen Pen { get; private set; } = null;

            protected ushort? CornerRadius { get; private set; }

            protected override void OnRender(DrawingContext drawingContext)
            {
                // Each resource is looked up only while its property is still null, so normally
                // the lookup runs on the first render only. FindResource throws if a key is
                // missing, and an 'as' cast to the wrong type leaves null, so the lookup is
                // retried on the next render.
                Pen ??= Application.Current.FindResource("AddFilterNodeButtonDropAdornerPen") as Pen;
                Brush ??= Application.Current.FindResource("AddFilterNodeButtonDropAdornerBrush") as Brush;
                // The resource must be a boxed ushort or this cast throws; the same value is used
                // for both the X and Y corner radius.
                CornerRadius ??= (ushort?)Application.Current.FindResource("AddFilterNodeButtonDropAdornerCornerRadius");

                var visualTargetItem = DropInfo.VisualTargetItem;
                if (visualTargetItem is not null)
                {
                    var bounds = visualTargetItem.GetVisibleDescendantBounds();
                    // The item's bounds are in its own coordinates, so the corner is translated
                    // into the adorned element's space before drawing.
                    var boundsTopLeft = visualTargetItem.TranslatePoint(bounds.Location, AdornedElement);
                    var adornerBounds = new Rect(boundsTopLeft, bounds.Size);

                    drawingContext.DrawRoundedRectangle(Brush, Pen, adornerBounds, CornerRadius.Value, CornerRadius.Value);
                }
            }
        }
    }
}
