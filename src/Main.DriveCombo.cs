/*
 * Handles a burner-list event by filling the main recorder combo box and, when it exists, the
 * options form's drive combo from the reported burners. If no burner is reported, the application
 * offers a support page and then exits. Otherwise each burner gets exactly one row in each combo,
 * in list order, so one saved index selects the same burner in both. After restoring the saved
 * selection without firing change handlers, it calls PlanBurnActions.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using DVDVideoSoft.AppFx;
using DVDVideoSoft.BurnUtils;
using DVDVideoSoft.DiscUtils;
using DVDVideoSoft.Utils;
using DVDVideoSoft.DiscBurnerApi.Utils;
using DVDVideoSoft.DialogForms;
using FreeDiscBurner.Properties;

namespace FreeDiscBurner
{
	public partial class Main : DvsMain
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PopulateDriveCombo(object sender, BurnEventArgs e)
		{
			if (DvsMain.Log.IsInfoEnabled)
			{
				DvsMain.Log.Info(Messages.Strings.Get(6208));
			}

			// The event's list replaces the stored one, and its order is the row order used for
			// both combos.
			burnerInfos = e.BurnerInfoList;

			recorderComboBox.Items.Clear();

			if (optionsForm.DriveCombo != null)
			{
				optionsForm.DriveCombo.Items.Clear();
			}

			if (burnerInfos.Count == 0)
			{
				// The application exits whichever button is chosen; Yes only adds the page launch
				// first.
				if (DialogResult.Yes == MessageBox.Show(DVDVideoSoft.BurnUtils.StringResources.NoRecorders + Messages.Strings.Get(6276) + Resources.OpenSupportPage, GetProductName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					Process process = new Process();
					process.StartInfo.FileName = DvsUrls.CompanyRootUrl + Messages.Strings.Get(6282);
					process.Start();
				}

				Thread.Sleep(2000);
				Environment.Exit(0);
			}

			double total = 0;
			double totalGb = 0;

			// Each pass adds one item to the options combo, keyed by the list index, and exactly
			// one row to the recorder combo; every branch below adds once, so the two combos stay
			// index-aligned.
			for (int i = 0; i < burnerInfos.Count; ++i)
			{
				if (optionsForm.DriveCombo != null)
				{
					optionsForm.DriveCombo.Items.Add(new ComboBoxItem<int>(i, burnerInfos[i].DeviceInfo.FriendlyName));
				}

				if (!burnerInfos[i].IsBurnerValid)
				{
					// Unsupported burners get value 0 instead of a free size.
					recorderComboBox.Items.Add(new ComboBoxItem<long>(0, burnerInfos[i].DeviceLetter + Messages.Strings.Get(6320) + Resources.BurnerNotSupported));
					continue;
				}

				// An invalid disc also lands here and is labelled ProbablyBad, whatever its
				// resolution.
				if (!burnerInfos[i].IsDiscValid || burnerInfos[i].discResolution == DiscResolution.ProbablyBad)
				{
					// For example, a TotalSize of 4,700,000,000 gives total ≈ 4482.2 and totalGb ≈
					// 4.38, so the totalGb text is used. A TotalSize of 734,003,200 gives total
					// 700 and totalGb ≈ 0.68, so the total text is used.
					total = burnerInfos[i].DiscSize.TotalSize / 1048576d;
					totalGb = total / 1024d;

					if (totalGb > 1d)
					{
						recorderComboBox.Items.Add(new ComboBoxItem<long>(burnerInfos[i].DiscSize.FreeSize,
							String.Concat(new string[] { burnerInfos[i].DeviceLetter, Messages.Strings.Get(6326), CommonUtils.MediaPhysicalTypeToString(burnerInfos[i].InsertedDiscRecorderType),
											Messages.Strings.Get(6332), totalGb.ToString(Messages.Strings.Get(6338)), Messages.Strings.Get(6346), DVDVideoSoft.BurnUtils.StringResources.ProbablyBad })));
					}
					else
					{
						recorderComboBox.Items.Add(new ComboBoxItem<long>(burnerInfos[i].DiscSize.FreeSize,
							String.Concat(new string[] { burnerInfos[i].DeviceLetter, Messages.Strings.Get(6358), CommonUtils.MediaPhysicalTypeToString(burnerInfos[i].InsertedDiscRecorderType),
											Messages.Strings.Get(6364), total.ToString(Messages.Strings.Get(6370)), Messages.Strings.Get(6378), DVDVideoSoft.BurnUtils.StringResources.ProbablyBad })));
					}

					continue;
				}

				// Any other result is listed like Ok, so every burner keeps its row.
				switch (burnerInfos[i].discResolution)
				{
					case DiscResolution.NoDisc:
						// No-disc and busy rows carry value 0, not a free size.
						recorderComboBox.Items.Add(new ComboBoxItem<long>(0,
							burnerInfos[i].DeviceLetter + Messages.Strings.Get(6390) + DVDVideoSoft.DiscUtils.StringResources.NoDisc));
						break;
					case DiscResolution.BurnerBusy:
						recorderComboBox.Items.Add(new ComboBoxItem<long>(0,
							burnerInfos[i].DeviceLetter + Messages.Strings.Get(6396) + DVDVideoSoft.DiscUtils.StringResources.BurnerBusy));
						break;
					case DiscResolution.Ok:
					default:
						// Same size split as the ProbablyBad branch, but without the ProbablyBad
						// suffix.
						total = burnerInfos[i].DiscSize.TotalSize / 1048576d;
						totalGb = total / 1024d;

						if (totalGb > 1d)
						{
							recorderComboBox.Items.Add(new ComboBoxItem<long>(burnerInfos[i].DiscSize.FreeSize,
								String.Concat(new string[] { burnerInfos[i].DeviceLetter, Messages.Strings.Get(6402), CommonUtils.MediaPhysicalTypeToString(burnerInfos[i].InsertedDiscRecorderType),
												Messages.Strings.Get(6408), totalGb.ToString(Messages.Strings.Get(6414)), Messages.Strings.Get(6422) })));
						}
						else
						{
							recorderComboBox.Items.Add(new ComboBoxItem<long>(burnerInfos[i].DiscSize.FreeSize,
								String.Concat(new string[] { burnerInfos[i].DeviceLetter, Messages.Strings.Get(6432), CommonUtils.MediaPhysicalTypeToString(burnerInfos[i].InsertedDiscRecorderType),
												Messages.Strings.Get(6438), total.ToString(Messages.Strings.Get(6444)), Messages.Strings.Get(6452) })));
						}
						break;
				}
			}

			int recorderIndex = GetProvider().Get(SettingKey.RecorderIndex.ToString(), 0);
			// A stored index outside the current burner count, for example after a drive is
			// removed, is reset to 0 both in settings and locally. The list cannot be empty here
			// because that case exits above.
			if (recorderIndex < 0 || recorderIndex >= burnerInfos.Count)
			{
				GetProvider().set(SettingKey.RecorderIndex.ToString(), 0);
				recorderIndex = 0;
			}

			// Handlers are detached while the index is set from code, so restoring the saved
			// choice does not fire OnRecorderChanged or OnOptionsDriveChanged; they are reattached
			// right after.
			recorderComboBox.SelectedIndexChanged -= new EventHandler(OnRecorderChanged);
			if (optionsForm.DriveCombo != null)
			{
				optionsForm.DriveCombo.SelectedIndexChanged -= new EventHandler(OnOptionsDriveChanged);
			}

			recorderComboBox.SelectedIndex = recorderIndex;
			if (optionsForm.DriveCombo != null)
			{
				optionsForm.DriveCombo.SelectedIndex = recorderIndex;
			}

			recorderComboBox.SelectedIndexChanged += new EventHandler(OnRecorderChanged);
			if (optionsForm.DriveCombo != null)
			{
				optionsForm.DriveCombo.SelectedIndexChanged += new EventHandler(OnOptionsDriveChanged);
			}

			// Runs once, after both selections are set and the handlers are reattached.
			PlanBurnActions(true);

			if (DvsMain.Log.IsInfoEnabled)
			{
				DvsMain.Log.Info(Messages.Strings.Get(6462));
			}
		}
	}
}
