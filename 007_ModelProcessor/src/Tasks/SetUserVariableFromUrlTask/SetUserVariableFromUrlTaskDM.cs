/*
 * Holds the settings of a task that sets a user variable from a URL. Alongside the variable name
 * and URL, it keeps proxy settings, POST variables, the accept MIME type with a custom string,
 * username/password and SSO switches, a CSRF token switch and an upload file path. Its scope
 * attribute covers header, body and footer. CloneFrom copies base state and then each of these
 * fifteen settings, and Clone and the typed IDeepCopyable.Clone are built on it. Equals compares
 * the same fifteen settings after base state. ToString lists them but writes *** in place of both
 * passwords.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromUrlTask
{

    [GTXmlType("SetUserVariableFromUrl")]
    [Categorized(Category.ModelProcessor)]
    [TaskColor(TaskColor.Variable)]
    [TaskViewModel(typeof(SetUserVariableFromUrlTaskVM))]
    [TitleKey(key: "Tasks_SetUserVariableFromUrlTask_Title")]
    [DescriptionKey(key: "Tasks_SetUserVariableFromUrlTask_Description")]
    [TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
    [HelpKey("mp_Task_SetUserVariableURL")]
    [Since(2024, 6, 24)]
    public sealed class SetUserVariableFromUrlTaskDM : AbsTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<SetUserVariableFromUrlTaskDM>, System.ICloneable, System.IEquatable<SetUserVariableFromUrlTaskDM>
    {
        [field: GTXmlField("VariableName")]
        public string VariableName { get; set; } = "";

        [field: GTXmlField("URL")]
        public string URL { get; set; } = "";

        /// <summary>
        /// The bool settings have no initializer, so new instances start with false.
        /// </summary>
        [field: GTXmlField("UseWtcCsrfToken")]
        public bool UseWtcCsrfToken { get; set; }

        [field: GTXmlField("EnableProxyServer")]
        public bool EnableProxyServer { get; set; }

        [field: GTXmlField("ProxyURL")]
        public string ProxyURL { get; set; } = "";

        [field: GTXmlField("ProxyUserName")]
        public string ProxyUserName { get; set; } = "";

        [field: GTXmlField("ProxyPassword")]
        public string ProxyPassword { get; set; } = "";

        [field: GTXmlField("PostVariables")]
        public string PostVariables { get; set; } = "";

        /// <summary>
        /// There is no initializer here, so this starts at the enum's default value, the member
        /// equal to zero.
        /// </summary>
        [field: GTXmlField("RestAcceptMimeType")]
        public RestAcceptMimeType RestAcceptMimeType { get; set; }

        [field: GTXmlField("Username")]
        public string Username { get; set; } = "";

        [field: GTXmlField("Password")]
        public string Password { get; set; } = "";

        [field: GTXmlField("UseUserNameAndPassword")]
        public bool UseUserNameAndPassword { get; set; }  

        [field: GTXmlField("UseSSO")]
        public bool UseSSO { get; set; }

        [field: GTXmlField("CustomRestAcceptMimeType")]
        public string CustomRestAcceptMimeType { get; set; } = "";

        [field: GTXmlField("UploadFile")]
        public string UploadFile { get; set; } = "";


        /// <summary>
        /// The field: target tags the backing field. The default scope wraps every kind from
        /// AllCreoModelKinds in a CreoModelTypes.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));
        
        #region cloning

        public override void CloneFrom(object instance)
        {
            // The cast throws InvalidCastException for any other type, so only instances of this
            // class may be copied from.
            var copyFrom = (SetUserVariableFromUrlTaskDM)instance;

            // Base state is copied first. Every setting below must also appear in Equals, or a
            // copy and its source could compare differently.
            base.CloneFrom(copyFrom);

            VariableName = copyFrom.VariableName;
            URL = copyFrom.URL;
            UseWtcCsrfToken = copyFrom.UseWtcCsrfToken;
            EnableProxyServer = copyFrom.EnableProxyServer;
            ProxyURL = copyFrom.ProxyURL;
            ProxyUserName = copyFrom.ProxyUserName;
            ProxyPassword = copyFrom.ProxyPassword;
            PostVariables = copyFrom.PostVariables;
            RestAcceptMimeType = copyFrom.RestAcceptMimeType;
            Username = copyFrom.Username;
            Password = copyFrom.Password;
            UseSSO = copyFrom.UseSSO;
            UseUserNameAndPassword = copyFrom.UseUserNameAndPassword;
            CustomRestAcceptMimeType = copyFrom.CustomRestAcceptMimeType;
            UploadFile = copyFrom.UploadFile;
        }

        public override AbsTaskNodeDM Clone()
        {
            var t = new SetUserVariableFromUrlTaskDM();
            t.CloneFrom(this);
            return t;
        }
        SetUserVariableFromUrlTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<SetUserVariableFromUrlTaskDM>.Clone()
        {
            // This cast always succeeds, because Clone on this sealed class constructs this exact
            // type.
            return (SetUserVariableFromUrlTaskDM)Clone();
        }

        /// <summary>
        /// Null is never equal and the same reference always is. Otherwise &amp;&amp; stops at the
        /// first mismatch, starting with base state. Strings compare case-sensitively and
        /// ordinally, while bools and the enum compare by value.
        /// </summary>
        public bool Equals(SetUserVariableFromUrlTaskDM? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }
            
            return base.Equals(other)
                && VariableName.Equals(other.VariableName)
                && URL.Equals(other.URL)
                && UseWtcCsrfToken.Equals(other.UseWtcCsrfToken)
                && EnableProxyServer.Equals(other.EnableProxyServer)
                && ProxyURL.Equals(other.ProxyURL)
                && ProxyUserName.Equals(other.ProxyUserName)
                && ProxyPassword.Equals(other.ProxyPassword)
                && PostVariables.Equals(other.PostVariables)
                && RestAcceptMimeType.Equals(other.RestAcceptMimeType)
                && Password.Equals(other.Password)
                && Username.Equals(other.Username)
                && UseUserNameAndPassword.Equals(other.UseUserNameAndPassword)
                && UseSSO.Equals(other.UseSSO)
                && CustomRestAcceptMimeType.Equals(other.CustomRestAcceptMimeType)
                && UploadFile.Equals(other.UploadFile);
        }
        public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetUserVariableFromUrlTaskDM other && Equals(other);

        public override string ToString()
        {
            // ProxyPassword and Password are never printed; *** stands where they would appear,
            // while ProxyUserName and Username are shown.
            return base.ToString() +
                $" - Set User Variable {VariableName} from URL {URL}: " +
                $"Csrf {UseWtcCsrfToken} SSO {UseSSO} Proxy {EnableProxyServer} {ProxyURL} ({ProxyUserName}:***) {RestAcceptMimeType} ({CustomRestAcceptMimeType}) " +
                $"({PostVariables}) [Username/Password Auth: {UseUserNameAndPassword} {Username} ***]" +
                $" Upload File: {UploadFile}";
        }
        #endregion
    }
    public partial class SetUserVariableFromUrlTaskView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The view model is set as DataContext before InitializeComponent, so bindings in the
        /// markup have it from the moment they are created.
        /// </summary>
        public SetUserVariableFromUrlTaskView(SetUserVariableFromUrlTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
