/*
 * Forwards every URL task setting to its settings view through pass-through properties over the
 * data model. Each getter reads the data model field directly, so the view model keeps no copy of
 * any value. Each setter passes SetDmProperty a lambda that writes the data model, the current
 * value, the new value and the property's name. The constructor hands the data model to the base
 * class and also keeps a typed reference for these properties.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromUrlTask
{
    [SettingsView(typeof(SetUserVariableFromUrlTaskView))]
    public sealed class SetUserVariableFromUrlTaskVM : AbsTaskVM
    {
        /// <summary>
        /// This typed reference is set only in the constructor and backs every property below.
        /// </summary>
        private SetUserVariableFromUrlTaskDM dataModel;

        /// <summary>
        /// The same data model goes to the base constructor and to the typed field.
        /// </summary>
        public SetUserVariableFromUrlTaskVM(SetUserVariableFromUrlTaskDM dm) : base(dm)
        {
            dataModel = dm;
        }

        /// <summary>
        /// In every property, the current value is read back through the getter, so it always
        /// reflects the data model.
        /// </summary>
        public string VariableName
        {
            get { return dataModel.VariableName; }
            set { SetDmProperty(val => dataModel.VariableName = val, VariableName, value, nameof(VariableName)); }
        }
        public string URL
        {
            get { return dataModel.URL; }
            set { SetDmProperty(val => dataModel.URL = val, URL, value, nameof(URL)); }
        }
        /// <summary>
        /// The boolean switches use the same pattern and only store the flag; nothing in this view
        /// model links them to the fields they govern.
        /// </summary>
        public bool UseWtcCsrfToken
        {
            get { return dataModel.UseWtcCsrfToken; }
            set { SetDmProperty(val => dataModel.UseWtcCsrfToken = val, UseWtcCsrfToken, value, nameof(UseWtcCsrfToken)); }
        }
        public bool UseUserNameAndPassword
        {
            get { return dataModel.UseUserNameAndPassword; }
            set { SetDmProperty(val => dataModel.UseUserNameAndPassword = val, UseUserNameAndPassword, value, nameof(UseUserNameAndPassword)); }
        }
        public bool UseSSO
        {
            get { return dataModel.UseSSO; }
            set { SetDmProperty(val => dataModel.UseSSO = val, UseSSO, value, nameof(UseSSO)); }
        }
        public bool EnableProxyServer
        {
            get { return dataModel.EnableProxyServer; }
            set { SetDmProperty(val => dataModel.EnableProxyServer = val, EnableProxyServer, value, nameof(EnableProxyServer)); }
        }
        public string ProxyURL
        {
            get { return dataModel.ProxyURL; }
            set { SetDmProperty(val => dataModel.ProxyURL = val, ProxyURL, value, nameof(ProxyURL)); }
        }
        public string ProxyUserName
        {
            get { return dataModel.ProxyUserName; }
            set { SetDmProperty(val => dataModel.ProxyUserName = val, ProxyUserName, value, nameof(ProxyUserName)); }
        }
        /// <summary>
        /// The password properties pass their values through unchanged; only the data model's
        /// ToString masks them.
        /// </summary>
        public string ProxyPassword
        {
            get { return dataModel.ProxyPassword; }
            set { SetDmProperty(val => dataModel.ProxyPassword = val, ProxyPassword, value, nameof(ProxyPassword)); }
        }
        public string PostVariables
        {
            get { return dataModel.PostVariables; }
            set { SetDmProperty(val => dataModel.PostVariables = val, PostVariables, value, nameof(PostVariables)); }
        }

        /// <summary>
        /// The enum property uses the same pattern as the strings and flags.
        /// </summary>
        public RestAcceptMimeType RestAcceptMimeType
        {
            get { return dataModel.RestAcceptMimeType; }
            set { SetDmProperty(val => dataModel.RestAcceptMimeType = val, RestAcceptMimeType, value, nameof(RestAcceptMimeType)); }
        }
        public string Username
        {
            get { return dataModel.Username; }
            set { SetDmProperty(val => dataModel.Username = val, Username, value, nameof(Username)); }
        }
        public string UploadFile
        {
            get { return dataModel.UploadFile; }
            set { SetDmProperty(val => dataModel.UploadFile = val, UploadFile, value, nameof(UploadFile)); }
        }
        public string Password
        {
            get { return dataModel.Password; }
            set { SetDmProperty(val => dataModel.Password = val, Password, value, nameof(Password)); }
        }
        public string CustomRestAcceptMimeType
        {
            get { return dataModel.CustomRestAcceptMimeType; }
            set { SetDmProperty(val => dataModel.CustomRestAcceptMimeType = val, CustomRestAcceptMimeType, value, nameof(CustomRestAcceptMimeType)); }
        }
    }
}
