/*
 * Pairs a settable license server and expected license kind with a read-only current mode and a
 * check that returns a bool, and makes the manager disposable.
 */
using NLog;
using static System.Net.Mime.MediaTypeNames;

namespace ModelProcessor.License;

public interface IGTLicenseManager : IDisposable
{
    string LicServer { get; set; }

    LicenseKind ExpectedLicense { get; set; }

    bool Loud { get; set; }

    LicenseKind LicenseMode { get; }

    bool CheckLicenseMode();
}

/// <summary>
/// The values are explicit, 0 to 5, so reordering the members keeps their numbers; None = 0 is the
/// default value.
/// </summary>
public enum LicenseKind
{
	None = 0,
	GuestMode = 1,
	User = 2,
	Report = 3,
	Rework = 4,
	WorkingExtension = 5
}
