/*
 * Builds the rows of the file list view from two disc layouts and handles the language change, the
 * options drive change and the update check. PopulateFileList either lists the children of one
 * searched layout item beneath a leading row, or lists the root items of secondaryLayout and then
 * of layout. It detaches OnSelectionChanged while it fills and sorts the list. The three other
 * methods log an info message before and after their work, and only when info logging is on.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;

using MediaItem = DVDVideoSoft.DiscBurnerApi.MediaItem;

namespace FreeDiscBurner
{
    public partial class Main : DvsMain
    {
        #region Private Methods

        /// <summary>
        /// Fills the file list with the contents of the searched item, or with the root items when none is given.
        /// </summary>
        private void PopulateFileList(string searchedItem)
        {
            // With a disc image chosen the list is left as it is, holding only the image, and
            // Check all stays enabled.
            if (imagePath != "")
            {
                checkAllMenuItem.Enabled = true;
                return;
            }

            // Selecting rows from code must not open them as a click does.
            fileListView.SelectedIndexChanged -= new EventHandler(OnSelectionChanged);
            fileListView.Items.Clear();
            // Check all stays disabled while the list is rebuilt and is enabled again only once
            // filling has finished.
            checkAllMenuItem.Enabled = false;

            // A non-empty searchedItem lists that item's children, and an empty one lists the root
            // items of both layouts.
            if (searchedItem != "")
            {
                // This leading row has no Tag, so unlike every other row it carries no media item.
                // Its icon comes from GetIconIndex with an empty path.
                ListViewItem upItem = fileListView.Items.Add(Messages.Strings.Get(5728));
                upItem.ImageIndex = GetIconIndex("");
                upItem.Selected = true;
                upItem.Focused = true;

                MediaItem.IMediaItem item = layout.SearchAnyItem(searchedItem, true);

                // Each child row shows its last write time, file type name and size on disc, and
                // keeps the media item in its Tag.
                for (int i = 0; i < item.SubItems.Count; i++)
                {
                    MediaItem.IMediaItem subItem = item.SubItems[i];
                    ListViewItem lvItem = fileListView.Items.Add(subItem.NameDefinedByUser);

                    lvItem.ImageIndex = GetIconIndex(subItem.Path);
                    lvItem.SubItems.Add(File.GetLastWriteTime(subItem.Path).ToString());
                    lvItem.SubItems.Add(GetFileTypeName(subItem.Path));
                    lvItem.SubItems.Add(DVDVideoSoft.Utils.Functions.ConvertBytesToStringWithSpace(subItem.SizeOnDisc));
                    lvItem.Tag = subItem;
                }
            }
            else
            {
                for (int i = 0; i < secondaryLayout.GetRootItemCount(); i++)
                {
                    MediaItem.IMediaItem discRootItem = secondaryLayout.GetRootItemByIndex(i);
                    // Root items of secondaryLayout come first, are always greyed and show
                    // DisplayName, while rows from layout show NameDefinedByUser.
                    ListViewItem discItem = fileListView.Items.Add(discRootItem.DisplayName);

                    discItem.ForeColor = SystemColors.GrayText;
                    discItem.ImageIndex = GetIconIndex(discRootItem.Path);
                    // In WinForms, setting ImageKey after ImageIndex makes the key the image the
                    // row shows.
                    discItem.ImageKey = IconKeys.DiscItem;
                    discItem.SubItems.Add(File.GetLastWriteTime(discRootItem.Path).ToString());
                    discItem.SubItems.Add(GetFileTypeName(discRootItem.Path));
                    discItem.SubItems.Add(DVDVideoSoft.Utils.Functions.ConvertBytesToStringWithSpace(discRootItem.SizeOnDisc));
                    discItem.Tag = discRootItem;
                }

                for (int i = 0; i < layout.GetRootItemCount(); i++)
                {
                    MediaItem.IMediaItem rootItem = layout.GetRootItemByIndex(i);
                    ListViewItem lvItem = fileListView.Items.Add(rootItem.NameDefinedByUser);

                    // Only root items whose Tag equals -1 are greyed.
                    if (rootItem.Tag == -1L)
                        lvItem.ForeColor = SystemColors.GrayText;

                    lvItem.ImageIndex = GetIconIndex(rootItem.Path);
                    lvItem.SubItems.Add(File.GetLastWriteTime(rootItem.Path).ToString());
                    lvItem.SubItems.Add(GetFileTypeName(rootItem.Path));
                    lvItem.SubItems.Add(DVDVideoSoft.Utils.Functions.ConvertBytesToStringWithSpace(rootItem.SizeOnDisc));
                    lvItem.Tag = rootItem;

                    // Only the first root of layout is selected and focused, and rows from
                    // secondaryLayout never are.
                    if (i == 0)
                    {
                        lvItem.Selected = true;
                        lvItem.Focused = true;
                    }
                }
            }

            // Rows are sorted as they are added, before their columns exist, so the whole list is
            // sorted again once it is filled.
            fileListView.Sort();
            // The handler is attached again only after the sort, so neither filling nor sorting
            // runs OnSelectionChanged.
            fileListView.SelectedIndexChanged += new EventHandler(OnSelectionChanged);
            checkAllMenuItem.Enabled = true;
        }

        /// <summary>
        /// Updates the localization.
        /// </summary>
        /// <param name="cultureCode">The language code.</param>
        private void ApplyCulture(string cultureCode)
        {
            if (Log.IsInfoEnabled)
            {
                Log.Info(Messages.Strings.Get(5736));
            }

            // The current culture is written before cultureCode is applied through
            // ApplyCultureForAll.
            locMgr.WriteCurrentCulture();

            locMgr.ApplyCultureForAll(cultureCode);

            if (Log.IsInfoEnabled)
            {
                Log.Info(Messages.Strings.Get(5800));
            }
        }

        private void OnOptionsDriveChanged(object sender, EventArgs e)
        {
            if (Log.IsInfoEnabled)
            {
                Log.Info(Messages.Strings.Get(5864));
            }

            // The recorder choice is reloaded only while the options are open, and the stored
            // RecorderIndex falls back to 0 when none is saved.
            if (isOptionsOpen)
            {
                // Detaching OnRecorderChanged keeps this index change from running the recorder
                // handler. It is attached again right after.
                recorderComboBox.SelectedIndexChanged -= new EventHandler(OnRecorderChanged);
                recorderComboBox.SelectedIndex = GetProvider().Get(SettingKey.RecorderIndex.ToString(), 0);
                recorderComboBox.SelectedIndexChanged += new EventHandler(OnRecorderChanged);

                // Burn actions are planned again for the reloaded recorder.
                PlanBurnActions(false);
            }

            if (Log.IsInfoEnabled)
            {
                Log.Info(Messages.Strings.Get(5962));
            }
        }

        private void OnUpdateCheck(object sender, EventArgs e)
        {
            if (Log.IsInfoEnabled)
            {
                Log.Info(Messages.Strings.Get(6060));
            }

            // The check runs with both flags passed as false.
            updateChecker.checkForUpdate(false, false);

            if (Log.IsInfoEnabled)
            {
                Log.Info(Messages.Strings.Get(6134));
            }
        }

        #endregion
    }
}
