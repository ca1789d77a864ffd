/*
 * Context-menu and button handlers for the burn list in `fileListView`, keeping the menu items,
 * buttons and drag-drop in step with its contents. The handlers share `imagePath`, which is empty
 * unless a disc image is chosen and decides whether list edits go to `layout` or just drop the
 * image. Rows whose `ImageKey` is `IconKeys.DiscItem` block deletion and clearing. Each edit ends
 * with `RefreshFileList`, which rebuilds the rows from the current state.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using DVDVideoSoft.AppFx;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.DiscBurnerApi.MediaItem;

namespace FreeDiscBurner
{
    public partial class Main : DvsMain
    {
        #region Methods

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            bool bProtected;

            // Clear-all depends only on whether any row exists. It is set before the selection
            // checks so it is updated even when nothing is selected.
            clearAllMenuItem.Enabled = fileListView.Items.Count != 0;

            // With no selection, the remove and add-folder items keep whatever state they had
            // before.
            if (fileListView.SelectedIndices.Count == 0)
            {
                return;
            }

            // Row 0 gets special handling only while `GetCurrentPath` returns a non-empty path.
            // Selecting it disables both items, even if other rows are also selected.
            if (fileListView.SelectedIndices[0] == 0 && GetCurrentPath() != "")
            {
                removeMenuItem.Enabled = false;
                addFolderMenuItem.Enabled = false;
                return;
            }

            bProtected = false;

            // One `DiscItem` row anywhere in the selection is enough to forbid removal.
            foreach (ListViewItem lvItem in fileListView.SelectedItems)
            {
                if (lvItem.ImageKey == IconKeys.DiscItem)
                {
                    bProtected = true;
                    break;
                }
            }

            removeMenuItem.Enabled = !bProtected;
            // Adding a folder needs exactly one target, so it is enabled only for a single
            // selection, and never while a disc image is chosen.
            addFolderMenuItem.Enabled = !bProtected && fileListView.SelectedIndices.Count == 1 && imagePath == "";
        }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeleteSelectedItems(object sender, EventArgs e)
        {
            bool bProtected;

            if (fileListView.SelectedIndices.Count == 0)
            {
                return;
            }

            // Focus goes back to the list, so the selection set at the end of this method is the
            // active one.
            fileListView.Focus();

            bProtected = false;

            foreach (ListViewItem lvItem in fileListView.SelectedItems)
            {
                if (lvItem.ImageKey == IconKeys.DiscItem)
                {
                    bProtected = true;
                    break;
                }
            }

            // If any `DiscItem` row is selected, nothing is deleted, not even the other selected
            // rows.
            if (bProtected)
            {
                MessageBox.Show(StringResources.FileCanNotBeDeleted, Application.ProductName);
                return;
            }

            if (imagePath == "")
            {
                // The first selected index is read before deleting. The rows stay in the view
                // until `RefreshFileList`, so the index can still be checked against `Items`
                // afterwards.
                int idx = fileListView.SelectedIndices[0];

                foreach (ListViewItem lvItem in fileListView.SelectedItems)
                {
                    // Rows with no tag are left alone. Only tagged rows are cast to `IMediaItem`
                    // and removed from `layout`.
                    if (lvItem.Tag != null)
                    {
                        layout.DelAnyItem((IMediaItem)lvItem.Tag);
                    }
                }

                // From that index, `DiscItem` rows are skipped, and the first other row is
                // selected, if there is one.
                while (idx < fileListView.Items.Count && fileListView.Items[idx].ImageKey == IconKeys.DiscItem)
                {
                    idx++;
                }

                if (idx < fileListView.Items.Count && fileListView.Items[idx].ImageKey != IconKeys.DiscItem)
                {
                    fileListView.Items[idx].Selected = true;
                }

                RefreshFileList();
                return;
            }

            // With a disc image chosen, deleting only forgets the image. It then turns file
            // adding, the disc-image button and drag-drop back on.
            imagePath = "";

            DiscImageButton.Enabled = true;
            addFilesButton.Enabled = true;
            addFolderButton.Enabled = true;
            addFilesMenuItem.Enabled = true;
            addFolderMenuItem.Enabled = true;
            deleteMenuItem.Enabled = true;
            fileListView.AllowDrop = true;

            RefreshFileList();
        }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnClearClick(object sender, EventArgs e)
        {
            bool bProtected = false;

            // The whole list is checked, not just the selection, so one `DiscItem` row prevents
            // clearing altogether.
            foreach (ListViewItem lvItem in fileListView.Items)
            {
                if (lvItem.ImageKey == IconKeys.DiscItem)
                {
                    bProtected = true;
                }
            }

            if (bProtected)
            {
                MessageBox.Show(StringResources.FileCanNotBeDeleted, Application.ProductName);
                return;
            }

            // Only without an image are the `layout` items and the folder stack cleared. With an
            // image, clearing just empties `imagePath`.
            if (imagePath == "")
            {
                layout.DelAll();
                ClearFolderStack();
            }
            else
            {
                imagePath = "";
            }

            DiscImageButton.Enabled = true;
            addFilesButton.Enabled = true;
            addFolderButton.Enabled = true;
            addFilesMenuItem.Enabled = true;
            addFolderMenuItem.Enabled = true;
            deleteMenuItem.Enabled = true;
            fileListView.AllowDrop = true;

            RefreshFileList();
        }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBrowseFilesClick(object sender, EventArgs e)
        {
            // Files are added only at the top path and only while no disc image is chosen. A
            // cancelled dialog also adds nothing.
            if (GetCurrentPath() != "")
            {
                return;
            }

            if (imagePath != "")
            {
                return;
            }

            if (!DvsFileDialog.BrowseForFiles())
            {
                return;
            }

            foreach (string strPath in DvsFileDialog.FileNames)
            {
                AddPath(strPath);
            }

            BurnButton.Enabled = true;

            // This first refresh makes `Items.Count` reflect the new paths. If any rows result,
            // the disc-image button is disabled.
            RefreshFileList();

            if (fileListView.Items.Count != 0)
            {
                imagePath = "";
                DiscImageButton.Enabled = false;
            }

            RefreshFileList();
        }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCheckAllClick(object sender, EventArgs e)
        {
            if (fileListView.Items.Count == 0)
            {
                return;
            }

            // `BeginUpdate` and `EndUpdate` bracket the loop, so checking many rows repaints the
            // list once.
            fileListView.BeginUpdate();

            foreach (ListViewItem lvItem in fileListView.Items)
            {
                lvItem.Checked = true;
            }

            ListViewItem firstItem = fileListView.Items[0];

            // After all rows are checked, the first row is unchecked again when it has no tag and
            // its text equals that literal.
            if (firstItem.Tag == null && firstItem.Text == "<unreadable>")
            {
                firstItem.Checked = false;
            }

            fileListView.EndUpdate();
        }

        #endregion
    }
}
