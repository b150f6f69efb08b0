/*
 * Pairs a WPF UserControl with a view model for the view-setting task. The view model reads
 * everything straight from the data model it wraps and sends writes through SetDmProperty. It
 * exposes the data model's Name through two properties: Name, with an UndoRedo label, and
 * NameName, which has no label, passes its own property name, and records the resulting Name in
 * _oldRegexValue. IsStandardViewEnabled works the same way as Name.
 */
using System.Windows.Controls;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.ModelViews.ViewSetter
{
    /// <summary>
    /// Interaction logic for ViewSetterTaskView.xaml
    /// </summary>
    public partial class ViewSetterTaskView : UserControl
    {
        public ViewSetterTaskView(ViewSetterTaskVM vm)
        {
            InitializeComponent();
            // A null view model throws here, once the XAML has been loaded.
            DataContext = vm ?? throw new ArgumentNullException(nameof(vm), "Argument cannot be null.");
        }
    }

    [SettingsView(typeof(ViewSetterTaskView))]
    public sealed class ViewSetterTaskVM : AbsTaskVM
    {
        [Obsolete("Constructor for the UI editor ONLY")]
        public ViewSetterTaskVM() : this(new ViewSetterTaskDM()) { }

        private readonly ViewSetterTaskDM _dataModel;
        /// <summary>
        /// Starts as a new RegexValue and is reassigned only by the NameName setter.
        /// </summary>
        private RegexValue _oldRegexValue = new RegexValue();

        public ViewSetterTaskVM(ViewSetterTaskDM dm) : base(dm)
        {
            _dataModel = dm;
        }

        [UndoRedoAttribute("Name changed")]
        public RegexValue Name
        {
            get { return _dataModel.Name; }
            set { SetDmProperty<RegexValue>((val) => { _dataModel.Name = val; }, 
                                            _dataModel.Name, value); }
        }

        /// <summary>
        /// Reads and writes the same data-model Name as the Name property, but has no UndoRedo
        /// attribute and gives nameof(NameName) to SetDmProperty as its fourth argument.
        /// </summary>
        public RegexValue NameName
        {
            get { return _dataModel.Name; }
            set
            {
                SetDmProperty<RegexValue>((val) => { _dataModel.Name = val; },
                                            _dataModel.Name, value, nameof(NameName));
                // Runs after SetDmProperty returns and stores a reference to the Name the data
                // model then holds, not a copy.
                _oldRegexValue = _dataModel.Name;
            }
        }

        [UndoRedoAttribute("Set to standard view changed")]
        public bool IsStandardViewEnabled
        {
            get { return _dataModel.IsStandardViewEnabled; }
            // The bool flag follows the same SetDmProperty route as Name.
            set { SetDmProperty<bool>((val) => { _dataModel.IsStandardViewEnabled = val; }, 
                                      _dataModel.IsStandardViewEnabled, value); }
        }
    }
}
