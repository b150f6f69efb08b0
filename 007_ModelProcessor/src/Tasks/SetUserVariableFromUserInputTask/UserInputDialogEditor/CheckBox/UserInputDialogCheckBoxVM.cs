/*
 * Exposes a check box element's settings to its editor view: heading, text, target user variable
 * name, default state, tooltip, and the strings for the checked and unchecked states. Getters read
 * the typed data model. Setters pass SetDmProperty a write-back lambda with the current and new
 * values, using the overload without a property name. The constructor stores the data model that
 * DataModel returns.
 */
using System.Windows.Controls;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.CheckBox
{

    [UserInputDialogEditor.SettingsView(typeof(UserInputDialogCheckBoxView))]
    public sealed class UserInputDialogCheckBoxVM : AbsUserInputDialogElementVM
    {
        public string Heading
        {
            get { return dataModel.Heading; }
            // Unlike the task view models, these setters call SetDmProperty with three arguments
            // and no property name.
            set { SetDmProperty(val => dataModel.Heading = val, Heading, value); }
        }

        public string Text
        {
            get { return dataModel.Text; }
            set { SetDmProperty(val => dataModel.Text = val, Text, value); }
        }

        public string UserVariableName
        {
            get { return dataModel.UserVariableName; }
            set { SetDmProperty(val => dataModel.UserVariableName = val, UserVariableName, value); }
        }

        public bool DefaultValue
        {
            get { return dataModel.DefaultValue; }
            set { SetDmProperty(val => dataModel.DefaultValue = val, DefaultValue, value); }
        }

        public string ToolTip
        {
            get { return dataModel.ToolTip; }
            set { SetDmProperty(val => dataModel.ToolTip = val, ToolTip, value); }
        }

        public string CheckedValue
        {
            get { return dataModel.CheckedValue; }
            set { SetDmProperty(val => dataModel.CheckedValue = val, CheckedValue, value); }
        }

        public string UncheckedValue
        {
            get { return dataModel.UncheckedValue; }
            set { SetDmProperty(val => dataModel.UncheckedValue = val, UncheckedValue, value); }
        }

        /// <summary>
        /// This field is declared after the properties but is assigned in the constructor, once the
        /// base constructor has run.
        /// </summary>
        private UserInputDialogCheckBoxDM dataModel;

        /// <summary>
        /// The same data model is handed to the base and kept here in typed form.
        /// </summary>
        public UserInputDialogCheckBoxVM(UserInputDialogCheckBoxDM dm) : base(dm)
        {
            dataModel = dm;
        }

        public override UserInputDialogCheckBoxDM DataModel => dataModel;
    }
}
