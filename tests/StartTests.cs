/*
 * Turns off parallel test runs for the whole assembly. StartTests then checks the form's starting
 * choices and version, and that Exit disposes the form.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Garravel.Win32.JL.DSSaveTool.Tests
{
using System.Windows.Forms;
using Xunit;

	public class StartTests : FormTest
	{
		[Fact]
		public void OpensInNdsModeAtTwoHundredFiftySixKAndCloses()
		{
			Assert.True(Get<RadioButton>("rdoBtnNDS").Checked);
			Assert.True(Get<RadioButton>("rdoBtn256k").Checked);
			Assert.False(Get<RadioButton>("rdoBtn128k").Enabled);
			Assert.Equal("v 1.0.6", Text("lblVer"));

			Get<Button>("btnExit").PerformClick();

			Assert.True(form.IsDisposed);
		}
	}
}
