/*
 * Pairs a WPF UserControl with a view model for the view-renaming task. The control loads its XAML
 * and binds to the view model. The view model reads Name and NewName straight from the data model
 * it wraps, and sends every write through SetDmProperty with a setter lambda, the current value
 * and the new value; each property carries an UndoRedo label.
 */
using GTViewModelPalette;
using ModelProcessor.Tasks.Attributes;
using System.Windows.Controls;
using ModelProcessorControls.UndoRedo;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ModelViews.ViewRenamer
{
    /// <summary>
    /// Interaction logic for ViewRenamerTaskView.xaml
    /// </summary>
    public partial class ViewRenamerTaskView : UserControl
    {
        public ViewRenamerTaskView(ViewRenamerTaskVM vm)
        {
            InitializeComponent();
            // A null view model throws here, after the XAML has been loaded.
            DataContext = vm ?? throw new ArgumentNullException(nameof(vm), "Argument cannot be null.");
        }
    }

    [SettingsView(typeof(ViewRenamerTaskView))]
    public sealed class ViewRenamerTaskVM : AbsTaskVM
    {
        [Obsolete("Constructor for the UI editor ONLY")]
        public ViewRenamerTaskVM() : this(new ViewRenamerTaskDM()) { }

        private readonly ViewRenamerTaskDM _dataModel;

        public ViewRenamerTaskVM(ViewRenamerTaskDM dm) : base(dm)
        {
            // The same dm is passed to the base class and kept here as its typed form, so the
            // properties can reach Name and NewName without a cast.
            _dataModel = dm;
        }

        [UndoRedoAttribute("Name changed")]
        public RegexValue Name
        {
            get { return _dataModel.Name; }
            // SetDmProperty receives a lambda that writes the data model, the current value and
            // the new value.
            set { SetDmProperty<RegexValue>((val) => { _dataModel.Name = val; },
                                            _dataModel.Name, value); }
        }

        [UndoRedoAttribute("New name changed")]
        public string NewName
        {
            get { return _dataModel.NewName; }
            set
            {
                // A null NewName is dropped without an error, so writes through this view model
                // never make the data model's NewName, which starts as "", null.
                if(value == null)
                {
                    return;
                }
                SetDmProperty<string>((val) => { _dataModel.NewName = val; },
                                            _dataModel.NewName, value);
            }
        }
    }
}
