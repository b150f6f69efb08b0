using System.Windows.Input;

namespace ModelProcessorControls
{
    /// <summary>
    /// Provides Commands.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// The edit node <see cref="RoutedUICommand"/>.
        /// </summary>
        public static readonly RoutedUICommand EditNodeCommand =
            new RoutedUICommand(
                "Edit",
                nameof(EditNodeCommand),
                typeof(Commands),
                new InputGestureCollection
                {
                    new KeyGesture(Key.E, ModifierKeys.Control)
                });

        /// <summary>
        /// The run immediate <see cref="RoutedUICommand"/>.
        /// </summary>
        public static readonly RoutedUICommand RunImmediateCommand =
            new RoutedUICommand("Run Immediately",
                nameof(RunImmediateCommand),
                typeof(Commands),
                new InputGestureCollection
                {
                    new KeyGesture(Key.F5)
                });

        /// <summary>
        /// The rename <see cref="RoutedUICommand"/>.
        /// </summary>
        public static readonly RoutedUICommand RenameCommand =
            new RoutedUICommand("Rename",
                nameof(RenameCommand),
                typeof(Commands),
                new InputGestureCollection
                {
                    new KeyGesture(Key.F2)
                });

        /// <summary>
        /// The create new subfolder <see cref="RoutedUICommand"/>.
        /// </summary>
        public static readonly RoutedUICommand CreateNewSubfolderCommand =
            new RoutedUICommand(
                "Create new Folder",
                nameof(CreateNewSubfolderCommand),
                typeof(Commands),
                new InputGestureCollection()
                {
                    new KeyGesture(
                        Key.N,
                        ModifierKeys.Control | ModifierKeys.Shift)
                });

        /// <summary>
        /// The save copy <see cref="RoutedUICommand"/>.
        /// </summary>
        public static readonly RoutedUICommand SaveCopy = new RoutedUICommand(
                "Save Copy",
                nameof(SaveCopy),
                typeof(Commands),
                 new InputGestureCollection()
                {
                    new KeyGesture(
                        Key.S,
                        ModifierKeys.Control | ModifierKeys.Alt | ModifierKeys.Shift)
                });

        /// <summary>
        /// The display notifications <see cref="RoutedUICommand"/>.
        /// </summary>
        public static readonly RoutedUICommand DisplayNotifications = new RoutedUICommand(
                "Display Notifications",
                nameof(DisplayNotifications),
                typeof(Commands),
                 new InputGestureCollection()
                {
                    new KeyGesture(
                        Key.N,
                        ModifierKeys.Control | ModifierKeys.Alt | ModifierKeys.Shift)
                });

        /// <summary>
        /// The expand all <see cref="RoutedUICommand"/>.
        /// </summary>
        public static readonly RoutedUICommand ExpandAllCommand = new RoutedUICommand(
                "Expand All",
                nameof(ExpandAllCommand),
                typeof(Commands),
                 new InputGestureCollection()
                {
                    new KeyGesture(Key.Add, ModifierKeys.Control)
                });

        /// <summary>
        /// The collapse all <see cref="RoutedUICommand"/>.
        /// </summary>
        public static readonly RoutedUICommand CollapseAllCommand = new RoutedUICommand(
                "Collapse All",
                nameof(CollapseAllCommand),
                typeof(Commands),
                 new InputGestureCollection()
                {
                    new KeyGesture(Key.Subtract, ModifierKeys.Control)
                });


        /// <summary>
        /// The duplicate <see cref="RoutedUICommand"/>.
        /// </summary>
        public static readonly RoutedUICommand DuplicateCommand = new RoutedUICommand(
                "Duplicate",
                nameof(DuplicateCommand),
                typeof(Commands),
                 new InputGestureCollection()
                {
                    new KeyGesture(
                        Key.D,
                        ModifierKeys.Control)
                });

        /// <summary>
        /// The open example MPX command.
        /// </summary>
        public static readonly RoutedUICommand OpenExampleMpxCommand = new RoutedUICommand("Open Example MPX", nameof(OpenExampleMpxCommand), typeof(Commands));
    }
}
