using ResourceDealer;

namespace Manager.Main.Communication
{
    /// <summary>
    /// Sequence of steps that are used for reading instrument data
    /// </summary>
    public class ReadInstrumentDataSequence : StepSequence
    {
        #region -   Constructors  -

        /// <summary>
        /// Creates read instrument data sequence.
        /// </summary>
        /// <param name="sequenceName">Name of the sequence.</param>
        public ReadInstrumentDataSequence(string sequenceName)
        {
            SequenceName = sequenceName;
            steps.Add(isInstrumentReady, StepActionType.BackgroundAction);

            // Read instrument data
            steps.Add(readInstrumentData, ResourceDealer.Properties.Resources.InstrumentChecking, StepControlType.DescriptionWithContProgress);

            //Check instrument compatibility
            steps.Add(checkInstrumentCompatibility, StepActionType.BackgroundAction);
        }

        #endregion
    }
}
