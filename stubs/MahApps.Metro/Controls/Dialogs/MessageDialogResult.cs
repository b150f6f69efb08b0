// Stand-in for MahApps.Metro's MessageDialogResult (the library is not served by NuGet here): the
// answers the tree reads.
namespace MahApps.Metro.Controls.Dialogs;

public enum MessageDialogResult {
	Negative,
	Affirmative,
	FirstAuxiliary
}
