using System.Collections;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.BurnUtils;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.DiscBurnerApi.MediaItem;
using DVDVideoSoft.DiscUtils;
using DVDVideoSoft.ImapiDiscBurner;

namespace FreeDiscBurner
{
	public partial class Main : DvsMain
	{
		public Main()
		{
			InitializeComponent();
			LoadListIcons();

			columnSorter = new ListViewColumnSorter();
			SetListViewSorter(fileListView, columnSorter);
			folderStack = new Stack();
			PushRootFolder();
			layout = new MediaFileLayout();
			secondaryLayout = new MediaFileLayout();
			imagePath = "";

			burnerManager = new ImapiBurnerManager(BurnerApiName);
			burnWorker = new BurnWorker(burnerManager);
			burnWorker.ProgressChanged += OnBurnProgressChanged;
			burnWorker.TaskCompleted += OnTaskCompleted;
			burnWorker.BurnersEnumerated += PopulateDriveCombo;

			progressForm = new FormProgress();
			optionsForm = new OptionsForm();
			optionsForm.CheckUpdatesClick += OnUpdateCheck;
			optionsForm.CultureChanged += ApplyCulture;

			volumeMonitor = new DeviceVolumeMonitor();
			volumeMonitor.VolumeChanged += OnVolumeChanged;

			propsLoadDefaults();
		}

		/// <summary>
		/// Works out what the selected recorder's disc allows: erasing a rewritable disc that holds
		/// data, writing files to a blank or open disc, writing an image to a blank disc or to a
		/// rewritable one once it is erased. Whether files or an image are burned is decided by
		/// imagePath when burning. Then shows the disc and enables the controls.
		/// </summary>
		private void PlanBurnActions(bool updateIsoContent)
		{
			BurnerInfo info = burnerInfos[GetProvider().Get(SettingKey.RecorderIndex.ToString(), 0)];

			burnActions.Clear();
			if (info.discResolution == DiscResolution.NoDisc)
			{
				burnActions.Add(BurnAction.NoDisc);
			}
			else
			{
				if (info.IsDiscRewritable && !info.IsInsertedDiscBlank)
				{
					burnActions.Add(BurnAction.Erase);
				}

				if (info.IsInsertedDiscBlank || info.IsDiscAppendable)
				{
					burnActions.Add(BurnAction.WriteData);
				}

				if (info.IsInsertedDiscBlank)
				{
					burnActions.Add(BurnAction.WriteIso);
				}
				else if (info.IsDiscRewritable)
				{
					burnActions.Add(BurnAction.NeedEraseBeforeWriteIso);
				}
			}

			DiscCapacity = info.DiscSize.TotalSize / 1024;
			optionsForm.SpeedCombo.Items.Clear();
			PrepareBurnMedia(info, updateIsoContent);

			isRefreshingRecorders = false;
			RefreshFileList();
			SetControlStates(true);
		}
	}
}
