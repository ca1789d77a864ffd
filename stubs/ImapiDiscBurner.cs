// Stand-in for the disc recorders (namespace DVDVideoSoft.ImapiDiscBurner): no device is driven.
// Each subfolder of the folder named by FREEDISCBURNER_DRIVES is a recorder. It holds disc.txt,
// describing the inserted disc (type=DVD+RW, capacity=<bytes>, closed=true|false, label=...),
// and disc/, the disc's content; an empty drive has neither. Burning copies into disc/, erasing
// empties it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DVDVideoSoft.BurnUtils;
using DVDVideoSoft.DiscBurnerApi;
using DVDVideoSoft.DiscBurnerApi.Defs;
using DVDVideoSoft.DiscBurnerApi.DiscProperties;
using DVDVideoSoft.DiscBurnerApi.DiscSpec;
using DVDVideoSoft.DiscBurnerApi.InputParams;
using DVDVideoSoft.DiscBurnerApi.MediaItem;
using DVDVideoSoft.DiscBurnerApi.Utils;
using DVDVideoSoft.DiscUtils;

namespace DVDVideoSoft.ImapiDiscBurner
{
	public class ImapiBurnerManager : IBurnerManager
	{
		public const string DescriptionFile = "disc.txt";
		public const string ContentFolder = "disc";
		private const int Failed = -1;
		private static readonly int[] CdSpeeds = { 48, 24, 16 };
		private static readonly int[] DvdSpeeds = { 16, 8, 4 };
		private static readonly int[] BdSpeeds = { 6, 4, 2 };
		private static readonly BurnMediaPhysicalType[] Rewritable =
		{
			BurnMediaPhysicalType.Cdrw, BurnMediaPhysicalType.Dvdplusrw, BurnMediaPhysicalType.DvdplusrwDuallayer,
			BurnMediaPhysicalType.Dvddashrw, BurnMediaPhysicalType.Dvdram, BurnMediaPhysicalType.Bdre
		};

		private readonly string apiName;

		public ImapiBurnerManager(string apiName)
		{
			this.apiName = apiName;
		}

		public static string DrivesFolder
		{
			get { return Environment.GetEnvironmentVariable("FREEDISCBURNER_DRIVES") ?? string.Empty; }
		}

		public void Start()
		{
			if (!Directory.Exists(DrivesFolder))
				throw new BurnerException(apiName + ": no recorders folder " + DrivesFolder, Failed);
		}

		public void Stop()
		{
		}

		public string GetTempDirectoryForStashFiles()
		{
			return Path.Combine(Path.GetTempPath(), "BurnerStash");
		}

		public List<BurnerInfo> GetBurners()
		{
			return Drives().Select(ReadBurner).ToList();
		}

		private static string[] Drives()
		{
			string[] drives = Directory.GetDirectories(DrivesFolder);
			Array.Sort(drives, StringComparer.Ordinal);
			return drives;
		}

		private static BurnerInfo ReadBurner(string drive)
		{
			BurnerInfo info = new BurnerInfo();
			info.DeviceInfo.FriendlyName = Path.GetFileName(drive);
			info.DeviceLetter = Path.Combine(drive, ContentFolder);
			Dictionary<string, string> disc = ReadDisc(drive);
			if (disc == null)
			{
				info.discResolution = DiscResolution.NoDisc;
				return info;
			}
			BurnMediaPhysicalType type = CommonUtils.MediaPhysicalTypeFromString(disc["type"]);
			long used = UsedSize(drive);
			bool closed = disc["closed"] == "true";
			info.InsertedDiscRecorderType = type;
			info.DiscSize.TotalSize = long.Parse(disc["capacity"]);
			info.DiscSize.FreeSize = closed ? 0 : Math.Max(0, info.DiscSize.TotalSize - used);
			info.IsInsertedDiscBlank = used == 0 && !closed;
			info.IsDiscRewritable = Rewritable.Contains(type);
			info.IsDiscAppendable = !closed && used != 0;
			info.MediaWriteSpeeds = new List<DiscWriteSpeedInfo>();
			int[] factors = type >= BurnMediaPhysicalType.Bdrom ? BdSpeeds : type >= BurnMediaPhysicalType.Dvdrom ? DvdSpeeds : CdSpeeds;
			foreach (int factor in factors)
				info.MediaWriteSpeeds.Add(new DiscWriteSpeedInfo { WriteSpeed = (int)(factor * AllDiscSpec.SingleSpeed(type)) });
			return info;
		}

		/// <summary>The description of the inserted disc as key=value pairs, or null for an empty drive.</summary>
		private static Dictionary<string, string> ReadDisc(string drive)
		{
			string file = Path.Combine(drive, DescriptionFile);
			if (!File.Exists(file))
				return null;
			Dictionary<string, string> disc = new Dictionary<string, string> { { "type", "" }, { "capacity", "0" }, { "closed", "false" }, { "label", "" } };
			foreach (string line in File.ReadAllLines(file))
			{
				int split = line.IndexOf('=');
				if (split > 0)
					disc[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
			}
			return disc;
		}

		private static void WriteDisc(string drive, Dictionary<string, string> disc)
		{
			File.WriteAllLines(Path.Combine(drive, DescriptionFile), disc.Select(pair => pair.Key + "=" + pair.Value));
		}

		private static long UsedSize(string drive)
		{
			string content = Path.Combine(drive, ContentFolder);
			return Directory.Exists(content) ? new MediaFileItem(content).SizeOnDisc : 0;
		}

		/// <summary>The drive folder and its disc; throws when the drive is empty.</summary>
		private static Dictionary<string, string> InsertedDisc(int recorderIndex, out string drive)
		{
			drive = Drives()[recorderIndex];
			Dictionary<string, string> disc = ReadDisc(drive);
			if (disc == null)
				throw new BurnerException("There is no disc in " + Path.GetFileName(drive), Failed);
			return disc;
		}

		public void Erase(int recorderIndex, InputParamsToErase inputParams, BurnerProgress progress)
		{
			string drive;
			Dictionary<string, string> disc = InsertedDisc(recorderIndex, out drive);
			if (!Rewritable.Contains(CommonUtils.MediaPhysicalTypeFromString(disc["type"])))
				throw new BurnerException("A " + disc["type"] + " disc cannot be erased", Failed);
			progress(0, new BurnerTaskEventArgs());
			string content = Path.Combine(drive, ContentFolder);
			if (Directory.Exists(content))
				Directory.Delete(content, true);
			progress(inputParams.FullErase ? 50 : 90, new BurnerTaskEventArgs());
			disc["closed"] = "false";
			disc["label"] = string.Empty;
			WriteDisc(drive, disc);
		}

		public void BurnFiles(int recorderIndex, InputParamsToBurnFiles inputParams, BurnerProgress progress)
		{
			string drive;
			Dictionary<string, string> disc = InsertedDisc(recorderIndex, out drive);
			if (disc["closed"] == "true")
				throw new BurnerException("The disc is closed", Failed);
			long total = inputParams.MediaItems.GetSizeOnDisc();
			if (total > long.Parse(disc["capacity"]) - UsedSize(drive))
				throw new BurnerException("The files do not fit on the disc", Failed);
			Report(progress, 0, BurnActionType.CreateFileSystem, BurnWriteActionType.CalibratingPower, null);
			Report(progress, 0, BurnActionType.Writing, BurnWriteActionType.CalibratingPower, null);
			string content = Path.Combine(drive, ContentFolder);
			long done = 0;
			for (int i = 0; i < inputParams.MediaItems.GetRootItemCount(); i++)
				Copy(inputParams.MediaItems.GetRootItemByIndex(i), content, total, ref done, progress);
			disc["closed"] = inputParams.CloseMedia ? "true" : "false";
			disc["label"] = inputParams.VolumeName;
			WriteDisc(drive, disc);
		}

		private static void Copy(IMediaItem item, string folder, long total, ref long done, BurnerProgress progress)
		{
			Directory.CreateDirectory(folder);
			string target = Path.Combine(folder, item.NameDefinedByUser);
			if (item.IsDirectory)
			{
				Directory.CreateDirectory(target);
				foreach (IMediaItem subItem in item.SubItems)
					Copy(subItem, target, total, ref done, progress);
				return;
			}
			Report(progress, (int)(done * 100 / Math.Max(total, 1)), BurnActionType.Writing, BurnWriteActionType.WritingData, item.Path);
			File.Copy(item.Path, target, true);
			done += item.SizeOnDisc;
		}

		public void BurnIso(int recorderIndex, InputParamsToBurnIso inputParams, BurnerProgress progress)
		{
			string drive;
			Dictionary<string, string> disc = InsertedDisc(recorderIndex, out drive);
			if (UsedSize(drive) != 0 || disc["closed"] == "true")
				throw new BurnerException("The disc is not blank", Failed);
			if (new FileInfo(inputParams.FilePath).Length > long.Parse(disc["capacity"]))
				throw new BurnerException("The image does not fit on the disc", Failed);
			Report(progress, 0, BurnActionType.Writing, BurnWriteActionType.CalibratingPower, null);
			Report(progress, 0, BurnActionType.Writing, BurnWriteActionType.WritingData, inputParams.FilePath);
			string content = Path.Combine(drive, ContentFolder);
			Directory.CreateDirectory(content);
			File.Copy(inputParams.FilePath, Path.Combine(content, Path.GetFileName(inputParams.FilePath)), true);
			disc["closed"] = "true";
			disc["label"] = inputParams.VolumeName;
			WriteDisc(drive, disc);
		}

		private static void Report(BurnerProgress progress, int percent, BurnActionType action, BurnWriteActionType subAction, string file)
		{
			BurnerTaskEventArgs state = new BurnerTaskEventArgs();
			state.BurningFilesState.CurrentActionType = action;
			state.BurningFilesState.CurrentSubActionType = subAction;
			state.BurningFilesState.ApproximatePercent = percent;
			state.BurningFilesState.CurrentFile = file;
			progress(percent, state);
		}
	}
}
