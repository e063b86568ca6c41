/*
 * Drives the conversion through the real form. Each test picks a target, writes a save to the temp
 * folder and clicks Convert. It then checks the message box, the bytes of the file named in
 * txtBoxOutput and the label text. Pattern input has no 0xFF, so any 0xFF in an output was added
 * by the conversion.
 */
namespace Garravel.Win32.JL.DSSaveTool.Tests
{
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

	public class ConvertTests : FormTest
	{
		/// <summary>
		/// Fails unless the box reports completion, then reads the file at whatever path the form
		/// put in txtBoxOutput.
		/// </summary>
		private byte[] Convert(string input)
		{
			SetInput(input);
			Assert.Equal("转换完成。", ClickConvert());
			return File.ReadAllBytes(Text("txtBoxOutput"));
		}

		private static byte[] Part(byte[] data, int start, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(data, start, part, 0, length);
			return part;
		}

		[Fact]
		public void ConvertAsksForWhatIsMissingAndWritesNothing()
		{
			Assert.Equal("请选择源存档文件", ClickConvert());

			SetInput(Save("game.sav", Pattern(8192)));
			Assert.Equal("请选择转换后存档格式", ClickConvert());

			Check("rdoBtnM3");
			Assert.Equal("请选择M3存档对应的ROM", ClickConvert());

			// Only the input save is in the folder, so none of the three refused clicks wrote
			// anything.
			Assert.Single(Directory.GetFiles(folder));
		}

		[Fact]
		public void SaveIsPaddedWithFFOrCutToTheChosenSize()
		{
			Check("rdoBtnOther");
			Check("rdoBtn8k");
			byte[] input = Pattern(65536);

			// The 512-byte input grows to 8192 bytes ending in 0xFF, and the 65536-byte one is cut
			// to its first 8192.
			byte[] padded = Convert(Save("short.sav", Part(input, 0, 512)));
			byte[] cut = Convert(Save("long.sav", input));

			Assert.Equal(Part(input, 0, 512), Part(padded, 0, 512));
			Assert.Equal(Fill(8192 - 512, 0xFF), Part(padded, 512, 8192 - 512));
			Assert.Equal(Part(input, 0, 8192), cut);
			Assert.Contains("Other", Text("lblMessage"));
		}

		[Fact]
		public void NdsM3TargetAddsTheM3BlockAfterTheBody()
		{
			Check("rdoBtnM3");
			Get<TextBox>("txtBoxShortName").Text = "GAME.NDS";
			Get<TextBox>("txtBoxLongName").Text = "My Game.nds";

			byte[] output = Convert(Save("game.sav", Pattern(8192)));

			// The 262144-byte body is followed by a 1024-byte block: the short name padded as 8
			// plus 3 characters, a 0x01 byte, the long name at offset 37, and zeros elsewhere.
			Assert.Equal(263168, output.Length);
			byte[] block = Fill(1024, 0);
			Encoding.ASCII.GetBytes("BOOT\0GAME    NDS\x01").CopyTo(block, 0);
			Encoding.ASCII.GetBytes("My Game.nds").CopyTo(block, 37);
			Assert.Equal(block, Part(output, 262144, 1024));
		}

		[Fact]
		public void NdsDSLinkTargetEndsWithTheInputsFirstEightK()
		{
			Check("rdoBtnDSLink");
			byte[] input = Pattern(16384);

			byte[] output = Convert(Save("game.sav", input));

			// 524288 bytes of body, then a copy of the input's first 8192 bytes at offset 524288.
			Assert.Equal(532480, output.Length);
			Assert.Equal(input, Part(output, 0, 16384));
			Assert.Equal(Part(input, 0, 8192), Part(output, 524288, 8192));
		}

		[Fact]
		public void DSLinkEepromInputGivesItsEightKBlock()
		{
			Check("rdoBtnOther");
			Check("rdoBtn8k");
			byte[] input = Pattern(532480);
			// Pattern never yields 0xFF, so this makes the first byte the file's only 0xFF.
			input[0] = 0xFF;

			byte[] output = Convert(Save("game.sav", input));

			Assert.Equal(Part(input, 524288, 8192), output);
			Assert.Contains("DSLink EEPROM", Text("lblMessage"));
		}

		[Fact]
		public void M3InputDropsItsOldBlock()
		{
			Check("rdoBtnOther");
			byte[] input = Pattern(263168);

			byte[] output = Convert(Save("game.dat", input));

			// The 263168-byte input loses its last 1024 bytes, leaving 262144.
			Assert.Equal(Part(input, 0, 262144), output);
			Assert.Contains("：M3", Text("lblMessage"));
		}
	}
}
