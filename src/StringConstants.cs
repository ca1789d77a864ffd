/*
 * Holds fixed, untranslated texts for the burn checks: names for the three kinds of task, log
 * lines for each check outcome, and the formats used to print sizes.
 */
namespace FreeDiscBurner
{
	/// <summary>
	/// Fixed texts of the burn checks: client names, log lines and size formats.
	/// </summary>
	internal static class StringConstants
	{
		public const string BurnClient = "FreeDiscBurner";
		public const string IsoBurnClient = "FreeDiscBurner ISO";
		public const string EraseClient = "FreeDiscBurner Erase";

		public const string StartedEraseOperation = "Started erase operation";
		public const string UserChooseEraseDisk = "User chose to erase the disc";
		public const string WaitingMedia = "Waiting for a disc";
		public const string DiscIsNotErasable = "The disc cannot be erased";
		public const string CheckingMedia = "Checking the disc";
		public const string NoDisc = "No disc";
		public const string DiscIsNotWritable = "The disc cannot be written";
		public const string NotEnoughFreeSpaceToBurn = "Not enough free space on the disc";
		public const string HaveNotItems = "No files to burn";
		public const string NotEnoughTempSpace = "Not enough space in the temp folder";

		/// <summary>
		/// Custom number format with exactly two decimals and at least one whole digit: 4.7 prints
		/// as 4.70, 0.456 as 0.46.
		/// </summary>
		public const string SizeFormat = "0.00";
		public const string FreeSpaceUnitGb = "GB";
		public const string FreeSpaceUnitMb = "MB";
		/// <summary>
		/// Both put the first argument, a space, then the second: "4.70" and FreeSpaceUnitGb give
		/// "4.70 GB".
		/// </summary>
		public const string NeededSpaceTemp = "{0} {1}";
		public const string FreeSpaceTemp = "{0} {1}";

		// The two folders of a DVD-video disc.
		public const string AudioTsFolder = "AUDIO_TS";
		public const string VideoTsFolder = "VIDEO_TS";
	}
}
