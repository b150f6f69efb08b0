using System;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportMaterialsTask
{
    ///<summary> Interaction logic for ReportMaterialsTaskView.xaml </summary>
    public partial class ReportMaterialsTaskView : UserControl
    {
        /// <summary>
        /// Creates the view bound to the given view model
        /// </summary>
        public ReportMaterialsTaskView(ReportMaterialsTaskVM vm)
        {
            InitializeComponent();
          
            // A null view model throws here, before any binding can see it as DataContext.
            ArgumentNullException.ThrowIfNull(vm);
            DataContext = vm;
        }
    }
}
