// Replacement of the maker's burning helpers (namespace DVDVideoSoft.BurnUtils): the worker that
// runs one burner task at a time in the background, its task and event types, and its texts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using DVDVideoSoft.DiscBurnerApi;
using DVDVideoSoft.DiscBurnerApi.Defs;
using DVDVideoSoft.DiscBurnerApi.DiscProperties;
using DVDVideoSoft.DiscBurnerApi.InputParams;
using DVDVideoSoft.DiscUtils;
using NLog;

namespace DVDVideoSoft.BurnUtils
{
	public enum BurnAction
	{
		NoDisc, Erase, WriteData, WriteIso, WriteAudio, WriteDVDVideo,
		NeedEraseBeforeWriteIso, NeedEraseBeforeWriteAudio, NeedEraseBeforeWriteDVDVideo
	}

	public enum ActionType { FormattingMedia, WritingData }

	/// <summary>A recorder and the disc in it.</summary>
	public class BurnerInfo
	{
		public DeviceInfo DeviceInfo = new DeviceInfo();
		public string DeviceLetter;
		public bool IsBurnerValid = true;
		public bool IsDiscValid = true;
		public DiscResolution discResolution;
		public DiscSize DiscSize = new DiscSize();
		public BurnMediaPhysicalType InsertedDiscRecorderType;
		public IList<DiscWriteSpeedInfo> MediaWriteSpeeds;
		public bool IsInsertedDiscBlank;
		public bool IsDiscRewritable;
		/// <summary>The disc holds an open session and takes another one.</summary>
		public bool IsDiscAppendable;
	}

	/// <summary>One task for the worker: list the recorders, or erase and/or burn on one of them.</summary>
	public class BurnerTaskDef
	{
		public BurnerTaskDef(bool enumerateBurners, int recorderIndex, bool erase, InputParamsToErase eraseParams,
			bool burnFiles, InputParamsToBurnFiles burnFilesParams, bool burnIso, InputParamsToBurnIso burnIsoParams,
			bool burnAudio, object burnAudioParams, bool burnDvdVideo, object burnDvdVideoParams)
		{
			EnumerateBurners = enumerateBurners;
			RecorderIndex = recorderIndex;
			EraseParams = erase ? eraseParams : null;
			BurnFilesParams = burnFiles ? burnFilesParams : null;
			BurnIsoParams = burnIso ? burnIsoParams : null;
		}

		public bool EnumerateBurners { get; private set; }
		public int RecorderIndex { get; private set; }
		public InputParamsToErase EraseParams { get; private set; }
		public InputParamsToBurnFiles BurnFilesParams { get; private set; }
		public InputParamsToBurnIso BurnIsoParams { get; private set; }
	}

	public class BurnEventArgs : EventArgs
	{
		public BurnEventArgs(List<BurnerInfo> burnerInfoList)
		{
			BurnerInfoList = burnerInfoList;
		}

		public List<BurnerInfo> BurnerInfoList { get; private set; }
	}

	public class BurnerTaskEventArgs : EventArgs
	{
		public ActionType TaskKind;
		public bool Cancelled;
		public Exception Exception;
		public BurnerException BurnerException;
		public BurnFilesState BurningFilesState = new BurnFilesState();
	}

	public class TaskCompleteEventArgs : EventArgs
	{
	}

	public class BurnWorker
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();
		private readonly IBurnerManager burnerManager;
		private readonly BackgroundWorker worker = new BackgroundWorker();
		private string culture;

		/// <summary>Progress of an erase or burn, with a BurnerTaskEventArgs as user state.</summary>
		public event ProgressChangedEventHandler ProgressChanged;
		/// <summary>An erase or burn task ended (the last progress report tells how).</summary>
		public event EventHandler<TaskCompleteEventArgs> TaskCompleted;
		/// <summary>The recorders were listed.</summary>
		public event EventHandler<BurnEventArgs> BurnersEnumerated;

		public BurnWorker(IBurnerManager burnerManager)
		{
			this.burnerManager = burnerManager;
			worker.WorkerReportsProgress = true;
			worker.DoWork += DoWork;
			worker.ProgressChanged += (sender, e) => ProgressChanged?.Invoke(this, e);
			worker.RunWorkerCompleted += OnRunWorkerCompleted;
		}

		public bool IsBusy()
		{
			return worker.IsBusy;
		}

		/// <summary>Starts the task; the events are raised on the thread that calls this.</summary>
		public void Start(BurnerTaskDef task, string culture)
		{
			this.culture = culture;
			worker.RunWorkerAsync(task);
		}

		private void DoWork(object sender, DoWorkEventArgs e)
		{
			BurnerTaskDef task = (BurnerTaskDef)e.Argument;
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
			if (task.EnumerateBurners)
			{
				e.Result = new BurnEventArgs(burnerManager.GetBurners());
				return;
			}
			bool ok = task.EraseParams == null
				|| Run(ActionType.FormattingMedia, progress => burnerManager.Erase(task.RecorderIndex, task.EraseParams, progress));
			if (ok && task.BurnFilesParams != null)
				ok = Run(ActionType.WritingData, progress => burnerManager.BurnFiles(task.RecorderIndex, task.BurnFilesParams, progress));
			if (ok && task.BurnIsoParams != null)
				Run(ActionType.WritingData, progress => burnerManager.BurnIso(task.RecorderIndex, task.BurnIsoParams, progress));
		}

		/// <summary>Runs one step; its last report is 100 on success, or carries the exception.</summary>
		private bool Run(ActionType kind, Action<BurnerProgress> step)
		{
			int last = 0;
			try
			{
				step((percent, state) =>
				{
					last = Math.Max(0, Math.Min(percent, 99));
					state.TaskKind = kind;
					worker.ReportProgress(last, state);
				});
				worker.ReportProgress(100, new BurnerTaskEventArgs { TaskKind = kind });
				return true;
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Burner task failed");
				worker.ReportProgress(last, new BurnerTaskEventArgs
				{
					TaskKind = kind,
					Exception = ex,
					BurnerException = ex as BurnerException
				});
				return false;
			}
		}

		private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
				Log.Error(e.Error, "Listing the recorders failed");
			else if (e.Result is BurnEventArgs)
				BurnersEnumerated?.Invoke(this, (BurnEventArgs)e.Result);
			else
				TaskCompleted?.Invoke(this, new TaskCompleteEventArgs());
		}
	}

	public static class MessagesTraslations
	{
		public static string BurnActionTypeMT(BurnActionType type)
		{
			switch (type)
			{
				case BurnActionType.Validating: return "Checking the disc";
				case BurnActionType.CreateFileSystem: return "Creating the file system";
				case BurnActionType.Writing: return "Writing";
				default: return "Finishing";
			}
		}

		public static string BurnWriteActionTypeMT(BurnWriteActionType type)
		{
			switch (type)
			{
				case BurnWriteActionType.CalibratingPower: return "Calibrating the laser power";
				case BurnWriteActionType.WritingData: return "Writing data";
				default: return "Closing the disc";
			}
		}
	}

	public static class StringResources
	{
		public const string Burn = "Burn";
		public const string DiscContainsData = "The disc already holds data.";
		public const string DiscIsNotEraseable = "This disc cannot be erased.";
		public const string DiscWillBeCleaned = "It will be erased before the image is burned.";
		public const string FreeSpace = "Free space";
		public const string NoRecorders = "No disc recorder was found.";
		public const string OccupiedSpace = "Occupied space";
		public const string PleaseInsertDisc = "Please insert a disc.";
		public const string ProbablyBad = " - the disc may be damaged";
	}
}
