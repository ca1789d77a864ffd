// Replacement of the maker's shared texts (namespace DVDVideoSoft.Resources): plain English texts.
using System;
using System.Text.RegularExpressions;

namespace DVDVideoSoft.Resources
{
	public static class CommonData
	{
		public const string Error = "Error";
		public const string Continue = "Do you want to continue?";
		public const string NotEnoughSpace = "There is not enough space.";
		public const string OoopsNoFiles = "There are no files.";
		public const string Warning = "Warning";
		public const string Information = "Information";
		public const string OK = "OK";
		public const string Cancel = "Cancel";
		public const string Rename = "Rename";
		public const string Name = "Name";
		public const string BadCharacters = "The name contains characters that are not allowed.";
	}

	public enum SharedControlsLocalization { LabelError }

	public static class LocalizatorAccessor
	{
		public static string Get(SharedControlsLocalization id)
		{
			switch (id)
			{
				case SharedControlsLocalization.LabelError:
					return ": this file could not be processed. What do you want to do?";
			}
			return string.Empty;
		}
	}

	public static class Programs
	{
		/// <summary>The program's name with spaces between its words: "FreeDiscBurner" gives "Free Disc Burner".</summary>
		public static string GetHumanName(string programName)
		{
			return Regex.Replace(programName, "(?<=[a-z])(?=[A-Z])", " ");
		}

		public static string GetProgramPageUrlSubstring(string programName)
		{
			return programName.ToLowerInvariant();
		}
	}
}
