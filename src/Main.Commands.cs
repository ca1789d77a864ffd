/*
 * Runs the main window's commands: preparing a scratch directory, starting a burn job, reacting to
 * recorder and volume changes, and adding files or folders. OnBurnClick first checks CanStartBurn,
 * then picks one branch from burnActions and whether imagePath is empty. Each branch disables
 * controls, builds a BurnerTaskDef, hands it to burnWorker and shows the progress form with its
 * close button disabled. Settings go through GetProvider(): the temp directory and recorder index
 * are read and written there, and the last chosen source folder is kept under PN.OutputFolder so
 * later dialogs open there. A failed check or a declined prompt calls PlanBurnActions instead of
 * starting a burn.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.AppFxApi.Defs;
using DVDVideoSoft.BurnUtils;
using DVDVideoSoft.Utils;

namespace FreeDiscBurner
{
	public partial class Main : DvsMain
	{
		/// <summary>
		/// Builds the temp path from the saved setting with trailing backslashes trimmed and a
		/// resource suffix appended, then creates it. If creation fails it falls back to the stash
		/// directory. It returns false only when that fallback does not exist either, after telling
		/// the user.
		/// </summary>
		private bool EnsureTempDirectory()
		{
			if(Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(4336));
			}

			string tempDirectory = GetProvider().getString(SettingKey.TempDirectory.ToString());
			tempDirectory = tempDirectory.TrimEnd(new char[] {'\\'});
			tempDirectory = tempDirectory + Messages.Strings.Get(4398);

			// A path equal to its own drive root, compared case-insensitively, gets a subfolder.
			// The first candidate name is tried, then a second name followed by 1, 2, and so on
			// until an unused one is found. For example, if the first name and name+"1" both
			// exist, name+"2" is used.
			if(string.Equals(tempDirectory.ToLower(), Path.GetPathRoot(tempDirectory).ToLower()))
			{
				string subfolder = Messages.Strings.Get(4404);
				int i = 1;
				while(Directory.Exists(Path.Combine(tempDirectory, subfolder)))
				{
					subfolder = Messages.Strings.Get(4440) + (i++).ToString();
				}

				tempDirectory = Path.Combine(tempDirectory, subfolder);
			}

			if(!FileUtils.CreateDirectoryWithAlternate(tempDirectory,
			                                           burnerManager.GetTempDirectoryForStashFiles()))
			{
				if(!Directory.Exists(burnerManager.GetTempDirectoryForStashFiles()))
				{
					MessageBox.Show(Messages.Strings.Get(4476));
					Log.Error(Messages.Strings.Get(4542) + tempDirectory);
					return false;
				}

				tempDirectory = burnerManager.GetTempDirectoryForStashFiles();
			}

			// The resolved path is written back, so later readers of the setting see the folder
			// actually in use, including the fallback.
			GetProvider().set(SettingKey.TempDirectory.ToString(), tempDirectory);

			if(Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(4612) + tempDirectory);
			}

			return true;
		}

		private void OnBurnClick(object sender, EventArgs e)
		{
			if(Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(4652));
			}

			if(!CanStartBurn())
			{
				PlanBurnActions(false);
				return;
			}

			// A data burn applies only when no image is selected. In each BurnerTaskDef call, a
			// boolean enables the parameter object after it; here only the file-burn pair is set.
			if(burnActions.Contains(BurnAction.WriteData) && imagePath == "")
			{
				if(Log.IsInfoEnabled)
				{
					Log.Info(Messages.Strings.Get(4696));
				}

				// CheckTempFreeSpace runs only if EnsureTempDirectory succeeded, because || stops
				// at the first true operand.
				if(!EnsureTempDirectory() || !CheckTempFreeSpace())
				{
					PlanBurnActions(false);
					return;
				}

				SetControlStates(false);
				progressForm.HideAndClear();
				ShowRecorderInfo();

				var args = new BurnerTaskDef(
				                             false,
				                             GetProvider().Get(SettingKey.RecorderIndex.ToString(), 0),
				                             false, null,
				                             true,
				                             BuildBurnFilesParams(),
				                             false,
				                             null,
				                             false,
				                             null,
				                             false,
				                             null);

				burnWorker.Start(args, locMgr.CurrentCulture);
				progressForm.ShowProgressForm(string.Empty, false);
				progressForm.EnableBtnClose(false);
				return;
			}

			// An ISO write needs a selected image; only the ISO pair is enabled.
			if(burnActions.Contains(BurnAction.WriteIso) && imagePath != "")
			{
				if(Log.IsInfoEnabled)
				{
					Log.Info(Messages.Strings.Get(4778));
				}

				SetControlStates(false);
				progressForm.HideAndClear();
				ShowRecorderInfo();

				var args = new BurnerTaskDef(
				                             false,
				                             GetProvider().Get(SettingKey.RecorderIndex.ToString(), 0),
				                             false, null,
				                             false,
				                             null,
				                             true,
				                             BuildBurnIsoParams(),
				                             false,
				                             null,
				                             false,
				                             null);

				burnWorker.Start(args, locMgr.CurrentCulture);
				progressForm.ShowProgressForm(string.Empty, false);
				progressForm.EnableBtnClose(false);
				return;
			}

			// The disc must be erased before the image is written, so the user is warned and must
			// confirm.
			if(burnActions.Contains(BurnAction.NeedEraseBeforeWriteIso) && imagePath != "")
			{
				if(Log.IsInfoEnabled)
				{
					Log.Info(Messages.Strings.Get(4858));
				}

				string message = string.Concat(new string[]
				                               {
				                               	DVDVideoSoft.BurnUtils.StringResources.DiscContainsData,
				                               	Messages.Strings.Get(4968),
				                               	DVDVideoSoft.BurnUtils.StringResources.DiscWillBeCleaned,
				                               	Messages.Strings.Get(4974),
				                               	(string)GetContinueCaption()
				                               });

				// Any answer other than Yes cancels and re-plans the actions without burning.
				if(MessageBox.Show(message, (string)GetWarningCaption(), MessageBoxButtons.YesNo,
				                   MessageBoxIcon.Question) != DialogResult.Yes)
				{
					if(Log.IsInfoEnabled)
					{
						Log.Info(Messages.Strings.Get(5086));
					}

					PlanBurnActions(true);
					return;
				}

				if(Log.IsInfoEnabled)
				{
					Log.Info(Messages.Strings.Get(4982));
				}

				SetControlStates(false);
				progressForm.HideAndClear();
				ShowRecorderInfo();

				// Both the erase pair and the ISO pair are enabled, so one worker task erases and
				// then writes.
				var args = new BurnerTaskDef(
				                             false,
				                             GetProvider().Get(SettingKey.RecorderIndex.ToString(), 0),
				                             true, BuildEraseParams(),
				                             false,
				                             null,
				                             true,
				                             BuildBurnIsoParams(),
				                             false,
				                             null,
				                             false,
				                             null);

				burnWorker.Start(args, locMgr.CurrentCulture);
				progressForm.ShowProgressForm(string.Empty, false);
				progressForm.EnableBtnClose(false);
			}
		}

		private void OnVolumeChanged(int change)
		{
			if(Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(5192));
			}

			// The recorder list is rebuilt whenever a volume change is reported.
			RefreshRecorders(true);

			if(Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(5250));
			}
		}

		private void OnRecorderChanged(object sender, EventArgs e)
		{
			if(Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(5308));
			}

			// The saved index is what OnBurnClick reads as the recorder for the next task.
			GetProvider().set(SettingKey.RecorderIndex.ToString(), recorderComboBox.SelectedIndex);
			PlanBurnActions(true);

			if(Log.IsInfoEnabled)
			{
				Log.Info(Messages.Strings.Get(5382));
			}
		}

		private void OnAddFilesClick(object sender, EventArgs e)
		{
			// A new dialog is created on each click, with multiple selection allowed.
			sourceFileDialog = new OpenFileDialog();
			sourceFileDialog.FilterIndex = 8;
			sourceFileDialog.Multiselect = true;
			sourceFileDialog.RestoreDirectory = true;

			string initialDirectory = GetProvider().Get(PN.OutputFolder.ToString(), "");
			sourceFileDialog.InitialDirectory = initialDirectory;

			if(sourceFileDialog.ShowDialog() == DialogResult.OK)
			{
				for(int i = 0; i < sourceFileDialog.FileNames.Length; i++)
				{
					AddPath(sourceFileDialog.FileNames[i]);
				}

				// The first selected file's folder is stored as the remembered folder.
				GetProvider().set(PN.OutputFolder.ToString(), Path.GetDirectoryName(sourceFileDialog.FileName));
			}

			// The list is refreshed even when the dialog is cancelled.
			RefreshFileList();
		}

		private void OnBrowseFolderClick(object sender, EventArgs e)
		{
			folderBrowser.SelectedPath = GetProvider().Get(PN.OutputFolder.ToString(), "");
			UpdateSpaceDisplay();

			if(folderBrowser.ShowDialog() == DialogResult.OK)
			{
				// Refresh repaints these controls right away, so the prompt is visible while
				// AddPath runs on this thread.
				warningPanel.Visible = true;
				BusyIcon.Visible = false;
				BusyIcon.Refresh();
				warningPanel.Refresh();
				PromptLabel.Text = StringResources.AddingFolder;
				PromptLabel.Refresh();

				AddPath(folderBrowser.SelectedPath);
				GetProvider().set(PN.OutputFolder.ToString(), folderBrowser.SelectedPath);
			}

			// The panel and prompt are reset whether or not a folder was chosen.
			warningPanel.Visible = false;
			PromptLabel.Text = DVDVideoSoft.BurnUtils.StringResources.PleaseInsertDisc;
			RefreshFileList();
		}
	}
}
