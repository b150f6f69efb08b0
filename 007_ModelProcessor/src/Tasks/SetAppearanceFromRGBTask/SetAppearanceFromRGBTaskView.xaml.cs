/*
 * Code-behind for a WPF user control that edits material appearance values on a view model. The
 * constructor sets the view model as DataContext and keeps a reference for the handlers. Each
 * TextChanged handler parses its box's text and writes the matching view-model property only on
 * success, so the property keeps its last good value while the text is invalid.
 */
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Media;

namespace ModelProcessor.Tasks.SetAppearanceFromRGBTask
{
    /// <summary>
    /// Interaction logic for SetAppearanceFromRGBTaskView.xaml
    /// </summary>
    public partial class SetAppearanceFromRGBTaskView : UserControl
    {
        /// <summary>
        /// Passed as the second argument to ColorHelper.ColorFromString; it is never filled in this
        /// class.
        /// </summary>
        private static readonly Dictionary<Color?, string> EmptyDict = new();
        /// <summary>
        /// AllowDecimalPoint alone rejects signs, whitespace and thousands separators, so input
        /// such as "-1" fails and never reaches the view model.
        /// </summary>
        private const NumberStyles NUM_STYLE = NumberStyles.AllowDecimalPoint;

        private SetAppearanceFromRGBTaskVM vm;
        public SetAppearanceFromRGBTaskView(SetAppearanceFromRGBTaskVM viewModel)
        {
            DataContext = viewModel;
            // Kept so the handlers can set properties directly rather than through bindings.
            vm = viewModel;
            InitializeComponent();
        }

        private void OnHighlightTextEntered(object sender, TextChangedEventArgs e)
        {
            // The UI culture decides the decimal separator: "1,5" gives 1.5 under a comma-decimal
            // culture, but fails under en-US and leaves Highlight unchanged.
            if (double.TryParse(((TextBox)sender).Text, NUM_STYLE, CultureInfo.CurrentUICulture, out double num))
            {
                vm.Highlight = num;
            }
        }

        private void OnAmbientTextEntered(object sender, TextChangedEventArgs e)
        {
            if (double.TryParse(((TextBox)sender).Text, NUM_STYLE, CultureInfo.CurrentUICulture, out double num))
            {
                vm.Ambient = num;
            }
        }

        private void OnShininessTextEntered(object sender, TextChangedEventArgs e)
        {
            if (double.TryParse(((TextBox)sender).Text, NUM_STYLE, CultureInfo.CurrentUICulture, out double num))
            {
                vm.Shininess = num;
            }
        }

        private void OnReflectionTextEntered(object sender, TextChangedEventArgs e)
        {
            if (double.TryParse(((TextBox)sender).Text, NUM_STYLE, CultureInfo.CurrentUICulture, out double num))
            {
                vm.Reflection = num;
            }
        }

        private void OnTransparencyTextEntered(object sender, TextChangedEventArgs e)
        {
            if (double.TryParse(((TextBox)sender).Text, NUM_STYLE, CultureInfo.CurrentUICulture, out double num))
            {
                vm.Transparency = num;
            }
        }

        private void OnDiffuseTextEntered(object sender, TextChangedEventArgs e)
        {
            if (double.TryParse(((TextBox)sender).Text, NUM_STYLE, CultureInfo.CurrentUICulture, out double num))
            {
                vm.Diffuse = num;
            }
        }

        private void OnSelectedColorTextEntered(object sender, TextChangedEventArgs e)
        {
            string text = ((TextBox)sender).Text.Trim();
            // Only trimmed text of exactly seven characters is tried, so shorter partial input
            // typed on the way there is ignored.
            if (text.Length == 7)
            {
                Color? colorFromString = ColorHelper.ColorFromString(text, EmptyDict);
                // A null result means the text was not recognised as a colour; SelectedColor stays
                // as it was.
                if (colorFromString != null)
                {
                    vm.SelectedColor = (Color)colorFromString;
                }
            }
        }

        private void OnHighlightColorTextEntered(object sender, TextChangedEventArgs e)
        {
            string text = ((TextBox)sender).Text.Trim();
            // Same seven-character gate and null check as the selected colour box, targeting
            // HighlightColor instead.
            if (text.Length == 7)
            {
                Color? colorFromString = ColorHelper.ColorFromString(text, EmptyDict);
                if (colorFromString != null)
                {
                    vm.HighlightColor = (Color)colorFromString;
                }
            }
        }
    }
}
