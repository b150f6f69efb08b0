/*
 * Holds the saved layout of the main window and its screens. It stores star-based GridLength sizes
 * for the panels of the run, filter, task and batch screens and the log window, expander flags,
 * two palette view modes, and the window's own position, size and state. The constructor fills in
 * defaults. Clone creates a default instance and then lets CloneFrom overwrite every property from
 * the source. Equals compares that same full set, matching window geometry within 0.1 and
 * everything else exactly, and ToString renders the values as indented text. A new property has to
 * be added to CloneFrom, Equals and ToString together, or copies and comparisons will silently
 * ignore it.
 */
using ModelProcessorControls.DataClasses;
using System;
using System.Windows;
using CyraRel.Attributes;
using CyraRel;
using GTViewModelPalette.Controls;

using Math = System.Math;

namespace ModelProcessor.Settings
{
    /// <summary>
    /// The type carries the GTXmlType tag "WindowSettings" alongside the per-field tags. Because
    /// the class is sealed, the typed Equals never has to deal with a subclass that holds extra
    /// state the comparison would skip.
    /// </summary>
    [GTXmlType("WindowSettings")]
    public sealed class WindowSettingsDM : IDeepCopyable<WindowSettingsDM> , IEquatable<WindowSettingsDM>, ISettingsDM
    {
        #region Fields

        #region Global

        /// <summary>
        /// The field: target puts the GTXmlField tag on the compiler-generated backing field, not
        /// on the property. The tag string is independent of the property name, so renaming the
        /// property leaves the tag unchanged. This one property is internal, while every other
        /// settings property is public.
        /// </summary>
        [field: GTXmlField("Global_TreeWidth")]
        internal GridLength GridTreeWidth { get; set; }
        [field: GTXmlField("Global_SettingsWidth")]
        public GridLength GridSettingsWidth { get; set; }

        #endregion

        #region Run Screen

        /// <summary>
        /// The tag says "ViewportHeight" while the property says "ScreenHeight". When searching for
        /// one name, also search for the other.
        /// </summary>
        [field: GTXmlField("RunScreen_ViewportHeight")]
        public GridLength RunScreenScreenHeight { get; set; }
        [field: GTXmlField("RunScreen_LogHeight")]
        public GridLength RunScreenLogHeight { get; set; }
        [field: GTXmlField("RunScreen_LogExpand")]
        public bool RunScreenLogExpanded { get; set; }
        [field: GTXmlField("RunScreen_LogTreeExpand")]
        public bool RunScreenLogTreeExpanded { get; set; } = true;
        [field: GTXmlField("RunScreen_LogTreeHeight")]
        public GridLength RunScreenLogTreeHeight { get; set; }
        [field: GTXmlField("RunScreen_ProjectTreeHeight")]
        public GridLength RunScreenProjectTreeHeight { get; set; }
        [field: GTXmlField("RunScreen_FilesHeight")]
        public GridLength RunScreenFilesHeight { get; set; }

        #endregion

        #region Filter Screen

        [field: GTXmlField("FilterScreen_InfoPanelHeight")]
        public GridLength FilterScreenInfoPanelHeight { get; set; }
        [field: GTXmlField("FilterScreen_ProjectTreeHeight")]
        public GridLength FilterScreenTreeHeight { get; set; }
        [field: GTXmlField("FilterScreen_PaletteHeight")]
        public GridLength FilterPaletteHeight { get; set; }
        [field: GTXmlField("FilterScreen_PaletteExpanded")]
        public bool FilterScreenPaletteExpanded { get; set; } = true;
        [field: GTXmlField("FilterScreen_RelationsExpanded")]
        public bool FilterScreenRelationsExpanded { get; set; } = true;
        [field: GTXmlField("FilterScreen_FilterTreeHeight")]
        public GridLength FilterTreeHeight { get; set; }

        #endregion

        #region Task Screen

        /// <summary>
        /// All Task Screen properties are tagged with the "ActionScreen_" prefix rather than
        /// "TaskScreen_". Any matching against stored names has to use these tag strings.
        /// </summary>
        [field: GTXmlField("ActionScreen_SettingsHeight")]
        public GridLength TaskScreenSettingsHeight { get; set; }
        [field: GTXmlField("ActionScreen_PaletteHeight")]
        public GridLength TaskScreenPaletteHeight { get; set; }
        [field: GTXmlField("ActionScreen_LogTreeHeight")]
        public GridLength TaskScreenLogTreeHeight { get; set; }
        /// <summary>
        /// This flag has no initializer and is not set in the constructor, so it starts as false.
        /// The palette and project-tree flags of this screen start as true.
        /// </summary>
        [field: GTXmlField("ActionScreen_LogTreeExpanded")]
        public bool TaskScreenLogTreeExpanded { get; set; }
        [field: GTXmlField("ActionScreen_ProjectTreeHeight")]
        public GridLength TaskScreenProjectTreeHeight { get; set; }
        [field: GTXmlField("ActionScreen_PaletteExpanded")]
        public bool TaskScreenPaletteExpanded { get; set; } = true;
        [field: GTXmlField("ActionScreen_ProjectTreeExpanded")]
        public bool TaskScreenProjectTreeExpanded { get; set; } = true;

        #endregion

        #region Batch Screen
        [field: GTXmlField("BatchScreen_ProjectTreeHeight")]
        public GridLength BatchScreenProjectTreeHeight { get; set; }
        [field: GTXmlField("BatchScreen_FileTreeHeight")]
        public GridLength BatchScreenFileTreeHeight { get; set; }
        [field: GTXmlField("BatchScreen_RuleEditorHeight")]
        public GridLength BatchScreenRuleEditorHeight { get; set; }
        [field: GTXmlField("BatchScreen_FileListHeight")]
        public GridLength BatchScreenFileListHeight { get; set; }
        #endregion

        #region Log Window

        [field: GTXmlField("LogTreeWidth")]
        public GridLength LogTreeWidth { get; set; }
        [field: GTXmlField("LogContentWidth")]
        public GridLength LogContentWidth { get; set; }

        #endregion

        #region Window Settings
        /// <summary>
        /// The position and size are plain doubles. Equals compares them with a 0.1 tolerance,
        /// while the GridLength properties are compared exactly.
        /// </summary>
        [field: GTXmlField("State")]
        public WindowState WindowState { get; set; }
        [field: GTXmlField("Height")]
        public double WindowHeight { get; set; }
        [field: GTXmlField("Width")]
        public double WindowWidth { get; set; }
        [field: GTXmlField("Y")]
        public double WindowY { get; set; }
        [field: GTXmlField("X")]
        public double WindowX { get; set; }
        #endregion

        #region Palettes
        /// <summary>
        /// Neither view mode is assigned in the constructor, so both start at the default (zero)
        /// value of PaletteViewMode.
        /// </summary>
        [field: GTXmlField("TaskGalleryViewMode")]
        public PaletteViewMode TaskGalleryViewMode { get; set; }
        [field: GTXmlField("FilterGalleryViewMode")]
        public PaletteViewMode FilterGalleryViewMode { get; set; }

        #endregion

        #endregion

        /// <summary>
        /// Every GridLength gets a star value here. Bools and view modes that are not assigned keep
        /// their initializers or type defaults. As an example, tree width 1* and settings width 2*
        /// split the space 1:2 when they size sibling columns of one Grid, which gives the tree one
        /// third.
        /// </summary>
        public WindowSettingsDM()
        {
            // Set global grid widths
            GridTreeWidth = new(1, GridUnitType.Star);
            GridSettingsWidth = new(2, GridUnitType.Star);

            // RunScreen
            RunScreenScreenHeight = new(2, GridUnitType.Star);

            // Filter Screen
            FilterScreenInfoPanelHeight = new(1, GridUnitType.Star);
            FilterScreenTreeHeight = new(2, GridUnitType.Star);
            FilterPaletteHeight = new(1, GridUnitType.Star);
            FilterTreeHeight = new(2, GridUnitType.Star);

            // Task Screen
            TaskScreenPaletteHeight = new(1, GridUnitType.Star);
            TaskScreenSettingsHeight = new(2, GridUnitType.Star);

            // Batch Screen
            BatchScreenProjectTreeHeight = new(2, GridUnitType.Star);
            BatchScreenFileTreeHeight = new(1, GridUnitType.Star);
            BatchScreenRuleEditorHeight = new(1, GridUnitType.Star);
            BatchScreenFileListHeight = new(1, GridUnitType.Star);

            // These star defaults are grouped by screen in pairs. For example, LogTreeWidth 2* and
            // LogContentWidth 3* give the tree 2/5 of the shared space when they size sibling
            // columns.
            TaskScreenProjectTreeHeight = new(2, GridUnitType.Star);
            TaskScreenLogTreeHeight = new(1, GridUnitType.Star);
            LogTreeWidth = new(2, GridUnitType.Star);
            LogContentWidth = new(3, GridUnitType.Star);

            RunScreenProjectTreeHeight = new(2, GridUnitType.Star);
            RunScreenLogHeight = new(1, GridUnitType.Star);
            RunScreenFilesHeight = new(2, GridUnitType.Star);
            RunScreenLogTreeHeight = new(1, GridUnitType.Star);
            // Window Settings
            WindowState = WindowState.Normal;
            // The default window is 800 by 600 at the origin in the Normal state. Equals only
            // treats a saved window as matching this default when each value is within 0.1 of
            // these numbers.
            WindowHeight = 600;
            WindowWidth = 800;
            WindowX = 0;
            WindowY = 0;
        }

        #region Interface

        /// <summary>
        /// Both explicit interface implementations forward to the public typed Clone. A caller
        /// therefore gets the same full copy whichever interface it goes through.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
        ISettingsDM IDeepCopyable<ISettingsDM>.Clone()
        {
            return Clone();
        }
        /// <summary>
        /// The cast runs before any assignment. A different type throws InvalidCastException and
        /// leaves this instance untouched. A null argument passes the cast and then throws
        /// NullReferenceException on the first member read, which also happens before anything is
        /// written.
        /// </summary>
        public void CloneFrom(object instance)
        {
            WindowSettingsDM win = (WindowSettingsDM)instance;

            // Window settings
            WindowHeight = win.WindowHeight;
            WindowWidth = win.WindowWidth;
            WindowX = win.WindowX;
            WindowY = win.WindowY;
            WindowState = win.WindowState;

            // Global settings
            GridSettingsWidth = new(win.GridSettingsWidth.Value, win.GridSettingsWidth.GridUnitType);
            GridTreeWidth = new(win.GridTreeWidth.Value, win.GridTreeWidth.GridUnitType);

            // RunScreen settings
            RunScreenLogHeight = new(win.RunScreenLogHeight.Value, win.RunScreenLogHeight.GridUnitType);
            RunScreenLogTreeHeight = new(win.RunScreenLogTreeHeight.Value, win.RunScreenLogTreeHeight.GridUnitType);
            RunScreenProjectTreeHeight = new(win.RunScreenProjectTreeHeight.Value, win.RunScreenProjectTreeHeight.GridUnitType);
            RunScreenLogExpanded = win.RunScreenLogExpanded;
            RunScreenLogTreeExpanded = win.RunScreenLogTreeExpanded;
            RunScreenFilesHeight = new(win.RunScreenFilesHeight.Value, win.RunScreenFilesHeight.GridUnitType);
            RunScreenScreenHeight = new(win.RunScreenScreenHeight.Value, win.RunScreenScreenHeight.GridUnitType);


            // FilterScreen settings
            FilterScreenInfoPanelHeight = new(win.FilterScreenInfoPanelHeight.Value, win.FilterScreenInfoPanelHeight.GridUnitType);
            FilterScreenTreeHeight = new(win.FilterScreenTreeHeight.Value, win.FilterScreenTreeHeight.GridUnitType);
            FilterPaletteHeight = new(win.FilterPaletteHeight.Value, win.FilterPaletteHeight.GridUnitType);
            FilterScreenPaletteExpanded = win.FilterScreenPaletteExpanded;
            FilterScreenRelationsExpanded = win.FilterScreenRelationsExpanded;
            FilterTreeHeight = new(win.FilterTreeHeight.Value, win.FilterTreeHeight.GridUnitType);

            // TaskScreen settings
            TaskScreenPaletteHeight = new(win.TaskScreenPaletteHeight.Value, win.TaskScreenPaletteHeight.GridUnitType);
            TaskScreenSettingsHeight = new(win.TaskScreenSettingsHeight.Value, win.TaskScreenSettingsHeight.GridUnitType);
            TaskScreenPaletteExpanded = win.TaskScreenPaletteExpanded;

            // Batch Screen settings
            BatchScreenFileListHeight = new(win.BatchScreenFileListHeight.Value, win.BatchScreenFileListHeight.GridUnitType);
            BatchScreenFileTreeHeight = new(win.BatchScreenFileTreeHeight.Value, win.BatchScreenFileTreeHeight.GridUnitType);
            BatchScreenProjectTreeHeight = new(win.BatchScreenProjectTreeHeight.Value, win.BatchScreenProjectTreeHeight.GridUnitType);
            BatchScreenRuleEditorHeight = new(win.BatchScreenRuleEditorHeight.Value, win.BatchScreenRuleEditorHeight.GridUnitType);
            
            // Task Screen settings
            TaskScreenLogTreeHeight = new(win.TaskScreenLogTreeHeight.Value, win.TaskScreenLogTreeHeight.GridUnitType);
            TaskScreenLogTreeExpanded = win.TaskScreenLogTreeExpanded;
            TaskScreenProjectTreeHeight = new(win.TaskScreenProjectTreeHeight.Value, win.TaskScreenProjectTreeHeight.GridUnitType);

            // Log Window settings
            LogTreeWidth = new(win.LogTreeWidth.Value, win.LogTreeWidth.GridUnitType);
            LogContentWidth = new(win.LogContentWidth.Value, win.LogContentWidth.GridUnitType);

            // These last three assignments complete the copy of every property. Without them, a
            // clone would keep the constructor's true flag and the default view modes instead of
            // the source's values.
            TaskScreenProjectTreeExpanded = win.TaskScreenProjectTreeExpanded;
            TaskGalleryViewMode = win.TaskGalleryViewMode;
            FilterGalleryViewMode = win.FilterGalleryViewMode;
        }

        /// <summary>
        /// new() first applies the constructor defaults, and CloneFrom then overwrites each
        /// property. A property that CloneFrom omits would keep its default in the clone instead of
        /// the source's value.
        /// </summary>
        public WindowSettingsDM Clone()
        {
            WindowSettingsDM clone = new();
            clone.CloneFrom(this);
            return clone;
        }

        /// <summary>
        /// Null returns false and the same reference returns true, before any field is read. Each
        /// following &amp;&amp; short-circuits, so once one comparison fails, the remaining fields
        /// are not examined and the result stays false.
        /// </summary>
        public bool Equals(WindowSettingsDM? other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            // The tolerance only applies to window position and size. For example, WindowX 100.0
            // against 100.04 counts as equal, but against 100.25 (difference 0.25) it does not.
            const double epsilon = 0.1;

            var result = true;
            result = result && Math.Abs(WindowX - other.WindowX) < epsilon;
            result = result && Math.Abs(WindowY - other.WindowY) < epsilon;
            result = result && Math.Abs(WindowWidth - other.WindowWidth) < epsilon;
            result = result && Math.Abs(WindowHeight - other.WindowHeight) < epsilon;
            // WindowState is an enum, so it must match exactly. A Maximized window never equals a
            // Normal one, even with identical geometry.
            result = result && WindowState.Equals(other.WindowState);

            // Compare Global settings
            result = result && GridSettingsWidth.Equals(other.GridSettingsWidth);
            result = result && GridTreeWidth.Equals(other.GridTreeWidth);

            // Compare RunScreen settings
            result = result && RunScreenLogHeight.Equals(other.RunScreenLogHeight);
            result = result && RunScreenScreenHeight.Equals(other.RunScreenScreenHeight);

            // Compare FilterScreen settings
            result = result && FilterScreenInfoPanelHeight.Equals(other.FilterScreenInfoPanelHeight);
            result = result && FilterScreenTreeHeight.Equals(other.FilterScreenTreeHeight);
            result = result && FilterPaletteHeight.Equals(other.FilterPaletteHeight);
            result = result && FilterTreeHeight.Equals(other.FilterTreeHeight);

            // Compare TaskScreen settings
            result = result && TaskScreenPaletteHeight.Equals(other.TaskScreenPaletteHeight);
            result = result && TaskScreenPaletteExpanded == other.TaskScreenPaletteExpanded;
            result = result && FilterScreenPaletteExpanded == other.FilterScreenPaletteExpanded;
            result = result && FilterScreenRelationsExpanded == other.FilterScreenRelationsExpanded;
            result = result && TaskScreenLogTreeExpanded == other.TaskScreenLogTreeExpanded;
            result = result && TaskScreenProjectTreeExpanded == other.TaskScreenProjectTreeExpanded;
            result = result && TaskScreenSettingsHeight.Equals(other.TaskScreenSettingsHeight);

            // Compare BatchScreen settings
            result = result && BatchScreenFileListHeight.Equals(other.BatchScreenFileListHeight);
            result = result && BatchScreenFileTreeHeight.Equals(other.BatchScreenFileTreeHeight);
            result = result && BatchScreenProjectTreeHeight.Equals(other.BatchScreenProjectTreeHeight);
            result = result && BatchScreenRuleEditorHeight.Equals(other.BatchScreenRuleEditorHeight);

            result = result && TaskScreenLogTreeHeight.Equals(other.TaskScreenLogTreeHeight);
            result = result && TaskScreenProjectTreeHeight.Equals(other.TaskScreenProjectTreeHeight);
            // The expander flags and view modes are compared exactly. Together with the lines
            // above, every stored property takes part in the result.
            result = result && RunScreenLogExpanded.Equals(other.RunScreenLogExpanded);
            result = result && RunScreenLogTreeExpanded.Equals(other.RunScreenLogTreeExpanded);
            result = result && RunScreenLogTreeHeight.Equals(other.RunScreenLogTreeHeight);
            result = result && RunScreenLogHeight.Equals(other.RunScreenLogHeight);
            result = result && RunScreenFilesHeight.Equals(other.RunScreenFilesHeight);
            result = result && RunScreenProjectTreeHeight.Equals(other.RunScreenProjectTreeHeight);
            result = result && LogTreeWidth.Equals(other.LogTreeWidth);
            result = result && LogContentWidth.Equals(other.LogContentWidth);
            result = result && TaskGalleryViewMode.Equals(other.TaskGalleryViewMode);
            result = result && FilterGalleryViewMode.Equals(other.FilterGalleryViewMode);

            return result;
        }

        /// <summary>
        /// Handles the object overload. The type pattern rejects null and every other type with
        /// false before the typed Equals runs.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj is not WindowSettingsDM settings) return false;

            return Equals(settings);
        }

        public override string ToString()
        {
            // The first line shows geometry and state. With the defaults it reads "Window Settings
            // for size (800x600) at (0,0) (Normal):". Each panel follows on its own tab-indented
            // line.
            return $"Window Settings for size ({WindowWidth}x{WindowHeight}) at ({WindowX},{WindowY}) ({WindowState}):\n" +

                   $"\tGlobals:\n" +
                   $"\t\tGlobal Tree Width: {GridTreeWidth}\n" +
                   $"\t\tGlobal Settings Width: {GridSettingsWidth}\n" +
                        $"\tTask Screen:\n" +
                   $"\t\tTask Screen Palette Height: {TaskScreenPaletteHeight} ({(TaskScreenPaletteExpanded ? "Expanded" : "Collapsed")})\n" +
                   $"\t\tTask Screen Palette Height: {TaskScreenLogTreeHeight} ({(TaskScreenLogTreeExpanded ? "Expanded" : "Collapsed")})\n" +
                   $"\t\tTask Screen Palette Height: {TaskScreenProjectTreeHeight} ({(TaskScreenProjectTreeExpanded ? "Expanded" : "Collapsed")})\n" +
                   $"\t\tTask Screen Settings Height: {TaskScreenSettingsHeight}\n" +
                   $"\t\tTask Screen Log Tree Height: {TaskScreenLogTreeHeight}\n" +
                   $"\t\tPalette View Mode: {TaskGalleryViewMode}\n" +
                   $"\tFilter Screen:\n" +
                   $"\t\tFilter Screen Tree Height: {FilterScreenTreeHeight}\n" +
                   $"\t\tFilter Screen Info Panel Height: {FilterScreenInfoPanelHeight} ({(FilterScreenRelationsExpanded ? "Expanded" : "Collapsed")})\n" +
                   $"\t\tFilter Screen Palette Height: {FilterPaletteHeight} ({(FilterScreenPaletteExpanded ? "Expanded" : "Collapsed")})\n" +
                   $"\t\tFilter Screen Filter Tree Height: {FilterTreeHeight}\n" +
                   $"\t\tPalette View Mode: {FilterGalleryViewMode}\n" +
                   $"\tBatch Screen:\n" +
                   $"\t\tBatch Screen Project Tree Height: {BatchScreenProjectTreeHeight}\n" +
                   $"\t\tBatch Screen File Tree Height: {BatchScreenFileTreeHeight}\n" +
                   $"\t\tBatch Screen Rule Editor Height: {BatchScreenRuleEditorHeight}\n" +
                   $"\t\tBatch Screen File List Height: {BatchScreenFileListHeight}\n" +
                   $"\tRun Screen:\n" +
                   $"\t\tRun Screen Viewport Height: {RunScreenScreenHeight}\n" +
                   $"\t\tRun Screen Log Height: {RunScreenLogHeight} ({(RunScreenLogExpanded ? "Expanded" : "Collapsed")})\n" +
                   $"\t\tRun Screen Log Tree Height: {RunScreenLogTreeHeight} ({(RunScreenLogTreeExpanded ? "Expanded" : "Collapsed")})\n" +
                   $"\t\tRun Screen Files Height: {RunScreenFilesHeight}\n" +
                   $"\t\tRun Screen Project Tree Height: {RunScreenProjectTreeHeight}\n" +
                   $"\tLog Window:\n" +
                   $"\t\tLog Tree Width: {LogTreeWidth}\n" +
                   $"\t\tLog Content Width: {LogContentWidth}\n" ;
        }

        /// <summary>
        /// A fixed file name is returned for every instance, regardless of the property values.
        /// </summary>
        public string FileName => "Window.xml";
        /// <summary>
        /// Returns a fixed key string rather than display text. The same applies to the description
        /// key below.
        /// </summary>
        public string SettingsPageTitleKey => "GlobalSettings_WindowSettingsPage_Title";

        public string SettingsPageDescriptionKey => "GlobalSettings_WindowSettingsPage_Description";


        /// <summary>
        /// Both accessors always throw InvalidOperationException, so this settings type carries no
        /// such directory. Code that works through ISettingsDM must not read or write this property
        /// on a WindowSettingsDM.
        /// </summary>
        public string CreoDir
        {
            get => throw new InvalidOperationException("Try to get the path to the Creo Parametric directory!");
            set => throw new InvalidOperationException("Try to set the path to the Creo Parametric directory!");
        }

        #endregion

    }
}
