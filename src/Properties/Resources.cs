/*
 * Gives typed access to the program's log lines and messages. Each property hands a key to the
 * class's ResourceManager together with resourceCulture and returns the text found. The key is
 * written out as a literal equal to the property's name. Each read makes a fresh lookup, as the
 * properties hold no value of their own.
 */
namespace FreeDiscBurner.Properties
{
	/// <summary>
	/// The program's log lines and messages, read from Properties/Resources.resx.
	/// </summary>
	internal partial class Resources
	{
		/// <summary>
		/// Because the key is a literal rather than taken from the property name, renaming a
		/// property leaves its key as it was, so the two are kept alike by hand.
		/// </summary>
		internal static string LangAddIcon { get { return ResourceManager.GetString("LangAddIcon", resourceCulture); } }
		internal static string LangDateLabelSuffix { get { return ResourceManager.GetString("LangDateLabelSuffix", resourceCulture); } }
		internal static string LangFuncCallGetCurDate { get { return ResourceManager.GetString("LangFuncCallGetCurDate", resourceCulture); } }
		internal static string LangFuncCallGetFileTypeName { get { return ResourceManager.GetString("LangFuncCallGetFileTypeName", resourceCulture); } }
		internal static string LangFuncCallPropsLoadDefaults { get { return ResourceManager.GetString("LangFuncCallPropsLoadDefaults", resourceCulture); } }
		internal static string LangGetCurDateDone { get { return ResourceManager.GetString("LangGetCurDateDone", resourceCulture); } }
		internal static string LangGetDefaultFileSystemIcon { get { return ResourceManager.GetString("LangGetDefaultFileSystemIcon", resourceCulture); } }
		internal static string LangGetFileTypeNameDone { get { return ResourceManager.GetString("LangGetFileTypeNameDone", resourceCulture); } }
		internal static string LangGetIconByFile { get { return ResourceManager.GetString("LangGetIconByFile", resourceCulture); } }
		internal static string LangIconAlreadyExist { get { return ResourceManager.GetString("LangIconAlreadyExist", resourceCulture); } }
		internal static string LangIconToImageList { get { return ResourceManager.GetString("LangIconToImageList", resourceCulture); } }
		internal static string LangSHGetSmallIconFromHImageList { get { return ResourceManager.GetString("LangSHGetSmallIconFromHImageList", resourceCulture); } }
		/// <summary>
		/// Spelled exactly as the resx entry's name, as every key here must be.
		/// </summary>
		internal static string OpenSupportPage { get { return ResourceManager.GetString("OpenSupportPage", resourceCulture); } }
		internal static string BurnerNotSupported { get { return ResourceManager.GetString("BurnerNotSupported", resourceCulture); } }
	}
}
