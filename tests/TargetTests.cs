/*
 * Checks which size buttons each target enables and which one it checks, plus the output name each
 * target derives from the input path.
 */
namespace Garravel.Win32.JL.DSSaveTool.Tests
{
using System.IO;
using System.Windows.Forms;
using Xunit;

	public class TargetTests : FormTest
	{
		private static readonly string[] sizes = {"rdoBtn512b", "rdoBtn8k", "rdoBtn64k", "rdoBtn128k", "rdoBtn256k", "rdoBtn512k"};

		/// <summary>The enabled sizes, the checked one in brackets.</summary>
		private string Sizes()
		{
			// Builds one string such as "rdoBtn8k[rdoBtn256k]", so a single assert covers both
			// Enabled and Checked.
			string allowed = "";
			foreach(string size in sizes)
			{
				RadioButton button = Get<RadioButton>(size);
				if(button.Enabled)
					allowed += button.Checked ? "[" + size + "]" : size;
			}
			return allowed;
		}

		[Fact]
		public void EachTargetAllowsItsSizesAndOnlyM3EnablesTheM3Group()
		{
			Check("rdoBtnR4");
			// R4 leaves only 512 KB enabled, and the M3 extras stay disabled.
			Assert.Equal("[rdoBtn512k]", Sizes());
			Assert.False(Get<GroupBox>("grpBoxM3Adding").Enabled);

			Check("rdoBtnSC");
			Assert.Equal("[rdoBtn256k]", Sizes());

			Check("rdoBtnGBA");
			Check("rdoBtnGBAM3");
			Assert.Equal("[rdoBtn128k]", Sizes());
			Assert.True(Get<GroupBox>("grpBoxM3Adding").Enabled);
		}

		[Fact]
		public void OutputNameFollowsTheTargetAndNeverRepeatsTheInput()
		{
			// The _SC.nds part of the input name is replaced by each target's own suffix and
			// extension.
			SetInput(Path.Combine(folder, "game_SC.nds.sav"));

			Check("rdoBtnR4");
			Assert.Equal(Path.Combine(folder, "game_R4.sav"), Text("txtBoxOutput"));
			Check("rdoBtnM3");
			Assert.Equal(Path.Combine(folder, "game_M3.dat"), Text("txtBoxOutput"));

			SetInput(Path.Combine(folder, "game.0"));
			// A name without that suffix keeps its whole name and gets the target extension
			// appended: .dat for M3, .sav for R4.
			Assert.Equal(Path.Combine(folder, "game.0.dat"), Text("txtBoxOutput"));
			Check("rdoBtnR4");
			Assert.Equal(Path.Combine(folder, "game.0.sav"), Text("txtBoxOutput"));
		}
	}
}
