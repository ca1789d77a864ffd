/*
 * Runs the burner window's file list: adding dropped files and folders to the disc layout, loading
 * a single disc image, browsing into layout folders, sorting columns and handling keys. The
 * folderStack holds the browsing trail, and its top entry's data is the layout path being shown,
 * with "" meaning the root. Paths go into layout first, and then RefreshFileList rebuilds the view
 * from GetCurrentPath and updates the space display. Loading an image empties the layout and turns
 * off the add controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.DiscBurnerApi;
using DVDVideoSoft.DiscBurnerApi.MediaItem;
using DVDVideoSoft.AppFxApi.Defs;
using DVDVideoSoft.Utils;

namespace FreeDiscBurner {
	public partial class Main : DvsMain
	{
		/// <summary>
		/// Replaces the layout's contents with the chosen image file, which is shown as a row built
		/// by hand from its FileInfo, and then turns off the add buttons, the add menu items and
		/// dropping.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnBrowseImageClick(Object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Title = Messages.Strings.Get(5456);
			dialog.Filter = Messages.Strings.Get(5488);
			dialog.RestoreDirectory = true;
			// The folder of the last chosen image is stored under the output-folder key and reused
			// as the dialog's starting folder.
			dialog.InitialDirectory = GetProvider().Get(PN.OutputFolder.ToString(), string.Empty);
			if (dialog.ShowDialog() == DialogResult.OK) {
				GetProvider().set(PN.OutputFolder.ToString(), Path.GetDirectoryName(dialog.FileName));
				imagePath = dialog.FileName;

				// The stack returns to the root and the layout is emptied before the refresh, so
				// the image row below is added to a refreshed root view.
				ClearFolderStack();
				layout.DelAll();
				RefreshFileList();

				FileInfo file = new FileInfo(imagePath);

				ListViewItem item = fileListView.Items.Add(file.Name);
				item.ImageIndex = GetIconIndex(imagePath);

				item.SubItems.Add(file.LastWriteTime.ToString());
				item.SubItems.Add(GetFileTypeName(imagePath));
				item.SubItems.Add(Functions.ConvertBytesToStringWithSpace(file.Length));

				UpdateSpaceDisplay();
				addFilesButton.Enabled = false;
				addFolderButton.Enabled = false;
				DiscImageButton.Enabled = false;
				removeMenuItem.Enabled = true;
				clearAllMenuItem.Enabled = true;
				addFilesMenuItem.Enabled = false;
				addFolderMenuItem.Enabled = false;
				fileListView.AllowDrop = false;

				// Picking an image also turns on the finalize-disc setting.
				GetProvider().set(SettingKey.FinalizeDisc.ToString(), true);
			}
		}
		/// <summary>
		/// The root entry keeps an empty path as its data, and that empty path is what the root
		/// checks in this class compare against.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PushRootFolder()
		{
			folderStack.Push(new DVDVideoSoft.Utils.MyFolderItem(Messages.Strings.Get(5536), "", GetIconIndex(""), 0));
		}

        /// <summary>
        /// If the root entry itself is popped, the stack ends up empty, and GetCurrentPath still
        /// returns "" just as it does at the root.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GoBack(Object sender, EventArgs e) {
            if (folderStack.Count != 0) {
                folderStack.Pop();
                PopulateFileList(GetCurrentPath());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetCurrentPath() {
            if (folderStack.Count != 0) {
                return ((DVDVideoSoft.Utils.MyFolderItem)folderStack.Peek()).data;
            }
            return "";
		}

		/// <summary>
		/// Pops every entry except the bottom one. The count is read before the loop because Count
		/// shrinks while entries are popped. For example, with 3 entries it pops 2 and leaves the
		/// root, and with an empty stack the count is -1, so the loop does nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ClearFolderStack()
		{
			int i;
			int count = folderStack.Count - 1;
			for (i = 0; i < count; i++) {
				folderStack.Pop();
			}
		}

		/// <summary>
		/// A directory is checked before a file. A path that is neither still clears the list.
		/// Errors are logged and shown in a message box but not rethrown, so OnDragDrop goes on
		/// with the remaining paths.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddPath(string path)
		{
			try {
				if (Directory.Exists(path)) {
					ResetItemNames(layout.SearchAnyItem(layout.AddDirectory(path)));
				}
				else if (File.Exists(path)) {
					ResetItemNames(layout.SearchAnyItem(layout.AddFile(path)));
				}
				// Only the visible list is cleared here; the caller refills it through
				// RefreshFileList once all paths are added.
				fileListView.Items.Clear();
			}
			catch (Exception ex) {
				DvsMain.Log.Error(ex.ToString());
				MessageBox.Show(StringResources.CannotAddThisFolder, StringResources.BurnFreeCd);
			}
		}
        /// <summary>
        /// Recursively copies DisplayName into NameDefinedByUser for the item and all of its
        /// descendants, and stops where SubItems is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetItemNames(IMediaItem item) {
            item.NameDefinedByUser = item.DisplayName;

            if (item.SubItems != null) {
                foreach (var subItem in item.SubItems) {
                    ResetItemNames(subItem);
                }
            }
        }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RefreshFileList()
		{
            PopulateFileList(GetCurrentPath());
            UpdateSpaceDisplay();
            // Clear-all is enabled only while the layout has at least one root item.
            clearAllMenuItem.Enabled = (layout.GetRootItemCount() != 0);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Clicking the sorted column again flips its order, while a different column starts
			// ascending. For example, two clicks on column 2 give ascending and then descending.
			if (e.Column == columnSorter.SortColumn) {
				columnSorter.Order = columnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			} else {
				columnSorter.SortColumn = e.Column;
				columnSorter.Order = SortOrder.Ascending;
			}
			fileListView.Sort();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnSelectionChanged(Object sender, EventArgs e)
		{
			IMediaItem found;
			string path;
			// Works only when exactly one row is selected. The add buttons are off at the root and
			// on inside a folder.
			if (fileListView.SelectedItems.Count == 1) {
				if (GetCurrentPath() == "") {
					addFilesButton.Enabled = false;
					addFolderButton.Enabled = false;
				} else {
					addFilesButton.Enabled = true;
					addFolderButton.Enabled = true;
				}

				ListViewItem item = fileListView.SelectedItems[0];
				// A row without a Tag is not a layout item. If its text matches string 5554 it
				// acts as a back entry and goes up one level, and otherwise it is ignored.
				if (item.Tag == null) {
					if (item.Text == Messages.Strings.Get(5554)) {
						GoBack(this, null);
					}
					return;
				}

				// Only rows drawn in WindowText colour are entered. Each such row is looked up
				// again in the layout by path, and nothing happens if the lookup fails.
				if (item.ForeColor == SystemColors.WindowText) {
					found = layout.SearchAnyItem(((IMediaItem)item.Tag).Path, true);
					if (found != null) {
						path = found.Path;
					} else {
						return;
					}

					// The current stack count becomes the new entry's depth index, so the first
					// folder opened from the root gets 1.
					folderStack.Push(new DVDVideoSoft.Utils.MyFolderItem(item.Text, path, GetIconIndex(""), folderStack.Count));
					PopulateFileList(path);
				}
			}
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDragDrop(object sender, DragEventArgs e)
		{
			int i;

			// Drops are accepted only at the root level.
			if (GetCurrentPath() != "") {
				return;
			}

			string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop, false);
			for (i = 0; i < paths.Length; i++) {
				AddPath(paths[i]);
            }

            // The burn button is enabled after any drop, whether or not a path was added.
            BurnButton.Enabled = true;
			RefreshFileList();

			if (fileListView.Items.Count > 0) {
				DiscImageButton.Enabled = false;
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDragEnter(object sender, DragEventArgs e)
		{
			// Accepts only file-drop data.
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				e.Effect = DragDropEffects.All;
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar) {
				// Enter opens the selected row in the same way a selection change does.
				case (char)Keys.Enter:
					OnSelectionChanged(this, null);
					break;
				case '.':
					// When every row is selected, which includes zero of zero, the list is cleared
					// entirely, and otherwise only the selected rows are deleted.
					if (fileListView.SelectedItems.Count == fileListView.Items.Count) {
						OnClearClick(this, null);
					}
					else {
						DeleteSelectedItems(this, null);
					}
					break;
            case (char)Keys.Back:
                    // The add buttons are set from the path before GoBack runs, so they reflect
                    // the level being left rather than the level reached.
                    if (GetCurrentPath() == "") {
                        addFilesButton.Enabled = false;
                        addFolderButton.Enabled = false;
                    } else {
                        addFilesButton.Enabled = true;
                        addFolderButton.Enabled = true;
                    }
                    GoBack(this, null);
                    break;

			}
		}
	}
}
