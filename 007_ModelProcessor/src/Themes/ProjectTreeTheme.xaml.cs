/*
 * Code-behind that loads this resource dictionary's XAML-defined resources on construction.
 */
using System.Windows;

namespace ModelProcessor.Themes
{
    public partial class ProjectTreeTheme : ResourceDictionary
    {
        public ProjectTreeTheme()
        {
            InitializeComponent();
        }
    }
}
