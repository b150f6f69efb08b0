/*
 * Code-behind for a XAML resource dictionary; the constructor loads the resources defined in its
 * markup.
 */
using System.Windows;
using System.Windows.Resources;

namespace ModelProcessor.Themes
{
    public partial class DefaultTheme : ResourceDictionary
    {
        public DefaultTheme()
        {
            InitializeComponent();
        }
    }
}
