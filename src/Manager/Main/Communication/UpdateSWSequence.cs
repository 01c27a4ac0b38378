/*
 * Downloads measurements from an instrument and stores them, with separate paths for old- and
 * new-generation instruments. The steps are registered in the order their data flows:
 * readProjectList sets openedProject, readMeasurements fills downloadedList for old generation or
 * downloadedFiles for new generation, and storeMeasurements consumes whichever was filled.
 * Old-generation data becomes tree-view items merged into a fresh temporary datasource or the
 * current one, while new-generation projects arrive as file trees that are each packed into a zip
 * and loaded as DatasourceTV. The base-class flags IsNewData and wrongRegion decide whether the
 * user is asked where to store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Manager.AppUtility;
using Manager.Database;
using Manager.Database.GUIDataHelper;
using Manager.Main.ApplicationStructureTranslator;
using Manager.Util;
using Manager.WindowsComponents;
using PhyInterface.Aggregator;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using BaseStructureObjects = PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using ResourceDealer.Properties;
using Settings = Manager.AppUtility.Settings;


namespace Manager.Main.Communication
{
	public class UpdateSWSequence : StepSequence
	{
		#region Private members

		/// <summary>
		/// The instrument project flagged IsOpened; set by readProjectList and required by the
		/// new-generation branch of readMeasurements.
		/// </summary>
		private InstrumentStorageBlock openedProject;
		/// <summary>
		/// Tree-view items parsed from an old-generation download, merged into DatasourceTV by
		/// storeMeasurements.
		/// </summary>
		private ListTreeViewData downloadedList;
		/// <summary>
		/// File trees downloaded from new-generation instruments; storeMeasurements writes each one
		/// to its own zip archive.
		/// </summary>
		private List<FileHolder> downloadedFiles = new List<FileHolder>();
		#endregion Private members


		#region Construct

		/// <summary>
		/// Starts from an empty data source marked as new, so storeInstrumentData copies the
		/// instrument's region into the header and the old-generation store never offers the
		/// current file.
		/// </summary>
		public UpdateSWSequence()
			: this(new ListTreeViewData())
		{
			IsNewData = true;
			DatasourceTV.Header = new Header(Constants.CurrentChildRegion);
		}

		/// <summary>
		/// Wraps an existing data source; IsNewData is not set here, so its base-class value
		/// decides whether storeMeasurements asks about storing into the current file.
		/// </summary>
		public UpdateSWSequence(ListTreeViewData listTreeViewData)
		{
			DatasourceTV = listTreeViewData;
			SequenceName = Resources.DownloadData;
			steps.Add(isInstrumentReady, Resources.InstrumentChecking, StepControlType.Description);
			steps.Add(readInstrumentData, Resources.ReadingInstrumentData, StepControlType.Description);
			steps.Add(checkInstrumentCompatibility, StepActionType.BackgroundAction);
			steps.Add(storeInstrumentData, Resources.StoringInstrumentData, StepControlType.Description);
			steps.Add(readProjectList, StepActionType.BackgroundAction);
			steps.Add(readMeasurements, Resources.ReadingMeasurements, StepControlType.DescriptionWithProgressBar);
			steps.Add(storeMeasurements, Resources.StoringMeasurements, StepControlType.Description);
		}

		#endregion Construct


		#region Private methods

		/// <summary>
		/// Adds the instrument unless one with the same GuId is already listed, and for new data
		/// takes the instrument's first child region as the header region. Any exception, for
		/// example from a missing first child region, yields FinishedFailed instead of propagating.
		/// </summary>
		protected virtual StepState storeInstrumentData(IStep step)
		{
			try
			{
				var Instrument = new Instrument(instrumentData);
				if (!DatasourceTV.Instruments.Any(x => (x.GuId.Equals(Instrument.GuId))))
				{
					DatasourceTV.Instruments.Add(Instrument);
				}

				if (IsNewData)
				{
					DatasourceTV.Header.DatabaseRegion = instrumentData.InstrumentRegion.ChildRegions[0];
				}
				return StepState.FinishedOK;

			}
			catch
			{
				return StepState.FinishedFailed;
			}
		}

		/// <summary>
		/// Old-generation instruments skip this step with FinishedOK. For newer ones the opened
		/// project is looked up among the instrument's projects and backup files; a null list or no
		/// opened entry gives NoOpenedProject, and any exception gives FinishedFailed.
		/// </summary>
		protected virtual StepState readProjectList(IStep step)
		{
			if (instrumentData.IsOldGenerationInstrument)
			{
				step.StepState = StepState.FinishedOK;
				return step.StepState;
			}
			try
			{
				using (AggregatorInterface converter = new AggregatorInterface())
				{
					List<InstrumentStorageBlock> instStorageBlockList;
					converter.AggregatorIppConnector.GetInstrumentsProjectsAndBackupFiles(out instStorageBlockList);
					List<InstrumentStorageBlock> instStorageBlockList2;
					converter.AggregatorIppConnector.GetInstrumentsFoldersAndFiles(".\\__MOS__\\TEMP_PC", out instStorageBlockList2);

					if (instStorageBlockList != null)
					{
						// If several entries are flagged IsOpened, only the first is used.
						openedProject = instStorageBlockList.FirstOrDefault(x => x.IsOpened);

						if (openedProject == null)
						{
							step.StepState = StepState.NoOpenedProject;
						}
						else
						{
							step.StepState = StepState.FinishedOK;
						}
					}
					else
					{
						step.StepState = StepState.NoOpenedProject;
					}
				}
			}
			catch
			{
				step.StepState = StepState.FinishedFailed;
			}

			return step.StepState;
		}

		/// <summary>
		/// Old generation: downloads raw data, translates it into a BaseStructureProject and parses
		/// that into downloadedList. New generation: ConvertAndDownloadProjectToXml fetches the
		/// opened project as a FileHolder tree that is appended to downloadedFiles, with percentage
		/// progress forwarded to the step. Failures on both paths are logged and turned into step
		/// states.
		/// </summary>
		protected virtual StepState readMeasurements(IStep step)
		{
			if (instrumentData.IsOldGenerationInstrument)
			{
				using (AggregatorInterface converter = new AggregatorInterface())
				{
					converter.DownloadCountReset += (numberOfItems, events) => AggregatorInterface_CountReset(numberOfItems, events, step);
					converter.DownloadStepExecuted += () => AggregatorInterface_StepExecuted(step);

					BaseStructureObjects.BaseStructureProject downloadedProject;
					List<BaseStructureErrorHolder> downloadWarnings = new List<BaseStructureErrorHolder>();

					DownloadedRawData downloadedRawData = new DownloadedRawData();
					GeneralDownloadUploadErrors downloadErrorCode = converter.AggregatedTranslator.DownloadDataFromTheInstrument(downloadedRawData, downloadWarnings);

					if (downloadErrorCode != GeneralDownloadUploadErrors.AllThingsAreOk)
					{
						// The collected warnings are written one per line so the log entry shows
						// why the download failed.
						StringBuilder errorInfo = new StringBuilder();
						foreach (var warn in downloadWarnings)
						{
							errorInfo.AppendLine(warn.Error.ToFormatedString());
						}

						MLogger.WriteError("Error while downloading --> " + errorInfo.ToString());
						step.StepState = GetStepState(downloadErrorCode);
						return step.StepState;
					}

					downloadErrorCode = converter.AggregatedTranslator.TranslateAllDataFromTheInstrument(downloadedRawData, out downloadedProject);
					if (downloadErrorCode == GeneralDownloadUploadErrors.AllThingsAreOk)
					{
						BaseStructureTranslator baseStructureTranslator = new BaseStructureTranslator();
						downloadedList = baseStructureTranslator.ParseStructureObjects(downloadedProject);
						step.StepState = StepState.FinishedOK;
					}
					else
					{
						MLogger.WriteError("Error on parsing data --> " + downloadErrorCode.ToFormatedString());
						step.StepState = GetStepState(downloadErrorCode);
					}
				}

			}
			else
			{

				// Without an opened project there is nothing to fetch; this state is returned
				// without being stored on the step.
				if (openedProject == null)
				{
					return StepState.NoOpenedProject;
				}
				try
				{
					FileHolder downloadedFile = new FileHolder(openedProject.WholePath, "");
					using (AggregatorInterface converter = new AggregatorInterface())
					{
						converter.DownloadCountReset += (numberOfItems, events) => AggregatorInterface_CountReset(numberOfItems, events, step);
						converter.DownloadStepExecuted += () => AggregatorInterface_StepExecuted(step);
						converter.DownloadProggresExecuted += (percent) => AggregatorInterface_StepProgress(percent, step);
						var errorCode = converter.AggregatorIppConnector.ConvertAndDownloadProjectToXml(openedProject, out downloadedFile);
						// Only a Success composer status keeps the file; any other status is
						// logged with the whole error code and fails the step.
						if (errorCode.PackageComposerStatus != IppPackageComposerStatus.Success)
						{
							var info = new StringBuilder()
							.Append("Status: ")
							.Append(errorCode)
							.ToString();
							MLogger.WriteError("Communication error -->" + info);
							step.StepState = StepState.FinishedFailed;
						}
						else
						{
							downloadedFiles.Add(downloadedFile);
							step.StepState = GetStepState(errorCode.PackageComposerStatus);
						}
					}
				}
				catch (Exception e)
				{
					MLogger.WriteError("Error while downloading ", e);
					step.StepState = StepState.FinishedFailed;
				}
			}
			return step.StepState;
		}

		/// <summary>
		/// Sets FinishedOK first, then branches by generation. Old generation merges downloadedList
		/// under a root file id, either in a new temporary datasource or in the current one. New
		/// generation writes each downloaded tree to a zip and reloads DatasourceTV from it, or
		/// reports NoDownloadedData when nothing was downloaded.
		/// </summary>
		protected virtual StepState storeMeasurements(IStep step)
		{
			step.StepState = StepState.FinishedOK;
			bool useCurrentFile = false;


			#region Old Generation

			if (instrumentData.IsOldGenerationInstrument)
			{
				try
				{
					// A region mismatch forces a new file: the user is only informed by a message
					// that closes after 1500 ms, and useCurrentFile stays false.
					if (wrongRegion)
					{
						Prompt.AutoCloseMessageBox(Messages.StoreToNewFile, 1500);
					}
					else if (!IsNewData)
					{
						// The user is asked only for existing data; choosing the DeviceSwitch2
						// option stores into the current file.
						useCurrentFile = Prompt.ShowDoubleDialog(Resources.DownloadData, Resources.DownloadToNewFile, Resources.DownloadToCurrentFile) == OutputResult.DeviceSwitch2;
					}
					string currentFileId = "";
					if (!useCurrentFile)
					{
						// The new datasource is built on a temporary database file for the
						// instrument's first child region and replaces DatasourceTV. Its first
						// item's id becomes the target, and the id stays empty when the datasource
						// has no items.
						ZipFileInfo newDatasource = DatasourceHelper.createNewDatasource(new ZipFileInfo(CommonData.GetTempDatabaseFileInfo(), true), instrumentData.InstrumentRegion.ChildRegions[0]);
						DatasourceTV = new ListTreeViewData();
						IsNewData = true;
						DatasourceTV.SetDataSource(newDatasource);
						DatasourceTV.Name = Resources.NewDocument;
						DatasourceTV.Instruments.Add(new Instrument(instrumentData));
						if (DatasourceTV.Count > 0)
						{
							currentFileId = DatasourceTV[0].Id;
						}
					}
					else
					{
						// The target is the first TVDStructureObject with ObjectID 0; if there is
						// none, FirstOrDefault returns null, the Id access throws, and the catch
						// sets FinishedFailed.
						currentFileId = DatasourceTV.FirstOrDefault(item => item is TVDStructureObject && item.ObjectID == 0).Id;

						// check if that instrument is not present in the list and find appropriate Instrument id 
						if (DatasourceTV.Instruments.FirstOrDefault(inst => inst.GuId.Equals(instrumentData.GuId)) == null)
						{
							DatasourceTV.Instruments.Add(new Instrument(instrumentData));
						}
					}

					DatasourceTV.AddDownloadedData(currentFileId, downloadedList, true);
					step.StepState = StepState.FinishedOK;
				}
				catch
				{
					step.StepState = StepState.FinishedFailed;
				}
			}
			#endregion

			else
			{
			#region New Generation

				// New-generation downloads always go to newly created files, so the data is marked
				// new regardless of what was open.
				IsNewData = true;
				try
				{
					if (wrongRegion)
					{
						Prompt.AutoCloseMessageBox(Messages.StoreToNewFile, 1500);
					}

					string newPath = Settings.Default.UseDatabasePathFolder ? Settings.Default.DatabasePathFolder : CommonData.GetMyDocumentsFolder();
					if (downloadedFiles.Count > 0)
					{
						#region Creating One Zip file for each downloaded project

						foreach (FileHolder downloadedFile in downloadedFiles)
						{
							// The archive name is the last path segment of the downloaded folder
							// with .tmp removed; for example, a folder ending in \Proj1.tmp gives
							// Proj1.
							string currentFileName = downloadedFile.FolderName.Substring(downloadedFile.FolderName.LastIndexOf(@"\") + 1).Replace(".tmp", "");
							var zipFileInfo = new ZipFileInfo {ZipArchive = new Ionic.Zip.ZipFile()};
							SaveFilesInDirOpt(zipFileInfo, downloadedFile.FolderName, downloadedFile);

							// Zips go to My Documents; if the name is taken,
							// MFile.CreateNewFileName supplies another.
							FileInfo fileInfo = new FileInfo(Path.Combine(CommonData.GetMyDocumentsFolder(), currentFileName + Constants.ZIP_FILE_EXTENSION));
							if (fileInfo.Exists)
							{
								fileInfo = new FileInfo(MFile.CreateNewFileName(fileInfo.FullName));
							}
							zipFileInfo.FileInfo = fileInfo;
							zipFileInfo.ZipArchive.Save(fileInfo.FullName);
							// DatasourceTV is replaced on every pass, so after the loop it wraps
							// the last archive saved.
							DatasourceTV = new ListTreeViewData(zipFileInfo);
						}
						#endregion
						step.StepState = StepState.FinishedOK;
					}

					else
					{
						step.StepState = StepState.NoDownloadedData;
					}

				}
				catch (Exception ae)
				{
					MLogger.WriteError("Error while saving to disk", ae);
					step.StepState = StepState.FinishedFailed;
				}
			#endregion
			}
			return step.StepState;
		}


		/// <summary>
		/// Walks a FileHolder tree recursively. Entries with a FileName are files, stored under
		/// their path with baseFolder removed and .mtp replaced by .padf; entries without one are
		/// folders, which are added by name and then descended into. Example: baseFolder C:\T\P.tmp
		/// and file C:\T\P.tmp\a\m.mtp give the entry \a\m.padf.
		/// </summary>
		private void SaveFilesInDirOpt(ZipFileInfo zipFileInfo, string baseFolder, FileHolder file)
		{
			foreach (FileHolder fileHolder in file.ChildList)
			{
				if (!String.IsNullOrEmpty(fileHolder.FileName))
				{
					string shortPath = fileHolder.FullName.Replace(baseFolder, "");
					if (shortPath.EndsWith(".mtp"))
					{
						shortPath = shortPath.Replace(".mtp", ".padf");
					}
					// UpdateEntry overwrites an existing entry of the same name, so a repeated
					// path keeps only its last content.
					zipFileInfo.ZipArchive.UpdateEntry(shortPath, fileHolder.FileContent.ToArray());
				}
				else
				{
					string shortFolder = fileHolder.FolderName.Replace(baseFolder, "");
					zipFileInfo.ZipArchive.AddDirectoryByName(shortFolder);
					SaveFilesInDirOpt(zipFileInfo, baseFolder, fileHolder);
				}
			}
		}

		#endregion Private methods
	}
}
