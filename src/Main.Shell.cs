/*
 * Supplies the main form's shell helpers. It registers default values for every persisted setting
 * with the provider and asks the Windows shell, through SHGetFileInfo, for file type names and
 * small icons for the file list. Icons go into fileImageList, which acts as a cache keyed by
 * extension, so each index it returns is valid for the list's items. It also builds a date-based
 * label, and its Dispose releases the volume monitor after the base form is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.AccessControl;

using FreeDiscBurner.Properties;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.Resources;
using DVDVideoSoft.Utils;
using DVDVideoSoft.DiscBurnerApi;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.DiscUtils;
using DVDVideoSoft.ImapiDiscBurner;

namespace FreeDiscBurner
{
	public partial class Main : DvsMain
	{
		/// <summary>
		/// Registers each setting's default through the provider's IPropsSaveToHelper. Column
		/// widths are keyed by the ColumnWidth name plus the 1-based column number, so the column
		/// at index 2 gets suffix "3". The OutputFolder default is whatever the provider already
		/// holds, falling back to the user's Personal folder.
		/// </summary>
		private void propsLoadDefaults()
		{
			string key;
			int i = 0;

			if (Log.IsInfoEnabled)
				Log.Info(Resources.LangFuncCallPropsLoadDefaults);

			for (; i < fileListView.Columns.Count; i++)
			{
				key = SettingKey.ColumnWidth.ToString() + (i + 1).ToString();
				((IPropsSaveToHelper)GetProvider()).addStorableValue(key, fileListView.Columns[i].Width);
			}

			((IPropsSaveToHelper)GetProvider()).addStorableValue(SettingKey.TempDirectory.ToString(),
				burnerManager.GetTempDirectoryForStashFiles());

			((IPropsSaveToHelper)GetProvider()).addStorableValue(SettingKey.DiscTitle.ToString(), string.Empty);

			((IPropsSaveToHelper)GetProvider()).addStorableValue(SettingKey.RecorderIndex.ToString(), 0);
			((IPropsSaveToHelper)GetProvider()).addStorableValue(SettingKey.SpeedIndex.ToString(), 0);
			((IPropsSaveToHelper)GetProvider()).addStorableValue(SettingKey.CDSpeed.ToString(), string.Empty);
			((IPropsSaveToHelper)GetProvider()).addStorableValue(SettingKey.DVDSpeed.ToString(), string.Empty);
			((IPropsSaveToHelper)GetProvider()).addStorableValue(DVDVideoSoft.AppFxApi.Defs.PN.CurrentCulture.ToString(), LocaleUtils.DefaultLocaleName);

			((IPropsSaveToHelper)GetProvider()).addStorableValue(DVDVideoSoft.AppFxApi.Defs.PN.OutputFolder.ToString(),
					GetProvider().Get(DVDVideoSoft.AppFxApi.Defs.PN.OutputFolder.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.Personal)));

			((IPropsSaveToHelper)GetProvider()).addStorableValue(SettingKey.SortTypeIndex.ToString(), 2);
			((IPropsSaveToHelper)GetProvider()).addStorableValue(SettingKey.SortRevers.ToString(), false);
			((IPropsSaveToHelper)GetProvider()).addStorableValue(SettingKey.FinalizeDisc.ToString(), false);
			((IPropsSaveToHelper)GetProvider()).addStorableValue("UDFCheck", false);
			((IPropsSaveToHelper)GetProvider()).addStorableValue("JolietCheck", false);
			((IPropsSaveToHelper)GetProvider()).addStorableValue("ISO9660Check", true);
			((IPropsSaveToHelper)GetProvider()).addStorableValue("Eject", false);
			((IPropsSaveToHelper)GetProvider()).addStorableValue("ShutDown", false);
			((IPropsSaveToHelper)GetProvider()).addStorableValue("WindowState", false);
		}

		/// <summary>
		/// Adds the small icon for C:\ as the image list's first entry. If turning the handle into
		/// an Icon throws, the list is left unchanged.
		/// </summary>
		private void LoadListIcons()
		{
			SHFILEINFO shInfo = new SHFILEINFO();
			uint flags = WinApi.SHGFI_ICON | WinApi.SHGFI_USEFILEATTRIBUTES | WinApi.SHGFI_SMALLICON;

			if (Log.IsInfoEnabled)
				Log.Info(Resources.LangGetDefaultFileSystemIcon);

			// SHGFI_USEFILEATTRIBUTES makes the shell answer from the path string and the given
			// attributes without opening the drive.
			WinApi.SHGetFileInfo(@"C:\", 0, ref shInfo,
				(uint)Marshal.SizeOf(shInfo), flags);

			try
			{
				fileImageList.Images.Add(Icon.FromHandle(shInfo.hIcon));
			}
			catch (Exception)
			{
			}

			if (Log.IsInfoEnabled)
				Log.Info(Resources.LangSHGetSmallIconFromHImageList);
		}
		
		private string GetFileTypeName(string name)
		{
			if (Log.IsInfoEnabled)
				Log.Info(Resources.LangFuncCallGetFileTypeName);

			SHFILEINFO shInfo = new SHFILEINFO();

			// Existing paths and the empty string are looked up as real shell items. Other names
			// add SHGFI_USEFILEATTRIBUTES, so the type name comes from the extension alone, and a
			// missing "a.mp3" still gets its type name.
			if (File.Exists(name) || Directory.Exists(name) || name == "")
			{
				WinApi.SHGetFileInfo(name, 0, ref shInfo,
					(uint)Marshal.SizeOf(shInfo), WinApi.SHGFI_TYPENAME);
			}
			else
			{
				WinApi.SHGetFileInfo(name, 0, ref shInfo,
					(uint)Marshal.SizeOf(shInfo), WinApi.SHGFI_TYPENAME | WinApi.SHGFI_USEFILEATTRIBUTES);
			}

			if (Log.IsInfoEnabled)
				Log.Info(Resources.LangGetFileTypeNameDone);

			return shInfo.szTypeName;
		}

		/// <summary>
		/// Returns the fileImageList index to show for the name's small icon. It uses the same
		/// real-item or attributes-only lookup rule as GetFileTypeName.
		/// </summary>
		private int GetIconIndex(string name)
		{
			SHFILEINFO shInfo = new SHFILEINFO();
			Icon icon;
			string iconType;

			if (Log.IsInfoEnabled)
				Log.Info(Resources.LangGetIconByFile);

			if (File.Exists(name) || Directory.Exists(name) || name == "")
			{
				WinApi.SHGetFileInfo(name, 0, ref shInfo,
					(uint)Marshal.SizeOf(shInfo),
					WinApi.SHGFI_ICON | WinApi.SHGFI_SMALLICON);
			}
			else
			{
				WinApi.SHGetFileInfo(name, 0, ref shInfo,
					(uint)Marshal.SizeOf(shInfo),
					WinApi.SHGFI_ICON | WinApi.SHGFI_SMALLICON | WinApi.SHGFI_USEFILEATTRIBUTES);
			}

			icon = null;

			try {
				// The clone owns its own copy, so the shell's handle can be destroyed straight
				// away without freeing the icon kept in the list.
				icon = (Icon)Icon.FromHandle(shInfo.hIcon).Clone();
				WinApi.DestroyIcon(shInfo.hIcon);
			}
			catch (Exception) {
				// When no usable icon comes back, it falls back to image 0, or to -1 when the list
				// is empty.
				return fileImageList.Images.Empty ? -1 : 0;
			}

			iconType = Path.GetExtension(name);

			// Names without an extension, such as folders or the empty string, are appended
			// without a key on every call, so each call adds a new image.
			if (iconType == "")
			{
				fileImageList.Images.Add(icon);

				if (Log.IsInfoEnabled)
					Log.Info(Resources.LangIconToImageList);

				return fileImageList.Images.Count - 1;
			}

			// Icons for names with an extension are cached under that extension, so a second
			// ".txt" file reuses the index stored by the first.
			if (fileImageList.Images.ContainsKey(iconType))
			{
				if (Log.IsInfoEnabled)
					Log.Info(Resources.LangIconAlreadyExist);

				return fileImageList.Images.IndexOfKey(iconType);
			}
			else {
				fileImageList.Images.Add(iconType, icon);

				if (Log.IsInfoEnabled)
					Log.Info(Resources.LangAddIcon);

				return fileImageList.Images.Count - 1;
			}
		}

		private string BuildDateLabel()
		{
			if (Log.IsTraceEnabled)
				Log.Info(Resources.LangFuncCallGetCurDate);

			DateTime dt = DateTime.Now;

			// Month and day are padded to two digits, so month 3 is written as "03" between the
			// dots.
			string res = dt.Year.ToString() + "." + dt.Month.ToString("D2") + "." + dt.Day.ToString("D2") + Resources.LangDateLabelSuffix;

			if (Log.IsTraceEnabled)
				Log.Info(Resources.LangGetCurDateDone);

			return res;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);

			// Disposed after base.Dispose and then set to null, so a repeated Dispose call skips
			// it.
			if (volumeMonitor != null) {
				volumeMonitor.Dispose();
				volumeMonitor = null;
			}
		}
	}
}
