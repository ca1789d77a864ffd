/*
 * Drives the main window's file list through the harness. Most tests make recorder folders and
 * files under the harness root, start Main, and then call its drag-and-drop, key, column-click and
 * context-menu handlers by reflection. File and folder dialogs are answered by the callback that
 * Pick installs. Assertions read rows, labels, buttons and settings back from Main's private
 * fields. Rows returns texts in display order, so checks that don't depend on order sort them
 * first. The column sorter test builds its own ListView and sorter instead of using Main's.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DVDVideoSoft.DiscBurnerApi.MediaItem;
using Xunit;

namespace FreeDiscBurner.Tests
{
	public class LayoutTests
	{
		/// <summary>
		/// Dialogs entries are the title, a colon and a space, then the text. Matching this suffix
		/// with its leading separator checks the whole message text, not just its end.
		/// </summary>
		private const string DiscRowMessage = ": Files already on the disc cannot be removed.";

		[Fact]
		public void AddFilesButtonAndContextMenuListTheChosenFiles()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				string a = h.AddFile("x/a.txt", 10);
				string b = h.AddFile("x/b.bin", 5000);
				string c = h.AddFile("y/c.txt", 3000);
				h.Start();

				// Pick must come before the click: the button opens a modal dialog, and the
				// harness timer answers it with this callback while the click is still running.
				Pick(h, a, b);
				h.Get<Button>("addFilesButton").PerformClick();
				Assert.Equal(new[] { "a.txt", "b.bin" }, Rows(h).OrderBy(row => row));
				// Choosing files stores their folder as the OutputFolder setting.
				Assert.Equal(Path.GetDirectoryName(a), h.Main.GetProvider().Get("OutputFolder", ""));
				Pick(h, c);
				h.Get<ToolStripMenuItem>("addFilesMenuItem").PerformClick();
				Assert.Equal(new[] { "a.txt", "b.bin", "c.txt" }, Rows(h).OrderBy(row => row));
				// 5000 bytes shows as 6.00 KB. The expected sizes here and below match sizes
				// rounded up to whole 2048-byte blocks: 5000 bytes is three blocks, or 6144 bytes.
				Assert.Equal("6.00 KB", Row(h, "b.bin").SubItems[3].Text);
				// While files are listed the disc image button is off; it is on again once the
				// list is empty.
				Assert.False(h.Get<Button>("DiscImageButton").Enabled);
			}
		}

		[Fact]
		public void AddFolderButtonAndContextMenuListTheFolderWithItsContent()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				string d = Path.GetDirectoryName(h.AddFile("d/c.txt", 3000));
				h.AddFile("d/e/f.txt", 1);
				string g = Path.GetDirectoryName(h.AddFile("g/h.txt", 1));
				h.Start();

				Pick(h, d);
				h.Get<Button>("addFolderButton").PerformClick();
				// Only the folder itself becomes a row; its file and its subfolder stay inside it.
				Assert.Equal(new[] { "d" }, Rows(h));
				// c.txt takes two 2048-byte blocks and f.txt one, 6144 bytes together, so the
				// folder row shows the sum of its content.
				Assert.Equal("6.00 KB", Row(h, "d").SubItems[3].Text);
				Assert.False(h.Get<Panel>("warningPanel").Visible);
				Pick(h, g);
				h.Get<ToolStripMenuItem>("addFolderMenuItem").PerformClick();
				Assert.Equal(new[] { "d", "g" }, Rows(h).OrderBy(row => row));
			}
		}

		[Fact]
		public void DroppedFilesAndFoldersAreAddedAtTheTopLevelOnly()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				string a = h.AddFile("a.txt", 10);
				string d = Path.GetDirectoryName(h.AddFile("d/c.txt", 10));
				string b = h.AddFile("b.txt", 10);
				h.Start();

				// The drop carries one file path and one folder path in the file-drop format.
				DragEventArgs files = Drag(new DataObject(DataFormats.FileDrop, new[] { a, d }));
				Handle(h, "OnDragEnter", files);
				// The enter handler sets the effect to the full allowed set for file-drop data,
				// and to None for plain text.
				Assert.Equal(DragDropEffects.All, files.Effect);
				DragEventArgs text = Drag(new DataObject(DataFormats.Text, a));
				Handle(h, "OnDragEnter", text);
				Assert.Equal(DragDropEffects.None, text.Effect);

				Handle(h, "OnDragDrop", files);
				Assert.Equal(new[] { "a.txt", "d" }, Rows(h).OrderBy(row => row));
				Assert.False(h.Get<Button>("DiscImageButton").Enabled);
				// Selecting a folder row opens it; the first row, with empty text, leads back to
				// the parent.
				Select(h, "d");
				Drop(h, b);
				// While a folder is open a drop adds nothing inside it, and going back shows it
				// added nothing at the top level either.
				Assert.Equal(new[] { "", "c.txt" }, Rows(h));
				// '\b' is backspace, which goes back to the parent level.
				Press(h, '\b');
				Assert.Equal(new[] { "a.txt", "d" }, Rows(h).OrderBy(row => row));
			}
		}

		[Fact]
		public void FolderRowsOpenAndEnterBackspaceAndTheParentRowGoBack()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				string d = Path.GetDirectoryName(h.AddFile("d/c.txt", 10));
				h.AddFile("d/e/f.txt", 10);
				h.Start();
				Drop(h, d, h.AddFile("a.txt", 10));

				// Inside a folder the parent row comes first, then subfolders, then files.
				Select(h, "d");
				Assert.Equal(new[] { "", "e", "c.txt" }, Rows(h));
				// Adding files is off while a folder is open and on again at the top level.
				Assert.False(h.Get<Button>("addFilesButton").Enabled);
				Select(h, "e");
				Assert.Equal(new[] { "", "f.txt" }, Rows(h));
				Press(h, '\b');
				Assert.Equal(new[] { "", "e", "c.txt" }, Rows(h));
				// Selecting the parent row goes back, like backspace.
				Select(h, "");
				Assert.Equal(new[] { "a.txt", "d" }, Rows(h).OrderBy(row => row));
				Assert.True(h.Get<Button>("addFilesButton").Enabled);
				// '\r' is Enter, which opens the folder d again.
				Press(h, '\r');
				Assert.Equal(new[] { "", "e", "c.txt" }, Rows(h));
				Press(h, '\b');
				Assert.Equal(new[] { "a.txt", "d" }, Rows(h).OrderBy(row => row));
			}
		}

		[Fact]
		public void RemoveDeletesTheSelectedRowsAndClearEmptiesTheList()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				h.Start();
				Drop(h, h.AddFile("a.txt", 10), h.AddFile("b.txt", 10), h.AddFile("c.txt", 10));

				Select(h, "b.txt");
				h.Get<ToolStripMenuItem>("removeMenuItem").PerformClick();
				Assert.Equal(new[] { "a.txt", "c.txt" }, Rows(h).OrderBy(row => row));
				Select(h, "a.txt");
				// '.' has code 46, the value of Keys.Delete, and here removes the selected row
				// just as the remove menu item does.
				Press(h, '.');
				Assert.Equal(new[] { "c.txt" }, Rows(h));
				h.Get<ToolStripMenuItem>("clearAllMenuItem").PerformClick();
				Assert.Empty(Rows(h));
				Assert.Equal("Occupied space: 0.00 MB", h.Get<Label>("OccupiedSpaceLabel").Text);
				Assert.True(h.Get<Button>("DiscImageButton").Enabled);
				// Removing and clearing ordinary rows asks nothing.
				Assert.Empty(h.Dialogs);
			}
		}

		[Fact]
		public void ColumnClickSortsFoldersFirstAndAgainReverses()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				h.Start();
				// The files are 100, 9000 and 3000 bytes, plus folder m. A first click on a column
				// sorts ascending; a second click on the same column reverses the order.
				Drop(h, h.AddFile("b.txt", 100), Path.GetDirectoryName(h.AddFile("m/x.txt", 1)), h.AddFile("a.txt", 9000), h.AddFile("c.txt", 3000));

				ClickColumn(h, 0);
				// The folder stays first in both orders.
				Assert.Equal(new[] { "m", "a.txt", "b.txt", "c.txt" }, Rows(h));
				ClickColumn(h, 0);
				Assert.Equal(new[] { "m", "c.txt", "b.txt", "a.txt" }, Rows(h));
				ClickColumn(h, 3);
				// Column 3 sorts by size: b.txt takes one 2048-byte block, c.txt two and a.txt
				// five.
				Assert.Equal(new[] { "m", "b.txt", "c.txt", "a.txt" }, Rows(h));
				Drop(h, h.AddFile("d.txt", 5000), h.AddFile("e.txt", 20000), h.AddFile("f.txt", 7000));
				// Later rows are placed by the active size sort. d.txt (6144 bytes), f.txt (8192)
				// and e.txt (20480) fall between and after the earlier files.
				Assert.Equal(new[] { "m", "b.txt", "c.txt", "d.txt", "f.txt", "a.txt", "e.txt" }, Rows(h));
			}
		}

		[Fact]
		public void AChosenDiscImageIsTheOnlyRowUntilRemovedOrCleared()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				// 3 << 20 bytes is 3 MB, which the occupied space label shows below.
				string image = h.AddFile("disc.iso", 3 << 20);
				h.Start();

				Pick(h, image);
				h.Get<Button>("DiscImageButton").PerformClick();
				// The image becomes the only row, and adding by buttons, menu and drag is then
				// off.
				Assert.Equal(new[] { "disc.iso" }, Rows(h));
				Assert.False(h.Get<Button>("addFilesButton").Enabled);
				Assert.False(h.Get<Button>("addFolderButton").Enabled);
				Assert.False(h.Get<ToolStripMenuItem>("addFilesMenuItem").Enabled);
				Assert.False(h.Get<ListView>("fileListView").AllowDrop);
				Assert.Equal("Occupied space: 3.00 MB", h.Get<Label>("OccupiedSpaceLabel").Text);
				Assert.Equal(Path.GetDirectoryName(image), h.Main.GetProvider().Get("OutputFolder", ""));
				// Choosing an image leaves the ShutDown setting false.
				Assert.False(h.Main.GetProvider().getBool("ShutDown"));

				Select(h, "disc.iso");
				// Opening the context menu is what updates the enabled state of its items.
				Open(h);
				Assert.False(h.Get<ToolStripMenuItem>("addFolderMenuItem").Enabled);
				// Removing the image row with the delete key turns adding and dropping back on.
				Press(h, '.');
				Assert.Empty(Rows(h));
				Assert.True(h.Get<Button>("addFilesButton").Enabled);
				Assert.True(h.Get<ListView>("fileListView").AllowDrop);
				// Pick's callback is still set, so this click chooses the same image again.
				h.Get<Button>("DiscImageButton").PerformClick();
				Assert.Equal(new[] { "disc.iso" }, Rows(h));
				h.Get<ToolStripMenuItem>("clearAllMenuItem").PerformClick();
				Assert.Empty(Rows(h));
				Assert.True(h.Get<Button>("addFolderButton").Enabled);
			}
		}

		[Fact]
		public void SpaceDisplayShowsOccupiedAndFreeSpaceAndTheCapacityBar()
		{
			using (MainHarness h = new MainHarness())
			{
				// The disc holds 4 MB, so a 1 MB file fills a quarter of the bar.
				h.AddDrive("a", "DVD+RW", 4 << 20);
				h.Start();
				Assert.Equal("Free space: 4.00 MB", h.Get<Label>("FreeSpaceLabel").Text);
				// Before anything is added the prompt shows; after a drop both the prompt and the
				// status label are hidden.
				Assert.True(h.Get<Label>("PromptLabel").Visible);

				Drop(h, h.AddFile("a.bin", 1 << 20));
				Assert.Equal("Occupied space: 1.00 MB", h.Get<Label>("OccupiedSpaceLabel").Text);
				Assert.Equal("Free space: 3.00 MB", h.Get<Label>("FreeSpaceLabel").Text);
				Assert.Equal(h.Get<PictureBox>("capacityBar").Width / 4, h.Get<PictureBox>("capacityFill").Width);
				Assert.False(h.Get<Label>("StatusLabel").Visible);
				Assert.False(h.Get<Label>("PromptLabel").Visible);
			}
		}

		[Fact]
		public void ContextMenuEnablesOnlyWhatTheSelectionAllows()
		{
			using (MainHarness h = new MainHarness())
			{
				h.AddDrive("a", "DVD+RW");
				h.Start();
				Open(h);
				Assert.False(h.Get<ToolStripMenuItem>("clearAllMenuItem").Enabled);
				Drop(h, h.AddFile("a.txt", 10), h.AddFile("b.txt", 10), Path.GetDirectoryName(h.AddFile("d/c.txt", 10)));

				Select(h, "a.txt");
				Open(h);
				Assert.True(h.Get<ToolStripMenuItem>("clearAllMenuItem").Enabled);
				Assert.True(h.Get<ToolStripMenuItem>("removeMenuItem").Enabled);
				Assert.True(h.Get<ToolStripMenuItem>("addFolderMenuItem").Enabled);
				Select(h, "a.txt", "b.txt");
				Open(h);
				Assert.True(h.Get<ToolStripMenuItem>("removeMenuItem").Enabled);
				Assert.False(h.Get<ToolStripMenuItem>("addFolderMenuItem").Enabled);
				Select(h, "d");
				Open(h);
				Assert.False(h.Get<ToolStripMenuItem>("removeMenuItem").Enabled);
				Assert.False(h.Get<ToolStripMenuItem>("addFolderMenuItem").Enabled);
			}
		}

		[Fact]
		public void RowsOfTheDiscContentAreGreyAndCannotBeRemovedOrCleared()
		{
			using (MainHarness h = new MainHarness())
			{
				string drive = h.AddDrive("a", "DVD+RW");
				// A file in the recorder folder's disc folder is listed as existing disc content
				// next to the dropped file.
				Directory.CreateDirectory(Path.Combine(drive, "disc"));
				File.WriteAllBytes(Path.Combine(drive, "disc", "old.txt"), new byte[10]);
				h.Start();
				Drop(h, h.AddFile("new.txt", 10));

				ListViewItem old = Row(h, "old.txt");
				// Disc rows are drawn in the system grey text color with the discItem image.
				Assert.Equal(SystemColors.GrayText, old.ForeColor);
				Assert.Equal("discItem", old.ImageKey);
				Select(h, "old.txt");
				Open(h);
				Assert.False(h.Get<ToolStripMenuItem>("removeMenuItem").Enabled);
				// Three removal attempts on disc rows follow: by key, by the delete menu item and
				// by clear all. Each opens the same message, and a selection that holds any disc
				// row removes nothing, not even new.txt.
				Press(h, '.');
				Select(h, "new.txt", "old.txt");
				h.Get<ToolStripMenuItem>("deleteMenuItem").PerformClick();
				h.Get<ToolStripMenuItem>("clearAllMenuItem").PerformClick();
				Assert.Equal(new[] { "new.txt", "old.txt" }, Rows(h).OrderBy(row => row));
				Assert.Equal(3, h.Dialogs.Count(dialog => dialog.EndsWith(DiscRowMessage)));

				Select(h, "new.txt");
				Press(h, '.');
				// A selection of new rows only is removed without a message, so the count stays at
				// three.
				Assert.Equal(new[] { "old.txt" }, Rows(h));
				Assert.Equal(3, h.Dialogs.Count);
			}
		}

		[Fact]
		public void ColumnSorterPutsTheParentRowThenFoldersFirstForEachColumnAndOrder()
		{
			using (MainHarness h = new MainHarness())
			{
				// Each entry holds the name, date, type and size of a row; m is a folder and has
				// no size.
				string[][] files =
				{
					new[] { "a.txt", "2021-01-01", "TXT File", "20000" },
					new[] { "b.bin", "2019-01-01", "BIN File", "9000" },
					new[] { "c.doc", "2022-01-01", "DOC File", "1000" },
					new[] { "m", "2018-01-01", "File folder", "" },
				};
				ListViewColumnSorter sorter = new ListViewColumnSorter();
				using (ListView list = new ListView { ListViewItemSorter = sorter })
				{
					list.CreateControl();
					// The empty-text row has no Tag; it plays the parent row and must stay first
					// in every order.
					list.Items.Add(new ListViewItem(""));
					foreach (string[] file in files)
					{
						// Files are made with the listed sizes, and the folder row points at the
						// folder that holds m/x.
						string path = file[3] == "" ? Path.GetDirectoryName(h.AddFile("m/x", 1)) : h.AddFile(file[0], int.Parse(file[3]));
						// The size subitem is left empty, so sorting by column 3 must use the file
						// each Tag points to: c.doc 1000, b.bin 9000 and a.txt 20000 bytes.
						list.Items.Add(new ListViewItem(new[] { file[0], DateTime.Parse(file[1]).ToString(), file[2], "" }) { Tag = new MediaFileItem(path) });
					}

					// Ascending file order for each column: by name, by date (2019, 2021, 2022),
					// by type text (BIN, DOC, TXT) and by size.
					string[][] expected =
					{
						new[] { "a.txt", "b.bin", "c.doc" },
						new[] { "b.bin", "a.txt", "c.doc" },
						new[] { "b.bin", "c.doc", "a.txt" },
						new[] { "c.doc", "b.bin", "a.txt" },
					};
					for (int column = 0; column < 4; column++)
					{
						sorter.SortColumn = column;
						sorter.Order = SortOrder.Ascending;
						list.Sort();
						Assert.Equal(new[] { "", "m" }.Concat(expected[column]), list.Items.Cast<ListViewItem>().Select(item => item.Text));
						sorter.Order = SortOrder.Descending;
						list.Sort();
						// Descending reverses only the files; the parent row and the folder keep
						// their places.
						Assert.Equal(new[] { "", "m" }.Concat(expected[column].Reverse()), list.Items.Cast<ListViewItem>().Select(item => item.Text));
					}
				}
			}
		}

		[Fact]
		public void SpaceFiguresSwitchToGigabytesAndWarnWhenTheLayoutExceedsTheDisc()
		{
			using (MainHarness h = new MainHarness())
			{
				// Drive a gets the default capacity of 4700372992 bytes, b is a 1 MB CD-R and c
				// has no disc.
				h.AddDrive("a", "DVD+RW");
				h.AddDrive("b", "CD-R", 1 << 20);
				h.AddDrive("c");
				h.Start();
				// 3L << 29 is 1610612736 bytes, or 1.50 GB. small.bin's single byte fills one
				// 2048-byte block.
				Drop(h, Sparse(h, "big.bin", 3L << 29), h.AddFile("small.bin", 1));
				Assert.Equal("2.00 KB", Row(h, "small.bin").SubItems[3].Text);
				Assert.Equal("Occupied space: 1.50 GB", h.Get<Label>("OccupiedSpaceLabel").Text);
				// 4700372992 minus 1610612736 minus 2048 is 3089758208 bytes, about 2.8776 GB,
				// shown as 2.88.
				Assert.Equal("Free space: 2.88 GB", h.Get<Label>("FreeSpaceLabel").Text);
				Assert.False(h.Get<Label>("StatusLabel").Visible);

				h.Get<ComboBox>("recorderComboBox").SelectedIndex = 1;
				// On the 1 MB disc, free space shows 0 rather than a negative figure. The excess
				// is 1610614784 minus 1048576, which is 1609566208 bytes or about 1.499 GB, shown
				// as 1.50.
				Assert.Equal("Free space: 0 MB", h.Get<Label>("FreeSpaceLabel").Text);
				Assert.True(h.Get<Label>("StatusLabel").Visible);
				Assert.Equal(Color.Red, h.Get<Label>("StatusLabel").ForeColor);
				Assert.Equal("Too large for the disc by: 1.50 GB", h.Get<Label>("StatusLabel").Text);
				Label status = h.Get<Label>("StatusLabel");
				// Drawing the label into a bitmap and finding at least one red pixel checks that
				// the red text is actually painted.
				using (Bitmap drawn = new Bitmap(status.Width, status.Height))
				{
					status.DrawToBitmap(drawn, new Rectangle(Point.Empty, status.Size));
					Assert.Contains(Enumerable.Range(0, drawn.Width * drawn.Height), i => drawn.GetPixel(i % drawn.Width, i / drawn.Width).ToArgb() == Color.Red.ToArgb());
				}
				// When the layout exceeds the disc, the fill covers the whole bar and the bar
				// turns red.
				Assert.Equal(h.Get<PictureBox>("capacityBar").Width, h.Get<PictureBox>("capacityFill").Width);
				Assert.Equal(Color.Red, h.Get<PictureBox>("capacityBar").BackColor);

				Select(h, "big.bin");
				Press(h, '.');
				// 3 << 19 is 1572864 bytes. With small.bin's 2048 the layout is 1574912 bytes
				// (1.50 MB), which is 526336 bytes (0.50 MB) over the 1 MB disc.
				Drop(h, h.AddFile("c.bin", 3 << 19));
				Assert.Equal("Occupied space: 1.50 MB", h.Get<Label>("OccupiedSpaceLabel").Text);
				Assert.Equal("Too large for the disc by: 0.50 MB", h.Get<Label>("StatusLabel").Text);

				// A recorder with no disc shows the insert prompt and hides the status label.
				h.Get<ComboBox>("recorderComboBox").SelectedIndex = 2;
				Assert.Equal("Please insert a disc.", h.Get<Label>("PromptLabel").Text);
				Assert.True(h.Get<Label>("PromptLabel").Visible);
				Assert.False(h.Get<Label>("StatusLabel").Visible);
			}
		}

		private static string[] Rows(MainHarness h)
		{
			return h.Get<ListView>("fileListView").Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
		}

		private static ListViewItem Row(MainHarness h, string text)
		{
			// Returns the first row whose text matches exactly; First throws if there is none.
			return h.Get<ListView>("fileListView").Items.Cast<ListViewItem>().First(item => item.Text == text);
		}

		/// <summary>Selects these rows, one after the other, as clicks with Ctrl would.</summary>
		private static void Select(MainHarness h, params string[] texts)
		{
			// Clearing first makes the selection exactly these rows.
			h.Get<ListView>("fileListView").SelectedItems.Clear();
			foreach (string text in texts)
				Row(h, text).Selected = true;
		}

		private static void Press(MainHarness h, char key)
		{
			Handle(h, "OnKeyPress", new KeyPressEventArgs(key));
		}

		/// <summary>Calls Main's own list handler; h.Call cannot, as Control has methods of these names.</summary>
		private static void Handle(MainHarness h, string handler, EventArgs args)
		{
			// The list is passed as the sender, as it would be if the handler were wired to the
			// list's events.
			typeof(Main).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Invoke(h.Main, new object[] { h.Get<ListView>("fileListView"), args });
		}

		private static void Open(MainHarness h)
		{
			// The opening handler, given the list's context menu, is what decides which items are
			// enabled.
			h.Call("OnContextMenuOpening", h.Get<ContextMenuStrip>("listContextMenu"), new CancelEventArgs());
		}

		private static void ClickColumn(MainHarness h, int column)
		{
			h.Call("OnColumnClick", h.Get<ListView>("fileListView"), new ColumnClickEventArgs(column));
		}

		private static DragEventArgs Drag(DataObject data)
		{
			// No keys held, position 0,0, every effect allowed and none chosen yet, so the enter
			// handler's choice shows in Effect.
			return new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
		}

		private static void Drop(MainHarness h, params string[] paths)
		{
			// Calls only the drop handler, without the enter step.
			Handle(h, "OnDragDrop", Drag(new DataObject(DataFormats.FileDrop, paths)));
		}

		private static string Sparse(MainHarness h, string name, long size)
		{
			string path = h.AddFile(name, 0);
			// SetLength grows the empty file to the size without writing data through the stream,
			// so a 1.5 GB file needs no 1.5 GB of writes.
			using (FileStream file = File.OpenWrite(path))
				file.SetLength(size);
			return path;
		}

		/// <summary>Answers the next file or folder dialog by choosing these paths in it.</summary>
		private static void Pick(MainHarness h, params string[] paths)
		{
			h.OnDialog = form =>
			{
				// A form shown for a common dialog keeps that dialog in a private owner field.
				// Other forms have no such field, so dialog stays null and the callback just
				// answers OK.
				FieldInfo owner = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				object dialog = owner == null ? null : owner.GetValue(form);
				// A folder dialog takes only the first path.
				if (dialog is FolderBrowserDialog)
				{
					((FolderBrowserDialog)dialog).SelectedPath = paths[0];
				}
				else if (dialog is OpenFileDialog)
				{
					// The file name box is the editable plain ComboBox. Several paths go in quoted
					// and separated by spaces, the form file dialogs accept for a multiple choice.
					form.Controls.OfType<ComboBox>().First(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle != ComboBoxStyle.DropDownList).Text =
						paths.Length == 1 ? paths[0] : string.Join(" ", paths.Select(path => "\"" + path + "\""));
					// Clicking Open makes the dialog take the typed names before it closes with
					// OK.
					form.Controls.OfType<Button>().First(button => button.Text == "Open").PerformClick();
				}
				return DialogResult.OK;
			};
		}
	}
}
