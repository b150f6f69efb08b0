/*
 * Defines the global settings page, which shows the whole project tree from the root node and
 * supplies the page's translated title and help key.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;
using ModelProcessor.UI.Controls.StatusBar;
using ModelProcessorControls.Translator;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.ViewModels;

public class GlobalSettingsPageVM : AbsPageVM
{
    internal GlobalSettingsPageVM(MPZRootNodeVM root, MPSettings settings,
        GTStatusBarVM statusBarVm, UndoRedoContainer undoRedoContainer) : base(
        root, settings, statusBarVm, undoRedoContainer)
    {
        // Unlike the filter page, the tree is built on the root node itself rather than on a
        // subfolder.
        ProjectTreeRootNodes = new ProjectTreeRootContainer(root);
    }

    public override ProjectTreeRootContainer ProjectTreeRootNodes { get; }

    public override string WindowTitle => GTLangUtil.GetTranslation("GlobalSettings_Title");

    public override string HelpKey => "mp_settings";
}
