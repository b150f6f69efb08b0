// Stand-in for MahApps.Metro's MessageDialogStyle (the library is not served by NuGet here): the
// button sets the tree asks for.
namespace MahApps.Metro.Controls.Dialogs;

public enum MessageDialogStyle {
	AffirmativeAndNegative,
	AffirmativeAndNegativeAndSingleAuxiliary
}
