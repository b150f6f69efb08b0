/*
 * Extends IFileNode with a help key and a settable selection flag.
 */
using GTViewModelPalette;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    public interface ITreeViewNodeDM : IFileNode
    {
        string HelpKey { get; }
        bool IsSelected { get; set; }
    }
}
