/*
 * Provides a Windows Forms window that converts a game save file into the layout expected by a
 * chosen target, for either the NDS or GBA platform. Choosing a platform and a target radio button
 * runs AllSaveModeSet. That method enables the allowed output sizes, picks a default size and,
 * through toSamply and OutNameToSamply, derives the output file name from the input name. Opening
 * an input runs Test, and FlagSet paints Test's per-size flags onto the test labels. Clicking
 * convert validates the choices and runs Change, which copies a trimmed body, pads it with 0xFF to
 * the selected size and then appends an M3 or DSLink trailer when those targets are chosen. All
 * status text goes through myMessage so it follows the selected language.
 */
namespace Garravel.Win32.JL.DSSaveTool
{
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

	public partial class MyMainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblInput;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Label lblShortName;
		private System.Windows.Forms.Label lblLongName;
		private System.Windows.Forms.Label lblOutput;
		private System.Windows.Forms.Label lblTest8K;
		private System.Windows.Forms.Label lblTest512B;
		private System.Windows.Forms.Label lblTest128K256K;
		private System.Windows.Forms.Label lblThanks;
		private System.Windows.Forms.Label lblAbout;
		private System.Windows.Forms.Label lblVer;
		private System.Windows.Forms.Label lblThankNames;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.Label lblTest64K;
		private System.Windows.Forms.Label lblTest512K;
		private System.Windows.Forms.Label lblTestEEPROM;
		private System.Windows.Forms.TextBox txtBoxInput;
		private System.Windows.Forms.TextBox txtBoxOutput;
		private System.Windows.Forms.TextBox txtBoxShortName;
		private System.Windows.Forms.TextBox txtBoxLongName;
		private System.Windows.Forms.OpenFileDialog dialogOpenFile;
		private System.Windows.Forms.Button btnOpenM3Rom;
		private System.Windows.Forms.OpenFileDialog dialogOpenROM;
		private System.Windows.Forms.GroupBox grpBoxM3Adding;
		private System.Windows.Forms.GroupBox grpBoxLanguage;
		private System.Windows.Forms.GroupBox grpBoxNDSChange;
		private System.Windows.Forms.GroupBox grpBoxGBAChange;
		private System.Windows.Forms.GroupBox grpBoxSize;
		private System.Windows.Forms.RadioButton rdoBtnSChinese;
		private System.Windows.Forms.RadioButton rdoBtnEnglish;
		private System.Windows.Forms.RadioButton rdoBtnGBA;
		private System.Windows.Forms.RadioButton rdoBtnNDS;
		private System.Windows.Forms.RadioButton rdoBtn512b;
		private System.Windows.Forms.RadioButton rdoBtn8k;
		private System.Windows.Forms.RadioButton rdoBtn64k;
		private System.Windows.Forms.RadioButton rdoBtn128k;
		private System.Windows.Forms.RadioButton rdoBtn256k;
		private System.Windows.Forms.RadioButton rdoBtn512k;
		private System.Windows.Forms.RadioButton rdoBtnEZ5;
		private System.Windows.Forms.RadioButton rdoBtnDSGBA;
		private System.Windows.Forms.RadioButton rdoBtnEWIN2;
		private System.Windows.Forms.RadioButton rdoBtnDSLink;
		private System.Windows.Forms.RadioButton rdoBtnG6;
		private System.Windows.Forms.RadioButton rdoBtnEZ4;
		private System.Windows.Forms.RadioButton rdoBtnR4;
		private System.Windows.Forms.RadioButton rdoBtnM3;
		private System.Windows.Forms.RadioButton rdoBtnSC;
		private System.Windows.Forms.RadioButton rdoBtnOther;
		private System.Windows.Forms.RadioButton rdoBtnAK;
		private System.Windows.Forms.RadioButton rdoBtnSCDS;
		private System.Windows.Forms.RadioButton rdoBtnGBAG6;
		private System.Windows.Forms.RadioButton rdoBtnGBASC;
		private System.Windows.Forms.RadioButton rdoBtnGBAM3;
		private System.Windows.Forms.RadioButton rdoBtnGBAEZ4;
		private System.Windows.Forms.RadioButton rdoBtnGBAOther;
		/// <summary>
		/// When checked, opening a file, switching platform or ticking this box runs Test and
		/// colours the six test labels.
		/// </summary>
		private System.Windows.Forms.CheckBox chkBoxTest;
		private System.Windows.Forms.Label lblBBS;
		private string strThankNames = "所有帮助过我的朋友们！";
		private string strEmail = "QQ:00000000  E-Mail:support@studio.example";
		private string strVer = "v 1.0.6";
		/// <summary>
		/// Display name of the last target whose CheckedChanged handler ran; Change passes it to
		/// ShowChangeMessage as the output format text.
		/// </summary>
		private string strOutputFormat = "";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Win32 call that writes the short (8.3) form of path into shortPath, whose capacity is
		/// passed as shortPathLength; it is used only through ToShortPathName.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public extern static int GetShortPathName(
			[MarshalAs(UnmanagedType.LPTStr)]string path,
			[MarshalAs(UnmanagedType.LPTStr)]StringBuilder shortPath,
			int shortPathLength );

		public MyMainForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MyMainForm));
			this.lblInput = new System.Windows.Forms.Label();
			this.btnOpen = new System.Windows.Forms.Button();
			this.txtBoxInput = new System.Windows.Forms.TextBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.dialogOpenFile = new System.Windows.Forms.OpenFileDialog();
			this.lblOutput = new System.Windows.Forms.Label();
			this.txtBoxOutput = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.grpBoxNDSChange = new System.Windows.Forms.GroupBox();
			this.rdoBtnEWIN2 = new System.Windows.Forms.RadioButton();
			this.rdoBtnDSGBA = new System.Windows.Forms.RadioButton();
			this.rdoBtnSCDS = new System.Windows.Forms.RadioButton();
			this.rdoBtnEZ4 = new System.Windows.Forms.RadioButton();
			this.rdoBtnG6 = new System.Windows.Forms.RadioButton();
			this.rdoBtnDSLink = new System.Windows.Forms.RadioButton();
			this.rdoBtnEZ5 = new System.Windows.Forms.RadioButton();
			this.rdoBtnAK = new System.Windows.Forms.RadioButton();
			this.rdoBtnOther = new System.Windows.Forms.RadioButton();
			this.rdoBtnSC = new System.Windows.Forms.RadioButton();
			this.rdoBtnM3 = new System.Windows.Forms.RadioButton();
			this.rdoBtnR4 = new System.Windows.Forms.RadioButton();
			this.rdoBtn512k = new System.Windows.Forms.RadioButton();
			this.rdoBtn256k = new System.Windows.Forms.RadioButton();
			this.rdoBtn64k = new System.Windows.Forms.RadioButton();
			this.rdoBtn8k = new System.Windows.Forms.RadioButton();
			this.rdoBtn512b = new System.Windows.Forms.RadioButton();
			this.grpBoxSize = new System.Windows.Forms.GroupBox();
			this.rdoBtn128k = new System.Windows.Forms.RadioButton();
			this.lblShortName = new System.Windows.Forms.Label();
			this.lblLongName = new System.Windows.Forms.Label();
			this.txtBoxShortName = new System.Windows.Forms.TextBox();
			this.txtBoxLongName = new System.Windows.Forms.TextBox();
			this.btnOpenM3Rom = new System.Windows.Forms.Button();
			this.dialogOpenROM = new System.Windows.Forms.OpenFileDialog();
			this.grpBoxM3Adding = new System.Windows.Forms.GroupBox();
			this.lblThanks = new System.Windows.Forms.Label();
			this.grpBoxLanguage = new System.Windows.Forms.GroupBox();
			this.rdoBtnEnglish = new System.Windows.Forms.RadioButton();
			this.rdoBtnSChinese = new System.Windows.Forms.RadioButton();
			this.lblAbout = new System.Windows.Forms.Label();
			this.lblVer = new System.Windows.Forms.Label();
			this.lblThankNames = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblEmail = new System.Windows.Forms.Label();
			this.lblTest64K = new System.Windows.Forms.Label();
			this.lblTest128K256K = new System.Windows.Forms.Label();
			this.lblTest512K = new System.Windows.Forms.Label();
			this.lblTestEEPROM = new System.Windows.Forms.Label();
			this.rdoBtnGBA = new System.Windows.Forms.RadioButton();
			this.rdoBtnNDS = new System.Windows.Forms.RadioButton();
			this.lblTest8K = new System.Windows.Forms.Label();
			this.lblTest512B = new System.Windows.Forms.Label();
			this.grpBoxGBAChange = new System.Windows.Forms.GroupBox();
			this.rdoBtnGBAEZ4 = new System.Windows.Forms.RadioButton();
			this.rdoBtnGBAG6 = new System.Windows.Forms.RadioButton();
			this.rdoBtnGBAOther = new System.Windows.Forms.RadioButton();
			this.rdoBtnGBASC = new System.Windows.Forms.RadioButton();
			this.rdoBtnGBAM3 = new System.Windows.Forms.RadioButton();
			this.chkBoxTest = new System.Windows.Forms.CheckBox();
			this.lblBBS = new System.Windows.Forms.Label();
			this.grpBoxNDSChange.SuspendLayout();
			this.grpBoxSize.SuspendLayout();
			this.grpBoxM3Adding.SuspendLayout();
			this.grpBoxLanguage.SuspendLayout();
			this.grpBoxGBAChange.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblInput
			// 
			this.lblInput.Location = new System.Drawing.Point(4, 16);
			this.lblInput.Name = "lblInput";
			this.lblInput.Size = new System.Drawing.Size(68, 20);
			this.lblInput.TabIndex = 2;
			this.lblInput.Text = "源文件";
			this.lblInput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOpen
			// 
			this.btnOpen.Location = new System.Drawing.Point(428, 16);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(52, 23);
			this.btnOpen.TabIndex = 1;
			this.btnOpen.Text = "打开";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// txtBoxInput
			// 
			this.txtBoxInput.Location = new System.Drawing.Point(76, 16);
			this.txtBoxInput.Name = "txtBoxInput";
			this.txtBoxInput.Size = new System.Drawing.Size(344, 21);
			this.txtBoxInput.TabIndex = 0;
			this.txtBoxInput.Text = "";
			this.txtBoxInput.TabStop = false;
			this.txtBoxInput.TextChanged += new System.EventHandler(this.txtBoxInput_TextChanged);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(468, 328);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(60, 24);
			this.btnExit.TabIndex = 7;
			this.btnExit.Text = "关闭";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// lblOutput
			// 
			this.lblOutput.Location = new System.Drawing.Point(4, 72);
			this.lblOutput.Name = "lblOutput";
			this.lblOutput.Size = new System.Drawing.Size(68, 20);
			this.lblOutput.TabIndex = 5;
			this.lblOutput.Text = "目标文件";
			this.lblOutput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtBoxOutput
			// 
			this.txtBoxOutput.Location = new System.Drawing.Point(76, 72);
			this.txtBoxOutput.Name = "txtBoxOutput";
			this.txtBoxOutput.Size = new System.Drawing.Size(344, 21);
			this.txtBoxOutput.TabIndex = 2;
			this.txtBoxOutput.Text = "";
			this.txtBoxOutput.TabStop = false;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(428, 72);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(52, 23);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "转换";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// grpBoxNDSChange
			// 
			this.grpBoxNDSChange.Controls.Add(this.rdoBtnEWIN2);
			this.grpBoxNDSChange.Controls.Add(this.rdoBtnDSGBA);
			this.grpBoxNDSChange.Controls.Add(this.rdoBtnSCDS);
			this.grpBoxNDSChange.Controls.Add(this.rdoBtnEZ4);
			this.grpBoxNDSChange.Controls.Add(this.rdoBtnG6);
			this.grpBoxNDSChange.Controls.Add(this.rdoBtnDSLink);
			this.grpBoxNDSChange.Controls.Add(this.rdoBtnEZ5);
			this.grpBoxNDSChange.Controls.Add(this.rdoBtnAK);
			this.grpBoxNDSChange.Controls.Add(this.rdoBtnOther);
			this.grpBoxNDSChange.Controls.Add(this.rdoBtnSC);
			this.grpBoxNDSChange.Controls.Add(this.rdoBtnM3);
			this.grpBoxNDSChange.Controls.Add(this.rdoBtnR4);
			this.grpBoxNDSChange.Location = new System.Drawing.Point(8, 112);
			this.grpBoxNDSChange.Name = "grpBoxNDSChange";
			this.grpBoxNDSChange.Size = new System.Drawing.Size(244, 156);
			this.grpBoxNDSChange.TabIndex = 3;
			this.grpBoxNDSChange.TabStop = false;
			this.grpBoxNDSChange.Text = "NDS转换后格式选择";
			// 
			// rdoBtnEWIN2
			// 
			this.rdoBtnEWIN2.Location = new System.Drawing.Point(8, 124);
			this.rdoBtnEWIN2.Name = "rdoBtnEWIN2";
			this.rdoBtnEWIN2.Size = new System.Drawing.Size(164, 20);
			this.rdoBtnEWIN2.TabIndex = 11;
			this.rdoBtnEWIN2.Text = "EWIN2";
			this.rdoBtnEWIN2.CheckedChanged += new System.EventHandler(this.rdoBtnEWIN2_CheckedChanged);
			// 
			// rdoBtnDSGBA
			// 
			this.rdoBtnDSGBA.Location = new System.Drawing.Point(8, 64);
			this.rdoBtnDSGBA.Name = "rdoBtnDSGBA";
			this.rdoBtnDSGBA.Size = new System.Drawing.Size(164, 20);
			this.rdoBtnDSGBA.TabIndex = 10;
			this.rdoBtnDSGBA.Text = "DSGBA (N-CARD)";
			this.rdoBtnDSGBA.CheckedChanged += new System.EventHandler(this.rdoBtnDSGBA_CheckedChanged);
			// 
			// rdoBtnSCDS
			// 
			this.rdoBtnSCDS.Location = new System.Drawing.Point(176, 104);
			this.rdoBtnSCDS.Name = "rdoBtnSCDS";
			this.rdoBtnSCDS.Size = new System.Drawing.Size(60, 20);
			this.rdoBtnSCDS.TabIndex = 4;
			this.rdoBtnSCDS.Text = "SCDS";
			this.rdoBtnSCDS.CheckedChanged += new System.EventHandler(this.rdoBtnSCDS_CheckedChanged);
			// 
			// rdoBtnEZ4
			// 
			this.rdoBtnEZ4.Location = new System.Drawing.Point(176, 64);
			this.rdoBtnEZ4.Name = "rdoBtnEZ4";
			this.rdoBtnEZ4.Size = new System.Drawing.Size(60, 20);
			this.rdoBtnEZ4.TabIndex = 6;
			this.rdoBtnEZ4.Text = "EZ4";
			this.rdoBtnEZ4.CheckedChanged += new System.EventHandler(this.rdoBtnEZ4_CheckedChanged);
			// 
			// rdoBtnG6
			// 
			this.rdoBtnG6.Location = new System.Drawing.Point(176, 44);
			this.rdoBtnG6.Name = "rdoBtnG6";
			this.rdoBtnG6.Size = new System.Drawing.Size(60, 20);
			this.rdoBtnG6.TabIndex = 2;
			this.rdoBtnG6.Text = "G6";
			this.rdoBtnG6.CheckedChanged += new System.EventHandler(this.rdoBtnG6_CheckedChanged);
			// 
			// rdoBtnDSLink
			// 
			this.rdoBtnDSLink.Location = new System.Drawing.Point(8, 84);
			this.rdoBtnDSLink.Name = "rdoBtnDSLink";
			this.rdoBtnDSLink.Size = new System.Drawing.Size(164, 20);
			this.rdoBtnDSLink.TabIndex = 9;
			this.rdoBtnDSLink.Text = "DSLink (+8K)";
			this.rdoBtnDSLink.CheckedChanged += new System.EventHandler(this.rdoBtnDSLINK_CheckedChanged);
			// 
			// rdoBtnEZ5
			// 
			this.rdoBtnEZ5.Location = new System.Drawing.Point(176, 84);
			this.rdoBtnEZ5.Name = "rdoBtnEZ5";
			this.rdoBtnEZ5.Size = new System.Drawing.Size(60, 20);
			this.rdoBtnEZ5.TabIndex = 7;
			this.rdoBtnEZ5.Text = "EZ5";
			this.rdoBtnEZ5.CheckedChanged += new System.EventHandler(this.rdoBtnEZ5_CheckedChanged);
			// 
			// rdoBtnAK
			// 
			this.rdoBtnAK.Location = new System.Drawing.Point(8, 104);
			this.rdoBtnAK.Name = "rdoBtnAK";
			this.rdoBtnAK.Size = new System.Drawing.Size(164, 20);
			this.rdoBtnAK.TabIndex = 8;
			this.rdoBtnAK.Text = "Acekard";
			this.rdoBtnAK.CheckedChanged += new System.EventHandler(this.rdoBtnAK_CheckedChanged);
			// 
			// rdoBtnOther
			// 
			this.rdoBtnOther.Location = new System.Drawing.Point(176, 124);
			this.rdoBtnOther.Name = "rdoBtnOther";
			this.rdoBtnOther.Size = new System.Drawing.Size(60, 20);
			this.rdoBtnOther.TabIndex = 5;
			this.rdoBtnOther.Text = "Other";
			this.rdoBtnOther.CheckedChanged += new System.EventHandler(this.rdoBtnOther_CheckedChanged);
			// 
			// rdoBtnSC
			// 
			this.rdoBtnSC.Location = new System.Drawing.Point(176, 24);
			this.rdoBtnSC.Name = "rdoBtnSC";
			this.rdoBtnSC.Size = new System.Drawing.Size(60, 20);
			this.rdoBtnSC.TabIndex = 3;
			this.rdoBtnSC.Text = "SC";
			this.rdoBtnSC.CheckedChanged += new System.EventHandler(this.rdoBtnSC_CheckedChanged);
			// 
			// rdoBtnM3
			// 
			this.rdoBtnM3.Location = new System.Drawing.Point(8, 44);
			this.rdoBtnM3.Name = "rdoBtnM3";
			this.rdoBtnM3.Size = new System.Drawing.Size(164, 20);
			this.rdoBtnM3.TabIndex = 1;
			this.rdoBtnM3.Text = "M3 (+1K)";
			this.rdoBtnM3.CheckedChanged += new System.EventHandler(this.rdoBtnM3_CheckedChanged);
			// 
			// rdoBtnR4
			// 
			this.rdoBtnR4.Location = new System.Drawing.Point(8, 24);
			this.rdoBtnR4.Name = "rdoBtnR4";
			this.rdoBtnR4.Size = new System.Drawing.Size(164, 20);
			this.rdoBtnR4.TabIndex = 0;
			this.rdoBtnR4.Text = "R4 M3DSS CycloDS G6DSR";
			this.rdoBtnR4.CheckedChanged += new System.EventHandler(this.rdoBtnR4_CheckedChanged);
			// 
			// rdoBtn512k
			// 
			this.rdoBtn512k.Location = new System.Drawing.Point(8, 120);
			this.rdoBtn512k.Name = "rdoBtn512k";
			this.rdoBtn512k.Size = new System.Drawing.Size(112, 20);
			this.rdoBtn512k.TabIndex = 5;
			this.rdoBtn512k.Text = "512K (4M bit)";
			// 
			// rdoBtn256k
			// 
			this.rdoBtn256k.Location = new System.Drawing.Point(8, 100);
			this.rdoBtn256k.Name = "rdoBtn256k";
			this.rdoBtn256k.Size = new System.Drawing.Size(112, 20);
			this.rdoBtn256k.TabIndex = 4;
			this.rdoBtn256k.Text = "256K (2M bit)";
			// 
			// rdoBtn64k
			// 
			this.rdoBtn64k.Location = new System.Drawing.Point(8, 60);
			this.rdoBtn64k.Name = "rdoBtn64k";
			this.rdoBtn64k.Size = new System.Drawing.Size(112, 20);
			this.rdoBtn64k.TabIndex = 2;
			this.rdoBtn64k.Text = "64K (512K bit)";
			// 
			// rdoBtn8k
			// 
			this.rdoBtn8k.Location = new System.Drawing.Point(8, 40);
			this.rdoBtn8k.Name = "rdoBtn8k";
			this.rdoBtn8k.Size = new System.Drawing.Size(112, 20);
			this.rdoBtn8k.TabIndex = 1;
			this.rdoBtn8k.Text = "8K (64K bit)";
			// 
			// rdoBtn512b
			// 
			this.rdoBtn512b.Location = new System.Drawing.Point(8, 20);
			this.rdoBtn512b.Name = "rdoBtn512b";
			this.rdoBtn512b.Size = new System.Drawing.Size(112, 20);
			this.rdoBtn512b.TabIndex = 0;
			this.rdoBtn512b.Text = "512B (4K bit)";
			// 
			// grpBoxSize
			// 
			this.grpBoxSize.Controls.Add(this.rdoBtn128k);
			this.grpBoxSize.Controls.Add(this.rdoBtn512k);
			this.grpBoxSize.Controls.Add(this.rdoBtn256k);
			this.grpBoxSize.Controls.Add(this.rdoBtn64k);
			this.grpBoxSize.Controls.Add(this.rdoBtn8k);
			this.grpBoxSize.Controls.Add(this.rdoBtn512b);
			this.grpBoxSize.Location = new System.Drawing.Point(396, 112);
			this.grpBoxSize.Name = "grpBoxSize";
			this.grpBoxSize.Size = new System.Drawing.Size(132, 156);
			this.grpBoxSize.TabIndex = 5;
			this.grpBoxSize.TabStop = false;
			this.grpBoxSize.Text = "存档大小选择";
			// 
			// rdoBtn128k
			// 
			this.rdoBtn128k.ForeColor = System.Drawing.SystemColors.ControlText;
			this.rdoBtn128k.Location = new System.Drawing.Point(8, 80);
			this.rdoBtn128k.Name = "rdoBtn128k";
			this.rdoBtn128k.Size = new System.Drawing.Size(112, 20);
			this.rdoBtn128k.TabIndex = 3;
			this.rdoBtn128k.Text = "128K (1M bit)";
			// 
			// lblShortName
			// 
			this.lblShortName.Location = new System.Drawing.Point(12, 16);
			this.lblShortName.Name = "lblShortName";
			this.lblShortName.Size = new System.Drawing.Size(76, 24);
			this.lblShortName.TabIndex = 9;
			this.lblShortName.Text = "短文件名";
			this.lblShortName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLongName
			// 
			this.lblLongName.Location = new System.Drawing.Point(12, 44);
			this.lblLongName.Name = "lblLongName";
			this.lblLongName.Size = new System.Drawing.Size(76, 24);
			this.lblLongName.TabIndex = 10;
			this.lblLongName.Text = "长文件名";
			this.lblLongName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtBoxShortName
			// 
			this.txtBoxShortName.Location = new System.Drawing.Point(100, 16);
			this.txtBoxShortName.Name = "txtBoxShortName";
			this.txtBoxShortName.ReadOnly = true;
			this.txtBoxShortName.Size = new System.Drawing.Size(140, 21);
			this.txtBoxShortName.TabIndex = 11;
			this.txtBoxShortName.Text = "";
			// 
			// txtBoxLongName
			// 
			this.txtBoxLongName.Location = new System.Drawing.Point(100, 44);
			this.txtBoxLongName.Name = "txtBoxLongName";
			this.txtBoxLongName.ReadOnly = true;
			this.txtBoxLongName.Size = new System.Drawing.Size(248, 21);
			this.txtBoxLongName.TabIndex = 12;
			this.txtBoxLongName.Text = "";
			// 
			// btnOpenM3Rom
			// 
			this.btnOpenM3Rom.Location = new System.Drawing.Point(248, 16);
			this.btnOpenM3Rom.Name = "btnOpenM3Rom";
			this.btnOpenM3Rom.Size = new System.Drawing.Size(100, 24);
			this.btnOpenM3Rom.TabIndex = 6;
			this.btnOpenM3Rom.Text = "对应M3 ROM文件";
			this.btnOpenM3Rom.Click += new System.EventHandler(this.btnOpenM3ROM_Click);
			// 
			// grpBoxM3Adding
			// 
			this.grpBoxM3Adding.Controls.Add(this.txtBoxShortName);
			this.grpBoxM3Adding.Controls.Add(this.lblShortName);
			this.grpBoxM3Adding.Controls.Add(this.txtBoxLongName);
			this.grpBoxM3Adding.Controls.Add(this.lblLongName);
			this.grpBoxM3Adding.Controls.Add(this.btnOpenM3Rom);
			this.grpBoxM3Adding.Location = new System.Drawing.Point(12, 272);
			this.grpBoxM3Adding.Name = "grpBoxM3Adding";
			this.grpBoxM3Adding.Size = new System.Drawing.Size(360, 80);
			this.grpBoxM3Adding.TabIndex = 6;
			this.grpBoxM3Adding.TabStop = false;
			this.grpBoxM3Adding.Text = "M3 附加选项";
			this.grpBoxM3Adding.Enabled = false;
			// 
			// lblThanks
			// 
			this.lblThanks.Location = new System.Drawing.Point(272, 356);
			this.lblThanks.Name = "lblThanks";
			this.lblThanks.Size = new System.Drawing.Size(56, 20);
			this.lblThanks.TabIndex = 17;
			this.lblThanks.Text = "鸣 谢：";
			this.lblThanks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpBoxLanguage
			// 
			this.grpBoxLanguage.Controls.Add(this.rdoBtnEnglish);
			this.grpBoxLanguage.Controls.Add(this.rdoBtnSChinese);
			this.grpBoxLanguage.Location = new System.Drawing.Point(380, 272);
			this.grpBoxLanguage.Name = "grpBoxLanguage";
			this.grpBoxLanguage.Size = new System.Drawing.Size(84, 80);
			this.grpBoxLanguage.TabIndex = 7;
			this.grpBoxLanguage.TabStop = false;
			this.grpBoxLanguage.Text = "Language";
			// 
			// rdoBtnEnglish
			// 
			this.rdoBtnEnglish.Location = new System.Drawing.Point(8, 48);
			this.rdoBtnEnglish.Name = "rdoBtnEnglish";
			this.rdoBtnEnglish.Size = new System.Drawing.Size(72, 24);
			this.rdoBtnEnglish.TabIndex = 5;
			this.rdoBtnEnglish.Text = "English";
			this.rdoBtnEnglish.CheckedChanged += new System.EventHandler(this.rdoBtnEnglish_CheckedChanged);
			// 
			// rdoBtnSChinese
			// 
			this.rdoBtnSChinese.Checked = true;
			this.rdoBtnSChinese.Location = new System.Drawing.Point(8, 20);
			this.rdoBtnSChinese.Name = "rdoBtnSChinese";
			this.rdoBtnSChinese.Size = new System.Drawing.Size(72, 24);
			this.rdoBtnSChinese.TabIndex = 4;
			this.rdoBtnSChinese.TabStop = true;
			this.rdoBtnSChinese.Text = "简体中文";
			this.rdoBtnSChinese.CheckedChanged += new System.EventHandler(this.rdoBtnSChinese_CheckedChanged);
			// 
			// lblAbout
			// 
			this.lblAbout.Location = new System.Drawing.Point(276, 412);
			this.lblAbout.Name = "lblAbout";
			this.lblAbout.Size = new System.Drawing.Size(256, 20);
			this.lblAbout.TabIndex = 19;
			this.lblAbout.Text = "示例工作室";
			this.lblAbout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVer
			// 
			this.lblVer.Location = new System.Drawing.Point(476, 452);
			this.lblVer.Name = "lblVer";
			this.lblVer.Size = new System.Drawing.Size(60, 20);
			this.lblVer.TabIndex = 20;
			this.lblVer.Text = "版本号";
			this.lblVer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblThankNames
			// 
			this.lblThankNames.Location = new System.Drawing.Point(280, 376);
			this.lblThankNames.Name = "lblThankNames";
			this.lblThankNames.Size = new System.Drawing.Size(216, 32);
			this.lblThankNames.TabIndex = 21;
			this.lblThankNames.Text = "鸣谢的人名";
			// 
			// lblMessage
			// 
			this.lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblMessage.Location = new System.Drawing.Point(12, 356);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(252, 112);
			this.lblMessage.TabIndex = 23;
			// 
			// lblEmail
			// 
			this.lblEmail.Location = new System.Drawing.Point(276, 432);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(256, 20);
			this.lblEmail.TabIndex = 24;
			this.lblEmail.Text = "E-Mail:";
			this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTest64K
			// 
			this.lblTest64K.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTest64K.Location = new System.Drawing.Point(192, 44);
			this.lblTest64K.Name = "lblTest64K";
			this.lblTest64K.Size = new System.Drawing.Size(56, 16);
			this.lblTest64K.TabIndex = 28;
			this.lblTest64K.Text = "64K";
			this.lblTest64K.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTest128K256K
			// 
			this.lblTest128K256K.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTest128K256K.Location = new System.Drawing.Point(248, 44);
			this.lblTest128K256K.Name = "lblTest128K256K";
			this.lblTest128K256K.Size = new System.Drawing.Size(56, 16);
			this.lblTest128K256K.TabIndex = 29;
			this.lblTest128K256K.Text = "256K";
			this.lblTest128K256K.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTest512K
			// 
			this.lblTest512K.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTest512K.Location = new System.Drawing.Point(304, 44);
			this.lblTest512K.Name = "lblTest512K";
			this.lblTest512K.Size = new System.Drawing.Size(56, 16);
			this.lblTest512K.TabIndex = 30;
			this.lblTest512K.Text = "512K";
			this.lblTest512K.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTestEEPROM
			// 
			this.lblTestEEPROM.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTestEEPROM.Location = new System.Drawing.Point(360, 44);
			this.lblTestEEPROM.Name = "lblTestEEPROM";
			this.lblTestEEPROM.Size = new System.Drawing.Size(56, 16);
			this.lblTestEEPROM.TabIndex = 36;
			this.lblTestEEPROM.Text = "EEPROM";
			this.lblTestEEPROM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rdoBtnGBA
			// 
			this.rdoBtnGBA.Location = new System.Drawing.Point(492, 36);
			this.rdoBtnGBA.Name = "rdoBtnGBA";
			this.rdoBtnGBA.Size = new System.Drawing.Size(44, 16);
			this.rdoBtnGBA.TabIndex = 44;
			this.rdoBtnGBA.Text = "GBA";
			this.rdoBtnGBA.CheckedChanged += new System.EventHandler(this.rdoBtnGBA_CheckedChanged);
			// 
			// rdoBtnNDS
			// 
			this.rdoBtnNDS.Checked = true;
			this.rdoBtnNDS.Location = new System.Drawing.Point(492, 16);
			this.rdoBtnNDS.Name = "rdoBtnNDS";
			this.rdoBtnNDS.Size = new System.Drawing.Size(44, 16);
			this.rdoBtnNDS.TabIndex = 43;
			this.rdoBtnNDS.TabStop = true;
			this.rdoBtnNDS.Text = "NDS";
			this.rdoBtnNDS.CheckedChanged += new System.EventHandler(this.rdoBtnNDS_CheckedChanged);
			// 
			// lblTest8K
			// 
			this.lblTest8K.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTest8K.Location = new System.Drawing.Point(136, 44);
			this.lblTest8K.Name = "lblTest8K";
			this.lblTest8K.Size = new System.Drawing.Size(56, 16);
			this.lblTest8K.TabIndex = 27;
			this.lblTest8K.Text = "8K";
			this.lblTest8K.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTest512B
			// 
			this.lblTest512B.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTest512B.Location = new System.Drawing.Point(80, 44);
			this.lblTest512B.Name = "lblTest512B";
			this.lblTest512B.Size = new System.Drawing.Size(56, 16);
			this.lblTest512B.TabIndex = 26;
			this.lblTest512B.Text = "512 B";
			this.lblTest512B.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// grpBoxGBAChange
			// 
			this.grpBoxGBAChange.Controls.Add(this.rdoBtnGBAEZ4);
			this.grpBoxGBAChange.Controls.Add(this.rdoBtnGBAG6);
			this.grpBoxGBAChange.Controls.Add(this.rdoBtnGBAOther);
			this.grpBoxGBAChange.Controls.Add(this.rdoBtnGBASC);
			this.grpBoxGBAChange.Controls.Add(this.rdoBtnGBAM3);
			this.grpBoxGBAChange.Location = new System.Drawing.Point(260, 112);
			this.grpBoxGBAChange.Name = "grpBoxGBAChange";
			this.grpBoxGBAChange.Size = new System.Drawing.Size(128, 156);
			this.grpBoxGBAChange.TabIndex = 4;
			this.grpBoxGBAChange.TabStop = false;
			this.grpBoxGBAChange.Text = "GBA转换后格式选择";
			// 
			// rdoBtnGBAEZ4
			// 
			this.rdoBtnGBAEZ4.Location = new System.Drawing.Point(8, 96);
			this.rdoBtnGBAEZ4.Name = "rdoBtnGBAEZ4";
			this.rdoBtnGBAEZ4.Size = new System.Drawing.Size(110, 20);
			this.rdoBtnGBAEZ4.TabIndex = 3;
			this.rdoBtnGBAEZ4.Text = "EZ4";
			this.rdoBtnGBAEZ4.CheckedChanged += new System.EventHandler(this.rdoBtnGBAEZ4_CheckedChanged);
			// 
			// rdoBtnGBAG6
			// 
			this.rdoBtnGBAG6.Location = new System.Drawing.Point(8, 48);
			this.rdoBtnGBAG6.Name = "rdoBtnGBAG6";
			this.rdoBtnGBAG6.Size = new System.Drawing.Size(110, 20);
			this.rdoBtnGBAG6.TabIndex = 1;
			this.rdoBtnGBAG6.Text = "G6";
			this.rdoBtnGBAG6.CheckedChanged += new System.EventHandler(this.rdoBtnGBAG6_CheckedChanged);
			// 
			// rdoBtnGBAOther
			// 
			this.rdoBtnGBAOther.Location = new System.Drawing.Point(8, 120);
			this.rdoBtnGBAOther.Name = "rdoBtnGBAOther";
			this.rdoBtnGBAOther.Size = new System.Drawing.Size(110, 20);
			this.rdoBtnGBAOther.TabIndex = 4;
			this.rdoBtnGBAOther.Text = "Other";
			this.rdoBtnGBAOther.CheckedChanged += new System.EventHandler(this.rdoBtnGBAOther_CheckedChanged);
			// 
			// rdoBtnGBASC
			// 
			this.rdoBtnGBASC.Location = new System.Drawing.Point(8, 72);
			this.rdoBtnGBASC.Name = "rdoBtnGBASC";
			this.rdoBtnGBASC.Size = new System.Drawing.Size(110, 20);
			this.rdoBtnGBASC.TabIndex = 2;
			this.rdoBtnGBASC.Text = "SC";
			this.rdoBtnGBASC.CheckedChanged += new System.EventHandler(this.rdoBtnGBASC_CheckedChanged);
			// 
			// rdoBtnGBAM3
			// 
			this.rdoBtnGBAM3.Location = new System.Drawing.Point(8, 24);
			this.rdoBtnGBAM3.Name = "rdoBtnGBAM3";
			this.rdoBtnGBAM3.Size = new System.Drawing.Size(110, 20);
			this.rdoBtnGBAM3.TabIndex = 0;
			this.rdoBtnGBAM3.Text = "M3 (+1K)";
			this.rdoBtnGBAM3.CheckedChanged += new System.EventHandler(this.rdoBtnGBAM3_CheckedChanged);
			// 
			// chkBoxTest
			// 
			this.chkBoxTest.Checked = true;
			this.chkBoxTest.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBoxTest.Location = new System.Drawing.Point(428, 48);
			this.chkBoxTest.Name = "chkBoxTest";
			this.chkBoxTest.Size = new System.Drawing.Size(48, 16);
			this.chkBoxTest.TabIndex = 45;
			this.chkBoxTest.Text = "Test";
			this.chkBoxTest.CheckedChanged += new System.EventHandler(this.chkBoxTest_CheckedChanged);
			// 
			// lblBBS
			// 
			this.lblBBS.Location = new System.Drawing.Point(284, 456);
			this.lblBBS.Name = "lblBBS";
			this.lblBBS.Size = new System.Drawing.Size(184, 16);
			this.lblBBS.TabIndex = 46;
			this.lblBBS.Text = "bbs.ndsbbs.com bbs.yyjoy.com";
			// 
			// MyMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(542, 476);
			this.Controls.Add(this.lblBBS);
			this.Controls.Add(this.chkBoxTest);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblThankNames);
			this.Controls.Add(this.lblVer);
			this.Controls.Add(this.grpBoxLanguage);
			this.Controls.Add(this.grpBoxM3Adding);
			this.Controls.Add(this.txtBoxOutput);
			this.Controls.Add(this.txtBoxInput);
			this.Controls.Add(this.grpBoxSize);
			this.Controls.Add(this.grpBoxNDSChange);
			this.Controls.Add(this.lblOutput);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.lblInput);
			this.Controls.Add(this.lblThanks);
			this.Controls.Add(this.lblAbout);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.rdoBtnNDS);
			this.Controls.Add(this.rdoBtnGBA);
			this.Controls.Add(this.lblTest64K);
			this.Controls.Add(this.lblTest128K256K);
			this.Controls.Add(this.lblTest512K);
			this.Controls.Add(this.lblTestEEPROM);
			this.Controls.Add(this.lblTest512B);
			this.Controls.Add(this.lblTest8K);
			this.Controls.Add(this.grpBoxGBAChange);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(550, 510);
			this.MinimumSize = new System.Drawing.Size(550, 510);
			this.Name = "MyMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DS Save Tool";
			this.Load += new System.EventHandler(this.MyMainForm_Load);
			this.grpBoxNDSChange.ResumeLayout(false);
			this.grpBoxSize.ResumeLayout(false);
			this.grpBoxM3Adding.ResumeLayout(false);
			this.grpBoxLanguage.ResumeLayout(false);
			this.grpBoxGBAChange.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region EVENTS
		/// <summary>
		/// WinForms and its common file dialogs need the UI thread to be a single-threaded
		/// apartment.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new MyMainForm());
		}

		/// <summary>
		/// CheckedChanged fires both when a button is checked and when it is cleared;
		/// AllSaveModeSet reads the Checked states itself, so each of these handlers leads to the
		/// size setup of whichever target stays checked.
		/// </summary>
		private void rdoBtnSC_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "Super Card";
			AllSaveModeSet();
		}

		private void rdoBtnOther_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "Other";
			AllSaveModeSet();
		}

		private void rdoBtnR4_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "R4、M3 DS Simply";
			AllSaveModeSet();
		}

		private void rdoBtnAK_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "Acekard";
			AllSaveModeSet();
		}

		private void rdoBtnM3_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "M3";
			AllSaveModeSet();
		}

		private void rdoBtnDSLINK_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "DSLink";
			AllSaveModeSet();
		}

		private void rdoBtnG6_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "G6";
			AllSaveModeSet();
		}

		private void rdoBtnEZ5_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "EZ5";
			AllSaveModeSet();
		}

		private void rdoBtnEZ4_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "EZ4";
			AllSaveModeSet();
		}

		private void rdoBtnSCDS_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "SC DS (ONE)";
			AllSaveModeSet();
		}

		private void rdoBtnDSGBA_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "DSGBA OEM (N-CARD...)";
			AllSaveModeSet();
		}

		private void rdoBtnEWIN2_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "EWIN2";
			AllSaveModeSet();
		}

		private void rdoBtnGBAM3_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "M3 GBA";
			AllSaveModeSet();
		}

		private void rdoBtnGBAG6_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "G6 GBA";
			AllSaveModeSet();
		}
		private void rdoBtnGBASC_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "SC GBA";
			AllSaveModeSet();
		}

		private void rdoBtnGBAEZ4_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "EZ4 GBA";
			AllSaveModeSet();
		}

		private void rdoBtnGBAOther_CheckedChanged(object sender, System.EventArgs e)
		{
			strOutputFormat = "Other GBA";
			AllSaveModeSet();
		}

		/// <summary>
		/// Relabels the fixed controls for the selected language. It is called on load and from
		/// both language buttons, so a switch runs it once for the cleared button and once for the
		/// checked one, and the Checked test picks the right branch both times.
		/// </summary>
		public void myLanguage()
		{
			//转换为简体中文语言界面
			if(rdoBtnSChinese.Checked)
			{
				this.lblInput.Text = "源文件";
				this.lblOutput.Text = "目标文件";
                this.btnOpen.Text = "打开";
				this.btnSave.Text = "转换";
				this.grpBoxNDSChange.Text = "NDS转换后格式选择";
				this.grpBoxGBAChange.Text = "GBA转换后格式选择";
				this.grpBoxSize.Text = "存档大小选择";
				this.btnExit.Text = "关闭";
				this.grpBoxM3Adding.Text = "M3 附加选项";
				this.lblShortName.Text = "短文件名";
				this.lblLongName.Text = "长文件名";
				this.btnOpenM3Rom.Text = "对应M3 ROM文件";
				this.lblThanks.Text = "鸣 谢：";
				this.lblAbout.Text = "示例工作室";
			}
			//转换为英文语言界面
			else if(rdoBtnEnglish.Checked)
			{
				this.lblInput.Text = "Input";
				this.lblOutput.Text = "Output";
                this.btnOpen.Text = "Open";
				this.btnSave.Text = "Change";
				this.grpBoxNDSChange.Text = "NDS Output Format";
				this.grpBoxGBAChange.Text ="GBA Output Format";
				this.grpBoxSize.Text = "Select Output Size";
				this.btnExit.Text = "Close";
				this.grpBoxM3Adding.Text = "M3 Adding";
				this.lblShortName.Text = "Short Name";
				this.lblLongName.Text = "Lang Name";
				this.btnOpenM3Rom.Text = "Select M3 ROM";
				this.lblThanks.Text = "Thanks:";
				this.lblAbout.Text = "GarraVel Studio";
			}
		}

		/// <summary>
		/// Maps a message key to text in the selected language. An unknown key gives a generic
		/// unknown-error text, and if neither language button is checked the key is ignored.
		/// </summary>
		public string myMessage(string mgsSet)
		{
			//转换为简体中文语言消息
			if(rdoBtnSChinese.Checked)
			{
				switch(mgsSet)
				{
					case "strChangeOK":
						return "转换完成。";
					case "strChangeError":
						return "转换失败！";
					case "strM3AddError":
						return "M3 附加部分写入失败！";
					case "strDSLinkAddError":
						return "DSLink 附加部分写入失败！";
					case "strSelectInput":
						return "请选择源存档文件";
					case "strSelectOutput":
						return "请选择转换后存档格式";
					case "strSelectM3ROM":
						return "请选择M3存档对应的ROM";
					case "strGarraVel":
						return "示例工作室";
					case "strWait":
						return "请稍等...";
					case "strMgeInputFormat":
						return "转换前格式：";
					case "strMgeOutputFormat":
						return "转换后格式：";
					case "strMgeInputSize":
						return "转换前大小：";
					case "strMgeOutputSize":
						return "转换后大小：";
					case "strMgeWait":
						return "正在写入，请稍等……";
					case "strMgeDSLinkAdd":
						return "正在写入DSLink附加…… ";
					case "strMgeM3Add":
						return "正在写入M3附加……";
					case "strMgeOK":
						return " 写入成功！";
					case "strMgeChangeOk":
						return "转换成功！";
					case "strMgeError":
						return " 写入失败！";
					case "strMgeReadError":
						return " 源文件读取失败！";
					default:
						return "未知错误！！";
				}

			}
			//转换为英文语言消息
			else if(rdoBtnEnglish.Checked)
			{
				switch(mgsSet)
				{
					case "strChangeOK":
						return "Change OK.";
					case "strChangeError":
						return "Change Error!";
					case "strM3AddError":
						return "M3 Adding Error!";
					case "strDSLinkAddError":
						return "DSLink Adding Error!";
					case "strSelectInput":
						return "Please select input save file.";
					case "strSelectOutput":
						return "Please select output save.";
					case "strSelectM3ROM":
						return "Please select M3 ROM";
					case "strGarraVel":
						return "GarraVel Studio";
					case "strWait":
						return "Please wait...";
					case "strMgeInputFormat":
						return "Input Format:";
					case "strMgeOutputFormat":
						return "Output Format:";
					case "strMgeInputSize":
						return "Input Size:";
					case "strMgeOutputSize":
						return "Output Size:";
					case "strMgeWait":
						return "Writting,please Wait...";
					case "strMgeDSLinkAdd":
						return "Writting DSLink Add...";
					case "strMgeM3Add":
						return "Writting M3 Add...";
					case "strMgeOK":
						return " OK!";
					case "strMgeChangeOk":
						return "Change OK!";
					case "strMgeError":
						return " Error!";
					case "strMgeReadError":
						return " Input Read Error!";
					default:
						return "Unknown Error!";
				}
			}
			else
				return "Unknown Language!";
		}

		public void ClearMessage()
		{
			lblMessage.Text = "";
			lblMessage.Refresh();
		}

		/// <summary>
		/// Appends rather than replaces, so callers build the progress log piece by piece. Refresh
		/// repaints at once because Change runs on the UI thread and the label would otherwise not
		/// redraw until it returned.
		/// </summary>
		public void ShowMessage(string strChangeMessage)
		{
			lblMessage.Text += strChangeMessage;
			lblMessage.Refresh();
		}

		/// <summary>
		/// Writes the input and output format and size lines, then the wait text. Sizes under 1024
		/// show as bytes and larger ones as whole KB by integer division: 532480 shows as 520 KB,
		/// 263168 as 257 KB.
		/// </summary>
		public void ShowChangeMessage(string strInputFileFormat, int InputFileSize, string strOutputFileFormat, int OutputFileSize)
		{
			ShowMessage(myMessage("strMgeInputFormat") + strInputFileFormat + "\n");
			if(InputFileSize <1024)
				ShowMessage(myMessage("strMgeInputSize") + InputFileSize + " Byte\n");
			else
				ShowMessage(myMessage("strMgeInputSize") + InputFileSize/1024 + " KB\n");
			ShowMessage(myMessage("strMgeOutputFormat") + strOutputFileFormat + "\n");
			if(OutputFileSize <1024)
				ShowMessage(myMessage("strMgeOutputSize") + OutputFileSize + " Byte\n");
			else
				ShowMessage(myMessage("strMgeOutputSize") + OutputFileSize/1024 + " KB\n");
			ShowMessage(myMessage("strMgeWait"));
		}

		/// <summary>
		/// Returns the byte count for the checked size button; with none checked it falls back to
		/// 524288, the largest size.
		/// </summary>
		private int LengthMax()
		{
			int intMax;
			if(rdoBtn512b.Checked)
				intMax = 512;
			else if(rdoBtn8k.Checked)
				intMax = 8192;
			else if(rdoBtn64k.Checked)
				intMax = 65536;
			else if(rdoBtn128k.Checked)
				intMax = 131072;
			else if(rdoBtn256k.Checked)
				intMax = 262144;
			else if(rdoBtn512k.Checked)
				intMax =  524288;
			else
				intMax =  524288;
			return intMax;
		}

		/// <summary>
		/// Recomputes txtBoxOutput from the input name. If OutNameToSamply changed nothing, as for
		/// a name without .sav, .SAV or .dat, the output would equal the input, so .dat (M3
		/// targets) or .sav is appended; an empty input clears the output.
		/// </summary>
		public void toSamply()
		{
			string strTempFileName = OutNameToSamply(txtBoxInput.Text);
			txtBoxOutput.Text = strTempFileName;
			if((txtBoxInput.Text) == (txtBoxOutput.Text))
			{
				if((rdoBtnNDS.Checked && rdoBtnM3.Checked) || (rdoBtnGBA.Checked && rdoBtnGBAM3.Checked))
					txtBoxOutput.Text = txtBoxOutput.Text + ".dat";
				else
					txtBoxOutput.Text = txtBoxOutput.Text + ".sav";
			}
			if((txtBoxInput.Text) == "")
				txtBoxOutput.Text = "";
		}

		/// <summary>
		/// First rewrites the extension to _out.sav and strips any tag an earlier run added, then
		/// swaps _out.sav for the current target's tag. Replacements are case-sensitive and run in
		/// this order: game.nds.sav becomes game.nds_out.sav, then game_out.sav; a previous output
		/// game_R4.sav becomes game_R4_out.sav, then game_out.sav; with rdoBtnR4 checked, either
		/// ends as game_R4.sav.
		/// </summary>
		public string OutNameToSamply(string tempFileName)
		{
			// Only upper-case .SAV is folded; other mixed cases pass through unchanged.
			tempFileName = tempFileName.Replace(".SAV",".sav");
			tempFileName = tempFileName.Replace(".sav","_out.sav");
			tempFileName = tempFileName.Replace(".nds_out.sav","_out.sav");
			tempFileName = tempFileName.Replace(".dat","_out.sav");
			tempFileName = tempFileName.Replace("_R4_out.sav","_out.sav");
			tempFileName = tempFileName.Replace("_SC_out.nds.sav","_out.sav");
			tempFileName = tempFileName.Replace("_AK_out.nds.sav","_out.sav");
			tempFileName = tempFileName.Replace("_Other_out.sav","_out.sav");
			tempFileName = tempFileName.Replace("_DSLink_out.sav","_out.sav");
			tempFileName = tempFileName.Replace("_M3_out.sav","_out.sav");
			tempFileName = tempFileName.Replace("_G6.0_out.sav","_out.sav");
			tempFileName = tempFileName.Replace("_EZ4_out.sav","_out.sav");
			tempFileName = tempFileName.Replace("_EZ5_out.sav","_out.sav");
			tempFileName = tempFileName.Replace("_SCDS_out.sav","_out.sav");
			tempFileName = tempFileName.Replace("_DSGBA_out.sav","_out.sav");
			tempFileName = tempFileName.Replace("_EWIN2_out.sav","_out.sav");
			tempFileName = tempFileName.Replace("_SC_out.sav","_out.sav");
			tempFileName = tempFileName.Replace("_AK_out.sav","_out.sav");

			// The NDS and GBA groups each keep their own checked button. Every target is therefore
			// paired with the platform choice. If no target is checked,
			// the name keeps "_out.sav".
			if(rdoBtnNDS.Checked && rdoBtnR4.Checked)
				tempFileName = tempFileName.Replace("_out.sav","_R4.sav");
			else if(rdoBtnNDS.Checked && rdoBtnSC.Checked || rdoBtnGBA.Checked && rdoBtnGBASC.Checked)
				tempFileName = tempFileName.Replace("_out.sav","_SC.nds.sav");
			else if(rdoBtnNDS.Checked && rdoBtnAK.Checked)
				tempFileName = tempFileName.Replace("_out.sav","_AK.nds.sav");
			else if(rdoBtnNDS.Checked && rdoBtnOther.Checked || rdoBtnGBA.Checked && rdoBtnGBAOther.Checked)
				tempFileName = tempFileName.Replace("_out.sav","_Other.sav");
			else if(rdoBtnNDS.Checked && rdoBtnDSLink.Checked)
				tempFileName = tempFileName.Replace("_out.sav","_DSLink.sav");
			else if(rdoBtnNDS.Checked && rdoBtnM3.Checked || rdoBtnGBA.Checked && rdoBtnGBAM3.Checked)
				tempFileName = tempFileName.Replace("_out.sav","_M3.dat");
			else if(rdoBtnNDS.Checked && rdoBtnG6.Checked || rdoBtnGBA.Checked && rdoBtnGBAG6.Checked)
				tempFileName = tempFileName.Replace("_out.sav","_G6.0.sav");
			else if(rdoBtnNDS.Checked && rdoBtnEZ4.Checked || rdoBtnGBA.Checked && rdoBtnGBAEZ4.Checked)
				tempFileName = tempFileName.Replace("_out.sav","_EZ4.sav");
			else if(rdoBtnNDS.Checked && rdoBtnEZ5.Checked)
				tempFileName = tempFileName.Replace("_out.sav","_EZ5.sav");
			else if(rdoBtnNDS.Checked && rdoBtnSCDS.Checked)
				tempFileName = tempFileName.Replace("_out.sav","_SCDS.sav");
			else if(rdoBtnNDS.Checked && rdoBtnDSGBA.Checked)
				tempFileName = tempFileName.Replace("_out.sav","_DSGBA.sav");
			else if(rdoBtnNDS.Checked && rdoBtnEWIN2.Checked)
				tempFileName = tempFileName.Replace("_out.sav","_EWIN2.sav");
			return tempFileName;
		}

		/// <summary>
		/// Disables (false) or re-enables (true) the inputs around a conversion. The M3 group
		/// follows boolOnOff only when an M3 target is checked. Only the active platform's format
		/// group is touched, so the other group keeps the disabled state the platform handlers gave
		/// it.
		/// </summary>
		private void myAllControl(bool boolOnOff)
		{
			txtBoxInput.Enabled = boolOnOff;
			txtBoxOutput.Enabled = boolOnOff;
			btnOpen.Enabled = boolOnOff;
			btnSave.Enabled = boolOnOff;
			btnExit.Enabled = boolOnOff;
			btnOpenM3Rom.Enabled = boolOnOff;
			grpBoxSize.Enabled = boolOnOff;
			grpBoxLanguage.Enabled = boolOnOff;

			if((rdoBtnNDS.Checked && rdoBtnM3.Checked) || (rdoBtnGBA.Checked && rdoBtnGBAM3.Checked))
				grpBoxM3Adding.Enabled = boolOnOff;
			else
				grpBoxM3Adding.Enabled = false;
			rdoBtnNDS.Enabled = boolOnOff;
			rdoBtnGBA.Enabled = boolOnOff;
			if(rdoBtnNDS.Checked)
				grpBoxNDSChange.Enabled = boolOnOff;
			else if(rdoBtnGBA.Checked)
				grpBoxGBAChange.Enabled = boolOnOff;
		}

		/// <summary>
		/// Each SaveModeSet call lists enable flags for 512B, 8K, 64K, 128K, 256K and 512K, then
		/// which size to check, where 0 keeps the current choice. For example, rdoBtnR4 allows only
		/// 512K and checks it, while rdoBtnOther allows every NDS size but 128K and keeps the
		/// current one. NDS rows never enable 128K, and GBA rows never enable 256K or 512K.
		/// </summary>
		private void AllSaveModeSet()
		{
			if(rdoBtnNDS.Checked)
			{
				if(rdoBtnR4.Checked)
					SaveModeSet(0,0,0,0,0,1,6);
				else if(rdoBtnM3.Checked)
					SaveModeSet(0,0,0,0,1,1,5);
				else if(rdoBtnSC.Checked)
					SaveModeSet(0,0,0,0,1,0,5);
				else if(rdoBtnOther.Checked)
					SaveModeSet(1,1,1,0,1,1,0);
				else if(rdoBtnAK.Checked)
					SaveModeSet(1,1,1,0,1,1,0);
				else if(rdoBtnEZ5.Checked)
					SaveModeSet(1,1,1,0,1,1,0);
				else if(rdoBtnDSLink.Checked)
					SaveModeSet(0,0,0,0,0,1,6);
				else if(rdoBtnG6.Checked)
					SaveModeSet(0,0,0,0,1,1,5);
				else if(rdoBtnEZ4.Checked)
					SaveModeSet(0,0,0,0,1,0,5);
				else if(rdoBtnSCDS.Checked)
					SaveModeSet(1,1,1,0,1,1,0);
				else if(rdoBtnDSGBA.Checked)
					SaveModeSet(0,0,0,0,1,0,5);
				else if(rdoBtnEWIN2.Checked)
					SaveModeSet(0,0,0,0,1,1,6);
			}
			else if(rdoBtnGBA.Checked)
			{
				if(rdoBtnGBAG6.Checked)
					SaveModeSet(1,1,1,1,0,0,4);
				else if(rdoBtnGBAOther.Checked)
					SaveModeSet(1,1,1,1,0,0,4);
				else if(rdoBtnGBASC.Checked)
					SaveModeSet(1,1,1,1,0,0,4);
				else if(rdoBtnGBAM3.Checked)
					SaveModeSet(0,0,0,1,0,0,4);
				else if(rdoBtnGBAEZ4.Checked)
					SaveModeSet(1,1,1,1,0,0,4);
			}
			// The M3 group holds the ROM name needed for the M3 trailer, so it is usable only for
			// M3 targets; the output name is refreshed last because it depends on the new target.
			if((rdoBtnNDS.Checked && rdoBtnM3.Checked) || (rdoBtnGBA.Checked && rdoBtnGBAM3.Checked))
				grpBoxM3Adding.Enabled = true;
			else
				grpBoxM3Adding.Enabled = false;
			toSamply();
		}

		/// <summary>
		/// A flag other than 0 or 1 leaves that button's Enabled state unchanged. Checking a button
		/// through SelectIndex clears its siblings, since they all sit in grpBoxSize.
		/// </summary>
		private void SaveModeSet(int Size512b, int Size8k, int Size64k, int Size128k, int Size256k, int Size512k, int SelectIndex)
		{
			if(Size512b == 1)
				rdoBtn512b.Enabled = true;
			else if(Size512b == 0)
				rdoBtn512b.Enabled = false;
			if(Size8k == 1)
				rdoBtn8k.Enabled = true;
			else if(Size8k == 0)
				rdoBtn8k.Enabled = false;
			if(Size64k == 1)
				rdoBtn64k.Enabled = true;
			else if(Size64k == 0)
				rdoBtn64k.Enabled = false;
			if(Size128k == 1)
				rdoBtn128k.Enabled = true;
			else if(Size128k == 0)
				rdoBtn128k.Enabled = false;
			if(Size256k == 1)
				rdoBtn256k.Enabled = true;
			else if(Size256k == 0)
				rdoBtn256k.Enabled = false;
			if(Size512k == 1)
				rdoBtn512k.Enabled = true;
			else if(Size512k == 0)
				rdoBtn512k.Enabled = false;

			switch(SelectIndex)
			{
				case 1:
					rdoBtn512b.Checked = true;
					break;
				case 2:
					rdoBtn8k.Checked = true;
					break;
				case 3:
					rdoBtn64k.Checked = true;
					break;
				case 4:
					rdoBtn128k.Checked = true;
					break;
				case 5:
					rdoBtn256k.Checked = true;
					break;
				case 6:
					rdoBtn512k.Checked = true;
					break;
			}
			// 128K is a GBA size; if it is still checked on NDS, for example after a target whose
			// SelectIndex is 0, 256K is checked instead.
			if(rdoBtnNDS.Checked && rdoBtn128k.Checked == true)
				rdoBtn256k.Checked = true;
		}

		/// <summary>
		/// Turns a flag string from Test into background colours, one character per test label in
		/// the order 512B, 8K, 64K, 128K/256K, 512K, EEPROM. '1' gives orange-red, '2' yellow, '3'
		/// green-yellow, and anything else the normal control colour. Colour slot 0 is unused so
		/// that slot i matches character i-1.
		/// </summary>
		private void FlagSet(string strFlag)
		{
			int strLength, i;
			strLength = strFlag.Length;
			Color[] myFlagColor = new Color[7];
			for(i =1 ;i <= strLength;i++)
			{
				if(strFlag[i-1] == '1')
					myFlagColor[i] = Color.OrangeRed;
				else if(strFlag[i-1] == '2')
					myFlagColor[i] = Color.Yellow;
				else if(strFlag[i-1] == '3')
					myFlagColor[i] = Color.GreenYellow;
				else
					myFlagColor[i] = System.Drawing.SystemColors.Control;
			}

			FlagClear();
			lblTest512B.BackColor = myFlagColor[1];
			lblTest8K.BackColor = myFlagColor[2];
			lblTest64K.BackColor = myFlagColor[3];
			lblTest128K256K.BackColor = myFlagColor[4];
			lblTest512K.BackColor = myFlagColor[5];
			lblTestEEPROM.BackColor = myFlagColor[6];

		}

		/// <summary>
		/// Resets all six test labels to the normal control colour.
		/// </summary>
		private void FlagClear()
		{
			Color myFlagClear = System.Drawing.SystemColors.Control;
			lblTest512B.BackColor = myFlagClear;
			lblTest8K.BackColor = myFlagClear;
			lblTest64K.BackColor = myFlagClear;
			lblTest128K256K.BackColor = myFlagClear;
			lblTest512K.BackColor = myFlagClear;
			lblTestEEPROM.BackColor = myFlagClear;
		}
		#endregion

		#region FUNCTIONS
		/// <summary>
		/// Clears the flags when the input is emptied and always recomputes the output name; it
		/// does not rerun Test.
		/// </summary>
		private void txtBoxInput_TextChanged(object sender, System.EventArgs e)
		{
			if(txtBoxInput.Text == "")
				FlagClear();
			toSamply();
		}

		/// <summary>
		/// Unchecking paints every label in the neutral colour; checking reruns the test only when
		/// an input is set.
		/// </summary>
		private void chkBoxTest_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxTest.Checked && txtBoxInput.Text != "")
				StartTest();
			else
				FlagSet("000000");
		}

		/// <summary>
		/// Runs the test whenever the input box is not empty after the dialog, including when the
		/// dialog was cancelled with an earlier name still in it.
		/// </summary>
		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			OpenSaveFile();
			if(txtBoxInput.Text != "")
				StartTest();
		}

		public void OpenSaveFile()
		{
			dialogOpenFile.Filter = "All Save Files(*.sav;*.bak;*.dat;*.0;*.1;*.2)|*.sav;*.bak;*.dat;*.0;*.1;*.2|Save Files(*.sav)|*.sav|R4 & M3DSS Save BackUp Files(*.bak)|*.bak|M3 Save Files(*.dat)|*.dat|SC & AK Save Files(*.nds.sav)|*.nds.sav|G6 Save Files(*.0;*.1;*.2)|*.0;*.1;*.2|All Files(*.*)|*.*";
			if(dialogOpenFile.ShowDialog() == DialogResult.OK)
			{
				// Clearing lblMessage drops the log of the previous conversion.
				txtBoxInput.Text = dialogOpenFile.FileName;
				lblMessage.Text = "";
			}
		}

		/// <summary>
		/// Tests the first 512K of the input. A result of "333330" means the NDS body filled all
		/// five sizes, so the test is repeated on the data after offset 524288, as in a 532480-byte
		/// file whose extra 8192 bytes form a DSLink block. GBA results end in "00" and never
		/// trigger the retry.
		/// </summary>
		private void StartTest()
		{
			if(chkBoxTest.Checked)
			{
				string strFlag = Test(0);
				if(strFlag == "333330")
					strFlag = Test(524288);
				FlagSet(strFlag);
			}
		}

		/// <summary>
		/// Reads one 512K body from offset, cut the way Change cuts its input, and gives one
		/// character per test label: '2' when the data is shorter than the size, '1' when a byte
		/// past the size is not 0xFF, '3' when it fits, '0' for a slot the platform doesn't use.
		/// From 524288 the EEPROM slot stands for the DSLink block read there.
		/// </summary>
		private string Test(int offset)
		{
			int lengthInput, lastData;
			byte[] bytesInput;
			int[] testSizes;
			string strFlag = "";
			try
			{
				using(FileStream fi = new FileStream(txtBoxInput.Text, FileMode.Open, FileAccess.Read))
				{
					// Trimming matches Change with a 512K cap: 300000 bytes become 262144, 140000
					// become 131072, and exact sizes stay as they are.
					lengthInput = (int)fi.Length - offset;
					if(lengthInput > 524288)
						lengthInput = 524288;
					if(lengthInput < 524288 && lengthInput > 262144)
						lengthInput = 262144;
					else if(lengthInput < 262144 && lengthInput > 131072)
						lengthInput = 131072;
					// When nothing remains at or past offset, every flag is neutral.
					if(lengthInput <= 0)
						return "000000";
					fi.Seek(offset, SeekOrigin.Begin);
					bytesInput = new BinaryReader(fi).ReadBytes(lengthInput);
				}
			}
			catch
			{
				// A file that cannot be opened or read is reported in the log and leaves all flags
				// neutral.
				ShowMessage(myMessage("strMgeReadError"));
				return "000000";
			}
			// lastData ends at the index of the last byte that is not 0xFF, or -1 when every byte
			// is 0xFF, so trailing 0xFF padding counts as unused space.
			for(lastData = bytesInput.Length - 1; lastData >= 0 && bytesInput[lastData] == 255; lastData--);
			// GBA tests four sizes, including 128K; NDS tests five, with 256K and 512K in place of
			// 128K.
			if(rdoBtnGBA.Checked)
				testSizes = new int[] {512, 8192, 65536, 131072};
			else
				testSizes = new int[] {512, 8192, 65536, 262144, 524288};
			foreach(int testSize in testSizes)
			{
				// Example with a 10000-byte body whose last non-0xFF byte is at 9000: 512 and 8192
				// give '1', while 65536 and larger give '2'.
				if(bytesInput.Length < testSize)
					strFlag += "2";
				else if(lastData >= testSize)
					strFlag += "1";
				else
					strFlag += "3";
			}
			// Pads the result to six characters for FlagSet. GBA has no 512K or EEPROM label, and
			// for NDS the EEPROM label is marked only on the retry from 524288.
			if(rdoBtnGBA.Checked)
				strFlag += "00";
			else if(offset > 0)
				strFlag += "3";
			else
				strFlag += "0";
			return strFlag;
		}

		/// <summary>
		/// Sets the startup state to match the designer's NDS default: NDS formats usable, GBA
		/// formats and the GBA-only 128K size disabled, and 256K preselected.
		/// </summary>
		private void MyMainForm_Load(object sender, System.EventArgs e)
		{
			myLanguage();
			lblThankNames.Text = strThankNames;
			lblVer.Text = strVer;
			lblEmail.Text = strEmail;
			grpBoxNDSChange.Enabled = true;
			grpBoxGBAChange.Enabled = false;
            rdoBtn128k.Enabled = false;
			rdoBtn256k.Checked = true;
		}

		private void rdoBtnSChinese_CheckedChanged(object sender, System.EventArgs e)
		{
			myLanguage();
		}

		private void rdoBtnEnglish_CheckedChanged(object sender, System.EventArgs e)
		{
			myLanguage();
		}

		/// <summary>
		/// Restores the NDS captions on the shared test labels, swaps which format group is usable,
		/// reapplies the size rules and retests the input.
		/// </summary>
		private void rdoBtnNDS_CheckedChanged(object sender, System.EventArgs e)
		{
			lblTest128K256K.Text = "256K";
			lblTest512K.Text = "512K";
			lblTestEEPROM.Text = "EEPROM";
			grpBoxNDSChange.Enabled = true;
			grpBoxGBAChange.Enabled = false;
			AllSaveModeSet();
			if(txtBoxInput.Text != "")
				StartTest();
		}

		/// <summary>
		/// GBA reuses the fourth test label for 128K and blanks the two labels it does not test.
		/// </summary>
		private void rdoBtnGBA_CheckedChanged(object sender, System.EventArgs e)
		{
			lblTest128K256K.Text = "128K";
			lblTest512K.Text = "";
			lblTestEEPROM.Text = "";
			grpBoxNDSChange.Enabled = false;
			grpBoxGBAChange.Enabled = true;
			AllSaveModeSet();
			if(txtBoxInput.Text != "")
				StartTest();
		}

		/// <summary>
		/// Checks in order that an input is set, that a target in the current platform's group is
		/// checked and, for M3 targets, that a ROM has been chosen; only then does it run Change.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if(txtBoxInput.Text == "")
			{
				MessageBox.Show(myMessage("strSelectInput"), "Garravel");
			}
			else if(rdoBtnNDS.Checked && !rdoBtnR4.Checked && !rdoBtnSC.Checked && !rdoBtnAK.Checked && !rdoBtnOther.Checked && !rdoBtnM3.Checked && !rdoBtnDSLink.Checked && !rdoBtnEZ4.Checked && !rdoBtnEZ5.Checked && !rdoBtnG6.Checked && !rdoBtnSCDS.Checked && !rdoBtnDSGBA.Checked && !rdoBtnEWIN2.Checked)
			{
				MessageBox.Show(myMessage("strSelectOutput"), "Garravel");
			}
			else if(rdoBtnGBA.Checked && !rdoBtnGBASC.Checked && !rdoBtnGBAOther.Checked && !rdoBtnGBAM3.Checked && !rdoBtnGBAEZ4.Checked && !rdoBtnGBAG6.Checked)
			{
				MessageBox.Show(myMessage("strSelectOutput"), "Garravel");
			}
			else
			{
				if((rdoBtnNDS.Checked && rdoBtnM3.Checked) || (rdoBtnGBA.Checked && rdoBtnGBAM3.Checked))
				{
					if(txtBoxLongName.Text == "")
					{
						MessageBox.Show(myMessage("strSelectM3ROM"), "Garravel");
						return;
					}
				}
				Change();
			}
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnOpenM3ROM_Click(object sender, System.EventArgs e)
		{
			OpenROMFile();
		}

		/// <summary>
		/// Stores the ROM's file name and its short form; M3Adding writes both into the trailer.
		/// </summary>
		public void OpenROMFile()
		{
			dialogOpenROM.Filter = "DS & GBA ROM Files(*.nds;*.gba)|*.nds;*.gba|DS ROM Files(*.nds)|*.nds|GBA ROM Files(*.gba)|*.gba|All Files(*.*)|*.*";
			if(dialogOpenROM.ShowDialog() == DialogResult.OK)
			{
				FileInfo inFileInfo = new FileInfo(dialogOpenROM.FileName);
				txtBoxLongName.Text = inFileInfo.Name;
				txtBoxShortName.Text = ToShortPathName(inFileInfo.Name);
			}
		}

		/// <summary>
		/// Appends the M3 trailer after the padded body already in sro, working from sro.Length.
		/// Example with a 262144-byte body and short name GAME~1.NDS: BOOT, NUL and GAME~1 fill 11
		/// bytes, and two spaces bring the length to 262157. Then come NDS and char 1, 20 zero
		/// bytes, the long name, and zeros up to 263168, the body plus 1024.
		/// </summary>
		private void M3Adding(FileStream sro)
		{
			string M3Format = "";
			ShowMessage(myMessage("strMgeM3Add"));
			if(rdoBtnNDS.Checked)
				M3Format = "NDS";
			else if(rdoBtnGBA.Checked)
				M3Format = "GBA";
			try
			{
				int i;int lengthsro;
				string strshortname = txtBoxShortName.Text;
				// Trailer offsets are counted from the body length when it is one of the three
				// large sizes, and from 256K otherwise.
				if(sro.Length == 512 * 1024 || sro.Length == 256 * 1024 || sro.Length == 128 * 1024)
					lengthsro = (int)sro.Length;
				else
					lengthsro = 256 * 1024;
				// Drops the last four characters of the short name, such as .NDS.
				strshortname = strshortname.Remove(strshortname.Length - 4,4);
				using(StreamWriter swtxt = new StreamWriter(sro,System.Text.Encoding.GetEncoding("GB2312")))
				{
					// AutoFlush pushes each text write into sro before the following WriteByte
					// calls, which keeps text and raw bytes in file order.
					swtxt.AutoFlush = true;
					ShowMessage("1");
					swtxt.Write("BOOT" + (char)0 + strshortname);
					ShowMessage("2");
					// With an eight-character name, the BOOT tag, NUL and name take exactly 13
					// bytes; shorter names are padded with spaces up to that point.
					for(i = (int)sro.Length; i < lengthsro + 13;i++)
						sro.WriteByte(32);
					ShowMessage("3");
					swtxt.Write(M3Format + (Char)1);
					ShowMessage("4");
					for(i = 0; i < 20; i++)
						sro.WriteByte(0);
					ShowMessage("5");
					swtxt.Write(txtBoxLongName.Text);
					ShowMessage("6");
					// The long name has already been flushed, so the final zeros follow it
					// directly.
					swtxt.AutoFlush = false;
					for(i = (int)sro.Length; i < lengthsro + 1024;i++)
						sro.WriteByte(0);
					swtxt.Flush();
					swtxt.Close();
					ShowMessage(myMessage("strMgeOK") + "\n");
				}
			}
			catch
			{
				// Rethrows after reporting, so Change also stops and shows its own error box.
				ShowMessage(myMessage("strMgeError") + "\n");
				MessageBox.Show(myMessage("strM3AddError"), "Garravel");
				throw;
			}

		}


		/// <summary>
		/// Appends an 8192-byte block after the body: the first 8192 bytes of the input file again,
		/// or the whole input padded with 0xFF if it is shorter. Like M3Adding, it rethrows on
		/// failure.
		/// </summary>
		private void DSLinkAdding(FileStream sro)
		{
			int i;int lengthInput;
			int lengthDSLink = 8192;

			ShowMessage(myMessage("strMgeDSLinkAdd"));

			try
			{
				FileStream fi = new FileStream(txtBoxInput.Text, FileMode.Open, FileAccess.Read);
				lengthInput = (int)fi.Length;

				BinaryReader br = new BinaryReader(fi);
				BinaryWriter bw = new BinaryWriter(sro);
				if(lengthInput > lengthDSLink)
				{
					lengthInput = lengthDSLink;
				}
				ShowMessage("1");
				bw.Write(br.ReadBytes(lengthInput),0, lengthInput);
				ShowMessage("2");
				for(i = lengthInput; i < lengthDSLink; i++)
				{
					sro.WriteByte(255);
				}

				br.Close();
				bw.Close();
				ShowMessage(myMessage("strMgeOK") + "\n");
			}
			catch
			{
				ShowMessage(myMessage("strMgeError") + "\n");
				MessageBox.Show (myMessage("strDSLinkAddError"), "Garravel");
				throw;
			}
		}

		/// <summary>
		/// Reads the first byte of a 532480-byte input. 0xFF marks the EEPROM form and the byte is
		/// dropped; any other byte is written to the output at once, so Change's later copy of
		/// lengthInput - 1 bytes completes the body.
		/// </summary>
		private bool IsDSLink(FileStream sri, BinaryWriter w)
		{
			BinaryReader br = new BinaryReader(sri);
			byte DSLinkFlag = br.ReadByte();
			if(DSLinkFlag == 255)
			{
				return true;
			}
			else
			{
				w.Write(DSLinkFlag);
				return false;
			}
		}

		/// <summary>
		/// Converts in one pass: detect a 532480-byte DSLink input, trim its body as Test does,
		/// copy it, pad with 0xFF to the selected size, then append the M3 or DSLink trailer.
		/// Controls stay disabled throughout, and any exception ends in one error box.
		/// </summary>
		private void Change()
		{
			int lengthDSLink = 8192;
			int lengthM3 = 1024;
			int i, lengthInput, lengthMax, lengthOutput;
			bool isDSLinkFile = false;
			bool isDSLinkEEPROM = false;
			FileStream fi = null;
			FileStream fo = null;
			ClearMessage();
			try
			{
				myAllControl(false);
				fi = new FileStream(txtBoxInput.Text, FileMode.Open, FileAccess.Read);
				fo = new FileStream(txtBoxOutput.Text, FileMode.Create);
				lengthInput = (int)fi.Length;
				BinaryReader br = new BinaryReader(fi);
				BinaryWriter bw = new BinaryWriter(fo);
				// 532480 is 524288 plus an 8192-byte DSLink block.
				if(lengthInput == 532480)
				{
					isDSLinkFile = true;
					isDSLinkEEPROM = IsDSLink(fi, bw);
				}
				lengthMax = LengthMax();
				// lengthOutput only feeds the size shown in the log; the trailers set their own
				// length.
				if(rdoBtnNDS.Checked && rdoBtnDSLink.Checked)
					lengthOutput = lengthMax + lengthDSLink;
				else if((rdoBtnNDS.Checked && rdoBtnM3.Checked) || (rdoBtnGBA.Checked && rdoBtnGBAM3.Checked))
					lengthOutput = lengthMax + lengthM3;
				else
					lengthOutput = lengthMax;
				// With 512K selected, a 263168-byte file keeps 262144 bytes and is padded to
				// 524288; with 8K selected, it keeps 8192.
				if(lengthInput > lengthMax)
					lengthInput = lengthMax;
				if(lengthInput < 524288 && lengthInput > 262144)
					lengthInput = 262144;
				else if(lengthInput < 262144 && lengthInput > 131072)
					lengthInput = 131072;

				if(isDSLinkEEPROM)
				{
					ShowChangeMessage("DSLink EEPROM", (int)fi.Length, strOutputFormat, lengthOutput);
					// IsDSLink consumed one byte, so skipping 524287 more lands on the DSLink
					// block at 524288. A 512-byte target takes 512 bytes of it, others take all
					// 8192, and 0xFF fills the rest up to lengthInput.
					br.ReadBytes(524287);
					if(lengthMax == 512)
						bw.Write(br.ReadBytes(512), 0, 512);
					else
						bw.Write(br.ReadBytes(lengthDSLink), 0, lengthDSLink);
					for(i = lengthDSLink; i < lengthInput; i++)
						fo.WriteByte(255);
				}
				else if(isDSLinkFile)
				{
					ShowChangeMessage("DSLink FLASH", (int)fi.Length, strOutputFormat, lengthOutput);
					bw.Write(br.ReadBytes(lengthInput - 1), 0, lengthInput - 1);
				}
				else
				{
					// 132096, 263168 and 525312 are 128K, 256K and 512K plus 1024, the size of a
					// body with an M3 trailer; this only changes the format name in the log.
					if(fi.Length == 132096 || fi.Length == 263168 || fi.Length == 525312)
						ShowChangeMessage("M3", (int)fi.Length, strOutputFormat, lengthOutput);
					else
						ShowChangeMessage("Other", (int)fi.Length, strOutputFormat, lengthOutput);
					bw.Write(br.ReadBytes(lengthInput), 0, lengthInput);
				}
				// Pads with 0xFF up to the chosen size; nothing is written when the body already
				// fills it.
				for(i = lengthInput; i < lengthMax; i++)
					fo.WriteByte(255);
				ShowMessage(myMessage("strMgeOK") + "\n");
				fi.Close();

				// The trailers write at fo's end, after the padding, and run only after the input
				// stream is closed.
				if((rdoBtnNDS.Checked && rdoBtnM3.Checked) || (rdoBtnGBA.Checked && rdoBtnGBAM3.Checked))
					M3Adding(fo);
				else if(rdoBtnNDS.Checked && rdoBtnDSLink.Checked)
					DSLinkAdding(fo);
				fo.Close();
				ShowMessage(myMessage("strMgeChangeOk") + "\n");
				MessageBox.Show(myMessage("strChangeOK"), "Garravel");
			}
			catch
			{
				MessageBox.Show(myMessage("strChangeError"), "Garravel");
			}
			finally
			{
				// Controls are re-enabled and the streams closed whether or not the conversion threw.
				myAllControl(true);
				if(fi != null)
					fi.Close();
				if(fo != null)
					fo.Close();
			}
		}
		#endregion

		#region DLL调用
		/// <summary>
		/// Calls GetShortPathName with a 256-character buffer and returns whatever it filled in.
		/// </summary>
		public static string ToShortPathName(string longName)
		{
			StringBuilder s = new StringBuilder(256);
			GetShortPathName(longName, s, s.Capacity);
			return s.ToString();
		}
		#endregion

	}
}
