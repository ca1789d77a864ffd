using System.Runtime.CompilerServices;

// What the obfuscator left of its own runtime. Its string table stays hidden: every id reads as
// an empty string. Its init hook and base-constructor proxies do nothing, as C# calls base
// constructors by itself.
namespace Messages
{
	internal static class Strings
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string n3vAs3Sp0u(int id)
		{
			return string.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string Get(int id)
		{
			return n3vAs3Sp0u(id);
		}
	}
}

namespace asxGkvOEunilF40YQv
{
	internal static class ProgramHost
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Togso3rznN64R()
		{
		}
	}
}

namespace ModuleResolution
{
	internal partial class DelegateBinder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void duMxdODLyOMNTOnOa2P(object o)
		{
		}
	}
}

namespace FreeDiscBurner.Properties
{
	internal sealed partial class Settings
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MkIksXaZA6SBJk4pee1(object o)
		{
		}
	}

	internal partial class Resources
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void KXYXvwakPsauWVGRx9a(object o)
		{
		}
	}
}
