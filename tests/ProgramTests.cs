/*
 * Checks that creating a profile with a password makes it the active profile, writes its profile
 * file and registers its name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DORVINIX;
using DORVINIX.Controls;
using Xunit;

namespace Tests
{
	[Collection("Program")]
	public class ProgramTests
	{
		RunningProgram fProgram;

		public ProgramTests(RunningProgram program)
		{
			fProgram = program;
		}

		[Fact]
		public void CreatesAProfileWithAPassword()
		{
			IAsyncResult started = fProgram.Begin(delegate { Program.CreateNewProfile(); });
			fProgram.Answer("NewProfileForm", "fOkButton", "fNameBox", "Creator", "fPasswordBox", "pw", "fConfirmPasswordBox", "pw");
			fProgram.End(started);

			// The profile file lies in a folder of the profile's name, and the name must appear in
			// Initialization.xml.
			Assert.Equal("Creator", fProgram.Get(delegate { return Program.ActiveUserProfile.BasicData.ProfileName; }));
			Assert.True(File.Exists(Path.Combine(fProgram.Folder, "Profiles/Creator/Creator.xml")));
			Assert.Contains("Creator", File.ReadAllText(Path.Combine(fProgram.Folder, "Initialization.xml")));
		}
	}
}
