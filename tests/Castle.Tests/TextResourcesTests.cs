/*
 * Checks that a yes/no message box takes its button captions from the English text table, and that
 * clicking the yes caption raises Confirm and leaves the box equal to null within two frames.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	public class TextResourcesTests : EngineTest
	{
		[Fact]
		public void AYesNoMessageBoxTakesItsButtonCaptionsFromTheShippedTextTable()
		{
			string[] table = File.ReadAllLines(Path.Combine(Root, "src", "Resources", "Localization", "en.txt"));
			// Single throws if a key is missing or repeated, so a bad table fails the test before
			// any box is shown.
			string yes = table.Single(line => line.StartsWith("DialogWindowYesBtn=")).Substring("DialogWindowYesBtn=".Length);
			string no = table.Single(line => line.StartsWith("DialogWindowNoBtn=")).Substring("DialogWindowNoBtn=".Length);
			bool confirmed = false;

			MessageBox box = MessageBox.Show("Leave the castle?", MessageBoxButtons.YesNo);
			box.Confirm += delegate { confirmed = true; };
			Frames(1);
			Assert.Equal(new[] { "Box", "Label: Leave the castle?", "Button: " + yes, "Button: " + no }, GUI.LastFrame);

			GUI.Click(yes);
			Frames(2);
			Assert.True(confirmed);
			Assert.True(box == null);
		}
	}
}
