/*
 * Runs RunOnInstall.exe under mono with a script name, then checks that the run took at least two
 * seconds and that the script ran in the test folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class RunOnInstallTests
{
	[Fact]
	public void StartsTheNamedProgramInItsOwnFolderAfterTwoSeconds()
	{
		// RunOnInstall.exe and its kernel32 stand-in are copied beside the tests.
		string folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
		string output = Path.GetTempFileName();
		string program = Path.Combine(folder, "probe.sh");
		File.WriteAllText(program, "#!/bin/sh\npwd > '" + output + "'\n");
		Process.Start("chmod", "+x " + program).WaitForExit();
		try
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(folder, "RunOnInstall.exe") + " probe.sh");
			// A different working directory here shows that the script's folder comes from
			// RunOnInstall rather than being inherited.
			start.WorkingDirectory = Path.GetTempPath();
			start.UseShellExecute = false;
			Stopwatch watch = Stopwatch.StartNew();
			Process.Start(start).WaitForExit();
			Assert.True(watch.ElapsedMilliseconds >= 2000);

			// Polls for up to five seconds, since the script may finish writing after RunOnInstall
			// exits.
			for(int i = 0; i < 50 && new FileInfo(output).Length == 0; i++)
				System.Threading.Thread.Sleep(100);
			Assert.Equal(folder, File.ReadAllText(output).Trim());
		}
		finally
		{
			File.Delete(program);
			File.Delete(output);
		}
	}
}
