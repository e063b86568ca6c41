/*
 * Ticks the test box on a save and reads the background colour of six size labels as one
 * comma-joined string. The result shows which sizes the file's data allows and which sizes would
 * only pad it.
 */
namespace Garravel.Win32.JL.DSSaveTool.Tests
{
using System.IO;
using System.Windows.Forms;
using Xunit;

	public class SaveSizeTests : FormTest
	{
		private static readonly string[] labels = {"lblTest512B", "lblTest8K", "lblTest64K", "lblTest128K256K", "lblTest512K", "lblTestEEPROM"};

		private string Colours()
		{
			string[] colours = new string[labels.Length];
			for(int i = 0; i < labels.Length; i++)
				colours[i] = Get<Label>(labels[i]).BackColor.Name;
			return string.Join(",", colours);
		}

		private void TickTest(string path)
		{
			SetInput(path);
			// Clearing the box first makes setting it a real change, so the test runs even if the
			// box was already ticked.
			Get<CheckBox>("chkBoxTest").Checked = false;
			Get<CheckBox>("chkBoxTest").Checked = true;
		}

		[Fact]
		public void NdsSaveWithDataInItsFirstEightKColoursFiveHundredTwelveBytesRed()
		{
			byte[] save = Fill(524288, 0xFF);
			// A 512 KB save of 0xFF gets one zero inside its first 8 KB, at offset 4096. 512 bytes
			// then shows OrangeRed, the other sizes GreenYellow, and the EEPROM label stays
			// uncoloured.
			save[4096] = 0;

			TickTest(Save("game.sav", save));

			Assert.Equal("OrangeRed,GreenYellow,GreenYellow,GreenYellow,GreenYellow,Control", Colours());
		}

		[Fact]
		public void DSLinkFileIsTestedAgainInItsEightKBlock()
		{
			byte[] save = Fill(532480, 0xFF);
			// The zero sits 100 bytes into the trailing 8192-byte block of a 532480-byte file.
			save[524288 + 100] = 0;

			TickTest(Save("game.sav", save));

			Assert.Equal("GreenYellow,GreenYellow,Yellow,Yellow,Yellow,GreenYellow", Colours());
		}

		[Fact]
		public void EightKSaveInGbaModeWouldBePaddedToSixtyFourKAndOneHundredTwentyEightK()
		{
			SetInput(Save("game.sav", Fill(8192, 0)));

			// Choosing GBA recolours the labels without the test box being ticked again here.
			Check("rdoBtnGBA");

			Assert.Equal("OrangeRed,GreenYellow,Yellow,Yellow,Control,Control", Colours());
		}

		[Fact]
		public void UnreadableInputShowsTheReadErrorAndNoColours()
		{
			// The file was never written, so reading it fails.
			TickTest(Path.Combine(folder, "missing.sav"));

			Assert.Contains(form.myMessage("strMgeReadError"), Text("lblMessage"));
			Assert.Equal("Control,Control,Control,Control,Control,Control", Colours());
		}
	}
}
