namespace FreeDiscBurner.Properties
{
	using System.Runtime.CompilerServices;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
	internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		private static Settings defaultInstance;

		public static Settings Default {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return defaultInstance;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Settings()
		{
			EnsureInitialized();
			CallBaseConstructor(this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static Settings()
		{
			EnsureInitialized();
			defaultInstance = (Settings)MakeSynchronized(new Settings());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnsureInitialized()
		{
			ModuleResolution.ProgramHost.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MakeSynchronized(object settings)
		{
			return System.Configuration.SettingsBase.Synchronized((System.Configuration.SettingsBase)settings);
		}
	}
}
