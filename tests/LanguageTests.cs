/*
 * Checks that switching language relabels controls and message box text at once, and that
 * switching back to Chinese restores both the labels and the messages.
 */
namespace Garravel.Win32.JL.DSSaveTool.Tests
{
using System.Windows.Forms;
using Xunit;

	public class LanguageTests : FormTest
	{
		[Fact]
		public void EnglishRelabelsTheFormAndItsMessagesAndChineseBringsThemBack()
		{
			Assert.Equal("转换", Text("btnSave"));

			Check("rdoBtnEnglish");

			Assert.Equal("Change", Text("btnSave"));
			Assert.Equal("Select Output Size", Text("grpBoxSize"));
			// The missing-input message is also in English now, not just the labels.
			Assert.Equal("Please select input save file.", ClickConvert());

			Check("rdoBtnSChinese");

			Assert.Equal("转换", Text("btnSave"));
			Assert.Equal("存档大小选择", Text("grpBoxSize"));
			Assert.Equal("请选择源存档文件", ClickConvert());
		}
	}
}
