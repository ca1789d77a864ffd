// Replacement of the maker's disc burning API (namespace DVDVideoSoft.DiscBurnerApi and below):
// the interface of the burner manager, its parameter and state types, and the media tables.
using System;
using System.Collections.Generic;
using DVDVideoSoft.BurnUtils;
using DVDVideoSoft.DiscBurnerApi.Defs;
using DVDVideoSoft.DiscBurnerApi.InputParams;
using DVDVideoSoft.DiscBurnerApi.MediaItem;

namespace DVDVideoSoft.DiscBurnerApi
{
	/// <summary>Reports the progress of a running task: percent and the task's state.</summary>
	public delegate void BurnerProgress(int percent, BurnerTaskEventArgs state);

	public interface IBurnerManager
	{
		void Start();
		void Stop();
		string GetTempDirectoryForStashFiles();
		List<BurnerInfo> GetBurners();
		void Erase(int recorderIndex, InputParamsToErase inputParams, BurnerProgress progress);
		void BurnFiles(int recorderIndex, InputParamsToBurnFiles inputParams, BurnerProgress progress);
		void BurnIso(int recorderIndex, InputParamsToBurnIso inputParams, BurnerProgress progress);
	}

	public class BurnerException : Exception
	{
		public BurnerException(string message, int systemError) : base(message)
		{
			SystemError = systemError;
		}

		public int SystemError { get; private set; }
	}

	/// <summary>What a file burn is doing now.</summary>
	public class BurnFilesState
	{
		public BurnActionType CurrentActionType;
		public BurnWriteActionType CurrentSubActionType;
		public int ApproximatePercent;
		public string CurrentFile;
	}

	public class DeviceInfo
	{
		public string FriendlyName;
	}

	public class DiscSize
	{
		public long TotalSize;
		public long FreeSize;
	}
}

namespace DVDVideoSoft.DiscBurnerApi.Defs
{
	public enum BurnFileSystemType { Iso9660, Joliet, Udf }

	public enum BurnVerificationType { None, Quick, Full }

	public enum BurnActionType { Validating, CreateFileSystem, Writing, Finishing }

	public enum BurnWriteActionType { CalibratingPower, WritingData, Finalization }

	public enum BurnMediaPhysicalType
	{
		Unknown, Cdrom, Cdr, Cdrw, Dvdrom, Dvdram, Dvdplusr, Dvdplusrw, DvdplusrDuallayer, DvdplusrwDuallayer,
		Dvddashr, Dvddashrw, DvddashrDuallayer, Bdrom, Bdr, Bdre
	}
}

namespace DVDVideoSoft.DiscBurnerApi.InputParams
{
	public abstract class InputParamsBase
	{
		public string ClientName;
		public bool ExclusiveAccess;
		public bool EjectMedia;
	}

	public class InputParamsToErase : InputParamsBase
	{
		public bool RepairUnrecognizedRwMedia;
		public bool FullErase;
	}

	public abstract class InputParamsToBurn : InputParamsBase
	{
		public BurnVerificationType VerificationLevel;
		public string VolumeName;
		public int DiscWriteSpeed;
		public bool CloseMedia;
		public bool ContinueMultiSession;
	}

	public class InputParamsToBurnFiles : InputParamsToBurn
	{
		public List<BurnFileSystemType> FileSystemTypes;
		public MediaFileLayout MediaItems;
		public string TempDirectoryForStashFiles;
	}

	public class InputParamsToBurnIso : InputParamsToBurn
	{
		public string FilePath;
		public int MaxWaitToFinishSeconds;
	}
}

namespace DVDVideoSoft.DiscBurnerApi.DiscProperties
{
	public class DiscWriteSpeedInfo
	{
		/// <summary>Sectors of 2048 bytes per second.</summary>
		public int WriteSpeed;
	}
}

namespace DVDVideoSoft.DiscBurnerApi.DiscSpec
{
	public static class AllDiscSpec
	{
		/// <summary>A write speed in sectors per second as a factor of the media family's 1x speed.</summary>
		public static double GetDriveRecordingSpeed(BurnMediaPhysicalType type, uint sectorsPerSecond)
		{
			return Math.Round(sectorsPerSecond / SingleSpeed(type), 1);
		}

		/// <summary>Sectors per second at 1x: CD 150 KiB/s, DVD 1385000 B/s, BD 4495000 B/s.</summary>
		public static double SingleSpeed(BurnMediaPhysicalType type)
		{
			if (type >= BurnMediaPhysicalType.Bdrom)
				return 4495000 / 2048d;
			if (type >= BurnMediaPhysicalType.Dvdrom)
				return 1385000 / 2048d;
			return 75;
		}
	}
}

namespace DVDVideoSoft.DiscBurnerApi.Utils
{
	public static class CommonUtils
	{
		private static readonly string[] Names =
		{
			"Unknown", "CD-ROM", "CD-R", "CD-RW", "DVD-ROM", "DVD-RAM", "DVD+R", "DVD+RW", "DVD+R DL", "DVD+RW DL",
			"DVD-R", "DVD-RW", "DVD-R DL", "BD-ROM", "BD-R", "BD-RE"
		};

		public static string MediaPhysicalTypeToString(BurnMediaPhysicalType type)
		{
			return Names[(int)type];
		}

		public static BurnMediaPhysicalType MediaPhysicalTypeFromString(string name)
		{
			int index = Array.IndexOf(Names, name);
			return index < 0 ? BurnMediaPhysicalType.Unknown : (BurnMediaPhysicalType)index;
		}
	}
}
