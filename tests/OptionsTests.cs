/*
 * Tests the options dialog opened from Main's button, and the settings behind it. The Options
 * helper installs a dialog callback that records what the OptionsForm controls show as one
 * pipe-joined string the first time the form appears, then passes each form to the test's own
 * answer. The harness timer calls this callback again on each tick while a dialog stays open, so
 * an answer of None keeps the form up. Settings are read and written through Main's provider.
 * Restarts close Main and start a new one on the same harness root, so stored settings carry over.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DVDVideoSoft.Utils;
using Xunit;

namespace FreeDiscBurner.Tests
{
	public class OptionsTests
	{
		[Fact]
		public void OptionsOkStoresEveryValueAndCancelStoresNothing()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				h.AddDrive("b", "CD-R");
				h.Start();
				string temp = Path.Combine(h.Root, "temp");
				string[] speeds = null;

				Options(h, form =>
				{
					// The speed list is read on opening, while drive a, the DVD recorder, is the
					// one selected.
					speeds = Ctl<ComboBox>(form, "cmbSpeed").Items.Cast<object>().Select(item => item.ToString()).ToArray();
					Set(form, 1, 2, "Holiday", temp, true);
					return DialogResult.OK;
				});
				Assert.Equal(new[] { "16", "8", "4" }, speeds);
				// Field order: drive, speed, title and temp folder, then eject, finalize,
				// shutdown, ISO 9660, Joliet and UDF. Set with true turns ISO 9660 off, which
				// gives the one False.
				string kept = "1|2|Holiday|" + temp + "|True|True|True|False|True|True";
				// The drive chosen in the dialog becomes the main window's recorder.
				Assert.Equal(1, h.Get<ComboBox>("recorderComboBox").SelectedIndex);

				// Changes made before Cancel must not appear on the next opening, nor on the one
				// after.
				string shown = Options(h, form =>
				{
					Set(form, 0, 0, "Other", h.Root, false);
					return DialogResult.Cancel;
				});
				Assert.Equal(kept, shown);
				Assert.Equal(kept, Options(h, form => DialogResult.Cancel));
				Assert.Equal(1, h.Get<ComboBox>("recorderComboBox").SelectedIndex);
			}
		}

		[Fact]
		public void SettingsSurviveARestart()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				// Content on drive b's disc gives the list rows to sort after the restart.
				string disc = Path.Combine(h.AddDrive("b", "CD-R"), "disc");
				foreach (string name in new[] { "m/x.txt", "w.txt", "z.txt", "x.txt", "y.txt" })
				{
					Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(disc, name)));
					File.WriteAllText(Path.Combine(disc, name), name);
				}
				h.Start();
				ListView list = h.Get<ListView>("fileListView");
				// These widths must come back after the restart.
				list.Columns[0].Width = 151;
				list.Columns[3].Width = 67;
				// Two clicks on the name column leave it sorted descending.
				h.Call("OnColumnClick", list, new ColumnClickEventArgs(0));
				h.Call("OnColumnClick", list, new ColumnClickEventArgs(0));
				h.Get<ComboBox>("recorderComboBox").SelectedIndex = 1;
				// Changing the recorder starts work, so the test waits until the window is ready
				// again.
				h.WaitUntilReady();
				Options(h, form =>
				{
					Set(form, 1, 1, "Kept", h.Root, true);
					return DialogResult.OK;
				});

				((IDisposable)MainHarness.Field(typeof(MainHarness), "dialogTimer").GetValue(h)).Dispose();
				// Closing, not disposing, ends the first run; the new Main finds the settings
				// stored under the same config folder.
				h.Main.Close();
				h.Start();
				list = h.Get<ListView>("fileListView");
				Assert.Equal(151, list.Columns[0].Width);
				Assert.Equal(67, list.Columns[3].Width);
				Assert.Equal(1, h.Get<ComboBox>("recorderComboBox").SelectedIndex);
				// Folder m comes first, then files in descending name order, as before the
				// restart.
				Assert.Equal(new[] { "m", "z.txt", "y.txt", "x.txt", "w.txt" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
				Assert.Equal("1|1|Kept|" + h.Root + "|True|True|True|False|True|True", Options(h, form => DialogResult.Cancel));

				ListViewColumnSorter sorter = h.Get<ListViewColumnSorter>("columnSorter");
				Assert.Equal(0, sorter.SortColumn);
				Assert.Equal(SortOrder.Descending, sorter.Order);
			}
		}

		[Fact]
		public void ChoosingALanguageAppliesItToEveryFormAndOkStoresIt()
		{
			// The dialog lists a language for each satellite folder next to the program.
			string satellite = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "de");
			// The UI culture is saved so that finally can restore it.
			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
			Directory.CreateDirectory(satellite);
			// An empty resources file in a de folder is enough for the dialog to offer de, as the
			// languages read back below show.
			File.WriteAllBytes(Path.Combine(satellite, "OptionsTests.resources.dll"), new byte[0]);
			try
			{
				using (MainHarness h = new MainHarness())
				{
					h.AddDrive("a", "DVD+RW");
					h.Start();
					// Blanked, so the assertion shows whether choosing a language rewrites Main's
					// texts.
					h.Get<ColumnHeader>("NameColumnHeader").Text = "";
					string[] languages = null;
					string button = null;
					Options(h, form =>
					{
						ComboBox combo = Ctl<ComboBox>(form, "cmbLanguage");
						languages = combo.Items.Cast<ComboBoxItem<string>>().Select(item => item.Value).ToArray();
						// Blanked likewise; after the choice the button must hold its text again.
						Ctl<Button>(form, "btnCheckUpdates").Text = "";
						combo.SelectedIndex = Array.IndexOf(languages, "de");
						// The form keeps the size of a newly made one after the language is
						// applied.
						using (OptionsForm made = new OptionsForm())
							Assert.Equal(made.Size, form.Size);
						button = Ctl<Button>(form, "btnCheckUpdates").Text;
						return DialogResult.OK;
					});

					Assert.Equal(new[] { "en", "de" }, languages);
					Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.Name);
					Assert.Equal("Name", h.Get<ColumnHeader>("NameColumnHeader").Text);
					Assert.Equal("Check for updates", button);
					Assert.Equal("de", h.Main.GetProvider().getString("CurrentCulture"));

					// After a restart the dialog, made before the stored culture applies, is read again when opened.
					((IDisposable)MainHarness.Field(typeof(MainHarness), "dialogTimer").GetValue(h)).Dispose();
					h.Main.Close();
					// The first culture is restored here, so only the stored setting can make the
					// culture de after the restart.
					Thread.CurrentThread.CurrentUICulture = culture;
					h.Start();
					// The options form made at start is blanked, so opening it must read its texts
					// again.
					Ctl<Button>(h.Get<OptionsForm>("optionsForm"), "btnCheckUpdates").Text = "";
					Options(h, form =>
					{
						button = Ctl<Button>(form, "btnCheckUpdates").Text;
						return DialogResult.Cancel;
					});
					Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.Name);
					Assert.Equal("Check for updates", button);
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentUICulture = culture;
				Directory.Delete(satellite, true);
			}
		}

		[Fact]
		public void CheckForUpdatesSaysWhetherANewerVersionIsAvailable()
		{
			// The variable's previous value is restored in finally.
			string saved = Environment.GetEnvironmentVariable("FREEDISCBURNER_UPDATES");
			try
			{
				using (MainHarness h = new MainHarness())
				{
					h.AddDrive("a");
					h.Start();
					string file = Path.Combine(h.Root, "newest.txt");
					Environment.SetEnvironmentVariable("FREEDISCBURNER_UPDATES", file);
					// The cases are a newer version, the same version, and no file at all.
					foreach (string version in new[] { "2.0.0", "1.0.0", null })
					{
						if (version != null)
							File.WriteAllText(file, version + "\n");
						else
							File.Delete(file);
						string message = null;
						bool clicked = false;
						DateTime end = DateTime.Now.AddSeconds(5);
						Options(h, form =>
						{
							// Any other form is the result message. The harness has already added
							// it to Dialogs, so the last entry is that message.
							if (!(form is OptionsForm))
							{
								message = h.Dialogs.Last();
								return DialogResult.OK;
							}
							if (!clicked)
							{
								// On the first sighting of the options form, switch to the second
								// tab and queue the click, so it runs from the message loop rather
								// than inside the timer tick.
								Ctl<TabControl>(form, "tabMenu").SelectedIndex = 1;
								form.BeginInvoke((Action)Ctl<Button>(form, "btnCheckUpdates").PerformClick);
							}
							clicked = true;
							// None keeps the options form open on later ticks until the message is
							// seen or five seconds pass.
							return message == null && DateTime.Now < end ? DialogResult.None : DialogResult.Cancel;
						});
						// For 1.0.0, the expected message names the running version in four parts,
						// 1.0.0.0.
						Assert.EndsWith(version == "2.0.0" ? "A newer version, 2.0.0, is available." : version != null ? "You have the newest version, 1.0.0.0." : "Could not check for updates.", message);
					}
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("FREEDISCBURNER_UPDATES", saved);
			}
		}

		[Fact]
		public void FormDialogShowsTheFileAndReturnsTheButtonClicked()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a");
				h.Start();
				// Button order matches the value ShowMyDialog must return, 0 to 3.
				string[] buttons = { "ButtonYes", "ButtonYesToAll", "ButtonNo", "ButtonNoToAll" };
				for (int i = 0; i < buttons.Length; i++)
				{
					string text = null;
					h.OnDialog = form =>
					{
						// On later ticks, if the form is still open, it is closed with Cancel.
						if (text != null)
							return DialogResult.Cancel;
						// Reads the message once, then clicks this round's button.
						text = Ctl<TextBox>(form, "textBoxLog").Text;
						Ctl<Button>(form, buttons[i]).PerformClick();
						return DialogResult.None;
					};
					using (FormDialog dialog = new FormDialog("file.txt"))
						Assert.Equal(i, dialog.ShowMyDialog());
					Assert.Equal("file.txt: this file could not be processed. What do you want to do?", text);
				}
			}
		}

		[Fact]
		public void SavedSpeedOfTheMediaFamilyPicksTheFirstSpeedNotAboveIt()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				h.AddDrive("b", "CD-R");
				h.Start();
				ComboBox speed = h.Get<OptionsForm>("optionsForm").SpeedCombo;
				// Settings keys for the saved DVD and CD speeds, under names that Hidden looks up.
				string dvd = Hidden(7644), cd = Hidden(7626);
				// saved value, expected index, expected stored speed (DVD: 16x 10820, 8x 5410, 4x 2705)
				foreach (string[] c in new[] { new[] { "6000", "1", "5410" }, new[] { "10820", "0", "10820" }, new[] { "100", "0", "100" } })
				{
					// SpeedIndex is reset to 2 each time, so any change made by the planning is
					// visible.
					h.Main.GetProvider().set("SpeedIndex", 2);
					h.Main.GetProvider().set(dvd, c[0]);
					h.Call("PlanBurnActions", true);
					Assert.Equal(int.Parse(c[1]), speed.SelectedIndex);
					// 6000 selects 8x, the first speed not above it, and 5410 is stored. 10820
					// matches 16x. 100 is below every speed, so the list shows the first entry
					// while SpeedIndex stays 2 and 100 stays stored.
					Assert.Equal(c[0] == "100" ? 2 : int.Parse(c[1]), h.Main.GetProvider().getInt("SpeedIndex"));
					Assert.Equal(c[2], h.Main.GetProvider().getString(dvd));
				}

				// A saved CD speed of 2000 picks 24x, stored as 1800, once the CD-R recorder is
				// selected.
				h.Main.GetProvider().set(cd, "2000");
				h.Get<ComboBox>("recorderComboBox").SelectedIndex = 1;
				Assert.Equal("24", speed.SelectedItem.ToString());
				Assert.Equal("1800", h.Main.GetProvider().getString(cd));
			}
		}

		[Fact]
		public void OutOfRangeStoredRecorderOrSpeedSelectsTheFirstEntry()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				h.AddDrive("b");
				h.Start();
				// 5 is past the two recorders and -1 before them; the speed index is set twice as
				// far out.
				foreach (int bad in new[] { 5, -1 })
				{
					h.Main.GetProvider().set("RecorderIndex", bad);
					h.Main.GetProvider().set("SpeedIndex", bad * 2);
					// Answering OK with out-of-range indices shows and stores the first recorder
					// and the first speed.
					Assert.StartsWith("0|0|", Options(h, form => DialogResult.OK));
					Assert.Equal(0, h.Main.GetProvider().getInt("RecorderIndex"));
					Assert.Equal(0, h.Main.GetProvider().getInt("SpeedIndex"));
					Assert.Equal(0, h.Get<ComboBox>("recorderComboBox").SelectedIndex);
				}
			}
		}

		/// <summary>Opens the options from Main's button; returns the values the dialog showed on opening.</summary>
		private static string Options(MainHarness h, Func<Form, DialogResult> answer)
		{
			string shown = null;
			h.OnDialog = form =>
			{
				// Captured only the first time, as the timer calls the callback again while the
				// dialog stays open.
				if (shown == null && form is OptionsForm)
					shown = string.Join("|", new object[] { Ctl<ComboBox>(form, "cmbDrive").SelectedIndex, Ctl<ComboBox>(form, "cmbSpeed").SelectedIndex, Ctl<TextBox>(form, "txtDiscTitle").Text, Ctl<TextBox>(form, "txtTemp").Text }
						.Concat(new[] { "chkEject", "chkFinalize", "chkShutdown", "chkISO9660Check", "chkJolietCheck", "chkUDFCheck" }.Select(name => (object)Ctl<CheckBox>(form, name).Checked)));
				return answer(form);
			};
			// The click returns once the modal dialog has been answered; the wait then lets Main
			// finish what the answer started.
			h.Get<Button>("OptionsButton").PerformClick();
			h.WaitUntilReady();
			// Null if no options form appeared.
			return shown;
		}

		/// <summary>Sets the dialog's controls; flag goes to eject, finalize, shutdown, Joliet and UDF, its opposite to ISO 9660.</summary>
		private static void Set(Form form, int drive, int speed, string title, string temp, bool flag)
		{
			Ctl<ComboBox>(form, "cmbDrive").SelectedIndex = drive;
			Ctl<ComboBox>(form, "cmbSpeed").SelectedIndex = speed;
			Ctl<TextBox>(form, "txtDiscTitle").Text = title;
			Ctl<TextBox>(form, "txtTemp").Text = temp;
			foreach (string name in new[] { "chkEject", "chkFinalize", "chkShutdown", "chkJolietCheck", "chkUDFCheck" })
				Ctl<CheckBox>(form, name).Checked = flag;
			Ctl<CheckBox>(form, "chkISO9660Check").Checked = !flag;
		}

		private static T Ctl<T>(Form form, string name)
		{
			// Looks the field up through the base types as well, and throws MissingFieldException
			// if none has it.
			return (T)MainHarness.Field(form.GetType(), name).GetValue(form);
		}

		/// <summary>A settings key the code names by a hidden string.</summary>
		private static string Hidden(int id)
		{
			// Calls the static non-public Get of the type Messages.Strings in Main's assembly with
			// this id.
			return (string)typeof(Main).Assembly.GetType("Messages.Strings").GetMethod("Get", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { id });
		}
	}
}
