// Replacement of the maker's application framework (namespaces DVDVideoSoft.AppFx and
// DVDVideoSoft.AppFxApi): the base form with its log, settings store and culture manager.
// UpdateChecker stands in for the update server, PlayFinishSound for the sound device; the
// offer screen (an ad) is never shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.AppFxApi.Defs;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.Resources;
using DVDVideoSoft.Utils;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace DVDVideoSoft.AppFxApi
{
	/// <summary>Thrown when the failure has already been reported; the program just ends.</summary>
	public class CaughtAndHandledException : Exception
	{
	}

	public interface IPropsSaveToHelper
	{
		/// <summary>Registers a setting with the value it has until one is stored.</summary>
		void addStorableValue(string key, object defaultValue);
	}

	public interface ILocalizable
	{
		void SetCulture(string culture);
	}

	/// <summary>The settings store: text values by key, written to its file on every change.</summary>
	public class PropsStorage : IPropsSaveToHelper
	{
		private readonly string file;
		private readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public PropsStorage(string file)
		{
			this.file = file;
			if (!File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file))
			{
				int split = line.IndexOf('\t');
				if (split > 0)
					values[line.Substring(0, split)] = line.Substring(split + 1);
			}
		}

		public T Get<T>(string key, T defaultValue)
		{
			string value;
			return values.TryGetValue(key, out value) ? (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture) : defaultValue;
		}

		public string getString(string key)
		{
			return Get(key, string.Empty);
		}

		public int getInt(string key)
		{
			int value;
			int.TryParse(getString(key), out value);
			return value;
		}

		public bool getBool(string key)
		{
			bool value;
			bool.TryParse(getString(key), out value);
			return value;
		}

		public void set(string key, object value)
		{
			values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
			File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public void addStorableValue(string key, object defaultValue)
		{
			if (!values.ContainsKey(key))
				values[key] = Convert.ToString(defaultValue, CultureInfo.InvariantCulture);
		}
	}
}

namespace DVDVideoSoft.AppFxApi.Defs
{
	public enum PN { OutputFolder, ShutDown, CurrentCulture }
}

namespace DVDVideoSoft.AppFx
{
	public class DvsMain : Form, ILocalizable
	{
		public const string App_Title_PN = "AppTitle";
		public static readonly Logger Log = LogManager.GetLogger("FreeDiscBurner");
		protected readonly Dictionary<string, object> propman = new Dictionary<string, object>();
		protected readonly LocalizationManager locMgr;
		protected readonly UpdateChecker updateChecker;
		/// <summary>Whether the offer screen would follow; the offer is an ad and never shown here.</summary>
		protected bool m_bShowOfferScreen;
		private readonly PropsStorage provider;
		private Splash splash;

		/// <summary>Opens the log and the settings in the user's application-data folder; refuses to start without the prerequisites.</summary>
		public DvsMain()
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), GetType().Assembly.GetName().Name);
			Directory.CreateDirectory(folder);
			if (LogManager.Configuration == null)
			{
				LoggingConfiguration config = new LoggingConfiguration();
				config.AddRule(LogLevel.Info, LogLevel.Fatal, new FileTarget("file") { FileName = Path.Combine(folder, "log.txt") });
				LogManager.Configuration = config;
			}
			provider = new PropsStorage(Path.Combine(folder, "settings.txt"));
			locMgr = new LocalizationManager(this, provider);
			updateChecker = new UpdateChecker(this);
			if (!CheckForPrerequisites())
			{
				Log.Error("The components this program needs are missing");
				if (!disableContactToSupportMsg())
					MessageBox.Show(CommonData.Error, GetMessageCaption());
				throw new CaughtAndHandledException();
			}
		}

		public string OfferWindowTitle
		{
			get { return propman.ContainsKey(App_Title_PN) ? (string)propman[App_Title_PN] : GetProductName(); }
		}

		protected virtual bool disableContactToSupportMsg()
		{
			return false;
		}

		protected virtual bool CheckForPrerequisites()
		{
			return true;
		}

		protected virtual string GetLocalizedString(string id)
		{
			return string.Empty;
		}

		public virtual void SetCulture(string culture)
		{
		}

		protected virtual void OnFormClosing(object sender, FormClosingEventArgs e)
		{
		}

		public PropsStorage GetProvider()
		{
			return provider;
		}

		public string GetProductName()
		{
			return Programs.GetHumanName(GetType().Assembly.GetName().Name);
		}

		public string GetMessageCaption()
		{
			return GetProductName();
		}

		public string getAppTitleWithVersion()
		{
			return GetProductName() + " " + GetType().Assembly.GetName().Version.ToString(3);
		}

		public void SetSplash(Splash splash)
		{
			this.splash = splash;
		}

		/// <summary>Stand-in for the sound device, which Mono cannot reach here without blocking a pool thread: the sound is logged.</summary>
		public void PlayFinishSound(Functions.FinishSound sound)
		{
			Log.Info("Finish sound: " + sound);
		}

		protected override void OnLoad(EventArgs e)
		{
			WindowState = (FormWindowState)provider.getInt("WindowState");
			base.OnLoad(e);
		}

		protected override void OnShown(EventArgs e)
		{
			if (splash != null)
				splash.Close();
			base.OnShown(e);
		}
	}

	/// <summary>Applies a culture to the main form and the other open forms, and stores it.</summary>
	public class LocalizationManager
	{
		private readonly ILocalizable main;
		private readonly PropsStorage provider;

		public LocalizationManager(ILocalizable main, PropsStorage provider)
		{
			this.main = main;
			this.provider = provider;
			CurrentCulture = provider.Get(PN.CurrentCulture.ToString(), LocaleUtils.DefaultLocaleName);
		}

		public string CurrentCulture { get; private set; }

		public void ApplyCultureForAll(string culture)
		{
			CurrentCulture = culture;
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
			main.SetCulture(culture);
			foreach (ILocalizable form in Application.OpenForms.OfType<ILocalizable>().Where(form => form != main).ToArray())
				form.SetCulture(culture);
		}

		public void WriteCurrentCulture()
		{
			provider.set(PN.CurrentCulture.ToString(), CurrentCulture);
		}
	}

	/// <summary>
	/// Stand-in for the update server: the newest version is read from the file named by the
	/// environment variable FREEDISCBURNER_UPDATES and compared with the program's own.
	/// </summary>
	public class UpdateChecker
	{
		private readonly DvsMain owner;

		public UpdateChecker(DvsMain owner)
		{
			this.owner = owner;
		}

		/// <summary>Tells the user the result; a silent or automatic check speaks only of a newer version.</summary>
		public void checkForUpdate(bool silent, bool automatic)
		{
			Version current = owner.GetType().Assembly.GetName().Version;
			string message;
			try
			{
				Version newest = new Version(File.ReadAllText(Environment.GetEnvironmentVariable("FREEDISCBURNER_UPDATES")).Trim());
				message = newest > current
					? "A newer version, " + newest + ", is available."
					: "You have the newest version, " + current + ".";
				if (newest <= current && (silent || automatic))
					return;
			}
			catch (Exception ex)
			{
				DvsMain.Log.Warn(ex, "The update check failed");
				if (silent || automatic)
					return;
				message = "Could not check for updates.";
			}
			MessageBox.Show(owner, message, owner.GetMessageCaption());
		}
	}
}
