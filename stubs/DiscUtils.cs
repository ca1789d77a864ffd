// Replacement of the maker's disc helpers (namespace DVDVideoSoft.DiscUtils). DeviceVolumeMonitor
// and WinComponentsUtils are stand-ins: they look at the stand-in recorders' folder
// (ImapiBurnerManager.DrivesFolder) instead of the system's devices and components.
using System;
using System.IO;
using System.Threading;
using DVDVideoSoft.ImapiDiscBurner;

namespace DVDVideoSoft.DiscUtils
{
	public enum DiscResolution { Ok = 0, NoDisc, BurnerBusy, ProbablyBad }

	public static class StringResources
	{
		public const string BurnerBusy = "the recorder is busy";
		public const string Drive = "Drive:";
		public const string NoDisc = "no disc";
	}

	public static class WinComponentsUtils
	{
		/// <summary>Whether the disc recording component is there: the stand-in recorders' folder.</summary>
		public static bool CheckForImapi()
		{
			return Directory.Exists(ImapiBurnerManager.DrivesFolder);
		}
	}

	/// <summary>
	/// Watches the recorders' folders and raises VolumeChanged once things have been quiet for a
	/// moment, on the thread that created the monitor. The number passed is the kind of the last
	/// change (a WatcherChangeTypes value).
	/// </summary>
	public class DeviceVolumeMonitor : IDisposable
	{
		private const int QuietMilliseconds = 700;
		private readonly FileSystemWatcher watcher;
		private readonly Timer timer;
		private readonly SynchronizationContext context;
		private int lastChange;

		public event Action<int> VolumeChanged;

		public DeviceVolumeMonitor()
		{
			context = SynchronizationContext.Current ?? new SynchronizationContext();
			timer = new Timer(state => context.Post(s => VolumeChanged?.Invoke(lastChange), null));
			watcher = new FileSystemWatcher(ImapiBurnerManager.DrivesFolder);
			watcher.IncludeSubdirectories = true;
			watcher.Created += OnChanged;
			watcher.Deleted += OnChanged;
			watcher.Changed += OnChanged;
			watcher.Renamed += OnChanged;
			watcher.EnableRaisingEvents = true;
		}

		private void OnChanged(object sender, FileSystemEventArgs e)
		{
			lastChange = (int)e.ChangeType;
			timer.Change(QuietMilliseconds, Timeout.Infinite);
		}

		public void Dispose()
		{
			watcher.Dispose();
			timer.Dispose();
		}
	}
}
