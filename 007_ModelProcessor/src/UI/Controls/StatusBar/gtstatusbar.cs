using System.Windows.Controls;

namespace ModelProcessor.UI.Controls.StatusBar
{
    /// <summary>
    /// Interaction logic for GTStatusBar.xaml
    /// </summary>
    public partial class GTStatusBar:UserControl
    {
        /// <summary>
        /// InitializeComponent loads the markup and creates UpdateBtn; call it before touching the
        /// button.
        /// </summary>
        public GTStatusBar() : base() { InitializeComponent(); }

    }
}
