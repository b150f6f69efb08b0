/*
 * Provides the code-behind for the dictionary-based parameter edit view, which binds to the view
 * model it is given. It also provides a helper that lists the actions a view may offer when a
 * dimension translation is missing.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditParameterFromDictionaryTask
{
    public static class TranslationNotFoundActionExtensions
    {
        /// <summary>
        /// Each call builds a new collection holding just these two actions, so a caller can change
        /// its copy without affecting other callers.
        /// </summary>
        public static Collection<TranslationNotFoundAction> DimensionTranslationNotFoundActions()
        {
            return new Collection<TranslationNotFoundAction>
            {
                TranslationNotFoundAction.DoNothing,
                TranslationNotFoundAction.UseFallbackValue
            };
        }
    }

    /// <summary>
    /// Interaction logic for EditParameterFromDictionaryTaskView.xaml
    /// </summary>
    public partial class EditParameterFromDictionaryTaskView : UserControl
    {
        public EditParameterFromDictionaryTaskView(EditParameterFromDictionaryTaskVM viewModel)
        {
            // The view model becomes the binding source before the XAML is loaded, so bindings
            // resolve against it at once.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
