// Replacement of the maker's utility library (namespace DVDVideoSoft.Utils): only the members
// the program calls. WinApi stands in for the Windows shell, which this host does not have.
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NLog;

namespace DVDVideoSoft.Utils
{
	public static class Functions
	{
		public enum FinishSound { Success, Error }

		private static readonly string[] Units = { "bytes", "KB", "MB", "GB", "TB" };

		/// <summary>A byte count as a number and a unit with a space between, e.g. "1.50 MB".</summary>
		public static string ConvertBytesToStringWithSpace(double bytes)
		{
			int unit = 0;
			while (bytes >= 1024 && unit < Units.Length - 1)
			{
				bytes /= 1024;
				unit++;
			}
			return unit == 0 ? bytes.ToString("0") + " " + Units[0] : bytes.ToString("0.00") + " " + Units[unit];
		}

		/// <summary>Stand-in for shutting the machine down: the request is logged, nothing shuts down.</summary>
		public static void Shutdown(bool force, bool powerOff)
		{
			LogManager.GetLogger("Functions").Warn("Shutdown requested (force: " + force + ", power off: " + powerOff + "); the stand-in shuts nothing down");
		}
	}

	public static class FileUtils
	{
		/// <summary>Creates the folder; when that fails, creates the alternate one and returns false.</summary>
		public static bool CreateDirectoryWithAlternate(string path, string alternate)
		{
			try
			{
				Directory.CreateDirectory(path);
				return true;
			}
			catch (Exception)
			{
				try { Directory.CreateDirectory(alternate); } catch (Exception) { }
				return false;
			}
		}
	}

	public static class WindowUtils
	{
		public static void CenterToParent(Form form, Form parent)
		{
			if (parent == null)
				return;
			form.StartPosition = FormStartPosition.Manual;
			form.Location = new Point(parent.Left + (parent.Width - form.Width) / 2, parent.Top + (parent.Height - form.Height) / 2);
		}
	}

	public static class LocaleUtils
	{
		public const string DefaultLocaleName = "en";
	}

	public static class DvsUrls
	{
		/// <summary>Stand-in for the maker's web site: a page on this machine.</summary>
		public const string CompanyRootUrl = "http://localhost/";
	}

	public class ComboBoxItem<T>
	{
		public ComboBoxItem(T value, string text)
		{
			Value = value;
			Text = text;
		}

		public T Value { get; private set; }
		public string Text { get; private set; }

		public override string ToString()
		{
			return Text;
		}
	}

	/// <summary>One level of the folder stack: its name, its path in the layout, icon and depth.</summary>
	public class MyFolderItem
	{
		public string name;
		public string data;
		public int icon;
		public int level;

		public MyFolderItem(string name, string data, int icon, int level)
		{
			this.name = name;
			this.data = data;
			this.icon = icon;
			this.level = level;
		}
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct SHFILEINFO
	{
		public IntPtr hIcon;
		public int iIcon;
		public uint dwAttributes;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szDisplayName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
		public string szTypeName;
	}

	/// <summary>
	/// Stand-in for the shell calls: this host has no Windows shell, so the type name comes from
	/// the extension and the icon is a stock icon, which DestroyIcon leaves alone.
	/// </summary>
	public static class WinApi
	{
		public const uint SHGFI_ICON = 0x100;
		public const uint SHGFI_TYPENAME = 0x400;
		public const uint SHGFI_SMALLICON = 0x1;
		public const uint SHGFI_USEFILEATTRIBUTES = 0x10;

		public static IntPtr SHGetFileInfo(string path, uint attributes, ref SHFILEINFO info, uint size, uint flags)
		{
			bool folder = path == "" || Directory.Exists(path);
			info.szDisplayName = Path.GetFileName(path);
			if ((flags & SHGFI_TYPENAME) != 0)
			{
				string extension = Path.GetExtension(path).TrimStart('.').ToUpperInvariant();
				info.szTypeName = folder ? "File folder" : extension == "" ? "File" : extension + " File";
			}
			if ((flags & SHGFI_ICON) != 0)
			{
				info.hIcon = (folder ? SystemIcons.WinLogo : SystemIcons.Application).Handle;
			}
			return new IntPtr(1);
		}

		public static bool DestroyIcon(IntPtr icon)
		{
			return true;
		}
	}
}
