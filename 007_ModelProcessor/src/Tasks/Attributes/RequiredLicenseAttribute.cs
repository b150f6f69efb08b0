using ModelProcessor.License;
using System;

namespace ModelProcessor.Tasks.Attributes
{
    /// <summary>
    /// Names the licence a task class needs. It is read back through the License property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RequiredLicenseAttribute : Attribute
    {
        /// <summary>
        /// The required license to use this task in Reporter MP single app mode.
        /// </summary>
        private LicenseKind _requriedLicense;
        public RequiredLicenseAttribute(LicenseKind license)
        {
            _requriedLicense = license;
        }

        public LicenseKind License => _requriedLicense;
    }
}
