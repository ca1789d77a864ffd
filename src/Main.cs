/*
 * Main window of a disc-burning tool, built on a shared base form whose settings provider,
 * localization manager and burn-action list it uses. Start-up logs, applies the current culture,
 * starts the burner manager and then refreshes the recorder list. List sort settings and column
 * widths are read back from the settings provider and saved to the same keys on closing, together
 * with window state and culture, before the burner manager is stopped. The options dialog edits
 * those settings, after which the recorder selection is resynced. Erasing hands a quick-erase task
 * to the background burn worker while the progress form is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.BurnUtils;
using DVDVideoSoft.DiscBurnerApi;
using DVDVideoSoft.DiscUtils;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.DiscBurnerApi.InputParams;
using DVDVideoSoft.Resources;
using DVDVideoSoft.Utils;
using MediaItem = DVDVideoSoft.DiscBurnerApi.MediaItem;

namespace FreeDiscBurner
{
	public partial class Main : DvsMain
	{       
		private OptionsForm optionsForm;

		private FormProgress progressForm;        
		private ListViewColumnSorter columnSorter;
		private IBurnerManager burnerManager;
		private BurnWorker burnWorker;
		private List<BurnerInfo> burnerInfos;
		private Stack folderStack;
		private MediaItem.MediaFileLayout layout;
		private MediaItem.MediaFileLayout secondaryLayout;
		private DeviceVolumeMonitor volumeMonitor;
		private const int MaxWaitSeconds = 10;
		private string imagePath;
		/// <summary>
		/// True only while the modal options dialog opened by OnOptionsClicked is on screen.
		/// </summary>
		private bool isOptionsOpen = false;
		private bool appendProgress;
		private const string TempFolderName = "FreeDVDVideoTemp";
		private const string BurnerApiName = "IMAPI2 Burner";
		private IContainer components;
		private Button EraseButton;
		private Button addFolderButton;
		private Button addFilesButton;
		private Panel leftPanel;
		private Panel rightPanel;
		private Panel toolPanel;
		private Panel footerPanel;
		private ComboBox recorderComboBox;
		private Button BurnButton;
		private Button OptionsButton;
		private OpenFileDialog sourceFileDialog;
		private FolderBrowserDialog folderBrowser;
		private ListView fileListView;
		private ColumnHeader NameColumnHeader;
		private ColumnHeader sizeColumnHeader;
		private ColumnHeader TypeColumnHeader;
		private ColumnHeader DateColumnHeader;
		private ImageList fileImageList;
		private Panel warningPanel;
		private PictureBox capacityBar;
		private PictureBox logoPictureBox;
		private PictureBox capacityFill;
		private Label OccupiedSpaceLabel;
		private ContextMenuStrip listContextMenu;
		private ToolStripMenuItem addFilesMenuItem;
		private ToolStripMenuItem removeMenuItem;
		private ToolStripMenuItem clearAllMenuItem;
		private ToolStripMenuItem EraseMenuItem;
		private ToolStripMenuItem quickEraseMenuItem;
		private ToolStripMenuItem fullEraseMenuItem;
		private ToolStripMenuItem addFolderMenuItem;
		private ToolStripMenuItem deleteMenuItem;
		private ToolStripMenuItem checkAllMenuItem;
		private Button DiscImageButton;
		private Label DriveLabel;
		private Label FreeSpaceLabel;
		private Panel statusPanel;
		private Label StatusLabel;
		private PictureBox BusyIcon;
		private Label PromptLabel;

		protected override bool disableContactToSupportMsg()
		{
			return true;
		}

		protected override bool CheckForPrerequisites()
		{
			return WinComponentsUtils.CheckForImapi();
		}

		protected override string GetLocalizedString(string id)
		{
			// Stays empty when both lookups fail or when any exception is thrown, since the catch
			// below swallows it and this value is returned.
			string str = "";

			try
			{
				// Looks the id up first in the resource set whose base name comes from the message
				// table; if this throws, the fallback below is skipped and an empty string is
				// returned.
				str = (string) new ResourceManager(Messages.Strings.Get(2200), typeof (CommonData).Assembly).GetObject(id);
				// A null or empty result means the id is missing there, so the application's own
				// StringResources are tried next.
				if (string.IsNullOrEmpty(str))
				{
					str = (string) new ResourceManager("FreeDiscBurner.StringResources", typeof (StringResources).Assembly).GetObject(id);
				}
			}
			catch
			{
			}
			
			return str;
		}

		private void InitializeBurner(object sender, EventArgs e)
		{
			if (Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(2270));
			}
			Log.Info(Messages.Strings.Get(2300) + GetOSVersionString(GetOSVersion()));
			propman[App_Title_PN] = Text;
			locMgr.ApplyCultureForAll(locMgr.CurrentCulture);
			try
			{
				if (Log.IsInfoEnabled)
				{
					Log.Info(Messages.Strings.Get(2324));
				}
				// Failures to start are only logged, not rethrown, so the recorder refresh below
				// still runs even if the manager did not start.
				burnerManager.Start();
			}
			catch (BurnerException ex)
			{
				if (Log.IsErrorEnabled)
				{
					Log.Error(Messages.Strings.Get(2378) + ex.SystemError + Messages.Strings.Get(2414) + ex.ToString() + Messages.Strings.Get(2422) + ex.StackTrace);
				}
			}
			catch (Exception ex)
			{
				if (Log.IsErrorEnabled)
				{
					Log.Error(Messages.Strings.Get(2428) + ex.ToString() + Messages.Strings.Get(2452) + ex.StackTrace);
				}
			}
			if (Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(2458));
			}
			RefreshRecorders(true);
			if (Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(2518));
			}
		}

		private void OnMainResize(object sender, EventArgs e)
		{
			if (Log.IsTraceEnabled)
			{
				Log.Info(Messages.Strings.Get(2548));                
			}
			// Recomputes the space display on every resize.
			UpdateSpaceDisplay();
			if (Log.IsTraceEnabled)
			{
				Log.Info(Messages.Strings.Get(2582));	
			}
		}

		private void RestoreListColumns(object sender, EventArgs e)
		{
			if (Log.IsTraceEnabled)
			{
				Log.Info(Messages.Strings.Get(2616));	
			}
			// Reads the same keys OnFormClosing writes, so sort direction, sort column and widths
			// survive restarts.
			columnSorter.Order = GetProvider().getBool(Main.SettingKey.SortRevers.ToString()) ? SortOrder.Descending : SortOrder.Ascending;
			columnSorter.SortColumn = GetProvider().getInt(Main.SettingKey.SortTypeIndex.ToString());
			for (int i = 0; i < fileListView.Columns.Count; i++)
			{
				// Width keys are the ColumnWidth key name plus a 1-based index, so the first
				// column is stored under ColumnWidth1 and the second under ColumnWidth2.
				fileListView.Columns[i].Width = GetProvider().getInt(Main.SettingKey.ColumnWidth.ToString() + (i + 1));
			}

			if (Log.IsTraceEnabled)
			{
				Log.Info(Messages.Strings.Get(2648));
			}
		}

		protected override void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			if (Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(2680));
			}
			// Settings are written before the burner manager is stopped and before the base
			// handler runs.
			GetProvider().set(Main.SettingKey.SortTypeIndex.ToString(), columnSorter.SortColumn);
			GetProvider().set(Main.SettingKey.SortRevers.ToString(), columnSorter.Order == SortOrder.Descending);
			// The window state is stored as its integer enum value.
			GetProvider().set(Main.SettingKey.WindowState.ToString(), (int) WindowState);
			for (int i = 0; i < fileListView.Columns.Count; i++)
			{
				GetProvider().set(Main.SettingKey.ColumnWidth.ToString() + (i + 1),
				                  fileListView.Columns[i].Width);
			}			
			locMgr.WriteCurrentCulture();
			if (burnerManager != null)
			{
				burnerManager.Stop();
			}
			base.OnFormClosing(sender, e);
			if (Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(2718));
			}
		}

		private void OnOptionsClicked(object sender, EventArgs e)
		{
			if (Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(2756));
			}
			isOptionsOpen = true;
			// Blocks until the dialog closes, so the lines below see the settings as the user left
			// them.
			optionsForm.ShowModal(GetProvider());
			// The handler is detached while the index is set from settings, so this programmatic
			// change does not raise OnRecorderChanged, and is reattached afterwards.
			recorderComboBox.SelectedIndexChanged -= new EventHandler(OnRecorderChanged);
			recorderComboBox.SelectedIndex = GetProvider().Get(Main.SettingKey.RecorderIndex.ToString(), 0);
			recorderComboBox.SelectedIndexChanged += new EventHandler(OnRecorderChanged);
			RefreshRecorders(false);

			isOptionsOpen = false;
			if (Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(2800));
			}
		}

		private void EraseDisc(object sender, EventArgs e)
		{       
			if (Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(2844));
			}

			// Erasing goes ahead only when Erase is among the planned burn actions; otherwise the
			// user gets a message and the actions are replanned.
			if (!burnActions.Contains(BurnAction.Erase))
			{
				// NoDisc selects the insert-disc prompt; any other missing Erase means the
				// inserted disc cannot be erased.
				if (burnActions.Contains(BurnAction.NoDisc))
				{
					ShowMessageWithCaption(DVDVideoSoft.BurnUtils.StringResources.PleaseInsertDisc, GetMessageCaption());
					if (Log.IsInfoEnabled)
					{
						Log.Info(Messages.Strings.Get(2890));
					}
				}
				else
				{
					ShowMessageWithCaption(DVDVideoSoft.BurnUtils.StringResources.DiscIsNotEraseable, GetMessageCaption());
					if (Log.IsInfoEnabled)
					{
						Log.Info(Messages.Strings.Get(2966));
					}
				}
				PlanBurnActions(true);
				return;
			}

			// Controls are disabled before the worker starts.
			SetControlStates(false);

			InputParamsToErase inputParams = new InputParamsToErase();
			inputParams.ClientName = Messages.Strings.Get(3046);
			inputParams.ExclusiveAccess = true;
			inputParams.RepairUnrecognizedRwMedia = false;
			// Requests a quick erase rather than a full one.
			inputParams.FullErase = false;
			// Whether to eject afterwards comes from settings and defaults to true when unset.
			inputParams.EjectMedia = GetProvider().Get(Messages.Strings.Get(3076), true);

			progressForm.HideAndClear();
			ShowRecorderInfo();
			// The task targets the recorder index stored in settings, or 0 when none is stored,
			// and runs under the current culture.
			burnWorker.Start(new BurnerTaskDef(false, GetProvider().Get(Main.SettingKey.RecorderIndex.ToString(), 0), true,
			                                   inputParams, false, null, false, null, false, null, false, null),
			                 locMgr.CurrentCulture);

			progressForm.ShowProgressForm(string.Empty, false);
			// The progress form's close button is disabled while the erase runs.
			progressForm.EnableBtnClose(false);

			if (Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(3114));
			}
		}        
	}
}
