/*
 * Runs the MPLauncher update command against a copy of stubs/setup/setup.sh, then checks exit
 * codes and what the setup script received. Two tests call the private static Main through
 * reflection and await its Task<int> result. A missing licence kind or server gives -1 before the
 * setup runs, and a missing setup file gives -2. The relaunch test starts the launcher as a
 * separate dotnet process. It then checks the arguments the setup wrote to setup-args.txt, that
 * the setup copy is gone, and that the relaunch script ran.
 */
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Versioning;

namespace MPLauncher.Tests;

/// <summary>
/// MPLauncher update with the stand-in setup from stubs/setup (it records its arguments in
/// setup-args.txt next to itself).
/// </summary>
public class LauncherTests : IDisposable
{
	/// <summary>
	/// Each test instance gets its own temporary folder, which Dispose removes with all its
	/// contents.
	/// </summary>
	private readonly string _dir = Directory.CreateTempSubdirectory("mplauncher").FullName;

	public void Dispose() => Directory.Delete(_dir, true);

	private static Task<int> Run(params string[] args) =>
		(Task<int>)typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [args])!;

	/// <summary>
	/// A copy of the stand-in setup, since a successful update with relaunch deletes the setup.
	/// </summary>
	private string CopyStandInSetup()
	{
		var dir = new DirectoryInfo(AppContext.BaseDirectory);
		// Walks up from the test output folder to the first ancestor that holds
		// stubs/setup/setup.sh.
		while (!File.Exists(Path.Combine(dir!.FullName, "stubs/setup/setup.sh")))
		{
			dir = dir.Parent;
		}
		var setup = Path.Combine(_dir, "setup.sh");
		File.Copy(Path.Combine(dir.FullName, "stubs/setup/setup.sh"), setup);
		return setup;
	}

	[Fact]
	public async Task MissingLicenceOptionsExitMinusOneWithoutRunningSetup()
	{
		var setup = CopyStandInSetup();

		Assert.Equal(-1, await Run("update", "--mpdirectory", _dir, "--setup", setup, "--mplicensekind", "floating"));
		Assert.Equal(-1, await Run("update", "--mpdirectory", _dir, "--setup", setup, "--mplicenseserver", "27000@localhost"));
		// The setup writes setup-args.txt next to itself in _dir, so its absence shows that
		// neither call ran it.
		Assert.False(File.Exists(Path.Combine(_dir, "setup-args.txt")));
	}

	[Fact]
	public async Task AMissingSetupExitsMinusTwo()
	{
		Assert.Equal(-2, await Run("update", "--mpdirectory", _dir, "--setup", Path.Combine(_dir, "setup.sh"),
			"--mplicenseserver", "27000@localhost", "--mplicensekind", "floating"));
	}

	[Fact]
	[UnsupportedOSPlatform("windows")]
	public async Task UpdatePassesInstallFolderAndLicenceToSetupThenStartsTheRelaunchTarget()
	{
		var setup = CopyStandInSetup();
		var install = Directory.CreateDirectory(Path.Combine(_dir, "install")).FullName;
		var relaunch = Path.Combine(install, "ModelProcessor");
		// The relaunch target is a shell script that touches a file named relaunched beside
		// itself; the next line makes it executable for the user.
		File.WriteAllText(relaunch, "#!/bin/sh\ntouch \"$(dirname \"$0\")/relaunched\"\n");
		File.SetUnixFileMode(relaunch, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

		// The launcher ends itself with Environment.Exit after the relaunch, so it runs as its own
		// process here.
		using var launcher = Process.Start("dotnet", [Path.Combine(AppContext.BaseDirectory, "MPLauncher.dll"), "update",
			"--mpdirectory", install, "--setup", setup, "--mplicenseserver", "27000@localhost", "--mplicensekind", "floating",
			"--relaunch", relaunch]);
		await launcher.WaitForExitAsync();

		Assert.Equal(0, launcher.ExitCode);
		var setupArgs = File.ReadAllLines(Path.Combine(_dir, "setup-args.txt"));
		// Only the first five lines written by the setup are compared.
		Assert.Equal(["/i", "/passive", $"InstallFolder={install}", "LicenseServer=27000@localhost", "ChosenLicense=floating"], setupArgs[..5]);
		Assert.False(File.Exists(setup));
		// The relaunched program may still be starting after the launcher exits, so the test polls
		// for up to about five seconds (50 tries, 100 ms apart).
		for (var i = 0; i < 50 && !File.Exists(Path.Combine(install, "relaunched")); i++)
		{
			await Task.Delay(100);
		}
		Assert.True(File.Exists(Path.Combine(install, "relaunched")));
	}
}
