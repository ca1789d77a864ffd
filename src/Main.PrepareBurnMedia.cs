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
		/// <summary>
		/// Fills the speed list for a newly detected disc, picks the remembered speed for its media
		/// family, and optionally loads the disc's existing files and folders into the secondary
		/// layout.
		/// </summary>
		private void PrepareBurnMedia (BurnerInfo e, bool updateIsoContent)
		{
			IList<DiscWriteSpeedInfo> w = null;
			string s = String.Empty;
			double sval = 0;
			double spd = 0;
			int idx = 0, curSpeed = 0;

			if (DvsMain.Log.IsInfoEnabled)
			{
				DvsMain.Log.Info(Messages.Strings.Get(7560));
			}

			if (optionsForm.SpeedCombo != null)
			{
				optionsForm.SpeedCombo.Enabled = true;
				w = e.MediaWriteSpeeds;

				// A null speed list and an empty one each get a single placeholder entry with
				// value 0, so the combo is never left empty.
				if (w == null)
				{
					optionsForm.SpeedCombo.Items.Add(new ComboBoxItem<int>(0, Messages.Strings.Get(7684)));
				}
				else if (w.Count == 0)
				{
					optionsForm.SpeedCombo.Items.Add(new ComboBoxItem<int>(0, Messages.Strings.Get(7600)));
				}
				else
				{
					for (idx = 0; idx < w.Count; idx++)
					{
						spd = AllDiscSpec.GetDriveRecordingSpeed(e.InsertedDiscRecorderType, (uint)w[idx].WriteSpeed);
						optionsForm.SpeedCombo.Items.Add(spd.ToString() + Messages.Strings.Get(7618));
						// Resetting to index 0 on every pass leaves the first entry selected when
						// no saved speed matches below.
						optionsForm.SpeedCombo.SelectedIndex = 0;
					}

					if (e.InsertedDiscRecorderType == BurnMediaPhysicalType.Cdr ||
					    e.InsertedDiscRecorderType == BurnMediaPhysicalType.Cdrom ||
					    e.InsertedDiscRecorderType == BurnMediaPhysicalType.Cdrw)
					{
						s = Messages.Strings.Get(7626);
					}
					else if (e.InsertedDiscRecorderType == BurnMediaPhysicalType.Dvddashr ||
					         e.InsertedDiscRecorderType == BurnMediaPhysicalType.DvddashrDuallayer ||
					         e.InsertedDiscRecorderType == BurnMediaPhysicalType.Dvddashrw ||
					         e.InsertedDiscRecorderType == BurnMediaPhysicalType.Dvdplusr ||
					         e.InsertedDiscRecorderType == BurnMediaPhysicalType.DvdplusrDuallayer ||
					         e.InsertedDiscRecorderType == BurnMediaPhysicalType.Dvdplusrw ||
					         e.InsertedDiscRecorderType == BurnMediaPhysicalType.DvdplusrwDuallayer ||
					         e.InsertedDiscRecorderType == BurnMediaPhysicalType.Dvdram ||
					         e.InsertedDiscRecorderType == BurnMediaPhysicalType.Dvdrom)
					{
						s = Messages.Strings.Get(7644);
					}
					else if (e.InsertedDiscRecorderType == BurnMediaPhysicalType.Bdr ||
					         e.InsertedDiscRecorderType == BurnMediaPhysicalType.Bdre ||
					         e.InsertedDiscRecorderType == BurnMediaPhysicalType.Bdrom)
					{
						s = Messages.Strings.Get(7664);
					}

					// For a recorder type outside the CD, DVD and Blu-ray groups, s stays empty
					// and that empty key is still looked up. A failed parse leaves sval at 0.
					double.TryParse(GetProvider().Get(s, String.Empty), out sval);

					for (idx = 0; idx < w.Count; idx++)
					{
						curSpeed = w[idx].WriteSpeed;
						// The first speed not above the saved value is chosen. For example, with
						// speeds 16, 8, 4 and a saved 10, index 1 (8) is selected and 8 is stored
						// back.
						if (sval >= curSpeed)
						{
							optionsForm.SpeedCombo.SelectedIndex = idx;
							GetProvider().set(SettingKey.SpeedIndex.ToString(), optionsForm.SpeedCombo.SelectedIndex);
							GetProvider().set(s, curSpeed.ToString());
							break;
						}
					}
				}
			}

			if (updateIsoContent)
			{
				secondaryLayout.DelAll();

				if (!e.IsInsertedDiscBlank)
				{
					secondaryLayout.DelAll();

					if (Directory.Exists(e.DeviceLetter))
					{
						var x = new MediaFileLayout();

						// Only the top-level entries of the disc root are added; each subfolder is
						// added as a single directory item.
						using (var items = x.AddDirectory(e.DeviceLetter).SubItems.GetEnumerator())
						{
						    while (items.MoveNext())
						    {
						        var item = items.Current;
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
			}

			if (DvsMain.Log.IsInfoEnabled)
			{
				DvsMain.Log.Info(Messages.Strings.Get(7702));
			}
		}
    }
}
