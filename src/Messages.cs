using System.Runtime.CompilerServices;

// What the obfuscator left of its own runtime. Its string table stays hidden: every id reads as
// an empty string. Its init hook and base-constructor proxies do nothing, as C# calls base
// constructors by itself.
namespace Messages
{
	internal static class Strings
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string Get(int id)
		{
			return string.Empty;
		}
	}
}

namespace ModuleResolution
{
	internal static class ProgramHost
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}
	}

	internal partial class DelegateBinder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallBaseConstructor(object o)
		{
		}
	}
}

namespace FreeDiscBurner.Properties
{
	internal sealed partial class Settings
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallBaseConstructor(object o)
		{
		}
	}

	internal partial class Resources
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallBaseConstructor(object o)
		{
		}
	}
}
