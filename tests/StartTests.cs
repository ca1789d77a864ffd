/*
 * Three tests drive the main window through a MainHarness: a start with two added drives, a start
 * after the harness's drives folder is deleted, and a start that fails while the window is built.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DVDVideoSoft.AppFxApi;
using Xunit;

namespace FreeDiscBurner.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartListsEachRecorderWithItsDiscAndPlansForTheSelectedOne()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a");
				h.AddDrive("b", "DVD+RW");
				h.Start();

				// The rows are read as text so that each one can be matched against its drive: "a"
				// was added with no disc type and "b" with "DVD+RW".
				string[] rows = h.Get<ComboBox>("recorderComboBox").Items.Cast<object>().Select(item => item.ToString()).ToArray();
				Assert.Equal(2, rows.Length);
				Assert.EndsWith("no disc", rows[0]);
				Assert.Contains("DVD+RW", rows[1]);
				Assert.Equal("Drag files and folders here", h.Get<Label>("PromptLabel").Text);
				Assert.StartsWith("Occupied space", h.Get<Label>("OccupiedSpaceLabel").Text);
				Assert.Empty(h.Dialogs);
			}
		}

		[Fact]
		public void StartIsRefusedWithoutTheRecordersFolder()
		{
			using (MainHarness h = new MainHarness())
			{
				// With this folder gone, constructing Main is expected to throw
				// CaughtAndHandledException.
				Directory.Delete(h.Drives);
				Assert.Throws<CaughtAndHandledException>(() => new Main());
			}
		}

		[Fact]
		public void AFailureWhileBuildingTheWindowIsShownAndStartEnds()
		{
			using (MainHarness h = new MainHarness())
			{
				// An empty file named "config" is written under the harness root before the start.
				File.WriteAllText(Path.Combine(h.Root, "config"), "");
				string message = null;
				h.OnDialog = form =>
				{
					message = form.Controls.OfType<Label>().Single().Text;
					return DialogResult.OK;
				};
				h.AnswerDialogsFromATimer();
				// Run is non-public and static, so it is found by reflection and invoked with no
				// target.
				typeof(Main).Assembly.GetType("Startup.StartupRunner").GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
				Assert.EndsWith("ShowRetCodeForm", h.Dialogs.Single());
				Assert.Contains("already exists", message);
			}
		}
	}
}
