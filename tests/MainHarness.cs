using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DVDVideoSoft.BurnUtils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FreeDiscBurner.Tests
{
	/// <summary>
	/// Builds the real Main on stand-in recorders in a temporary folder, with its settings in a
	/// temporary home, and answers the modal dialogs it opens.
	/// </summary>
	public sealed class MainHarness : IDisposable
	{
		public readonly string Root = Path.Combine(Path.GetTempPath(), "fdb-tests", Guid.NewGuid().ToString("N"));
		/// <summary>Title and text of every dialog answered, in order.</summary>
		public readonly List<string> Dialogs = new List<string>();
		/// <summary>Answers a dialog; the default closes it with OK.</summary>
		public Func<Form, DialogResult> OnDialog = form => DialogResult.OK;
		public Main Main;
		private System.Windows.Forms.Timer dialogTimer;

		public MainHarness()
		{
			Directory.CreateDirectory(Drives);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
			Environment.SetEnvironmentVariable("FREEDISCBURNER_DRIVES", Drives);
		}

		public string Drives
		{
			get { return Path.Combine(Root, "drives"); }
		}

		/// <summary>A stand-in recorder; with a type, a disc of that type is in it.</summary>
		public string AddDrive(string name, string type = null, long capacity = 4700372992, bool closed = false)
		{
			string drive = Path.Combine(Drives, name);
			Directory.CreateDirectory(drive);
			if (type != null)
				File.WriteAllText(Path.Combine(drive, "disc.txt"), "type=" + type + "\ncapacity=" + capacity + "\nclosed=" + (closed ? "true" : "false") + "\n");
			return drive;
		}

		/// <summary>A file of the given size under the harness folder.</summary>
		public string AddFile(string relativePath, int size)
		{
			string path = Path.Combine(Root, "files", relativePath);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, new byte[size]);
			return path;
		}

		public Main Start()
		{
			Main = new Main();
			AnswerDialogsFromATimer();
			Main.Show();
			WaitUntilReady();
			return Main;
		}

		public void AnswerDialogsFromATimer()
		{
			dialogTimer = new System.Windows.Forms.Timer { Interval = 50 };
			dialogTimer.Tick += AnswerDialogs;
			dialogTimer.Start();
		}

		/// <summary>Waits until the recorders are listed and the controls enabled again.</summary>
		public void WaitUntilReady()
		{
			Until(() => Get<ComboBox>("recorderComboBox").Items.Count > 0 && Get<Button>("BurnButton").Enabled && !Get<BurnWorker>("burnWorker").IsBusy());
		}

		private void AnswerDialogs(object sender, EventArgs e)
		{
			foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
			{
				if (!form.Modal)
					continue;
				FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				Dialogs.Add(form.Text + ": " + (text != null ? text.GetValue(form) : form.GetType().Name));
				form.DialogResult = OnDialog(form);
			}
		}

		public void Until(Func<bool> condition, int milliseconds = 15000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!condition())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>Lets the program run for a while.</summary>
		public void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			Until(() => DateTime.Now >= end, milliseconds + 1000);
		}

		public T Get<T>(string field)
		{
			return (T)Field(Main.GetType(), field).GetValue(Main);
		}

		public static FieldInfo Field(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (field != null)
					return field;
			}
			throw new MissingFieldException(name);
		}

		/// <summary>Calls one of Main's own methods, e.g. a handler.</summary>
		public object Call(string method, params object[] args)
		{
			return typeof(Main).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main, args);
		}

		public void Dispose()
		{
			if (dialogTimer != null)
				dialogTimer.Dispose();
			if (Main != null)
			{
				Main.Close();
				Main.Dispose();
			}
			Application.DoEvents();
			try { Directory.Delete(Root, true); } catch (IOException) { }
		}
	}
}
