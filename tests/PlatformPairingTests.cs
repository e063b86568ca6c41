/*
 * Switching platform after choosing an NDS target must leave that NDS choice without effect on a
 * GBA conversion.
 */
namespace Garravel.Win32.JL.DSSaveTool.Tests
{
using System.IO;
using Xunit;

	/// <summary>An NDS target chosen before switching to GBA stays checked in its group.</summary>
	public class PlatformPairingTests : FormTest
	{
		[Fact]
		public void GbaTargetAfterNdsDSLinkGetsNoDSLinkBlock()
		{
			Check("rdoBtnDSLink");
			Check("rdoBtnGBA");
			Check("rdoBtnGBASC");
			SetInput(Save("game.sav", Pattern(8192)));

			// The DSLink radio is still checked in its own group, but the 8 KB input still comes
			// out at 131072 bytes.
			Assert.Equal("转换完成。", ClickConvert());

			Assert.Equal(131072, new FileInfo(Text("txtBoxOutput")).Length);
			Assert.Contains("128 KB", Text("lblMessage"));
		}

		[Fact]
		public void GbaTargetAfterNdsR4NamesTheGbaTarget()
		{
			Check("rdoBtnR4");
			Check("rdoBtnGBA");
			Check("rdoBtnGBASC");

			// With the R4 button still checked, the output path carries the SC suffix.
			SetInput(Path.Combine(folder, "game.sav"));

			Assert.Equal(Path.Combine(folder, "game_SC.nds.sav"), Text("txtBoxOutput"));
		}
	}
}
