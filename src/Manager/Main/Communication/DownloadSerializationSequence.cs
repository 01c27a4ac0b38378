/*
 * Downloads raw data from an old-generation instrument and translates it into a
 * BaseStructureProject that callers read through Project; nothing is stored to disk or to a data
 * source here. The constructor registers three steps in this order: the base-class instrument
 * check, the instrument data read, then readMeasurements, which relies on instrumentData from the
 * previous step. Project stays null until translation runs, and after a failed translation it
 * holds whatever the translator's out parameter gave, so the step state is what tells success.
 */
using System.Collections.Generic;
using PhyInterface.Aggregator;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using BaseStructureObjects = PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using ResourceDealer.Properties;

namespace Manager.Main.Communication
{
    public class DownloadSerializationSequence : StepSequence
    {
        /// <summary>
        /// Assigned only through the out parameter of TranslateAllDataFromTheInstrument; it remains
        /// null when the instrument is not old-generation or the raw download fails.
        /// </summary>
        private BaseStructureObjects.BaseStructureProject project;
        public BaseStructureObjects.BaseStructureProject Project
        {
            get
            {
                return project;
            }
        }

        public DownloadSerializationSequence()
        {
            SequenceName = "Download ter Serializacija v datoteko";
            steps.Add(isInstrumentReady, Resources.InstrumentChecking, StepControlType.Description);
            steps.Add(readInstrumentData, Resources.ReadingInstrumentData, StepControlType.Description);
            steps.Add(readMeasurements, Resources.ReadingMeasurements, StepControlType.Description);
        }

        /// <summary>
        /// Only old-generation instruments are handled; any other gets InstrumentNotSupported. The
        /// raw download must return AllThingsAreOk before translation is attempted, and a non-OK
        /// code from either call is mapped to a step state by GetStepState. Download warnings are
        /// collected but not read here.
        /// </summary>
        protected virtual StepState readMeasurements(IStep step)
        {
            if (instrumentData.IsOldGenerationInstrument)
            {
                using (AggregatorInterface converter = new AggregatorInterface())
                {
                    // The converter's count-reset and step events go to the base-class handlers
                    // together with this step.
                    converter.DownloadCountReset += (numberOfItems, events) => AggregatorInterface_CountReset(numberOfItems, events, step);
                    converter.DownloadStepExecuted += () => AggregatorInterface_StepExecuted(step);

                    List<BaseStructureErrorHolder> downloadWarnings = new List<BaseStructureErrorHolder>();

                    DownloadedRawData downloadedRawData = new DownloadedRawData();
                    GeneralDownloadUploadErrors downloadErrorCode = converter.AggregatedTranslator.DownloadDataFromTheInstrument(downloadedRawData, downloadWarnings);

                    if (downloadErrorCode != GeneralDownloadUploadErrors.AllThingsAreOk)
                    {
                        step.StepState = GetStepState(downloadErrorCode);
                        return step.StepState;
                    }

                    downloadErrorCode = converter.AggregatedTranslator.TranslateAllDataFromTheInstrument(downloadedRawData, out project);
                    if (downloadErrorCode == GeneralDownloadUploadErrors.AllThingsAreOk)
                    {
                        step.StepState = StepState.FinishedOK;
                        return step.StepState;
                    }
                    // Translation failed, so its error code decides the state while the using
                    // block still disposes the converter.
                    step.StepState = GetStepState(downloadErrorCode);
                }
            }
            else
                step.StepState = StepState.InstrumentNotSupported;
            return step.StepState;
        }
    }
}
