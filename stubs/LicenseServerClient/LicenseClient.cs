// Stand-in for the licence server's client library (it cannot be had here): there is no licence
// server behind it, so every checkout is refused with the server's "cannot connect" code and no
// licence is ever granted.
namespace LicenseServerClient;

public sealed class LicenseClient : IDisposable {
	/// <summary> The server's code for "Cannot connect to a license server". </summary>
	public const int CannotConnect = -3;

	public LicenseClient(string server) {
	}

	/// <summary> 0 when the feature is granted, else the server's (negative) error code. </summary>
	public int Checkout(string feature, string version) => CannotConnect;

	public void Checkin(string feature) {
	}

	public void Dispose() {
	}
}
