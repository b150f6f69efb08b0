/*
 * Exposes the stored window geometry, pane sizes, gallery view modes and expander states to the
 * UI, keeping them in a WindowSettingsDM. Nearly every getter reads the data model directly.
 * Nearly every setter calls SetDmPropertyWithoutUndoEntry with a lambda that writes the model
 * field, plus the current value, the new value and the property name. ResetCommand runs Reset,
 * which restores defaults while keeping the window's position, size and state. Reset then raises
 * change notification for every property at once.
 */
using CommunityToolkit.Mvvm.Input;
using GTTreeView.Controls;
using GTViewModelPalette.Controls;
using System;
using System.Windows;
using System.Windows.Input;

namespace ModelProcessor.Settings;

public sealed class WindowSettingsVM : AbsSettingsVM
{
  /// <summary>
  /// The single data model behind the properties. DataModel returns this same object, so any code
  /// that reads the settings through it sees every write made here.
  /// </summary>
  private readonly WindowSettingsDM _dm;
  /// <summary>
  /// Created once in the constructor, so ResetCommand returns the same instance each time.
  /// </summary>
  private readonly RelayCommand _resetCommand;

  internal WindowSettingsVM(WindowSettingsDM dm)
  {
    // A null model is rejected here, so the getters and setters below dereference _dm without
    // checks.
    _dm = dm ?? throw new ArgumentNullException(nameof(dm), "Argument cannot be null.");

    _resetCommand = new RelayCommand(Reset);
  }

  private void Reset()
  {
    // Starts from a fresh WindowSettingsDM, keeping whatever values a new instance has. Only the
    // window height, width, X, Y and state are copied from the current model. For example, a width
    // of 1200 stays 1200, while pane sizes, view modes and expander flags return to the new
    // instance's values.
    WindowSettingsDM defaults = new()
    {
      WindowHeight = _dm.WindowHeight,
      WindowWidth = _dm.WindowWidth,
      WindowX = _dm.WindowX,
      WindowY = _dm.WindowY,
      WindowState = _dm.WindowState
    };

    // _dm is readonly and is updated through CloneFrom rather than replaced, so DataModel keeps
    // returning the same object.
    _dm.CloneFrom(defaults);
    // A null property name signals that all properties changed, so every bound view rereads its
    // value after the reset.
    OnPropertyChanged(null);
  }

  public ICommand ResetCommand => _resetCommand;

  public WindowState WindowState
  {
    get => _dm.WindowState;
    // The current value is read through this property's own getter and passed with the new value,
    // so the helper receives both before the lambda writes the model.
    set => SetDmPropertyWithoutUndoEntry(val => _dm.WindowState = val, WindowState, value, nameof(WindowState));
  }

  public double WindowHeight
  {
    get => _dm.WindowHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.WindowHeight = val, WindowHeight, value, nameof(WindowHeight));
  }

  public double WindowWidth
  {
    get => _dm.WindowWidth;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.WindowWidth = val, WindowWidth, value, nameof(WindowWidth));
  }

  public double WindowY
  {
    get => _dm.WindowY;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.WindowY = val, WindowY, value, nameof(WindowY));
  }

  public double WindowX
  {
    get => _dm.WindowX;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.WindowX = val, WindowX, value, nameof(WindowX));
  }

  /// <summary>
  /// GridLength keeps the unit (pixel, star or auto) together with the number, so a restored
  /// splitter keeps its sizing mode as well as its size.
  /// </summary>
  public GridLength GridTreeWidth
  {
    get => _dm.GridTreeWidth;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.GridTreeWidth = val, GridTreeWidth, value, nameof(GridTreeWidth));
  }

  public GridLength GridSettingsWidth
  {
    get => _dm.GridSettingsWidth;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.GridSettingsWidth = val, GridSettingsWidth, value, nameof(GridSettingsWidth));
  }

  public GridLength TaskScreenPaletteHeight
  {
    get => _dm.TaskScreenPaletteHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.TaskScreenPaletteHeight = val, TaskScreenPaletteHeight, value, nameof(TaskScreenPaletteHeight));
  }

  public GridLength TaskScreenSettingsHeight
  {
    get => _dm.TaskScreenSettingsHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.TaskScreenSettingsHeight = val, TaskScreenSettingsHeight, value, nameof(TaskScreenSettingsHeight));
  }

  public GridLength TaskScreenProjectTreeHeight
  {
    get => _dm.TaskScreenProjectTreeHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.TaskScreenProjectTreeHeight = val, TaskScreenProjectTreeHeight, value, nameof(TaskScreenProjectTreeHeight));
  }

  /// <summary>
  /// The task gallery's view mode is stored in the model, like the pane sizes.
  /// </summary>
  public PaletteViewMode TaskGalleryViewMode
  {
    get => _dm.TaskGalleryViewMode;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.TaskGalleryViewMode = val, TaskGalleryViewMode, value, nameof(TaskGalleryViewMode));
  }

  public GridLength FilterScreenTreeHeight
  {
    get => _dm.FilterScreenTreeHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.FilterScreenTreeHeight = val, FilterScreenTreeHeight, value, nameof(FilterScreenTreeHeight));
  }

  public GridLength FilterScreenInfoPanelHeight
  {
    get => _dm.FilterScreenInfoPanelHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.FilterScreenInfoPanelHeight = val, FilterScreenInfoPanelHeight, value, nameof(FilterScreenInfoPanelHeight));
  }

  public PaletteViewMode FilterGalleryViewMode
  {
    get => _dm.FilterGalleryViewMode;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.FilterGalleryViewMode = val, FilterGalleryViewMode, value, nameof(FilterGalleryViewMode));
  }

  public GridLength BatchScreenProjectTreeHeight
  {
    get => _dm.BatchScreenProjectTreeHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.BatchScreenProjectTreeHeight = val, BatchScreenProjectTreeHeight, value, nameof(BatchScreenProjectTreeHeight));
  }

  public GridLength BatchScreenFileTreeHeight
  {
    get => _dm.BatchScreenFileTreeHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.BatchScreenFileTreeHeight = val, BatchScreenFileTreeHeight, value, nameof(BatchScreenFileTreeHeight));
  }

  public GridLength BatchScreenRuleEditorHeight
  {
    get => _dm.BatchScreenRuleEditorHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.BatchScreenRuleEditorHeight = val, BatchScreenRuleEditorHeight, value, nameof(BatchScreenRuleEditorHeight));
  }

  public GridLength BatchScreenFileListHeight
  {
    get => _dm.BatchScreenFileListHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.BatchScreenFileListHeight = val, BatchScreenFileListHeight, value, nameof(BatchScreenFileListHeight));
  }

  public GridLength RunScreenScreenHeight
  {
    get => _dm.RunScreenScreenHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.RunScreenScreenHeight = val, RunScreenScreenHeight, value, nameof(RunScreenScreenHeight));
  }

  public GridLength RunScreenLogHeight
  {
    get => _dm.RunScreenLogHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.RunScreenLogHeight = val, RunScreenLogHeight, value, nameof(RunScreenLogHeight));
  }

  /// <summary>
  /// Read-only keys supplied by the data model, not display text.
  /// </summary>
  public override string SettingsPageTitleKey
  {
    get => _dm.SettingsPageTitleKey;
  }

  public override string SettingsPageDescriptionKey
  {
    get => _dm.SettingsPageDescriptionKey;
  }

  /// <summary>
  /// Hands out _dm itself, the same object that every setter writes into.
  /// </summary>
  public override ISettingsDM? DataModel
  {
    get => _dm;
  }

  public GridLength FilterPaletteHeight
  {
    get => _dm.FilterPaletteHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.FilterPaletteHeight = val, FilterPaletteHeight, value, nameof(FilterPaletteHeight));
  }

  public GridLength FilterTreeHeight
  {
    get => _dm.FilterTreeHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.FilterTreeHeight = val, FilterTreeHeight, value, nameof(FilterTreeHeight));
  }

  public bool TaskScreenPaletteExpanded
  {
    get => _dm.TaskScreenPaletteExpanded;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.TaskScreenPaletteExpanded = val, TaskScreenPaletteExpanded, value, nameof(TaskScreenPaletteExpanded));
  }

  public bool FilterScreenPaletteExpanded
  {
    get => _dm.FilterScreenPaletteExpanded;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.FilterScreenPaletteExpanded = val, FilterScreenPaletteExpanded, value, nameof(FilterScreenPaletteExpanded));
  }

  public bool FilterScreenRelationsExpanded
  {
    get => _dm.FilterScreenRelationsExpanded;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.FilterScreenRelationsExpanded = val, FilterScreenRelationsExpanded, value, nameof(FilterScreenRelationsExpanded));
  }

  /// <summary>
  /// Backing field for TaskScreenLogTreeExpanded. It is not loaded from _dm here, so it starts as
  /// false.
  /// </summary>
  private bool _isTaskScreenLogTreeExpanded;

  /// <summary>
  /// Unlike its neighbours, this property reads its own field rather than the data model.
  /// </summary>
  public bool TaskScreenLogTreeExpanded
  {
    get => _isTaskScreenLogTreeExpanded;
    set
    {
      // Updates the field and raises the change first; the model receives the same value on the
      // next line.
      SetPropertyWithoutUndoEntry(ref _isTaskScreenLogTreeExpanded, value, nameof(TaskScreenLogTreeExpanded));
      _dm.TaskScreenLogTreeExpanded = value;
    }
  }

  public bool TaskScreenProjectTreeExpanded
  {
    get => _dm.TaskScreenProjectTreeExpanded;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.TaskScreenProjectTreeExpanded = val, TaskScreenProjectTreeExpanded, value, nameof(TaskScreenProjectTreeExpanded));
  }

  public GridLength RunScreenLogTreeHeight
  {
    get => _dm.RunScreenLogTreeHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.RunScreenLogTreeHeight = val, RunScreenLogTreeHeight, value, nameof(RunScreenLogTreeHeight));
  }

  public GridLength TaskScreenLogTreeHeight
  {
    get => _dm.TaskScreenLogTreeHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.TaskScreenLogTreeHeight = val, TaskScreenLogTreeHeight, value, nameof(TaskScreenLogTreeHeight));
  }

  /// <summary>
  /// The run screen's log tree and log expanders follow the same pattern: read from _dm, and
  /// written through the helper without an undo entry.
  /// </summary>
  public bool RunScreenLogTreeExpanded
  {
    get => _dm.RunScreenLogTreeExpanded;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.RunScreenLogTreeExpanded = val, RunScreenLogTreeExpanded, value, nameof(RunScreenLogTreeExpanded));
  }

  public bool RunScreenLogExpanded
  {
    get => _dm.RunScreenLogExpanded;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.RunScreenLogExpanded = val, RunScreenLogExpanded, value, nameof(RunScreenLogExpanded));
  }

  public GridLength RunScreenProjectTreeHeight
  {
    get => _dm.RunScreenProjectTreeHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.RunScreenProjectTreeHeight = val, RunScreenProjectTreeHeight, value, nameof(RunScreenProjectTreeHeight));
  }

  public GridLength RunScreenFilesHeight
  {
    get => _dm.RunScreenFilesHeight;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.RunScreenFilesHeight = val, RunScreenFilesHeight, value, nameof(RunScreenFilesHeight));
  }

  /// <summary>
  /// Widths of the log view's tree column and content column, stored as GridLength like the other
  /// pane sizes.
  /// </summary>
  public GridLength LogTreeWidth
  {
    get => _dm.LogTreeWidth;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.LogTreeWidth = val, LogTreeWidth, value, nameof(LogTreeWidth));
  }

  public GridLength LogContentWidth
  {
    get => _dm.LogContentWidth;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.LogContentWidth = val, LogContentWidth, value, nameof(LogContentWidth));
  }
}
