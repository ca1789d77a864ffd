/*
 * Validates and prepares the main form's disc jobs: it starts an erase, checks the temp drive
 * against the compilation size, decides whether a burn may begin, and builds the parameter objects
 * for file, ISO and erase jobs. Every check reads the shared burnActions set together with layout,
 * secondaryLayout, imagePath and the settings provider. When a check fails, the user sees a
 * message box and an info line is logged if logging is enabled. Some failure paths then call
 * PlanBurnActions again. Only RunErase hands work to burnWorker; the Build methods just return
 * parameter objects.
 */
using DVDVideoSoft.AppFx;
using DVDVideoSoft.BurnUtils;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.DiscBurnerApi.Defs;
using DVDVideoSoft.DiscBurnerApi.InputParams;
using DVDVideoSoft.DiscBurnerApi.MediaItem;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FreeDiscBurner
{
    public partial class Main : DvsMain
    {
        /// <summary>
        /// Starts a full erase only when the planned actions include Erase. Otherwise it tells the
        /// user why the erase cannot run and re-plans with PlanBurnActions(true).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunErase(Object sender, EventArgs e)
        {
            // The parameters are created before the check but are used only in the Erase branch.
            InputParamsToErase inputParams = new InputParamsToErase();

            if (Log.IsInfoEnabled)
            {
                Log.Info(StringConstants.StartedEraseOperation);
            }

            if (burnActions.Contains(BurnAction.Erase))
            {
                SetControlStates(false);

                inputParams.ClientName = StringConstants.EraseClient;
                inputParams.ExclusiveAccess = true;
                inputParams.RepairUnrecognizedRwMedia = false;
                inputParams.FullErase = true;
                // If the Eject setting is absent, the default of true ejects the disc after
                // erasing.
                inputParams.EjectMedia = GetProvider().Get(Main.SettingKey.Eject.ToString(), true);

                // The progress form is cleared before the worker starts, then shown with its close
                // button disabled once the task is running.
                progressForm.HideAndClear();
                ShowRecorderInfo();
                // The task carries the recorder index from settings (0 if unset) and these erase
                // parameters, with every other slot false or null, and runs under the localizer's
                // current culture.
                burnWorker.Start(new BurnerTaskDef(false, GetProvider().Get(Main.SettingKey.RecorderIndex.ToString(), 0), true, inputParams, false, null, false, null, false, null, false, null), locMgr.CurrentCulture);
                progressForm.ShowProgressForm(string.Empty, false);
                progressForm.EnableBtnClose(false);

                if (Log.IsInfoEnabled)
                {
                    Log.Info(StringConstants.UserChooseEraseDisk);
                }
                // Returning here skips the failure messages and the PlanBurnActions call below.
                return;
            }

            // A missing disc gets its own prompt; any other state without Erase is reported as a
            // disc that cannot be erased.
            if (burnActions.Contains(BurnAction.NoDisc))
            {
                MessageBox.Show(StringResources.PleaseInsertDisc, Application.ProductName);
                if (Log.IsInfoEnabled)
                {
                    Log.Info(StringConstants.WaitingMedia);
                }
            }
            else
            {
                MessageBox.Show(StringResources.DiscIsNotEraseable, Application.ProductName);
                if (Log.IsInfoEnabled)
                {
                    Log.Info(StringConstants.DiscIsNotErasable);
                }
            }
            PlanBurnActions(true);
        }
        /// <summary>
        /// Returns true when the temp drive has room for the layout, or when the user chooses Yes
        /// to go on anyway. On No it logs, re-plans with PlanBurnActions(false) and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckTempFreeSpace()
        {
            // Example: 3,221,225,472 bytes is 3072 MB, or 3 GB, so it is shown in GB. A size of
            // exactly 1024 MB is not greater than 1 GB, so it stays in MB.
            double sizeRequiredInMegaBytes = layout.GetSizeOnDisc() / 1024 / 1024d;
            double sizeRequiredInGigaBytes = sizeRequiredInMegaBytes / 1024;
            String neededSpaceText;
            if (sizeRequiredInGigaBytes > 1)
            {
                neededSpaceText = String.Format(StringConstants.NeededSpaceTemp, sizeRequiredInGigaBytes.ToString(StringConstants.SizeFormat), StringConstants.FreeSpaceUnitGb);
            }
            else
            {
                neededSpaceText = String.Format(StringConstants.NeededSpaceTemp, sizeRequiredInMegaBytes.ToString(StringConstants.SizeFormat), StringConstants.FreeSpaceUnitMb);
            }

            // Free space is measured on the root of the drive that holds the configured temp
            // directory, not on the directory itself.
            DriveInfo driveInfoTemp = new DriveInfo(Path.GetPathRoot(GetProvider().getString(Main.SettingKey.TempDirectory.ToString())));
            // TotalFreeSpace is a long, so the first division truncates to whole kilobytes before
            // the double division.
            double freeSpaceTemp = driveInfoTemp.TotalFreeSpace / 1024 / 1024d;
            double freeSpaceTempInGigaBytes = freeSpaceTemp / 1024;
            String freeSpaceTempText;
            if (freeSpaceTempInGigaBytes > 1)
            {
                freeSpaceTempText = String.Format(StringConstants.FreeSpaceTemp, freeSpaceTempInGigaBytes.ToString(StringConstants.SizeFormat), StringConstants.FreeSpaceUnitGb);
            }
            else
            {
                freeSpaceTempText = String.Format(StringConstants.FreeSpaceTemp, freeSpaceTemp.ToString(StringConstants.SizeFormat), StringConstants.FreeSpaceUnitMb);
            }


            //check for free space in TEMP catalog
            if (driveInfoTemp.TotalFreeSpace < layout.GetSizeOnDisc())
            {
                // The comparison above uses raw byte counts, not the rounded display values. The
                // dialog lists free and required space in whichever unit each value was formatted.
                if (MessageBox.Show(StringResources.NotEnoughFreeSpace
                                   + Environment.NewLine
                                   + StringResources.FreeSpace
                                   + freeSpaceTempText
                                   + Environment.NewLine
                                   + StringResources.RequiredSpace
                                   + neededSpaceText
                                   + Environment.NewLine
                                   + StringResources.ClearPlace, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    if (Log.IsInfoEnabled)
                    {
                        Log.Info(StringConstants.NotEnoughTempSpace);
                    }
                    PlanBurnActions(false);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Checks run in order: a writable action must be planned, then the compilation or image
        /// must fit the selected recorder's disc. The first failure shows a message and returns
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean CanStartBurn()
        {
            if (Log.IsInfoEnabled)
            {
                Log.Info(StringConstants.CheckingMedia);
            }

            // None of WriteData, WriteIso or NeedEraseBeforeWriteIso is planned, so no burn is
            // possible.
            if (!burnActions.Contains(BurnAction.WriteData)
                && !burnActions.Contains(BurnAction.WriteIso)
                && !burnActions.Contains(BurnAction.NeedEraseBeforeWriteIso))
            {
                if (burnActions.Contains(BurnAction.NoDisc))
                {
                    MessageBox.Show(StringResources.PleaseInsertDisc, Application.ProductName);
                    if (Log.IsInfoEnabled)
                    {
                        Log.Info(StringConstants.NoDisc);
                    }
                }
                else
                {
                    MessageBox.Show(StringResources.DiscIsNotEraseable, Application.ProductName);
                    if (Log.IsInfoEnabled)
                    {
                        Log.Info(StringConstants.DiscIsNotWritable);
                    }
                }
                return false;
            }

            // This branch covers a data burn with no image selected. If WriteData is planned and
            // imagePath is set, control falls through to the image size check.
            if (burnActions.Contains(BurnAction.WriteData) && string.IsNullOrEmpty(imagePath))
            {
                // The recorder-index setting selects the entry in burnerInfos. The two layouts
                // together must be strictly smaller than the disc, so a 700 MB compilation is
                // rejected on a 700 MB disc.
                if (layout.GetSizeOnDisc() + secondaryLayout.GetSizeOnDisc() >= burnerInfos[GetProvider().getInt(Main.SettingKey.RecorderIndex.ToString())].DiscSize.TotalSize)
                {
                    MessageBox.Show(StringResources.NotEnoughFreeSpaceToBurn, Application.ProductName);
                    if (Log.IsInfoEnabled)
                    {
                        Log.Info(StringConstants.NotEnoughFreeSpaceToBurn);
                    }
                    return false;
                }
                // An empty root layout is rejected only after the size check passes.
                if (layout.GetRootItemCount() == 0)
                {
                    MessageBox.Show(StringResources.AddFilesToBurn, Application.ProductName);
                    if (Log.IsInfoEnabled)
                    {
                        Log.Info(StringConstants.HaveNotItems);
                    }
                    return false;
                }
                return true;
            }

            if (burnActions.Contains(BurnAction.WriteIso) || burnActions.Contains(BurnAction.NeedEraseBeforeWriteIso))
            {
                // With an empty imagePath this check is skipped and true is returned. An image
                // exactly equal to the disc size passes here, unlike the data check's
                // greater-or-equal test.
                if (!string.IsNullOrEmpty(imagePath)
                    && new FileInfo(imagePath).Length > burnerInfos[GetProvider().getInt(Main.SettingKey.RecorderIndex.ToString())].DiscSize.TotalSize)
                {
                    if (Log.IsInfoEnabled)
                    {
                        Log.Info(StringConstants.NotEnoughFreeSpaceToBurn);
                    }
                    MessageBox.Show(StringResources.NotEnoughFreeSpaceToBurn, Application.ProductName);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Builds file-burn parameters from the current settings and layout; the primary layout
        /// alone is passed as the media items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private InputParamsToBurnFiles BuildBurnFilesParams()
        {
            if (Log.IsInfoEnabled)
            {
                Log.Info("");
            }

            InputParamsToBurnFiles inputParams = new InputParamsToBurnFiles();
            inputParams.ClientName = StringConstants.BurnClient;
            inputParams.ExclusiveAccess = true;
            // Unlike RunErase, this reads Eject with no explicit default.
            inputParams.EjectMedia = GetProvider().getBool(Main.SettingKey.Eject.ToString());

            // VerificationLevel
            inputParams.VerificationLevel = BurnVerificationType.None;

            // volumeName
            inputParams.VolumeName = string.IsNullOrEmpty(GetProvider().getString(Main.SettingKey.DiscTitle.ToString()))
                ? BuildDateLabel()
                : GetProvider().getString(Main.SettingKey.DiscTitle.ToString());
            // The stored speed index is passed as the write speed unchanged.
            inputParams.DiscWriteSpeed = GetProvider().getInt(Main.SettingKey.SpeedIndex.ToString());

            // fileSystemTypes
            List<BurnFileSystemType> fileSystemTypes = new List<BurnFileSystemType>();
            // File systems are added in a fixed order: ISO 9660, Joliet, UDF. If none is enabled,
            // UDF alone is used.
            if (GetProvider().getBool(Main.SettingKey.ISO9660Check.ToString()))
            {
                fileSystemTypes.Add(BurnFileSystemType.Iso9660);
            }
            if (GetProvider().getBool(Main.SettingKey.JolietCheck.ToString()))
            {
                fileSystemTypes.Add(BurnFileSystemType.Joliet);
            }
            if (GetProvider().getBool(Main.SettingKey.UDFCheck.ToString()))
            {
                fileSystemTypes.Add(BurnFileSystemType.Udf);
            }
            if (fileSystemTypes.Count == 0)
            {
                fileSystemTypes.Add(BurnFileSystemType.Udf);
            }
            inputParams.FileSystemTypes = fileSystemTypes;
            inputParams.MediaItems = layout;

            // The check needs exactly two root directories named AudioTsFolder and VideoTsFolder,
            // in either order. Such a layout always closes the media and never continues a
            // multisession, whatever FinalizeDisc says.
            if (layout.GetRootItemCount() == 2
                && ((layout.GetRootItemByIndex(0).IsDirectory
                     && layout.GetRootItemByIndex(0).NameDefinedByUser == StringConstants.AudioTsFolder
                     && layout.GetRootItemByIndex(1).IsDirectory
                     && layout.GetRootItemByIndex(1).NameDefinedByUser == StringConstants.VideoTsFolder)
                    || (layout.GetRootItemByIndex(1).IsDirectory
                     && layout.GetRootItemByIndex(1).NameDefinedByUser == StringConstants.AudioTsFolder
                     && layout.GetRootItemByIndex(0).IsDirectory
                     && layout.GetRootItemByIndex(0).NameDefinedByUser == StringConstants.VideoTsFolder)))
            {
                inputParams.CloseMedia = true;
                inputParams.ContinueMultiSession = false;
            }
            else
            {
                // Otherwise FinalizeDisc decides both flags together. True closes the disc and
                // starts no further session; false leaves it open for another session.
                inputParams.CloseMedia = GetProvider().getBool(Main.SettingKey.FinalizeDisc.ToString());
                inputParams.ContinueMultiSession = !GetProvider().getBool(Main.SettingKey.FinalizeDisc.ToString());
            }

            // TempDirectoryForStashFiles
            inputParams.TempDirectoryForStashFiles = GetProvider().getString(Main.SettingKey.TempDirectory.ToString());
            return inputParams;
        }
        /// <summary>
        /// Burns the file at imagePath. MaxWaitSeconds bounds the wait for completion, and the
        /// volume name falls back to BuildDateLabel when no disc title is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private InputParamsToBurnIso BuildBurnIsoParams()
        {
            if (Log.IsInfoEnabled)
            {
                Log.Info("");
            }

            // An ISO burn always closes the media and never continues a multisession.
            return new InputParamsToBurnIso()
            {
                ClientName = StringConstants.IsoBurnClient,
                ExclusiveAccess = true,
                CloseMedia = true,
                ContinueMultiSession = false,
                EjectMedia = GetProvider().getBool(Main.SettingKey.Eject.ToString()),
                FilePath = imagePath,
                MaxWaitToFinishSeconds = MaxWaitSeconds,
                VerificationLevel = BurnVerificationType.None,
                VolumeName = string.IsNullOrEmpty(GetProvider().getString(Main.SettingKey.DiscTitle.ToString()))
                    ? BuildDateLabel()
                    : GetProvider().getString(Main.SettingKey.DiscTitle.ToString()),
                DiscWriteSpeed = GetProvider().getInt(Main.SettingKey.SpeedIndex.ToString())
            };
        }
        /// <summary>
        /// Builds a quick erase (FullErase false) that never ejects. RunErase does not use it; it
        /// builds its own full-erase parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private InputParamsToErase BuildEraseParams()
        {
            if (Log.IsInfoEnabled)
            {
                Log.Info("");
            }

            return new InputParamsToErase()
            {
                ClientName = StringConstants.EraseClient,
                ExclusiveAccess = true,
                RepairUnrecognizedRwMedia = false,
                FullErase = false,
                EjectMedia = false
            };
        }
    }
}
