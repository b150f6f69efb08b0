using System;
using System.Windows;
using LicenseServerClient;
using NLog;

namespace ModelProcessor.License;

/// <summary>
/// Checks out the licence kind named in license.ini from the licence server and holds it until
/// disposed. Without a licence granted by the server, CheckLicenseMode is false and LicenseMode
/// stays None.
/// </summary>
public sealed class GTLicenseManager : IGTLicenseManager
{
	private static readonly Logger Logger = LogManager.GetLogger("LicenseManager");

	private readonly string _version;
	private LicenseClient? _client;
	private string? _checkedOutFeature;

	/// <param name="verifyRuntime">Checks the licence run-time files against the hashes of this assembly first.</param>
	/// <param name="version">The feature version asked for at the server.</param>
	public GTLicenseManager(bool verifyRuntime, string version)
	{
		// A missing run-time file throws FileNotFoundException, a corrupted one
		// AccessViolationException; the program does not start then.
		if (verifyRuntime)
		{
			LicenseChecker.VerifyAllHashes();
		}

		_version = version;
	}

	public string LicServer { get; set; } = "";

	public LicenseKind ExpectedLicense { get; set; }

	/// <summary>
	/// Whether a refused licence is also shown in a message box (it is always logged).
	/// </summary>
	public bool Loud { get; set; }

	public LicenseKind LicenseMode { get; private set; } = LicenseKind.None;

	/// <summary>
	/// The feature name of a licence kind at the licence server, as license.ini spells it.
	/// </summary>
	internal static string FeatureName(LicenseKind kind) => "license_mp_" + kind.ToString().ToLowerInvariant();

	/// <summary>
	/// Asks the licence server for the expected licence kind. True when it is granted; LicenseMode
	/// is then that kind.
	/// </summary>
	public bool CheckLicenseMode()
	{
		if (_checkedOutFeature is not null)
		{
			return true;
		}

		LicenseMode = LicenseKind.None;
		string feature = FeatureName(ExpectedLicense);
		_client ??= new LicenseClient(LicServer);
		int status = _client.Checkout(feature, _version);
		if (status == 0)
		{
			_checkedOutFeature = feature;
			LicenseMode = ExpectedLicense;
			Logger.Info("License {feature} granted by {server}", feature, LicServer);
			return true;
		}

		string reason = new FlexErrorTranslate().TryGetValue(status, out var text) ? text : "Unknown license error";
		Logger.Error("License {feature} refused by {server}: {reason} ({status})", feature, LicServer, reason, status);
		if (Loud)
		{
			MessageBox.Show($"{reason} ({status})\n{LicServer}", $"License {feature}", MessageBoxButton.OK, MessageBoxImage.Error);
		}

		return false;
	}

	public void Dispose()
	{
		if (_checkedOutFeature is not null)
		{
			_client?.Checkin(_checkedOutFeature);
			_checkedOutFeature = null;
		}

		LicenseMode = LicenseKind.None;
		_client?.Dispose();
		_client = null;
	}
}
