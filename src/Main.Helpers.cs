using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.DiscBurnerApi.Defs;
using DVDVideoSoft.Resources;

namespace FreeDiscBurner
{
	public partial class Main : DvsMain
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormIcon(object form, object icon)
		{
			((Form)form).Icon = (System.Drawing.Icon)icon;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetControlHandle(object control)
		{
			return ((Control)control).Handle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPictureImage(object pictureBox, object image)
		{
			((PictureBox)pictureBox).Image = (Image)image;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewSorter(object listView, object sorter)
		{
			((ListView)listView).ListViewItemSorter = (IComparer)sorter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceString(object resourceManager, object name)
		{
			return ((ResourceManager)resourceManager).GetString((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsEmptyString(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOSVersion()
		{
			return Environment.OSVersion;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOSVersionString(object operatingSystem)
		{
			return ((OperatingSystem)operatingSystem).VersionString;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object control)
		{
			return ((Control)control).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionStackTrace(object exception)
		{
			return ((Exception)exception).StackTrace;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStringArray(object parts)
		{
			return string.Concat((string[])parts);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFourStrings(object first, object second, object third, object fourth)
		{
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListViewColumns(object listView)
		{
			return ((ListView)listView).Columns;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnHeaderAt(object columns, int index)
		{
			return ((ListView.ColumnHeaderCollection)columns)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnHeaderWidth(object column, int width)
		{
			((ColumnHeader)column).Width = width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetColumnHeaderCount(object columns)
		{
			return ((ListView.ColumnHeaderCollection)columns).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static FormWindowState GetFormWindowState(object form)
		{
			return ((Form)form).WindowState;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetColumnHeaderWidth(object column)
		{
			return ((ColumnHeader)column).Width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveSelectedIndexChangedHandler(object comboBox, object handler)
		{
			((ComboBox)comboBox).SelectedIndexChanged -= (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedIndex(object listControl, int index)
		{
			((ListControl)listControl).SelectedIndex = index;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSelectedIndexChangedHandler(object comboBox, object handler)
		{
			((ComboBox)comboBox).SelectedIndexChanged += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetErrorCaption()
		{
			return CommonData.Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageWithCaption(object text, object caption)
		{
			return MessageBox.Show((string)text, (string)caption);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThreeStrings(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPathRootOf(object path)
		{
			return Path.GetPathRoot((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetDriveFreeSpace(object drive)
		{
			return ((DriveInfo)drive).AvailableFreeSpace;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetContinueCaption()
		{
			return CommonData.Continue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageWithOptions(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show((string)text, (string)caption, buttons, icon);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNotEnoughSpaceMessage()
		{
			return CommonData.NotEnoughSpace;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNoFilesMessage()
		{
			return CommonData.OoopsNoFiles;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWarningCaption()
		{
			return CommonData.Warning;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetFileLength(object file)
		{
			return ((FileInfo)file).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetInformationCaption()
		{
			return CommonData.Information;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetFileSystemTypeCount(object fileSystems)
		{
			return ((List<BurnFileSystemType>)fileSystems).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object first, object second)
		{
			return (string)first == (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimEndChars(object text, object chars)
		{
			return ((string)text).TrimEnd((char[])chars);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToLowerCase(object text)
		{
			return ((string)text).ToLower();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object text, object other)
		{
			return ((string)text).Equals((string)other);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombinePaths(object first, object second)
		{
			return Path.Combine((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object path)
		{
			return Directory.Exists((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object text)
		{
			return MessageBox.Show((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsDifferent(object first, object second)
		{
			return (string)first != (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedIndex(object listControl)
		{
			return ((ListControl)listControl).SelectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFilterIndex(object dialog, int index)
		{
			((FileDialog)dialog).FilterIndex = index;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRestoreDirectory(object dialog, bool restore)
		{
			((FileDialog)dialog).RestoreDirectory = restore;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMultiselect(object dialog, bool multiselect)
		{
			((OpenFileDialog)dialog).Multiselect = multiselect;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFileName(object dialog, object fileName)
		{
			((FileDialog)dialog).FileName = (string)fileName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCommonDialog(object dialog)
		{
			return ((CommonDialog)dialog).ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileNames(object dialog)
		{
			return ((FileDialog)dialog).FileNames;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileName(object dialog)
		{
			return ((FileDialog)dialog).FileName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedPath(object dialog, object path)
		{
			((FolderBrowserDialog)dialog).SelectedPath = (string)path;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlVisible(object control, bool visible)
		{
			((Control)control).Visible = visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RefreshControl(object control)
		{
			((Control)control).Refresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlText(object control, object text)
		{
			((Control)control).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedPath(object dialog)
		{
			return ((FolderBrowserDialog)dialog).SelectedPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogTitle(object dialog, object title)
		{
			((FileDialog)dialog).Title = (string)title;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFilter(object dialog, object filter)
		{
			((FileDialog)dialog).Filter = (string)filter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetCreationTime(object fileSystemInfo)
		{
			return ((FileSystemInfo)fileSystemInfo).CreationTime;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetFileSize(object file)
		{
			return ((FileInfo)file).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListViewItems(object listView)
		{
			return ((ListView)listView).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileSystemName(object fileSystemInfo)
		{
			return ((FileSystemInfo)fileSystemInfo).Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddListViewItem(object items, object text)
		{
			return ((ListView.ListViewItemCollection)items).Add((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewItemImageIndex(object item, int imageIndex)
		{
			((ListViewItem)item).ImageIndex = imageIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListViewItemSubItems(object item)
		{
			return ((ListViewItem)item).SubItems;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddSubItem(object subItems, object text)
		{
			return ((ListViewItem.ListViewSubItemCollection)subItems).Add((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object control, bool enabled)
		{
			((Control)control).Enabled = enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemEnabled(object item, bool enabled)
		{
			((ToolStripItem)item).Enabled = enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowDrop(object control, bool allowDrop)
		{
			((Control)control).AllowDrop = allowDrop;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PushToStack(object stack, object value)
		{
			((Stack)stack).Push(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStackCount(object stack)
		{
			return ((Stack)stack).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object PopFromStack(object stack)
		{
			return ((Stack)stack).Pop();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object PeekStack(object stack)
		{
			return ((Stack)stack).Peek();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			return File.Exists((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FocusControl(object control)
		{
			return ((Control)control).Focus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object exception)
		{
			return ((Exception)exception).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNextEnumerator(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetClickedColumn(object args)
		{
			return ((ColumnClickEventArgs)args).Column;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SortListView(object listView)
		{
			((ListView)listView).Sort();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedIndices(object listView)
		{
			return ((ListView)listView).SelectedIndices;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedIndexCount(object selectedIndices)
		{
			return ((ListView.SelectedIndexCollection)selectedIndices).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItems(object listView)
		{
			return ((ListView)listView).SelectedItems;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItemAt(object selectedItems, int index)
		{
			return ((ListView.SelectedListViewItemCollection)selectedItems)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListViewItemTag(object item)
		{
			return ((ListViewItem)item).Tag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListViewItemText(object item)
		{
			return ((ListViewItem)item).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetListViewItemForeColor(object item)
		{
			return ((ListViewItem)item).ForeColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetSilverColor()
		{
			return Color.Silver;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreColorsDifferent(Color first, Color second)
		{
			return first != second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDragData(object args)
		{
			return ((DragEventArgs)args).Data;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataFromObject(object data, object format, bool autoConvert)
		{
			return ((IDataObject)data).GetData((string)format, autoConvert);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListViewItemCount(object items)
		{
			return ((ListView.ListViewItemCollection)items).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDataPresent(object data, object format)
		{
			return ((IDataObject)data).GetDataPresent((string)format);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDragEffect(object args, DragDropEffects effect)
		{
			((DragEventArgs)args).Effect = effect;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static char GetKeyChar(object args)
		{
			return ((KeyPressEventArgs)args).KeyChar;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedIndexAt(object selectedIndices, int index)
		{
			return ((ListView.SelectedIndexCollection)selectedIndices)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItemsEnumerator(object selectedItems)
		{
			return ((ListView.SelectedListViewItemCollection)selectedItems).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreColorsEqual(Color first, Color second)
		{
			return first == second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOkCaption()
		{
			return CommonData.OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCancelCaption()
		{
			return CommonData.Cancel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRenameCaption()
		{
			return CommonData.Rename;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNameCaption()
		{
			return CommonData.Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialog(object form)
		{
			return ((Form)form).ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int FindIndexOfAnyChar(object text, object chars)
		{
			return ((string)text).IndexOfAny((char[])chars);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBadCharactersMessage()
		{
			return CommonData.BadCharacters;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListViewItemAt(object items, int index)
		{
			return ((ListView.ListViewItemCollection)items)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewItemFocused(object item, bool focused)
		{
			((ListViewItem)item).Focused = focused;
		}
	}
}
