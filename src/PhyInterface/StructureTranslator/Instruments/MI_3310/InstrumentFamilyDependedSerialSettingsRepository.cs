/*
 * Supplies the serial-port settings for the MI 3310 instrument family through
 * IInstrumentSerialSettings. The settings object is built on the first Get call and cached in one
 * field, and every later call returns that same object. A private copy method can instead rebuild
 * the cache from another settings object, passing each command string through the XML newline
 * helper.
 */
using System.Collections.Generic;
using System.Linq;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.Helpers;

namespace PhyInterface.StructureTranslator.Instruments.MI_3310
{
    /// <summary>
    /// Class that allows dynamic serial setting settings for each instrument
    /// </summary>
    public class InstrumentFamilyDependedSerialSettingsRepository : IInstrumentSerialSettings
    {
        /// <summary>
        /// Cached settings object, null until Get or SetValues first fills it; later Get calls on
        /// the same instance share it.
        /// </summary>
        InstrumentDependedSerialSettings instrumentDependedSerialSettings;

        #region IInstrumentSerialSettings Members

        public InstrumentDependedSerialSettings Get()
        {
            // Defaults are built only while nothing is cached, so a caller that changes the
            // returned object changes what every later Get call sees.
            if (instrumentDependedSerialSettings == null)
            {
                SetDefaultValues();
            }
            return instrumentDependedSerialSettings;
        }

        private void SetValues(InstrumentDependedSerialSettings val)
        {
            // Builds a new object and a new end-line list instead of keeping val, so later edits
            // to val's list do not reach the cache.
            instrumentDependedSerialSettings = new InstrumentDependedSerialSettings();

            instrumentDependedSerialSettings.InstrumentEndLineCommand = new List<string>();
            // Each end-line command is passed through EncodeNewLineFromXml; a null list on val
            // makes Select throw.
            instrumentDependedSerialSettings.InstrumentEndLineCommand.AddRange(
                val.InstrumentEndLineCommand.Select(x => x.EncodeNewLineFromXml())
                );
            instrumentDependedSerialSettings.InstrumentSerialPortTimeOutMiliSeconds = val.InstrumentSerialPortTimeOutMiliSeconds;
            instrumentDependedSerialSettings.InstrumentSupported = val.InstrumentSupported;
            instrumentDependedSerialSettings.InstrumentSupportedCode = val.InstrumentSupportedCode;
            instrumentDependedSerialSettings.NumberOfStoredMeasurementsCommand = val.NumberOfStoredMeasurementsCommand.EncodeNewLineFromXml();
            instrumentDependedSerialSettings.ReadMeasurementCommand = val.ReadMeasurementCommand.EncodeNewLineFromXml();
            instrumentDependedSerialSettings.ReadMeasurementNameCommand = val.ReadMeasurementCommand.EncodeNewLineFromXml();
        }

        private void SetDefaultValues()
        {
            // Defaults: only the two end-line commands go through EncodeNewLine, while the read
            // and count commands keep their literal carriage returns, and both timeouts are 2000
            // ms.
            instrumentDependedSerialSettings = new InstrumentDependedSerialSettings()
            {
                InstrumentSupported = "MI 3310",
                InstrumentSupportedCode = "MI_3310",
                InstrumentEndLineCommand = new List<string>() { "SER0\r".EncodeNewLine(), "SER1\r".EncodeNewLine() },
                ReadMeasurementCommand = "MR1;#num\r",
                ReadMeasurementNameCommand = "",
                NumberOfStoredMeasurementsCommand = "MNU\r",
                InstrumentSerialPortTimeOutMiliSeconds = 2000,
                InstrumentUploadSerialPortTimeOutMiliSeconds = 2000
            };
        }
        #endregion
    }
}
