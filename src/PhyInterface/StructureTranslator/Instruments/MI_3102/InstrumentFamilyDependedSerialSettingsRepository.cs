/*
 * Supplies the serial settings for the MI 3102BT instrument. Get builds the defaults on its first
 * call and then keeps returning that same cached object. SetValues instead replaces the cache with
 * a copy of a given settings object whose end lines and command strings are converted with
 * EncodeNewLineFromXml.
 */
using System.Linq;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects;
using PhyInterface.StructureTranslator.Helpers;

namespace PhyInterface.StructureTranslator.Instruments.MI_3102
{
    public class InstrumentFamilyDependedSerialSettingsRepository : IInstrumentSerialSettings
    {
        /// <summary>
        /// Stays null until Get or SetValues fills it. Because every Get call returns this one
        /// object, a caller that changes the result also changes what later callers of this
        /// instance see.
        /// </summary>
        private InstrumentDependedSerialSettings instrumentDependedSerialSettings;

        #region IInstrumentSerialSettings Members

        public InstrumentDependedSerialSettings Get()
        {
            if (instrumentDependedSerialSettings == null)
                SetDefaultValues();
            return instrumentDependedSerialSettings;
        }
        /// <summary>
        /// Builds a new object instead of keeping val, and converts each end-line entry and command
        /// through EncodeNewLineFromXml. UploadSchemaStructureObject and
        /// InstrumentUploadSerialPortTimeOutMiliSeconds are not copied, so they keep their type
        /// defaults.
        /// </summary>
        private void SetValues(InstrumentDependedSerialSettings val)
        {
            instrumentDependedSerialSettings = new InstrumentDependedSerialSettings();
            instrumentDependedSerialSettings.InstrumentEndLineCommand = new System.Collections.Generic.List<string>();
            instrumentDependedSerialSettings.InstrumentEndLineCommand.AddRange(val.InstrumentEndLineCommand.Select(x => x.EncodeNewLineFromXml()));
            instrumentDependedSerialSettings.InstrumentSerialPortTimeOutMiliSeconds = val.InstrumentSerialPortTimeOutMiliSeconds;
            instrumentDependedSerialSettings.InstrumentSupported = val.InstrumentSupported;
            instrumentDependedSerialSettings.InstrumentSupportedCode = val.InstrumentSupportedCode;

            instrumentDependedSerialSettings.NumberOfStoredMeasurementsCommand = val.NumberOfStoredMeasurementsCommand.EncodeNewLineFromXml();
            instrumentDependedSerialSettings.ReadMeasurementCommand = val.ReadMeasurementCommand.EncodeNewLineFromXml();
            instrumentDependedSerialSettings.ReadMeasurementNameCommand = val.ReadMeasurementNameCommand.EncodeNewLineFromXml();
            instrumentDependedSerialSettings.NumberOfStoredMeasurementNamesCommand = val.NumberOfStoredMeasurementNamesCommand.EncodeNewLineFromXml();
            instrumentDependedSerialSettings.ClearInternalMemoryCommand = val.ClearInternalMemoryCommand.EncodeNewLineFromXml();
        }
        /// <summary>
        /// The "#num" in the two read commands is the placeholder that the serial repository
        /// replaces with the measurement id. The four end-line entries include a bare "\r". The
        /// normal command timeout is 1250 ms and the upload timeout is 2000 ms.
        /// </summary>
        private void SetDefaultValues()
        {
            instrumentDependedSerialSettings = new
                InstrumentDependedSerialSettings()
                                                {
                                                    InstrumentSupported = "MI 3102BT",
                                                    InstrumentSupportedCode = "MI_3102BT",
                                                    InstrumentEndLineCommand =
                                                        new System.Collections.Generic.List<string>()
                                                                            {
                                                                                "SER\r".EncodeNewLine(),
                                                                                "SER1\r".EncodeNewLine(),
                                                                                "SER2\r".EncodeNewLine(),
                                                                                "\r".EncodeNewLine(),
                                                                            },
                                                    ReadMeasurementCommand = "MR1;#num\r",
                                                    ReadMeasurementNameCommand = "MN1;#num\r",
                                                    NumberOfStoredMeasurementsCommand = "MNU\r",
                                                    ClearInternalMemoryCommand = "MCM\r",
                                                    UploadSchemaStructureObject = "MAS",
                                                    NumberOfStoredMeasurementNamesCommand = "MNN\r",

                                                    InstrumentSerialPortTimeOutMiliSeconds = 1250,
                                                    InstrumentUploadSerialPortTimeOutMiliSeconds = 2000,
                                                };         
            

        }

        #endregion
    }
}
