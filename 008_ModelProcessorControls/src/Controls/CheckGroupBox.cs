/*
 * Declares a content control whose title area and a checked flag are exposed as dependency
 * properties, so a style can bind to them and a consumer can bind to them. The class holds no
 * logic of its own. Looks, layout and any behaviour tied to the flags come from the control
 * template picked by the default style key.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessorControls.Controls {
    public class CheckGroupBox : ContentControl
    {
		/// <summary>
		/// Overriding the default style key makes WPF look up a style keyed to this type rather
		/// than reusing ContentControl's. Without it the control would render as a plain
		/// ContentControl.
		/// </summary>
		static CheckGroupBox() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(CheckGroupBox), new FrameworkPropertyMetadata(typeof(CheckGroupBox)));
		}

        /// <summary>
        /// The metadata is plain PropertyMetadata, not FrameworkPropertyMetadata with
        /// BindsTwoWayByDefault. A binding therefore needs Mode=TwoWay to write changes back; the
        /// Bindable attribute does not change that. The default is false.
        /// </summary>
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(nameof(IsChecked), typeof(bool), typeof(CheckGroupBox), new PropertyMetadata(false));

        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.OneWay)]
        public object TitleContent
        {
            get { return GetValue(TitleContentProperty); }
            set { SetValue(TitleContentProperty, value); }
        }
        public static readonly DependencyProperty TitleContentProperty =
            DependencyProperty.Register(nameof(TitleContent), typeof(object), typeof(CheckGroupBox), new PropertyMetadata(null));

        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.OneWay)]
        public object TitleTooltip {
            get { return GetValue(TitleTooltipProperty); }
            set { SetValue(TitleTooltipProperty, value); }
        }
        public static readonly DependencyProperty TitleTooltipProperty =
            DependencyProperty.Register(nameof(TitleTooltip), typeof(object), typeof(CheckGroupBox), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to false. Like the other properties it is only stored here, and nothing in this
        /// class reads it.
        /// </summary>
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.OneWay)]
        public bool DisableWhenNotChecked
        {
            get { return (bool)GetValue(DisableWhenNotCheckedProperty); }
            set { SetValue(DisableWhenNotCheckedProperty, value); }
        }
        public static readonly DependencyProperty DisableWhenNotCheckedProperty =
            DependencyProperty.Register(nameof(DisableWhenNotChecked), typeof(bool), typeof(CheckGroupBox), new PropertyMetadata(false));

        /// <summary>
        /// Only defers to the base, and no named template parts are looked up. A template with any
        /// structure therefore works.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
    }
}
