/*
 * Starts the application and holds small helpers and constants for the main window.
 * StartupRunner.Run sets up visual styles and text rendering, initializes the program host, shows
 * a splash image, builds the main window, gives it the splash and runs it in the message loop.
 * Each framework call goes through a one-line static helper that casts its object argument to the
 * concrete type, so a wrong type throws InvalidCastException. If the splash fails, startup goes on
 * without it. Failing to build the main window closes the splash, and only an unexpected exception
 * also shows an error dialog.
 */
namespace FreeDiscBurner
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using DVDVideoSoft.AppFx;

	public partial class Main : DvsMain
	{
		/// <summary>
		/// The handler must be an EventHandler. A handler of any other delegate type fails the cast
		/// instead of being skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddShownHandler(object form, object handler)
		{
			((Form)form).Shown += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddResizeHandler(object control, object handler)
		{
			((Control)control).Resize += (EventHandler)handler;
		}

		/// <summary>
		/// Same body as ResumeLayoutWithFlag. Passing true lays out the control at once, while
		/// false leaves layout for a later PerformLayout call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		/// <summary>
		/// The component must implement ISupportInitialize, or the cast throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EndComponentInit(object component)
		{
			((ISupportInitialize)component).EndInit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeLayoutWithFlag(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		/// <summary>
		/// Holds only string constants and no instance data.
		/// </summary>
		private struct IconKeys {
			public const string ErrorIconKey = "errorIcon";
			public const string SuccessIconKey = "successIcon";
			public const string DriveIconKey = "driveIcon";
			public const string DiscItem = "discItem";
		}

		/// <summary>
		/// Explicit values fix each member's number, so a number stored for a setting maps back to
		/// the same member even if members are reordered.
		/// </summary>
		public enum SettingKey {
			RecorderIndex = 0,
			DiscTitle = 1,
			SpeedIndex = 2,
			CDSpeed = 3,
			DVDSpeed = 4,
			Eject = 5,
			FinalizeDisc = 6,
			ISO9660Check = 7,
			JolietCheck = 8,
			UDFCheck = 9,
			TempDirectory = 10,
			WindowState = 11,
			SortTypeIndex = 12,
			SortRevers = 13,
			ColumnWidth = 14,
		}
	} // class Main
} // namespace

namespace Startup
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using DVDVideoSoft.AppFxApi;
	using DVDVideoSoft.DialogForms;
	using DVDVideoSoft.Resources;
	using DVDVideoSoft.Utils;

	internal static class StartupRunner {

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Run()
		{
			// Both rendering settings go before the first form is created, which is why they run
			// ahead of the splash.
			EnableVisualStyles();
			SetCompatibleTextRendering(false);
			InitializeRuntime();
			GetCommandLine();

			// The executing assembly's short name is used for the splash title, the error dialog's
			// program name and the program page URL substring.
			string programName = (string)GetAssemblyShortName(
				GetAssemblyName(GetExecutingAssembly()));
			FreeDiscBurner.Main main = null;
			Splash splash = null;

			// The bitmap comes from a manifest resource in the assembly that defines CommonData. A
			// missing resource gives a null stream and the Bitmap constructor throws, and the
			// empty catch then leaves splash null.
			try {
				splash = Splash.ShowSplash(programName, new Bitmap((Stream)GetManifestResource(
					GetTypeFromHandle(typeof(CommonData).TypeHandle).Assembly,
					Messages.Strings.Get(
					11508))));
			} catch {
			}

			try {
				main = new FreeDiscBurner.Main();
				main.SetSplash(splash);
			} catch (CaughtAndHandledException) {
				// This exception type gets no dialog. The splash is just closed and startup ends.
				if (splash != null) {
					CloseForm(splash);
				}
				main = null;
			} catch (Exception ex) {
				// Any other exception thrown while building the main window gets the
				// internal-error dialog.
				if (splash != null) {
					CloseForm(splash);
				}
				// Shows the exception message in internal-error mode. ShowModal blocks until the
				// user dismisses it.
				var errorForm = new ShowRetCodeForm(
					Programs.GetHumanName(programName),
					(string)GetExceptionMessage(ex),
					ShowRetCodeForm.Mode.InternalError) {
						ProgramPageUrlSubstring =
							Programs.GetProgramPageUrlSubstring(programName),
				};
				SetFormIcon(errorForm,
					FreeDiscBurner.Properties.Resources.MainIcon);
				errorForm.ShowModal(null);
			}

			// Application.Run blocks until the main form closes. The splash is not closed on this
			// path, because Main received it through SetSplash.
			if (null != main) {
				RunApplication(main);
				return;
			}
			// Reached only when no main window was built, after either catch branch.
			if (null != splash) {
				CloseForm(splash);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnableVisualStyles()
		{
			Application.EnableVisualStyles();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCompatibleTextRendering(bool defaultValue)
		{
			Application.SetCompatibleTextRenderingDefault(defaultValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			ModuleResolution.ProgramHost.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCommandLine()
		{
			return Environment.GetCommandLineArgs();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExecutingAssembly()
		{
			return Assembly.GetExecutingAssembly();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyName(object assembly)
		{
			return ((Assembly)assembly).GetName();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyShortName(object assemblyName)
		{
			return ((System.Reflection.AssemblyName)assemblyName).Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// Returns null, not an exception, when no resource has that name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetManifestResource(object assembly, object name)
		{
			return ((Assembly)assembly).GetManifestResourceStream((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseForm(object form)
		{
			((Form)form).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object exception)
		{
			return ((Exception)exception).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormIcon(object form, object icon)
		{
			((System.Windows.Forms.Form)form).Icon = (System.Drawing.Icon)icon;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunApplication(object form)
		{
			Application.Run((Form)form);
		}
	} // StartupRunner
} // namespace
