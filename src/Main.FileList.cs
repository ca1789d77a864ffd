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
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnBrowseImageClick(Object e, EventArgs o)
		{
			OpenFileDialog s = new OpenFileDialog();
			s.Title = Messages.Strings.Get(5456);
			s.Filter = Messages.Strings.Get(5488);
			s.RestoreDirectory = true;
			// The folder of the last chosen image is stored under the output-folder key and reused
			// as the dialog's starting folder.
			string t = GetProvider().Get(PN.OutputFolder.ToString(), string.Empty);
			s.InitialDirectory = t;
			if (s.ShowDialog() == DialogResult.OK) {
				t = Path.GetDirectoryName(s.FileName);
				GetProvider().set(PN.OutputFolder.ToString(), t);
				imagePath = s.FileName;

				// The list is reset to the root folder and the layout emptied, so the image
				// becomes the only entry shown.
				ClearFolderStack();
				layout.DelAll();
				RefreshFileList();

				FileInfo v = new FileInfo(imagePath);
				string x = v.LastWriteTime.ToString();
				string y = Functions.ConvertBytesToStringWithSpace((double)v.Length);

				ListViewItem ag = fileListView.Items.Add(v.Name);
				ag.ImageIndex = GetIconIndex(imagePath);
				string z = GetFileTypeName(imagePath);

				ag.SubItems.Add(x);
				ag.SubItems.Add(z);
				ag.SubItems.Add(y);

				UpdateSpaceDisplay();
				// While an image is listed, adding files or folders, and dropping onto the list,
				// stays disabled.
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
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PushRootFolder()
		{
			DVDVideoSoft.Utils.MyFolderItem o;
			int r = GetIconIndex("");
			o = new DVDVideoSoft.Utils.MyFolderItem(Messages.Strings.Get(5536), "", r, 0);
			folderStack.Push(o);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GoBack(Object e, EventArgs o) {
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

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ClearFolderStack()
		{
			int i;
			// The stack is popped down to a single entry, never emptied; with an empty stack,
			// count is -1 and the loop does nothing.
			int count = folderStack.Count - 1;
			for (i = 0; i < count; i++) {
				folderStack.Pop();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddPath(string e)
		{
			try {
				IMediaItem o;
				if (Directory.Exists(e)) {
					IMediaItem s;
					s = layout.SearchAnyItem(layout.AddDirectory(e));
					ResetItemNames(s);
				}
				else if (File.Exists(e)) {
					o = layout.SearchAnyItem(layout.AddFile(e));
					ResetItemNames(o);
				}
				// Only the visible list is cleared here; the caller refills it through
				// RefreshFileList once all paths are added.
				fileListView.Items.Clear();
			}
			catch (Exception t) {
				DvsMain.Log.Error(t.ToString());
				MessageBox.Show(StringResources.CannotAddThisFolder, StringResources.BurnFreeCd);
			}
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetItemNames(IMediaItem e) {
            e.NameDefinedByUser = e.DisplayName;

            if (e.SubItems != null) {
                foreach (var found1 in e.SubItems) {
                    ResetItemNames(found1);
                }
            }
        }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RefreshFileList()
		{
            PopulateFileList(GetCurrentPath());
            UpdateSpaceDisplay();
            clearAllMenuItem.Enabled = (layout.GetRootItemCount() != 0);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnColumnClick(object e, ColumnClickEventArgs o)
		{
			// Clicking the sorted column again flips the order; a new column always starts
			// ascending.
			if (o.Column == columnSorter.SortColumn) {
				columnSorter.Order = columnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			} else {
				columnSorter.SortColumn = o.Column;
				columnSorter.Order = SortOrder.Ascending;
			}
			fileListView.Sort();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnSelectionChanged(Object e, EventArgs o)
		{
			IMediaItem s;
			string t;
			if (fileListView.SelectedItems.Count == 1) {
				if (GetCurrentPath() == "") {
					addFilesButton.Enabled = false;
					addFolderButton.Enabled = false;
				} else {
					addFilesButton.Enabled = true;
					addFolderButton.Enabled = true;
				}

				ListViewItem item = fileListView.SelectedItems[0];
				// Rows without a Tag are not layout items; only the one whose text matches the
				// back entry acts, by going up one level.
				if (item.Tag == null) {
					if (item.Text == Messages.Strings.Get(5554)) {
						GoBack(this, null);
					}
					return;
				}

				// Only rows drawn in the normal window text colour are opened as folders; other
				// colours are left alone.
				if (item.ForeColor == SystemColors.WindowText) {
					s = layout.SearchAnyItem(((IMediaItem)item.Tag).Path, true);
					if (s != null) {
						t = s.Path;
					} else {
						return;
					}

					int u;
					u = GetIconIndex("");

					DVDVideoSoft.Utils.MyFolderItem v;
					// The new entry records the stack depth before the push as its level, so the
					// root entry is at level 0.
					v = new DVDVideoSoft.Utils.MyFolderItem(item.Text, t, u, folderStack.Count);
					folderStack.Push(v);
					PopulateFileList(t);
				}
			}
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDragDrop(object e, DragEventArgs o)
		{
			int i;

			// Drops are accepted only at the root; while browsing inside a folder they are
			// ignored.
			if (GetCurrentPath() != "") {
				return;
			}

			string[] s;
			// Called only after OnDragEnter accepted FileDrop data, so the result is expected to
			// be a path array.
			s = (string[])o.Data.GetData(DataFormats.FileDrop, false);
			for (i = 0; i < s.Length; i++) {
				AddPath(s[i]);
            }

            BurnButton.Enabled = true;
			RefreshFileList();

			if (fileListView.Items.Count > 0) {
				DiscImageButton.Enabled = false;
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDragEnter(object e, DragEventArgs o)
		{
			if (o.Data.GetDataPresent(DataFormats.FileDrop)) {
				o.Effect = DragDropEffects.All;
			} else {
				o.Effect = DragDropEffects.None;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnKeyPress(object e, KeyPressEventArgs o)
		{
			switch (o.KeyChar) {
				// Enter opens the selected folder just as a selection change does.
				case (char)13:
					OnSelectionChanged(this, null);
					break;
				case '.':
					// When every row is selected, the whole list is cleared rather than deleting
					// items one by one.
					if (fileListView.SelectedItems.Count == fileListView.Items.Count) {
						OnClearClick(this, null);
					}
					else {
						DeleteSelectedItems(this, null);
					}
					break;
            case (char)8:
                    // The add buttons follow the current path before going back, so they reflect
                    // the folder being left, not the one returned to.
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
