using ModelProcessor.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ModelProcessor.UI.Controls.Diagnostics
{
    /// <summary>
    /// Diagnostic preview of a running task
    /// </summary>
    public class DiagnosticsPreview : Control
    {
        #region Fields
        /// <summary>
        /// The diagnostics.
        /// </summary>
        public static readonly DependencyProperty DiagnosticsObjectProperty;

        /// <summary>
        /// The error text color.
        /// </summary>
        public static readonly DependencyProperty ErrorTextColorProperty;

        /// <summary>
        /// The warning text color.
        /// </summary>
        public static readonly DependencyProperty WarningTextColorProperty;
        #endregion

        #region Contructors
        // static constructor to set styling
        static DiagnosticsPreview()
        {
            // Registered with empty metadata, so the default is null until a binding or template
            // supplies a task; the template must cope with no task.
            DiagnosticsObjectProperty = DependencyProperty.Register("DiagnosticsObject", typeof(TreeViewItemVM),
                typeof(DiagnosticsPreview), new PropertyMetadata());

            // No default brush is given; unless a style or the caller sets one, error text has no
            // brush here and falls back to whatever the template does with null.
            ErrorTextColorProperty = DependencyProperty.Register("ErrorTextColor", typeof(Brush),
                typeof(DiagnosticsPreview), new PropertyMetadata());

            // Same as the error colour: null by default, so the style or the user of the control
            // must provide the warning brush.
            WarningTextColorProperty = DependencyProperty.Register("WarningTextColor", typeof(Brush),
                typeof(DiagnosticsPreview), new PropertyMetadata());

            // Points the default style key at this type so WPF looks up the control's template in
            // the theme resources; without it the control would use the base Control style and
            // render nothing of its own.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DiagnosticsPreview),
                new FrameworkPropertyMetadata(typeof(DiagnosticsPreview)));
        }

        #endregion


        #region Properties
        /// <summary>
        /// Gets or sets the Diagnostic Object.
        /// </summary>
        public TreeViewItemVM DiagnosticsObject
        {
            // The cast assumes only TreeViewItemVM or null is stored, which the registered
            // property type enforces.
            get => (TreeViewItemVM)GetValue(DiagnosticsObjectProperty);
            set => SetValue(DiagnosticsObjectProperty, value);
        }

        /// <summary>
        /// Gets or sets the error text color.
        /// </summary>
        public Brush ErrorTextColor
        {
            get => (Brush)GetValue(ErrorTextColorProperty);
            set => SetValue(ErrorTextColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the warning text color.
        /// </summary>
        public Brush WarningTextColor
        {
            get => (Brush)GetValue(WarningTextColorProperty);
            set => SetValue(WarningTextColorProperty, value);
        }
        #endregion
    }
}
