/*
 * Sends an autotest template to a new-generation instrument after checking that the instrument is
 * ready, compatible, in the template's region and licensed. The constructor registers the checks
 * before sendList. sendList extracts the template's zip archive to a temporary folder, uploads
 * that folder under the template's name, and deletes the folder afterwards.
 */
using System.IO;
using Manager.AppUtility;
using Manager.AppUtility.Licenses;
using Manager.Database.Autotests;
using Manager.Util;
using PhyInterface.Aggregator;
using ResourceDealer.Properties;
using FeatureName = AppUtility.Licenses.FeatureName;
using LicenseTable = AppUtility.Licenses.LicenseTable;

namespace Manager.Main.Communication
{
	public class UploadAutotestSequence : StepSequence
	{
		private AutotestTemplate autotestTemplate;

		public UploadAutotestSequence(AutotestTemplate autotestTemplate)
		{
			this.autotestTemplate = autotestTemplate;
			SequenceName = Resources.UploadAutotest;
			steps.Add(isInstrumentReady, Resources.InstrumentChecking, StepControlType.Description);
			steps.Add(readInstrumentData, Resources.ReadingInstrumentData, StepControlType.Description);
			steps.Add(checkRegion, StepActionType.BackgroundAction);
			steps.Add(checkInstrumentCompatibility, StepActionType.BackgroundAction);
			steps.Add(PreveriDovoljenja, StepActionType.BackgroundAction);
			steps.Add(sendList, Resources.SendingDataToInstrument, StepControlType.DescriptionWithProgressBar);
		}

		/// <summary>
		/// Extends the base check by comparing the instrument's first child region with the
		/// template's header region. Firmware and profile failures set their own states. A region
		/// mismatch only sets wrongRegion and leaves the step FinishedOK. isOldGenerationInstrument
		/// is set only when every check passes. An exception returns FinishedFailed without storing
		/// it on the step.
		/// </summary>
		protected override StepState checkInstrumentCompatibility(IStep step)
		{
			step.StepState = StepState.FinishedOK;
			using (DealerSpecificExtraPrivileges extraPrivileges = new DealerSpecificExtraPrivileges())
			{
				try
				{
					if (!instrumentData.IsFirmwareCompatible)
					{
						step.StepState = StepState.FirmwareNotCompatible;
					}
					else if (!extraPrivileges.isSupportedInstrument(instrumentData.ProfileCode))
					{
						step.StepState = StepState.InstrumentNotSupported;
					}
					else if (!RegionHelper.Equal(instrumentData.InstrumentRegion.ChildRegions[0], autotestTemplate.Header.DatabaseRegion))
					{
						wrongRegion = true;
					}
					else
					{
						isOldGenerationInstrument = instrumentData.IsOldGenerationInstrument;
						step.StepState = StepState.FinishedOK;
					}
					return step.StepState;
				}
				catch
				{
					return StepState.FinishedFailed;
				}
			}
		}

		#region Calibration

		/// <summary>
		/// Old-generation instruments cannot take autotests. The project name is the template name
		/// up to its last .atmpx, so Test1.atmpx gives Test1. A name without .atmpx makes
		/// LastIndexOf return -1, Substring throws, and the outer catch reports FinishedFailed.
		/// </summary>
		private StepState sendList(IStep step)
		{
			if (instrumentData.IsOldGenerationInstrument)
			{
				return StepState.InstrumentNotSupported;
			}
			try
			{
				using (AggregatorInterface converter = new AggregatorInterface())
				{
					converter.DownloadCountReset += (numberOfItems, events) => AggregatorInterface_CountReset(numberOfItems, events, step);
					converter.DownloadStepExecuted += () => AggregatorInterface_StepExecuted(step);
					converter.DownloadProggresExecuted += (percent) => AggregatorInterface_StepProgress(percent, step);

					string tempPath = MFile.CreateTemporaryDirectory();
					try
					{
						autotestTemplate.FileArchiveInfo.ZipArchive.ExtractAll(tempPath);

						string projectName = autotestTemplate.Name.Substring(0, autotestTemplate.Name.LastIndexOf(".atmpx"));

						converter.AggregatorIppConnector.UploadAutotestToInstrument(tempPath, projectName);
					}
					finally
					{
						// The temporary folder is removed recursively even when extraction or
						// upload throws.
						Directory.Delete(tempPath, true);
					}
				}
				step.StepState = StepState.FinishedOK;
			}
			catch
			{
				step.StepState = StepState.FinishedFailed;
			}
			return step.StepState;
		}

		#endregion

		#region Privileges

		/// <summary>
		/// Checks the instrument's serial number and profile code against the license record for
		/// the autotest feature; without permission the step ends FinishedNotLicensed.
		/// </summary>
		protected virtual StepState PreveriDovoljenja(IStep step)
		{

			using (LicenseTable zapisLicence = new LicenseTable(FeatureName.V1_Avtomatski_Test))
			{

				if (!zapisLicence.PreveriNaborDovoljenj(instrumentData.SerialNumber, instrumentData.ProfileCode))
				{
					step.StepState = StepState.FinishedNotLicensed;
					return step.StepState;
				}
				step.StepState = StepState.FinishedOK;
				return step.StepState;
			}

		}

		#endregion
	}

}
