/*
 * Fills the options form's write-speed list from the burner's reported speeds and, when asked,
 * copies the contents of a non-blank inserted disc into the secondary layout. The speed step
 * selects the first reported speed not above a saved value, read under a key chosen by CD, DVD or
 * Blu-ray recorder type. When a match is found, it stores that index and speed back through the
 * settings provider. Info-level log messages mark the start and the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.BurnUtils;
using DVDVideoSoft.DiscBurnerApi.Defs;
using DVDVideoSoft.DiscBurnerApi.DiscProperties;
using DVDVideoSoft.DiscBurnerApi.DiscSpec;
using DVDVideoSoft.DiscBurnerApi.MediaItem;
using DVDVideoSoft.Utils;


namespace FreeDiscBurner
{
    public partial class Main : DvsMain 
    {
		private void PrepareBurnMedia (BurnerInfo info, bool updateIsoContent)
		{
			IList<DiscWriteSpeedInfo> speeds = null;
			string speedKey = String.Empty;
			double savedSpeed = 0;
			double speed = 0;
			int idx = 0, curSpeed = 0;

			if (DvsMain.Log.IsInfoEnabled)
			{
				DvsMain.Log.Info(Messages.Strings.Get(7560));
			}

			if (optionsForm.SpeedCombo != null)
			{
				optionsForm.SpeedCombo.Enabled = true;
				speeds = info.MediaWriteSpeeds;

				// A null list and an empty list each get one placeholder entry with value 0, with
				// different text, and no saved speed is read for either.
				if (speeds == null)
				{
					optionsForm.SpeedCombo.Items.Add(new ComboBoxItem<int>(0, Messages.Strings.Get(7684)));
				}
				else if (speeds.Count == 0)
				{
					optionsForm.SpeedCombo.Items.Add(new ComboBoxItem<int>(0, Messages.Strings.Get(7600)));
				}
				else
				{
					for (idx = 0; idx < speeds.Count; idx++)
					{
						// Raw drive speeds are converted to display values for this recorder type,
						// so combo entries line up by index with the speeds list.
						speed = AllDiscSpec.GetDriveRecordingSpeed(info.InsertedDiscRecorderType, (uint)speeds[idx].WriteSpeed);
						optionsForm.SpeedCombo.Items.Add(speed.ToString() + Messages.Strings.Get(7618));
						// Selection defaults to the first entry and stays there unless the
						// saved-speed scan below finds a match.
						optionsForm.SpeedCombo.SelectedIndex = 0;
					}

					if (info.InsertedDiscRecorderType == BurnMediaPhysicalType.Cdr ||
					    info.InsertedDiscRecorderType == BurnMediaPhysicalType.Cdrom ||
					    info.InsertedDiscRecorderType == BurnMediaPhysicalType.Cdrw)
					{
						speedKey = Messages.Strings.Get(7626);
					}
					else if (info.InsertedDiscRecorderType == BurnMediaPhysicalType.Dvddashr ||
					         info.InsertedDiscRecorderType == BurnMediaPhysicalType.DvddashrDuallayer ||
					         info.InsertedDiscRecorderType == BurnMediaPhysicalType.Dvddashrw ||
					         info.InsertedDiscRecorderType == BurnMediaPhysicalType.Dvdplusr ||
					         info.InsertedDiscRecorderType == BurnMediaPhysicalType.DvdplusrDuallayer ||
					         info.InsertedDiscRecorderType == BurnMediaPhysicalType.Dvdplusrw ||
					         info.InsertedDiscRecorderType == BurnMediaPhysicalType.DvdplusrwDuallayer ||
					         info.InsertedDiscRecorderType == BurnMediaPhysicalType.Dvdram ||
					         info.InsertedDiscRecorderType == BurnMediaPhysicalType.Dvdrom)
					{
						speedKey = Messages.Strings.Get(7644);
					}
					else if (info.InsertedDiscRecorderType == BurnMediaPhysicalType.Bdr ||
					         info.InsertedDiscRecorderType == BurnMediaPhysicalType.Bdre ||
					         info.InsertedDiscRecorderType == BurnMediaPhysicalType.Bdrom)
					{
						speedKey = Messages.Strings.Get(7664);
					}

					// For a recorder type outside the CD, DVD and Blu-ray groups, speedKey stays
					// empty and that empty key is still looked up. A failed parse leaves savedSpeed
					// at 0.
					double.TryParse(GetProvider().Get(speedKey, String.Empty), out savedSpeed);

					// Raw speeds are compared, not displayed ones. With speeds 16, 8, 4 and a
					// saved 10, index 1 is chosen and 8 is stored. With a saved 0, no positive
					// speed matches and nothing is written.
					for (idx = 0; idx < speeds.Count; idx++)
					{
						curSpeed = speeds[idx].WriteSpeed;
						if (savedSpeed >= curSpeed)
						{
							optionsForm.SpeedCombo.SelectedIndex = idx;
							GetProvider().set(SettingKey.SpeedIndex.ToString(), optionsForm.SpeedCombo.SelectedIndex);
							GetProvider().set(speedKey, curSpeed.ToString());
							break;
						}
					}
				}
			}

			if (updateIsoContent)
			{
				// Cleared on every refresh, so a blank disc leaves the layout empty.
				secondaryLayout.DelAll();

				if (!info.IsInsertedDiscBlank)
				{
					secondaryLayout.DelAll();

					if (Directory.Exists(info.DeviceLetter))
					{
						// Only the SubItems of a fresh layout built on the drive root are copied,
						// each added by path as a directory or a file.
						foreach (var item in new MediaFileLayout().AddDirectory(info.DeviceLetter).SubItems)
						{
							if (item.IsDirectory)
							{
								secondaryLayout.AddDirectory(item.Path);
							}
							else
							{
								secondaryLayout.AddFile(item.Path);
							}
						}
					}
				}
			}

			if (DvsMain.Log.IsInfoEnabled)
			{
				DvsMain.Log.Info(Messages.Strings.Get(7702));
			}
		}
    }
}
