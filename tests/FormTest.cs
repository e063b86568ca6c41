namespace Garravel.Win32.JL.DSSaveTool.Tests
{
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

	/// <summary>
	/// Shows the real MyMainForm, as Main does, and reaches its controls by reflection. Tests run
	/// one at a time: libgdiplus crashes when two forms draw on two threads.
	/// </summary>
	public abstract class FormTest : IDisposable
	{
		protected readonly MyMainForm form = new MyMainForm();
		protected readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		protected FormTest()
		{
			Directory.CreateDirectory(folder);
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete(folder, true);
		}

		protected T Get<T>(string name)
		{
			return (T)typeof(MyMainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		protected void Check(string radioButton)
		{
			Get<RadioButton>(radioButton).Checked = true;
		}

		protected string Text(string control)
		{
			return Get<Control>(control).Text;
		}

		protected void SetInput(string path)
		{
			Get<TextBox>("txtBoxInput").Text = path;
		}

		protected string Save(string name, byte[] data)
		{
			string path = Path.Combine(folder, name);
			File.WriteAllBytes(path, data);
			return path;
		}

		/// <summary>Bytes 0, 1, 2... wrapping at 251, so no byte is 0xFF.</summary>
		protected static byte[] Pattern(int length)
		{
			byte[] data = new byte[length];
			for(int i = 0; i < length; i++)
				data[i] = (byte)(i % 251);
			return data;
		}

		protected static byte[] Fill(int length, byte value)
		{
			byte[] data = new byte[length];
			for(int i = 0; i < length; i++)
				data[i] = value;
			return data;
		}

		/// <summary>Clicks Convert and returns the text of the message box it shows.</summary>
		protected string ClickConvert()
		{
			return Answer(() => Get<Button>("btnSave").PerformClick());
		}

		/// <summary>
		/// MessageBox.Show waits for a click: a timer reads the box's text and closes it. Null when
		/// no box was shown.
		/// </summary>
		protected static string Answer(Action action)
		{
			string text = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach(Form box in Application.OpenForms)
				{
					FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if(field == null)
						continue;
					timer.Stop();
					text = (string)field.GetValue(box);
					box.Close();
					return;
				}
			};
			timer.Start();
			action();
			timer.Stop();
			timer.Dispose();
			return text;
		}
	}
}
