/*
 * Provides the MI 3309 serial settings and builds them lazily. The first Get fills the cached
 * field with fixed defaults, and later calls return that same object. SetValues is a second way to
 * fill the cache: it copies another settings object and passes each command and end line through
 * EncodeNewLineFromXml.
 */
using System.Collections.Generic;
using System.Linq;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.Helpers;

namespace PhyInterface.StructureTranslator.Instruments.MI_3309 {
	public class InstrumentFamilyDependedSerialSettingsRepository : IInstrumentSerialSettings{
		#region Privates

		/// <summary>
		/// Null until Get or SetValues fills it, then shared by every later Get.
		/// </summary>
		private InstrumentDependedSerialSettings instrumentDependedSerialSettings;

		#endregion

		#region IInstrumentSerialSettings Members

		/// <summary>
		/// Callers all receive the same instance, so a change one caller makes to it is seen by the
		/// others.
		/// </summary>
		public InstrumentDependedSerialSettings Get() {
			if(instrumentDependedSerialSettings == null) {
				SetDefaultValues();
			}

			return instrumentDependedSerialSettings;
		}

		#endregion

		private void SetValues(InstrumentDependedSerialSettings val) {
			// A fresh object and a fresh end-line list are built instead of keeping val, so later
			// changes to val's list do not reach the cache.
			instrumentDependedSerialSettings = new InstrumentDependedSerialSettings();

			instrumentDependedSerialSettings.InstrumentEndLineCommand = new List<string>();
			instrumentDependedSerialSettings.InstrumentEndLineCommand.AddRange(val.InstrumentEndLineCommand.Select(x => x.EncodeNewLineFromXml()));

			instrumentDependedSerialSettings.InstrumentSerialPortTimeOutMiliSeconds = val.InstrumentSerialPortTimeOutMiliSeconds;
			instrumentDependedSerialSettings.InstrumentSupported = val.InstrumentSupported;
			instrumentDependedSerialSettings.InstrumentSupportedCode = val.InstrumentSupportedCode;
			instrumentDependedSerialSettings.NumberOfStoredMeasurementsCommand = val.NumberOfStoredMeasurementsCommand.EncodeNewLineFromXml();
			instrumentDependedSerialSettings.ReadMeasurementCommand = val.ReadMeasurementCommand.EncodeNewLineFromXml();
			instrumentDependedSerialSettings.ClearInternalMemoryCommand = val.ClearInternalMemoryCommand.EncodeNewLineFromXml();
		}

		private void SetDefaultValues() {
			// The 5000 ms timeout is what the serial repository uses when no positive timeout is
			// passed, and "#num" in the read command is the placeholder it replaces with the
			// measurement id.
			instrumentDependedSerialSettings = new InstrumentDependedSerialSettings() {
				InstrumentSupported = "MI 3309",
				InstrumentSupportedCode = "MI_3309",
				InstrumentEndLineCommand = new List<string> { "SER\r".EncodeNewLine() },
				ReadMeasurementCommand = "MR1;#num\r",
				NumberOfStoredMeasurementsCommand = "MNU\r",
				ClearInternalMemoryCommand = string.Empty,
				InstrumentSerialPortTimeOutMiliSeconds = 5000

			};

		}
	}
}
