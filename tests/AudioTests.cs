using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
	public class AudioTests
	{
		// Job: the example drives VoiceRecorder against its recorder peer on localhost:8080 and prints
		// the replies, an error reply (HasException) included.
		[Fact]
		public void ExampleDrivesVoiceRecorderAgainstPeer()
		{
			string bin = Path.GetDirectoryName(new Uri(typeof(AudioLibrary.VoiceRecorder).Assembly.CodeBase).LocalPath);
			var start = new ProcessStartInfo("mono", "AudioLibraryExample.exe")
			{
				WorkingDirectory = bin, UseShellExecute = false, RedirectStandardOutput = true
			};
			string output;
			using (Process p = Process.Start(start))
			{
				output = p.StandardOutput.ReadToEnd();
				Assert.True(p.WaitForExit(30000));
				Assert.Equal(0, p.ExitCode);
			}
			Assert.Contains("peer <- SetSaveFolder AuthKey=YOUR_AUTH_KEY", output);
			Assert.Contains("Records: records/record1.wav, records/record2.wav", output);
			Assert.Contains("Error from recorder: no record missing.wav", output);
		}
	}
}
