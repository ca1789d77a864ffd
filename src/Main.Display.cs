/*
 * Keeps the main window's display in step with the current culture, the recorder list and the size
 * of the queued content. RefreshRecorders locks the controls, then either starts the burn worker
 * to enumerate drives or repopulates the drive combo from the cached burnerInfos.
 * UpdateSpaceDisplay works out occupied and free kilobytes from burnActions, imagePath, both
 * layouts and the selected recorder's disc info. It then writes the size labels, scales the
 * capacity bar and centres the warning panel, prompt and busy icon over the file list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.BurnUtils;

namespace FreeDiscBurner
{
	public partial class Main : DvsMain
	{
		#region Init

		public override void SetCulture(string culture)
		{
			if (Log.IsInfoEnabled)
			{
				Log.Info("SetCulture");
			}

			Text = this.getAppTitleWithVersion();
			// Called here so the occupied, free and exceeding-size labels are rebuilt from the
			// string resources of the new culture.
			UpdateSpaceDisplay();

			ComponentResourceManager rm = new ComponentResourceManager(GetType());

			NameColumnHeader.Text = rm.GetString("name");
			sizeColumnHeader.Text = rm.GetString("size");
			TypeColumnHeader.Text = rm.GetString("type");
			DateColumnHeader.Text = rm.GetString("date");

			PromptLabel.Text = DVDVideoSoft.BurnUtils.StringResources.PleaseInsertDisc;
			DriveLabel.Text = DVDVideoSoft.DiscUtils.StringResources.Drive;
			BurnButton.Text = DVDVideoSoft.BurnUtils.StringResources.Burn;

			if (Log.IsInfoEnabled)
			{
				Log.Info("SetCulture complete");
			}
		}

		#endregion Init

		#region Recorders

		private void RefreshRecorders(bool enumerate = true)
		{
			// Set before UpdateSpaceDisplay runs below, so the prompt stays hidden while the
			// recorder refresh is under way.
			isRefreshingRecorders = true;

			if (Log.IsInfoEnabled)
			{
				Log.Info("RefreshRecorders");
			}

			SetControlStates(false);

			if (enumerate)
			{
				// Returning here leaves the controls disabled and the flag set.
				if (burnWorker.IsBusy())
				{
					return;
				}

				UpdateSpaceDisplay();

				var taskDef = new BurnerTaskDef(true, -1, false, null, false, null, false, null, false, null, false,
					null);
				burnWorker.Start(taskDef, locMgr.CurrentCulture);
			}
			else
			{
				// Skips a new enumeration and reuses the recorder list already held in
				// burnerInfos.
				PopulateDriveCombo(null, new BurnEventArgs(burnerInfos));
			}

			if (Log.IsInfoEnabled)
			{
				Log.Info("RefreshRecorders complete");
			}
		}

		private void UpdateSpaceDisplay()
		{
			double occupiedK = 0;
			double freeK = 0;
			double occupiedM;
			double occupiedG;
			double freeM;
			double freeG;
			long barWidth;

			if (Log.IsInfoEnabled)
			{
				Log.Info("UpdateSpaceDisplay");
			}

			// A disc image can only be chosen while the file list is empty.
			DiscImageButton.Enabled = fileListView.Items.Count == 0;

			// An empty list asks for files to be dragged in; a non-empty list with no disc asks
			// for a disc.
			if (burnActions.Contains(BurnAction.NoDisc) || fileListView.Items.Count == 0)
			{
				if (fileListView.Items.Count == 0)
				{
					PromptLabel.Text = StringResources.DragFilesHere;
				}
				else
				{
					PromptLabel.Text = DVDVideoSoft.BurnUtils.StringResources.PleaseInsertDisc;
				}
				warningPanel.Visible = true;
				// The prompt stays hidden while isRefreshingRecorders is true.
				PromptLabel.Visible = !isRefreshingRecorders;
			}
			else
			{
				warningPanel.Visible = false;
				PromptLabel.Visible = false;
			}

			#region getData

			if ((burnActions.Contains(BurnAction.WriteIso) || burnActions.Contains(BurnAction.NeedEraseBeforeWriteIso))
				&& imagePath != "")
			{
				// The file length is divided as an integer before it becomes a double, so a
				// 1,500-byte image counts as 1 KB.
				occupiedK = new FileInfo(imagePath).Length / 1024;
				freeK = 0;
			}
			else if (burnActions.Contains(BurnAction.WriteData))
			{
				occupiedK = (layout.GetSizeOnDisc() + secondaryLayout.GetSizeOnDisc()) / 1024;

				if (burnerInfos == null)
				{
					freeK = 0;
				}
				else
				{
					// Uses the recorder index saved in the settings, or 0 if none is saved.
					BurnerInfo info = burnerInfos[GetProvider().Get(SettingKey.RecorderIndex.ToString(), 0)];
					// When discResolution is not Ok, free space stays at 0 and no excess warning is
					// shown.
					if (info.discResolution != DVDVideoSoft.DiscUtils.DiscResolution.Ok)
					{
						freeK = 0;
					}
					else
					{
						// The result goes negative when both layouts together exceed the disc's
						// total size, and that drives the excess warning below.
						freeK = (info.DiscSize.TotalSize - secondaryLayout.GetSizeOnDisc() - layout.GetSizeOnDisc()) / 1024;
					}
				}
			}

			#endregion getData

			#region labels

			occupiedM = occupiedK / 1024;
			occupiedG = occupiedM / 1024;

			// GB is used only above 1 GB: 1,572,864 KB shows as "1.50 GB", while 524,288 KB shows
			// as "512.00 MB".
			if (occupiedG > 1)
			{
				OccupiedSpaceLabel.Text = string.Concat(DVDVideoSoft.BurnUtils.StringResources.OccupiedSpace, ": ",
					occupiedG.ToString("0.00"), " GB");
			}
			else
			{
				OccupiedSpaceLabel.Text = string.Concat(DVDVideoSoft.BurnUtils.StringResources.OccupiedSpace, ": ",
					occupiedM.ToString("0.00"), " MB");
			}

			freeM = freeK / 1024;
			freeG = freeM / 1024;

			if (freeG > 1)
			{
				FreeSpaceLabel.Text = string.Concat(DVDVideoSoft.BurnUtils.StringResources.FreeSpace, ": ",
					freeG.ToString("0.00"), " GB");
			}
			else
			{
				FreeSpaceLabel.Text = string.Concat(DVDVideoSoft.BurnUtils.StringResources.FreeSpace, ": ",
					freeM.ToString("0.00"), " MB");
			}

			// A negative free size replaces the free label with 0 MB and shows the overflow in
			// red, e.g. freeK of -2,097,152 gives freeG of -2 and the text "2.00 GB".
			if (freeK < 0)
			{
				FreeSpaceLabel.Text = string.Concat(DVDVideoSoft.BurnUtils.StringResources.FreeSpace, ": 0 MB");
				StatusLabel.Visible = true;
				StatusLabel.ForeColor = Color.Red;

				if (freeG < -1)
				{
					StatusLabel.Text = string.Concat(StringResources.ExceedingSize, ": ",
						(-1 * freeG).ToString("0.00"), " GB");
				}
				else
				{
					StatusLabel.Text = string.Concat(StringResources.ExceedingSize, ": ",
						(-1 * freeM).ToString("0.00"), " MB");
				}
			}
			else
			{
				StatusLabel.Visible = false;
			}

			#endregion labels

			// The fill grows with the share of DiscCapacity that is used: a 200-pixel bar at half
			// capacity gives 100.
			barWidth = (long)(capacityBar.Width * (occupiedK / DiscCapacity));

			if (occupiedK > DiscCapacity)
			{
				capacityBar.BackColor = Color.Red;
			}
			else
			{
				capacityBar.BackColor = SystemColors.Control;
			}

			// Clamped so that content larger than the disc fills the bar without overrunning it.
			capacityFill.Width = (int)(barWidth <= capacityBar.Width ? barWidth : capacityBar.Width);

			// Centres the warning panel over the file list, and then the prompt inside the panel
			// and the busy icon over the prompt.
			warningPanel.Location = new Point(
				fileListView.Left + (fileListView.Width - warningPanel.Width) / 2,
				fileListView.Top + (fileListView.Height - warningPanel.Height) / 2);
			PromptLabel.Location = new Point(
				(warningPanel.Width - PromptLabel.Width) / 2,
				(warningPanel.Height - PromptLabel.Height) / 2);
			BusyIcon.Location = new Point(
				PromptLabel.Left + (PromptLabel.Width - BusyIcon.Width) / 2,
				PromptLabel.Top + (PromptLabel.Height - BusyIcon.Height) / 2);

			FreeSpaceLabel.BringToFront();
			OccupiedSpaceLabel.BringToFront();
			StatusLabel.BringToFront();

			if (Log.IsInfoEnabled)
			{
				Log.Info("UpdateSpaceDisplay complete");
			}
		}

		private void SetControlStates(bool enabled = true)
		{
			if (Log.IsDebugEnabled)
			{
				Log.Debug("SetControlStates");
			}

			EraseButton.Enabled = enabled;
			EraseMenuItem.Enabled = enabled;
			OptionsButton.Enabled = enabled;
			BurnButton.Enabled = enabled;

			// The busy icon is shown exactly while the controls are disabled.
			BusyIcon.Visible = !enabled;
			BusyIcon.BringToFront();
			if (!enabled)
			{
				// Refresh repaints the icon at once instead of waiting for the next paint message.
				BusyIcon.Refresh();
			}

			if (Log.IsDebugEnabled)
			{
				Log.Debug("SetControlStates complete");
			}
		}

		#endregion Recorders
	}
}
