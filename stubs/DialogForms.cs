// Replacement of the maker's dialog library (namespace DVDVideoSoft.DialogForms): plain WinForms
// forms and wrappers with the members the program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.Resources;
using DVDVideoSoft.Utils;

namespace DVDVideoSoft.DialogForms
{
	/// <summary>The options dialog: shows the stored values, and stores them on OK.</summary>
	public class OptionsFormBase : Form, ILocalizable
	{
		protected PropsStorage provider;
		protected Form parent;
		/// <summary>The culture the form's texts and layout were last read in.</summary>
		private CultureInfo culture = CultureInfo.CurrentUICulture;

		public event EventHandler CheckUpdatesClick;
		public event Action<string> CultureChanged;

		public bool CenterToParentForm { get; set; } = true;

		public DialogResult ShowModal(PropsStorage provider)
		{
			this.provider = provider;
			parent = Form.ActiveForm;
			ComboBox languages = GetLanguageCombo();
			if (languages.Items.Count == 0)
			{
				AddLanguage(languages, LocaleUtils.DefaultLocaleName);
				foreach (string folder in Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory))
				{
					if (Directory.GetFiles(folder, "*.resources.dll").Length != 0)
						AddLanguage(languages, Path.GetFileName(folder));
				}
				languages.SelectedIndexChanged += cmbLanguage_SelectedIndexChanged;
			}
			if (!culture.Equals(CultureInfo.CurrentUICulture))
				SetCulture(CultureInfo.CurrentUICulture.Name);
			DoSetControlValues();
			DialogResult result = ShowDialog(parent);
			if (result == DialogResult.OK)
				RememberControlValues();
			return result;
		}

		private static void AddLanguage(ComboBox languages, string culture)
		{
			languages.Items.Add(new ComboBoxItem<string>(culture, new CultureInfo(culture).NativeName));
		}

		protected virtual void DoSetControlValues()
		{
		}

		public virtual void RememberControlValues()
		{
		}

		protected virtual ComboBox GetLanguageCombo()
		{
			return null;
		}

		protected virtual ComboBox GetThemeCombo()
		{
			return null;
		}

		/// <summary>Reads the texts and layout of the form and its controls again, scaled to the font as when the form was made.</summary>
		public virtual void SetCulture(string culture)
		{
			ComponentResourceManager resources = new ComponentResourceManager(GetType());
			SuspendLayout();
			resources.ApplyResources(this, "$this");
			ApplyResources(resources, Controls);
			ResumeLayout();
			this.culture = CultureInfo.CurrentUICulture;
		}

		private static void ApplyResources(ComponentResourceManager resources, Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				resources.ApplyResources(control, control.Name);
				ApplyResources(resources, control.Controls);
			}
		}

		protected string GetCultureFromCombo()
		{
			ComboBoxItem<string> item = GetLanguageCombo().SelectedItem as ComboBoxItem<string>;
			return item == null ? LocaleUtils.DefaultLocaleName : item.Value;
		}

		protected void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			CultureChanged?.Invoke(GetCultureFromCombo());
		}

		protected void OnCheckUpdatesClick()
		{
			CheckUpdatesClick?.Invoke(this, EventArgs.Empty);
		}
	}

	public enum ProgressColorKind { Current, Success, Error }

	public enum ProgressDisplayMode { Running, Completed }

	/// <summary>One line of the progress window.</summary>
	public class ProcessingString
	{
		public ProcessingString(string text, Color color, bool current)
		{
			Text = text;
			Color = color;
		}

		public ProcessingString(string text, Icon icon, string backText, Color color)
		{
			Text = text;
			Color = color;
		}

		public string Text { get; private set; }
		public Color Color { get; private set; }
	}

	/// <summary>The progress window: the lines of the task, a bar for the step and one for the whole, and a close button.</summary>
	public class FormProgress : Form
	{
		private readonly ListView lines = new ListView();
		private readonly ProgressBar progressBar = new ProgressBar();
		private readonly ProgressBar totalProgressBar = new ProgressBar();
		private readonly Button closeButton = new Button();

		public FormProgress()
		{
			ClientSize = new Size(480, 260);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			lines.View = View.Details;
			lines.HeaderStyle = ColumnHeaderStyle.None;
			lines.Columns.Add(string.Empty, 450);
			lines.SetBounds(12, 12, 456, 150);
			progressBar.SetBounds(12, 172, 456, 18);
			totalProgressBar.SetBounds(12, 196, 456, 18);
			closeButton.SetBounds(393, 226, 75, 24);
			closeButton.Text = CommonData.OK;
			closeButton.Click += (sender, e) => Hide();
			Controls.AddRange(new Control[] { lines, progressBar, totalProgressBar, closeButton });
		}

		public ProgressDisplayMode DisplayMode { get; set; }

		public void HideAndClear()
		{
			Hide();
			lines.Items.Clear();
			SetProgress(0);
			SetTotalProgress(0);
			DisplayMode = ProgressDisplayMode.Running;
		}

		public void ShowProgressForm(string caption, bool modal)
		{
			if (caption != string.Empty)
				Text = caption;
			if (modal)
				ShowDialog();
			else
				Show();
		}

		public void SetCaptionBase(string caption, bool show)
		{
			Text = caption;
		}

		public void EnableBtnClose(bool enable)
		{
			closeButton.Enabled = enable;
		}

		public void SetProgress(int percent)
		{
			SetBar(progressBar, percent);
		}

		/// <summary>-1 shows the bar as busy without a measure.</summary>
		public void SetTotalProgress(int percent)
		{
			SetBar(totalProgressBar, percent);
		}

		private static void SetBar(ProgressBar bar, int percent)
		{
			bar.Style = percent < 0 ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
			bar.Value = Math.Max(0, Math.Min(percent, 100));
		}

		public Color GetColor(ProgressColorKind kind)
		{
			return kind == ProgressColorKind.Success ? Color.Green : kind == ProgressColorKind.Error ? Color.Red : SystemColors.WindowText;
		}

		/// <summary>Adds the lines; with replaceLast the last line shown gives way to them.</summary>
		public void AddProcessStrings(List<ProcessingString> strings, bool replaceLast)
		{
			if (replaceLast)
				RemoveLastProcessString();
			foreach (ProcessingString line in strings)
				lines.Items.Add(line.Text).ForeColor = line.Color;
		}

		public void AddProcessString(ProcessingString line, bool replaceLast)
		{
			AddProcessStrings(new List<ProcessingString> { line }, replaceLast);
		}

		public void AddProcessString(string text, Icon icon, string backText, Color color)
		{
			AddProcessString(new ProcessingString(text, icon, backText, color), false);
		}

		public void RemoveLastProcessString()
		{
			if (lines.Items.Count != 0)
				lines.Items.RemoveAt(lines.Items.Count - 1);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				if (closeButton.Enabled)
					Hide();
			}
			base.OnFormClosing(e);
		}
	}

	/// <summary>Asks before the computer is shut down after burning.</summary>
	public class ShutDownWarningForm : Form
	{
		private readonly Form owner;

		public ShutDownWarningForm(Form owner)
		{
			this.owner = owner;
			Text = CommonData.Warning;
			ClientSize = new Size(340, 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Label label = new Label { Text = "The computer will be shut down now.", AutoSize = true, Location = new Point(12, 20) };
			Button ok = new Button { Text = CommonData.OK, DialogResult = DialogResult.OK };
			Button cancel = new Button { Text = CommonData.Cancel, DialogResult = DialogResult.Cancel };
			ok.SetBounds(172, 64, 75, 24);
			cancel.SetBounds(253, 64, 75, 24);
			Controls.AddRange(new Control[] { label, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public DialogResult ShowModal()
		{
			return ShowDialog(owner);
		}
	}

	public class Splash : Form
	{
		public static Splash ShowSplash(string programName, Bitmap image)
		{
			Splash splash = new Splash();
			splash.Text = programName;
			splash.FormBorderStyle = FormBorderStyle.None;
			splash.StartPosition = FormStartPosition.CenterScreen;
			splash.BackgroundImage = image;
			splash.ClientSize = image.Size;
			splash.Show();
			return splash;
		}
	}

	/// <summary>Tells the user that the program failed, and why.</summary>
	public class ShowRetCodeForm : Form
	{
		public enum Mode { InternalError }

		public ShowRetCodeForm(string programName, string message, Mode mode)
		{
			Text = programName + " - " + CommonData.Error;
			ClientSize = new Size(400, 120);
			Label label = new Label { Text = message, Location = new Point(12, 12), Size = new Size(376, 60) };
			Button ok = new Button { Text = CommonData.OK, DialogResult = DialogResult.OK };
			ok.SetBounds(313, 84, 75, 24);
			Controls.AddRange(new Control[] { label, ok });
			AcceptButton = ok;
		}

		public string ProgramPageUrlSubstring { get; set; }

		public DialogResult ShowModal(IWin32Window owner)
		{
			return ShowDialog(owner);
		}
	}

	public static class DvsFileDialog
	{
		public static string[] FileNames { get; private set; }

		/// <summary>Lets the user pick files; their paths are then in FileNames.</summary>
		public static bool BrowseForFiles()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Multiselect = true;
				if (dialog.ShowDialog() != DialogResult.OK)
					return false;
				FileNames = dialog.FileNames;
				return true;
			}
		}
	}
}
