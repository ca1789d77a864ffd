// Replacement of the maker's media layout (namespace DVDVideoSoft.DiscBurnerApi.MediaItem): the
// tree of files and folders to burn, with sizes on disc in whole 2048-byte sectors.
using System.Collections.Generic;
using System.IO;

namespace DVDVideoSoft.DiscBurnerApi.MediaItem
{
	public interface IMediaItem
	{
		string Path { get; }
		string DisplayName { get; }
		string NameDefinedByUser { get; set; }
		bool IsDirectory { get; }
		long SizeOnDisc { get; }
		long Tag { get; set; }
		IList<IMediaItem> SubItems { get; }
	}

	public class MediaFileItem : IMediaItem
	{
		public const int SectorSize = 2048;

		private readonly long size;

		/// <summary>Reads a file, or a folder with everything below it.</summary>
		public MediaFileItem(string path)
		{
			Path = path;
			DisplayName = System.IO.Path.GetFileName(path.TrimEnd(System.IO.Path.DirectorySeparatorChar));
			NameDefinedByUser = DisplayName;
			IsDirectory = Directory.Exists(path);
			if (IsDirectory)
			{
				SubItems = new List<IMediaItem>();
				foreach (string entry in Directory.GetFileSystemEntries(path))
				{
					SubItems.Add(new MediaFileItem(entry));
				}
			}
			else
			{
				size = (new FileInfo(path).Length + SectorSize - 1) / SectorSize * SectorSize;
			}
		}

		public string Path { get; private set; }
		public string DisplayName { get; private set; }
		public string NameDefinedByUser { get; set; }
		public bool IsDirectory { get; private set; }
		public long Tag { get; set; }
		public IList<IMediaItem> SubItems { get; private set; }

		public long SizeOnDisc
		{
			get
			{
				if (!IsDirectory)
					return size;
				long sum = 0;
				foreach (IMediaItem item in SubItems)
					sum += item.SizeOnDisc;
				return sum;
			}
		}
	}

	public class MediaFileLayout
	{
		private readonly List<IMediaItem> rootItems = new List<IMediaItem>();

		public IMediaItem AddFile(string path)
		{
			return Add(path);
		}

		public IMediaItem AddDirectory(string path)
		{
			return Add(path);
		}

		private IMediaItem Add(string path)
		{
			IMediaItem item = new MediaFileItem(path);
			rootItems.Add(item);
			return item;
		}

		public IMediaItem SearchAnyItem(IMediaItem item)
		{
			return SearchAnyItem(item.Path, false);
		}

		/// <summary>The item with this path anywhere in the layout; only a folder when directoriesOnly.</summary>
		public IMediaItem SearchAnyItem(string path, bool directoriesOnly)
		{
			return Search(rootItems, path, directoriesOnly);
		}

		private static IMediaItem Search(IList<IMediaItem> items, string path, bool directoriesOnly)
		{
			foreach (IMediaItem item in items)
			{
				if (item.Path == path && (item.IsDirectory || !directoriesOnly))
					return item;
				IMediaItem found = item.IsDirectory ? Search(item.SubItems, path, directoriesOnly) : null;
				if (found != null)
					return found;
			}
			return null;
		}

		public bool DelAnyItem(IMediaItem item)
		{
			return Remove(rootItems, item);
		}

		private static bool Remove(IList<IMediaItem> items, IMediaItem item)
		{
			if (items.Remove(item))
				return true;
			foreach (IMediaItem parent in items)
			{
				if (parent.IsDirectory && Remove(parent.SubItems, item))
					return true;
			}
			return false;
		}

		public void DelAll()
		{
			rootItems.Clear();
		}

		public int GetRootItemCount()
		{
			return rootItems.Count;
		}

		public IMediaItem GetRootItemByIndex(int index)
		{
			return rootItems[index];
		}

		public long GetSizeOnDisc()
		{
			long sum = 0;
			foreach (IMediaItem item in rootItems)
				sum += item.SizeOnDisc;
			return sum;
		}
	}
}
