/*
 * Talks to the instrument through the shared BaseSerial singleton to count stored measurements,
 * read one measurement by number, or send any command, while the remaining interface calls report
 * not supported or -1. Each working method checks that the port is ready, sends through
 * ReadSerialData and strips a trailing "SER\r" that can arrive because the instrument does not
 * answer every command. Commands, end lines and timeouts come from the
 * InstrumentDependedSerialSettings passed in or from AllInstrumentsSettings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using static PhyInterface.GeneralInterfaces.CallBackDelegates;
using PhyInterface.SerialInterface;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;

namespace PhyInterface.StructureTranslator.Instruments.MI_3309 {
	public class DeltaPatSerialRepository : IInstrumentSerial{
		#region IInstrumentSerial Members

		public int GetNumberOfMeasurementsStored(InstrumentDependedSerialSettings instrumentSett, int timeOutMiliSec = -1) {
			if(!BaseSerial.Instance.SerialPortReady || instrumentSett == null) {
				return -1;
			}

			// Only a positive argument overrides the instrument timeout, so 0 and the default -1
			// both keep the instrument's setting.
			var timeOut = instrumentSett.InstrumentSerialPortTimeOutMiliSeconds;

			if(timeOutMiliSec > 0) {
				timeOut = timeOutMiliSec;
			}

			// The global end-line list is used here, not the instrument's own end lines, and the
			// reply is decoded with Encoding.Default.
			var outStr = BaseSerial.Instance.ReadSerialData(instrumentSett.NumberOfStoredMeasurementsCommand, AllInstrumentsSettings.Instance.SerSettings.EndLineCommands, Encoding.Default,
													timeOut, true, true);

			if(outStr == null) {
				return -1;
			}
			
			// Dhecking if we have read more then we asked for. This is possible becouse Mi doesn't send an answer to all commends
			if(outStr.EndsWith("SER\r")) {
				// A reply of "12SER\r" becomes "12" and parses to 12.
				outStr = outStr.Substring(0, outStr.Length - 4);
			}

			int val;
			// A reply that is not a whole number gives -1, the same value as a closed port or a
			// failed read.
			if(int.TryParse(outStr, out val)) {
				return val;
			}

			return -1;
		}

		public int GetNumberOfMeasurementNames(InstrumentDependedSerialSettings instrumentSett, int timeOutMiliSec = -1) {
			return -1;
		}

		public string CustomCommand(string command, List<string> endLines, Encoding encoding, int timeOutMiliSec = -1) {
			if(!BaseSerial.Instance.SerialPortReady) {
				return null;
			}

			// A command that does not already end in "\r\n" or "\n\r" loses every CR and LF and
			// gets "\r\n" appended, so "ABC\r" is sent as "ABC\r\n". A command with a proper
			// ending is sent as it is, inner line breaks included.
			if(!command.EndsWith("\r\n") && !command.EndsWith("\n\r")) {
				command = Regex.Replace(command, "\n", string.Empty);
				command = Regex.Replace(command, "\r", string.Empty);

				command += "\r\n";
			}

			var timeOut = AllInstrumentsSettings.Instance.SerSettings.DefaultSerialPortTimeOutMiliSeconds;

			// Unlike the count query, 0 is accepted here as an explicit timeout, and only a
			// negative value falls back to the default.
			if(timeOutMiliSec > -1) {
				timeOut = timeOutMiliSec;
			}

			var outStr = BaseSerial.Instance.ReadSerialData(command, endLines, encoding, timeOut, true, true);

			if(outStr == null)
				return null;

			// Dhecking if we have read more then we asked for. This is possible becouse Mi doesn't send an answer to all commends
			if(outStr.EndsWith("SER\r")) {
				outStr = outStr.Substring(0, outStr.Length - 4);
			}

			return outStr;
		}

		public GeneralDownloadUploadErrors ReadMeasurementString(InstrumentDependedSerialSettings instrumentSett, Encoding encoding, int measurementId,
															out string outString) {
			outString = null;

			if(!BaseSerial.Instance.SerialPortReady || instrumentSett == null)
				return GeneralDownloadUploadErrors.SerialPortNotOpened;

			// "#num" in the command is replaced by the id, so the default "MR1;#num\r" with id 7
			// sends "MR1;7\r".
			var command = instrumentSett.ReadMeasurementCommand.Replace("#num", measurementId.ToString());

			// A null encoding falls back to Encoding.Default, and reading stops on the
			// instrument's own end lines.
			var outStr = BaseSerial.Instance.ReadSerialData(command, instrumentSett.InstrumentEndLineCommand, encoding ?? Encoding.Default,
													instrumentSett.InstrumentSerialPortTimeOutMiliSeconds, true, true);

			// A failed or timed-out read is reported as NoTabletDownloaded.
			if(outStr == null)
				return GeneralDownloadUploadErrors.NoTabletDownloaded;

			// Dhecking if we have read more then we asked for. This is possible becouse Mi doesn't send an answer to all commends
			if(outStr.EndsWith("SER\r")) {
				outStr = outStr.Substring(0, outStr.Length - 4);
			}

			outString = outStr;

			return GeneralDownloadUploadErrors.NoError;
		}

		public GeneralDownloadUploadErrors ReadMeasurementNameString(InstrumentDependedSerialSettings instrumentSett, Encoding encoding, int measurementId, out string outString) {
			outString = null;

			return GeneralDownloadUploadErrors.MethodNotSupported;
		}

		public GeneralDownloadUploadErrors ClearInstrumentInternalMemory(InstrumentDependedSerialSettings instrumentSett, StartDownloadFromInstrument startDownloadDelegate,
																	StepExecutedDownloadFromInstrument executedDownloadStepDelegate) {
			return GeneralDownloadUploadErrors.MethodNotSupported;
		}

		public GeneralDownloadUploadErrors UploadStructureObject(InstrumentDependedSerialSettings instrumentSett, string dataToUpload) {
			return GeneralDownloadUploadErrors.MethodNotSupported;
		}

		#endregion
	}
}
