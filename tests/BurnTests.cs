using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DVDVideoSoft.BurnUtils;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.DiscBurnerApi.InputParams;
using DVDVideoSoft.DiscUtils;
using NLog;
using NLog.Targets;
using Xunit;

namespace FreeDiscBurner.Tests
{
	public class BurnTests
	{
		/// <summary>
		/// The last progress line after a successful burn or erase; Run waits for one of these
		/// before a test makes its checks.
		/// </summary>
		private const string Burned = "The disc was burned.";
		private const string Erased = "The disc was erased.";

		[Fact]
		public void BurnButtonWritesTheLayoutUnderItsNamesWithTheTitleAndFinalizeClosesTheDisc()
		{
			using (MainHarness h = new MainHarness())
			{
				string drive = h.AddDrive("a", "DVD+RW");
				// b.txt is created before the drop, so dropping the docs folder also carries
				// docs/sub, and the nested copy is checked below.
				h.AddFile("docs/sub/b.txt", 10);
				h.Start();
				Drop(h, Path.GetDirectoryName(h.AddFile("docs/a.txt", 3000)), h.AddFile("c.bin", 5000));
				h.Main.GetProvider().set("DiscTitle", "Holiday");
				h.Main.GetProvider().set("FinalizeDisc", true);

				Run(h, h.Get<Button>("BurnButton").PerformClick, Burned);
				// The disc is blank, so only the line naming the recorder and its disc comes
				// before Burned, with no erase line.
				Assert.Equal(new[] { "a with the inserted disc: DVD+RW disc inserted", Burned }, Lines(h));
				Assert.Equal(3000, new FileInfo(Path.Combine(drive, "disc", "docs", "a.txt")).Length);
				Assert.Equal(10, new FileInfo(Path.Combine(drive, "disc", "docs", "sub", "b.txt")).Length);
				Assert.Equal(5000, new FileInfo(Path.Combine(drive, "disc", "c.bin")).Length);
				// disc.txt is rewritten as key=value lines, so the title shows as the label, and
				// FinalizeDisc shows as closed=true.
				Assert.Contains("label=Holiday", Disc(drive));
				Assert.Contains("closed=true", Disc(drive));
			}
		}

		[Fact]
		public void ImageChosenInTheDialogIsBurnedOntoABlankDisc()
		{
			using (MainHarness h = new MainHarness())
			{
				string drive = h.AddDrive("a", "DVD+RW");
				string image = h.AddFile("film.iso", 7000);
				h.Start();
				// Only the open-file dialog gets an answer (the image path is typed in). Any other
				// dialog is cancelled.
				h.OnDialog = form => form.Text == "Open" ? OpenFile(form, image) : DialogResult.Cancel;
				h.Get<Button>("DiscImageButton").PerformClick();
				Assert.Equal("film.iso", h.Get<ListView>("fileListView").Items[0].Text);

				Run(h, h.Get<Button>("BurnButton").PerformClick, Burned);
				Assert.Equal(7000, new FileInfo(Path.Combine(drive, "disc", "film.iso")).Length);
				Assert.Contains("closed=true", Disc(drive));
			}
		}

		[Fact]
		public void ImageOnARewritableDiscWithDataIsBurnedOnlyAfterYesErasesTheDisc()
		{
			using (MainHarness h = new MainHarness())
			{
				string drive = h.AddDrive("a", "DVD+RW");
				string old = Path.Combine(drive, "disc", "old.txt");
				Directory.CreateDirectory(Path.GetDirectoryName(old));
				File.WriteAllText(old, "old");
				string image = h.AddFile("film.iso", 7000);
				h.Start();
				ChooseImage(h, image);

				h.OnDialog = form => DialogResult.No;
				h.Get<Button>("BurnButton").PerformClick();
				// Single also checks that exactly one dialog, the data warning, was shown.
				// Answering No leaves old.txt in place.
				Assert.StartsWith("Warning: The disc already holds data.", h.Dialogs.Single());
				Assert.EndsWith("Do you want to continue?", h.Dialogs.Single());
				Assert.Equal(new[] { "old.txt" }, Directory.GetFiles(Path.GetDirectoryName(old)).Select(Path.GetFileName));

				h.OnDialog = form => DialogResult.Yes;
				Run(h, h.Get<Button>("BurnButton").PerformClick, Burned);
				// After Yes, the erase line comes before the burn line, and only the image is left
				// in disc/.
				Assert.Equal(new[] { "a with the inserted disc: DVD+RW disc inserted", Erased, Burned }, Lines(h));
				Assert.Equal(new[] { "film.iso" }, Directory.GetFiles(Path.GetDirectoryName(old)).Select(Path.GetFileName));
			}
		}

		[Fact]
		public void QuickAndFullEraseEmptyARewritableDisc()
		{
			using (MainHarness h = new MainHarness())
			{
				string drive = h.AddDrive("a", "DVD+RW", closed: true);
				string old = Path.Combine(drive, "disc", "old.txt");
				Directory.CreateDirectory(Path.GetDirectoryName(old));
				File.WriteAllText(old, "old");
				h.Start();
				// At start the list shows the files already on the inserted disc.
				Assert.Equal("old.txt", h.Get<ListView>("fileListView").Items[0].Text);

				Run(h, h.Get<Button>("EraseButton").PerformClick, Erased);
				Assert.Equal(new[] { "a with the inserted disc: DVD+RW disc inserted", Erased }, Lines(h));
				Assert.False(File.Exists(old));
				Assert.Contains("closed=false", Disc(drive));
				Assert.Empty(h.Get<ListView>("fileListView").Items);

				// Recreating drive a as closed with data sets up the second erase. Until waits for
				// the monitor to relist the disc before the menu item is used.
				h.AddDrive("a", "DVD+RW", closed: true);
				Directory.CreateDirectory(Path.GetDirectoryName(old));
				File.WriteAllText(old, "old");
				h.Until(() => h.Get<ListView>("fileListView").Items.Count == 1);
				h.WaitUntilReady();
				Run(h, h.Get<ToolStripMenuItem>("fullEraseMenuItem").PerformClick, Erased);
				Assert.False(File.Exists(old));
				Assert.Contains("closed=false", Disc(drive));
				// Neither erase of the closed rewritable disc asked anything.
				Assert.Empty(h.Dialogs);
			}
		}

		[Fact]
		public void EraseTellsToInsertADiscOrThatTheDiscCannotBeErased()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a");
				// Drive b is a closed CD-R holding a file: it is not rewritable and has no free
				// space.
				string cd = Path.Combine(h.AddDrive("b", "CD-R", 737280000, true), "disc", "old.txt");
				Directory.CreateDirectory(Path.GetDirectoryName(cd));
				File.WriteAllText(cd, "old");
				h.Start();
				h.Get<Button>("EraseButton").PerformClick();
				h.Get<ToolStripMenuItem>("fullEraseMenuItem").PerformClick();
				h.Get<ComboBox>("recorderComboBox").SelectedIndex = 1;
				h.Get<Button>("EraseButton").PerformClick();
				h.Get<ToolStripMenuItem>("fullEraseMenuItem").PerformClick();

				Assert.Equal(new[] { "Please insert a disc.", "Please insert a disc.", "This disc cannot be erased.", "This disc cannot be erased or written." },
					h.Dialogs.Select(dialog => dialog.Substring(dialog.IndexOf(": ") + 2)));
				Assert.True(File.Exists(cd));
				// After the refusals the file is untouched and the erase button is enabled again.
				Assert.True(h.Get<Button>("EraseButton").Enabled);
			}
		}

		[Fact]
		public void PickingAnotherRecorderStoresItAndShowsItsDisc()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a");
				h.AddDrive("b", "DVD+RW");
				h.Start();
				// Recorder 0 is empty, so the label reports no free space.
				Assert.Equal("Free space: 0.00 MB", h.Get<Label>("FreeSpaceLabel").Text);

				h.Get<ComboBox>("recorderComboBox").SelectedIndex = 1;
				// Choosing another recorder is saved in the settings and changes the free space
				// and plan shown.
				Assert.Equal(1, h.Main.GetProvider().getInt("RecorderIndex"));
				Assert.Equal("Free space: 4.38 GB", h.Get<Label>("FreeSpaceLabel").Text);
				Assert.Equal("WriteData,WriteIso", Plan(h));
			}
		}

		[Fact]
		public void ShutDownSettingAsksAfterTheBurnAndOkRequestsTheShutdown()
		{
			MemoryTarget log = new MemoryTarget("shutdown") { Layout = "${message}" };
			using (MainHarness h = new MainHarness())
			{
				string drive = h.AddDrive("a", "DVD+RW");
				h.Start();
				// The rule is added after Start and removed in finally, so later tests do not log
				// into this target even when an assertion fails.
				LogManager.Configuration.AddRule(LogLevel.Warn, LogLevel.Fatal, log, "Functions");
				LogManager.ReconfigExistingLoggers();
				try
				{
					Drop(h, h.AddFile("c.bin", 5000));
					h.Main.GetProvider().set("ShutDown", true);
					Run(h, h.Get<Button>("BurnButton").PerformClick, Burned);
					Assert.Equal("Warning: ShutDownWarningForm", h.Dialogs.Single());
					Assert.StartsWith("Shutdown requested", log.Logs.Single());
					// Finalize is off by default: the disc is left open for another session.
					Assert.Contains("closed=false", Disc(drive));
				}
				finally
				{
					LogManager.Configuration.RemoveTarget("shutdown");
					LogManager.ReconfigExistingLoggers();
				}
			}
		}

		[Fact]
		public void PuttingInOrTakingOutADiscIsShownInTheRecorderList()
		{
			using (MainHarness h = new MainHarness())
			{
				string drive = h.AddDrive("a");
				h.Start();
				ComboBox recorders = h.Get<ComboBox>("recorderComboBox");
				Assert.EndsWith("no disc", recorders.Items[0].ToString());

				// AddDrive with the same name puts a blank CD-R into drive a. Until waits for the
				// recorder list to name it.
				h.AddDrive("a", "CD-R", 737280000);
				h.Until(() => recorders.Items.Count == 1 && recorders.Items[0].ToString().Contains("CD-R"));
				h.WaitUntilReady();
				Assert.Equal("WriteData,WriteIso", Plan(h));

				File.Delete(Path.Combine(drive, "disc.txt"));
				h.Until(() => recorders.Items.Count == 1 && recorders.Items[0].ToString().EndsWith("no disc"));
				h.WaitUntilReady();
				Assert.Equal("NoDisc", Plan(h));
			}
		}

		[Fact]
		public void PlanBurnActionsFollowsTheDiscAndTheChosenImage()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a");
				h.AddDrive("b", "DVD+RW");
				// Each of these lines creates a drive, its disc/ folder and a one-byte file x, so
				// drives c, d and e hold data.
				File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(h.AddDrive("c", "CD-R", 737280000), "disc")).FullName, "x"), "x");
				File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(h.AddDrive("d", "CD-R", 737280000, true), "disc")).FullName, "x"), "x");
				File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(h.AddDrive("e", "DVD+RW"), "disc")).FullName, "x"), "x");
				string image = h.AddFile("film.iso", 7000);
				h.Start();

				// Per drive, a to e: empty gives NoDisc; blank DVD+RW gives WriteData,WriteIso;
				// open CD-R with data gives WriteData only; closed CD-R with data gives an empty
				// plan, hence "||"; DVD+RW with data gives
				// Erase,WriteData,NeedEraseBeforeWriteIso.
				Assert.Equal("NoDisc|WriteData,WriteIso|WriteData||Erase,WriteData,NeedEraseBeforeWriteIso", Plans(h, 5));
				ChooseImage(h, image);
				// Choosing an image leaves each of the five plans the same.
				Assert.Equal("NoDisc|WriteData,WriteIso|WriteData||Erase,WriteData,NeedEraseBeforeWriteIso", Plans(h, 5));
			}
		}

		[Fact]
		public void CanStartBurnRefusesAnEmptyLayoutAndOneLargerThanTheDisc()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW", 100000);
				h.Start();
				Assert.False((bool)h.Call("CanStartBurn"));
				// An empty layout is refused with a dialog.
				Assert.EndsWith(": Add files or folders to burn.", h.Dialogs.Last());

				Drop(h, h.AddFile("small.txt", 10));
				// A 10-byte file fits the 100000-byte disc and is accepted without a dialog.
				Assert.True((bool)h.Call("CanStartBurn"));
				Drop(h, h.AddFile("big.bin", 100000));
				// Together 10 + 100000 bytes exceed the disc. In MediaFileItem's whole 2048-byte
				// sectors they come to 2048 + 100352 = 102400.
				Assert.False((bool)h.Call("CanStartBurn"));
				Assert.EndsWith(": There is not enough free space on the disc.", h.Dialogs.Last());
				// Only the two refusals showed dialogs.
				Assert.Equal(2, h.Dialogs.Count);
			}
		}

		[Fact]
		public void BuildBurnFilesParamsTakesTheTitleFileSystemsAndFinalize()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				h.Start();
				Func<InputParamsToBurnFiles> build = () => (InputParamsToBurnFiles)h.Call("BuildBurnFilesParams");
				Action<string, object> set = (key, value) => h.Main.GetProvider().set(key, value);

				// With no title set, the volume name is today's date followed by _Disc.
				Assert.Equal(DateTime.Now.ToString("yyyy.MM.dd") + "_Disc", build().VolumeName);
				set("DiscTitle", "Holiday");
				Assert.Equal("Holiday", build().VolumeName);

				Assert.Equal("Iso9660", string.Join(",", build().FileSystemTypes));
				set("UDFCheck", true);
				set("JolietCheck", true);
				// The file systems come out in the order Iso9660, Joliet, Udf, whatever order the
				// settings were set in. With all three off, Udf alone is used.
				Assert.Equal("Iso9660,Joliet,Udf", string.Join(",", build().FileSystemTypes));
				set("ISO9660Check", false);
				set("JolietCheck", false);
				set("UDFCheck", false);
				Assert.Equal("Udf", string.Join(",", build().FileSystemTypes));

				h.Call("AddPath", Path.GetDirectoryName(h.AddFile("VIDEO_TS/v.vob", 10)));
				// With a VIDEO_TS folder alone, the disc stays open for more sessions unless
				// FinalizeDisc is set.
				Assert.False(build().CloseMedia);
				Assert.True(build().ContinueMultiSession);
				set("FinalizeDisc", true);
				Assert.True(build().CloseMedia);
				Assert.False(build().ContinueMultiSession);

				set("FinalizeDisc", false);
				h.Call("AddPath", Path.GetDirectoryName(h.AddFile("AUDIO_TS/a.aob", 10)));
				// With FinalizeDisc off, adding an AUDIO_TS folder beside VIDEO_TS closes the
				// disc. Adding a plain file as well leaves it open again.
				Assert.True(build().CloseMedia);
				Assert.False(build().ContinueMultiSession);
				h.Call("AddPath", h.AddFile("x.txt", 10));
				Assert.False(build().CloseMedia);
			}
		}

		[Fact]
		public void EnsureTempDirectoryStoresTheFolderActuallyUsed()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				h.Start();
				string work = Path.Combine(h.Root, "work");
				h.Main.GetProvider().set("TempDirectory", work);
				Assert.True((bool)h.Call("EnsureTempDirectory"));
				Assert.True(Directory.Exists(work));
				Assert.Equal(work, h.Main.GetProvider().getString("TempDirectory"));

				h.Main.GetProvider().set("TempDirectory", Path.Combine(h.AddFile("file", 1), "work"));
				Assert.True((bool)h.Call("EnsureTempDirectory"));
				Assert.Equal(Path.Combine(Path.GetTempPath(), "BurnerStash"), h.Main.GetProvider().getString("TempDirectory"));
			}
		}

		/// <summary>The plans for the first recorders, one "|"-separated entry each.</summary>
		private static string Plans(MainHarness h, int count)
		{
			// For each index the recorder is stored, the plan is redone with
			// PlanBurnActions(true), and the plan's text is read back. An empty plan gives an
			// empty segment.
			return string.Join("|", Enumerable.Range(0, count).Select(index =>
			{
				h.Main.GetProvider().set("RecorderIndex", index);
				h.Call("PlanBurnActions", true);
				return Plan(h);
			}));
		}

		private static string Plan(MainHarness h)
		{
			// The plan is the private burnActions list, shown as its values' names joined by
			// commas.
			return string.Join(",", h.Get<List<BurnAction>>("burnActions"));
		}

		private static void ChooseImage(MainHarness h, string image)
		{
			// Sets the private imagePath directly, skipping the dialog, then redoes the plan so
			// that it sees the image.
			MainHarness.Field(typeof(Main), "imagePath").SetValue(h.Main, image);
			h.Call("PlanBurnActions", true);
		}

		/// <summary>Types the path into Mono's open-file dialog and clicks Open.</summary>
		private static DialogResult OpenFile(Form dialog, string path)
		{
			Label label = dialog.Controls.OfType<Label>().First(control => control.Text == "File name:");
			// The file-name box is taken to be the combo box nearest in height to the "File name:"
			// label.
			dialog.Controls.OfType<ComboBox>().OrderBy(control => Math.Abs(control.Top - label.Top)).First().Text = path;
			dialog.Controls.OfType<Button>().First(control => control.Text == "Open").PerformClick();
			return DialogResult.OK;
		}

		private static void Drop(MainHarness h, params string[] paths)
		{
			// Calls the private drop handler with a FileDrop data object holding the paths, as if
			// they were dragged onto the window.
			typeof(Main).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object), typeof(DragEventArgs) }, null)
				.Invoke(h.Main, new object[] { null, new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.All, DragDropEffects.All) });
		}

		/// <summary>Starts a task and waits for its result line and for the disc it changed to be listed again.</summary>
		private static void Run(MainHarness h, Action start, string result)
		{
			bool listed = false;
			// The handler is attached before the task starts, so the folder change the task makes
			// cannot be missed.
			h.Get<DeviceVolumeMonitor>("volumeMonitor").VolumeChanged += stage => listed = true;
			start();
			h.Until(() => listed && !h.Get<BurnWorker>("burnWorker").IsBusy() && Lines(h).LastOrDefault() == result);
			h.WaitUntilReady();
		}

		private static string[] Lines(MainHarness h)
		{
			// Reads the private lines list of the progress form, which holds the task's progress
			// and result lines.
			ListView lines = (ListView)MainHarness.Field(typeof(FormProgress), "lines").GetValue(h.Get<FormProgress>("progressForm"));
			return lines.Items.Cast<ListViewItem>().Select(line => line.Text).ToArray();
		}

		private static string Disc(string drive)
		{
			// The raw key=value text of disc.txt, which the tests search with Contains.
			return File.ReadAllText(Path.Combine(drive, "disc.txt"));
		}
	}
}
