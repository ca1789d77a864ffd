/*
 * Serves the program's own texts by name. Each property calls Get with no argument, so
 * CallerMemberName supplies the property's name as the resource key. Get reads that key through
 * one ResourceManager made on first use. No culture is passed, so every lookup follows the calling
 * thread's current UI culture.
 */
using System.Resources;
using System.Runtime.CompilerServices;

namespace FreeDiscBurner
{
	/// <summary>
	/// The program's own texts, read from StringResources.resx in the current UI culture.
	/// </summary>
	internal static class StringResources
	{
		/// <summary>
		/// Null until the ResourceManager getter first runs; afterwards the single manager all
		/// lookups share.
		/// </summary>
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					// The base name must match the embedded resource's full name; if no resource
					// set is found, GetString throws MissingManifestResourceException.
					resourceMan = new ResourceManager("FreeDiscBurner.StringResources", typeof(StringResources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Reading Canceled, for example, calls Get("Canceled"). So renaming a property changes
		/// which entry it reads, and passing a name explicitly would override the caller's name.
		/// </summary>
		private static string Get([CallerMemberName] string name = null)
		{
			// Gives null when the key is absent from the UI culture and every fallback.
			return ResourceManager.GetString(name);
		}

		internal static string AddFilesToBurn { get { return Get(); } }
		internal static string AddingFolder { get { return Get(); } }
		internal static string BurnFreeCd { get { return Get(); } }
		internal static string BurningDVDFolder { get { return Get(); } }
		internal static string BurningError { get { return Get(); } }
		internal static string BurningFiles { get { return Get(); } }
		internal static string BurningSuccess { get { return Get(); } }
		internal static string BurningTracks { get { return Get(); } }
		internal static string Canceled { get { return Get(); } }
		internal static string CannotAddThisFolder { get { return Get(); } }
		internal static string ClearPlace { get { return Get(); } }
		internal static string DiscInserted { get { return Get(); } }
		internal static string DiscIsNotEraseable { get { return Get(); } }
		internal static string DragFilesHere { get { return Get(); } }
		internal static string ErasingError { get { return Get(); } }
		internal static string ErasingInProgress { get { return Get(); } }
		internal static string ErasingSuccess { get { return Get(); } }
		internal static string ExceedingSize { get { return Get(); } }
		internal static string FileCanNotBeDeleted { get { return Get(); } }
		internal static string FreeSpace { get { return Get(); } }
		internal static string ImageBurning { get { return Get(); } }
		internal static string No { get { return Get(); } }
		internal static string NotEnoughFreeSpace { get { return Get(); } }
		internal static string NotEnoughFreeSpaceToBurn { get { return Get(); } }
		internal static string PleaseInsertDisc { get { return Get(); } }
		internal static string RequiredSpace { get { return Get(); } }
		internal static string WithInsertedDisk { get { return Get(); } }
		internal static string Yes { get { return Get(); } }
	}
}
