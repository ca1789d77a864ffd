/*
 * Drives the progress window while a burner task runs. OnBurnProgressChanged turns erase and write
 * progress events into bar updates and status lines. On cancel, error or 100 percent it hands off
 * to CompleteProgressForm, which switches the window to its completed look. OnTaskCompleted then
 * refreshes the space display, enables closing, may offer a shutdown and plans burn actions again.
 * ShowRecorderInfo adds a line naming the selected recorder and its inserted disc. The
 * appendProgress field is shared across these calls: it is false after a success and true after
 * each in-progress line, and it is passed to AddProcessStrings.
 */
using DVDVideoSoft.AppFx;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.AppFxApi.Defs;
using DVDVideoSoft.BurnUtils;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.DiscBurnerApi;
using DVDVideoSoft.DiscBurnerApi.Defs;
using DVDVideoSoft.DiscBurnerApi.Utils;
using DVDVideoSoft.DiscUtils;
using DVDVideoSoft.Utils;
using FreeDiscBurner.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FreeDiscBurner
{
    public partial class Main : DvsMain
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBurnProgressChanged(object sender,
			ProgressChangedEventArgs eventArgs)
		{
			// UserState is read as BurnerTaskEventArgs, and its TaskKind picks the branch. Task
			// kinds other than erasing and writing are only logged.
			var burnerEventArgs = eventArgs.UserState as BurnerTaskEventArgs;
            List<ProcessingString> listStrings;
			if (Log.IsInfoEnabled)
				Log.Info("eventArgs.UserState ");
			if (burnerEventArgs.TaskKind == ActionType.FormattingMedia)
			{
				progressForm.SetProgress(eventArgs.ProgressPercentage);
				// Checks run in the order cancel, error, then 100 percent, so a cancelled or
				// failed task that reports 100 never shows the success message.
				if (burnerEventArgs.Cancelled)
				{
					CompleteProgressForm(false, StringResources.Canceled);
				}
				else if ((burnerEventArgs.Exception != null) ||
					(burnerEventArgs.BurnerException != null))
				{
					CompleteProgressForm(false, StringResources.ErasingError);
				}
				else if (eventArgs.ProgressPercentage == 100)
				{
					CompleteProgressForm(true, StringResources.ErasingSuccess);
					// Cleared so the first in-progress line of a later task reaches
					// AddProcessStrings with false.
					appendProgress = false;
				}
				else
				{
					listStrings = new List<ProcessingString>();
					listStrings.Add(new ProcessingString(StringResources.ErasingInProgress, progressForm.GetColor(ProgressColorKind.Current), true));
					progressForm.AddProcessStrings(listStrings, appendProgress);
					appendProgress = true;
				}
			}
			else if (burnerEventArgs.TaskKind == ActionType.WritingData)
			{
				progressForm.SetProgress(eventArgs.ProgressPercentage);
				if (burnerEventArgs.Cancelled)
				{
					// The offer-screen flag is set false on cancel or error and true only when
					// writing reaches 100 percent.
					m_bShowOfferScreen = false;
					CompleteProgressForm(false, StringResources.Canceled);
				}
				else if ((burnerEventArgs.Exception != null) ||
					(burnerEventArgs.BurnerException != null))
				{
					m_bShowOfferScreen = false;
					CompleteProgressForm(false, StringResources.BurningError);
				}
				else if (eventArgs.ProgressPercentage == 100)
				{
					m_bShowOfferScreen = true;
					CompleteProgressForm(true, StringResources.BurningSuccess);
					appendProgress = false;
				}
				else
				{
					listStrings = new List<ProcessingString>();
					// Data, DVD-Video and ISO writes, including their erase-first variants, report
					// staged progress through BurningFilesState. Audio writes use the plain event
					// percentage below.
					if (burnActions.Contains(BurnAction.WriteData) ||
						burnActions.Contains(BurnAction.WriteDVDVideo) ||
						burnActions.Contains(BurnAction.WriteIso) ||
						burnActions.Contains(BurnAction.NeedEraseBeforeWriteDVDVideo) ||
						burnActions.Contains(BurnAction.NeedEraseBeforeWriteIso))
					{
						if (burnerEventArgs.BurningFilesState.CurrentActionType == BurnActionType.CreateFileSystem)
						{
							// While the file system is being built, the bar shows the state's
							// ApproximatePercent instead of the event's percentage.
							progressForm.SetProgress(burnerEventArgs.BurningFilesState.ApproximatePercent);
							listStrings.Add(new ProcessingString(MessagesTraslations.BurnActionTypeMT(burnerEventArgs.BurningFilesState.CurrentActionType), progressForm.GetColor(ProgressColorKind.Current), true));
						}
						else if (burnerEventArgs.BurningFilesState.CurrentActionType == BurnActionType.Writing)
						{
							if (burnerEventArgs.BurningFilesState.CurrentSubActionType == BurnWriteActionType.CalibratingPower)
							{
								// Power calibration puts the current bar at 0 and passes -1 to the
								// total bar.
								progressForm.SetProgress(0);
								progressForm.SetTotalProgress(-1);
								listStrings.Add(new ProcessingString(MessagesTraslations.BurnWriteActionTypeMT(burnerEventArgs.BurningFilesState.CurrentSubActionType), progressForm.GetColor(ProgressColorKind.Current), true));
							}
							else if (burnerEventArgs.BurningFilesState.CurrentSubActionType == BurnWriteActionType.WritingData)
							{
								progressForm.SetTotalProgress(eventArgs.ProgressPercentage);
								progressForm.SetProgress(eventArgs.ProgressPercentage);
								// The label is chosen in a fixed order: WriteData first, then ISO,
								// then the DVD folder. If burnActions holds both WriteData and
								// WriteIso, the current-file line is shown.
								if (burnActions.Contains(BurnAction.WriteData)) listStrings.Add(new ProcessingString(StringResources.BurningFiles + " " + burnerEventArgs.BurningFilesState.CurrentFile, progressForm.GetColor(ProgressColorKind.Current), true));
								else if (burnActions.Contains(BurnAction.WriteIso) ||
									burnActions.Contains(BurnAction.NeedEraseBeforeWriteIso)) listStrings.Add(new ProcessingString(
									StringResources.ImageBurning + " " + imagePath, progressForm.GetColor(ProgressColorKind.Current), true));
								else if (burnActions.Contains(BurnAction.WriteDVDVideo) ||
									burnActions.Contains(BurnAction.NeedEraseBeforeWriteDVDVideo)) listStrings.Add(new ProcessingString(StringResources.BurningDVDFolder, progressForm.GetColor(ProgressColorKind.Current), true));
							}
						}
					}
					else if (burnActions.Contains(BurnAction.WriteAudio) ||
						burnActions.Contains(BurnAction.NeedEraseBeforeWriteAudio))
					{
						progressForm.SetTotalProgress(eventArgs.ProgressPercentage);
						progressForm.SetProgress(eventArgs.ProgressPercentage);
						listStrings.Add(new ProcessingString(StringResources.BurningTracks, progressForm.GetColor(ProgressColorKind.Current), true));
					}
					// When no branch added a line, an empty list is still passed and
					// appendProgress still becomes true.
					progressForm.AddProcessStrings(listStrings, appendProgress);
					appendProgress = true;
				}
			}
			if (Log.IsInfoEnabled)
				Log.Info("Burn progress processed");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTaskCompleted(object sender, TaskCompleteEventArgs eventArgs)
		{
			if (Log.IsInfoEnabled)
				Log.Info("Task completed");
			UpdateSpaceDisplay();
			progressForm.EnableBtnClose(true);
			// The shutdown option is read from the settings provider. If the warning is accepted,
			// the machine is shut down and the return skips PlanBurnActions.
			if (GetProvider().getBool(PN.ShutDown.ToString()))
			{
				Log.Debug("Showing shutdown warning");
				ShutDownWarningForm shutDownWarningForm = new ShutDownWarningForm(this);
				if (shutDownWarningForm.ShowModal() == DialogResult.OK)
				{
					Log.Debug("Shutting down...");
					Functions.Shutdown(false, true);
					return;
				}
			}
			// Reached when shutdown is off or the warning is not accepted with OK.
			PlanBurnActions(true);
			if (Log.IsInfoEnabled)
				Log.Info("Re-enabling buttons");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CompleteProgressForm(bool			success,
			string message)
		{
            Icon icon;
            string backText;
            Color colorText;
			if (Log.IsInfoEnabled)
				Log.Info("BaseCaption");
			// The display mode switches to Completed before the sound, icon and final line are
			// set.
			progressForm.DisplayMode = ProgressDisplayMode.Completed;

			PlayFinishSound(success
				? Functions.FinishSound.Success : Functions.FinishSound.Error);

			// Success picks the success icon, Yes text and success color. Failure picks the error
			// icon, No text and error color.
			icon = success ? Resources.Success : Resources.Error;

			backText = success ? StringResources.Yes : StringResources.No;

			colorText = progressForm.GetColor(success
				? ProgressColorKind.Success : ProgressColorKind.Error);

			// Drops the last line, usually the running status, so the final message takes its
			// place.
			progressForm.RemoveLastProcessString();

			progressForm.AddProcessString(new ProcessingString(message, icon, backText, colorText), false);

			progressForm.SetCaptionBase(OfferWindowTitle, true);
			if (Log.IsInfoEnabled)
				Log.Info("Progress form completed");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowRecorderInfo()
		{
			Icon iconSelectRecorder;
			if (Log.IsInfoEnabled)
				Log.Info("Showing recorder info");
			progressForm.SetCaptionBase(OfferWindowTitle, true);
			try
			{
                SHFILEINFO shFileInfo = new SHFILEINFO();
				// Asks the shell for the small icon of the selected recorder's drive letter. The
				// recorder index comes from settings and defaults to 0.
				WinApi.SHGetFileInfo(burnerInfos[GetProvider().Get(SettingKey.RecorderIndex.ToString(), 0)].DeviceLetter, 0, ref shFileInfo, (uint)Marshal.SizeOf(shFileInfo), WinApi.SHGFI_ICON | WinApi.SHGFI_SMALLICON);
                try
                {
                    // The icon is cloned so the copy stays usable after the shell handle is
                    // destroyed in the finally block.
                    iconSelectRecorder = (Icon)Icon.FromHandle(shFileInfo.hIcon).Clone();
                } finally
                {
                    WinApi.DestroyIcon(shFileInfo.hIcon);
				}
			} catch (Exception)
			{
				// Any failure while getting the icon leaves it null, and the recorder line is
				// still added.
				iconSelectRecorder = null;
			}
			// Builds the line as name, inserted-disk text, media type and disc-inserted text. The
			// name comes from Get with default 0, and the media type from getInt.
			progressForm.AddProcessString(burnerInfos[GetProvider().Get(SettingKey.RecorderIndex.ToString(), 0)].DeviceInfo.FriendlyName + " " + StringResources.WithInsertedDisk + ": " + CommonUtils.MediaPhysicalTypeToString(burnerInfos[GetProvider().getInt(SettingKey.RecorderIndex.ToString())].InsertedDiscRecorderType) + " " + StringResources.DiscInserted, iconSelectRecorder, StringResources.Yes, Color.Black);
			if (Log.IsInfoEnabled)
				Log.Info("Recorder info shown");
		}
    }
}
