/*
 * Implements the serial protocol for one instrument family on top of the shared BaseSerial port.
 * Each public method first checks that the port is ready and the settings are present. It then
 * sends a command through BaseSerial.Instance.ReadSerialData, strips a trailing "SER\r" from the
 * reply and interprets what is left. Count queries parse an integer, measurement reads retry and
 * verify per-line checksums, and clearing or uploading succeeds only on a "SER\r" ending. The two
 * private completion checks are passed to ReadSerialData as delegates that decide when a
 * multi-line reply has fully arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PhyInterface.SerialInterface;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.Helpers;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects;
using PhyInterface.GeneralInterfaces;

namespace PhyInterface.StructureTranslator.Instruments.MI_3102
{
    public class EurotestXeSerialRepository :IInstrumentSerial
    {
        #region IInstrumentSerial Members

        /// <summary>
        /// Returns the parsed count, or -1 when the port is not ready, the settings are null, no
        /// reply arrives or the reply is not numeric, so callers cannot tell these cases apart. A
        /// caller timeout only overrides the instrument default when it is above zero.
        /// </summary>
        public int GetNumberOfMeasurementsStored(InstrumentDependedSerialSettings instrumentSett, int timeOutMiliSec= -1)
        {
            if (!BaseSerial.Instance.SerialPortReady)
                return -1;
            if(instrumentSett == null)
                return -1;

            int timeOut = instrumentSett.InstrumentSerialPortTimeOutMiliSeconds;
            if (timeOutMiliSec > 0)
                timeOut = timeOutMiliSec;
            var data = BaseSerial.Instance.ReadSerialData(instrumentSett.NumberOfStoredMeasurementsCommand,
                AllInstrumentsSettings.Instance.SerSettings.EndLineCommands, Encoding.Default, timeOut, true);
            
            if (data == null)
                return -1;

            // Removes the four-character terminator so that a reply such as "12SER\r" becomes "12"
            // and TryParse can succeed.
            if(data.EndsWith("SER\r"))
                data= data.Substring(0, data.Length-4);

            int retVal;
            if (Int32.TryParse(data, out retVal))
                return retVal;

            return -1;
        }
        /// <summary>
        /// Works like GetNumberOfMeasurementsStored, except that it returns -2 when the settings
        /// define no names-count command, which separates an unsupported query from a failed one.
        /// </summary>
        public int GetNumberOfMeasurementNames(InstrumentDependedSerialSettings instrumentSett, int timeOutMiliSec = -1)
        {
            if (!BaseSerial.Instance.SerialPortReady)
                return -1;
            if(instrumentSett == null)
                return -1;

            if(string.IsNullOrEmpty(instrumentSett.NumberOfStoredMeasurementNamesCommand))
                return -2;

            int timeOut = instrumentSett.InstrumentSerialPortTimeOutMiliSeconds;
            if (timeOutMiliSec > 0)
                timeOut = timeOutMiliSec;
            var data = BaseSerial.Instance.ReadSerialData(instrumentSett.NumberOfStoredMeasurementNamesCommand,
                AllInstrumentsSettings.Instance.SerSettings.EndLineCommands, Encoding.Default, timeOut, true);
            
            if (data == null)
                return -1;

            if(data.EndsWith("SER\r"))
                data= data.Substring(0, data.Length-4);

            int retVal;
            if (Int32.TryParse(data, out retVal))
                return retVal;

            return -1;
        }

        /// <summary>
        /// Appends "\r\n" unless the command already ends in "\r\n" or "\n\r", so "MNU\r" is sent
        /// as "MNU\r\r\n". Unlike the count queries, a timeout of 0 is treated as explicit here
        /// because the test is greater than -1. Returns null when the port is not ready or no reply
        /// arrives.
        /// </summary>
        public string CustomCommand(string command, List<string> endLines, Encoding encoding, int timeOutMiliSec = -1)
        {
            if (!BaseSerial.Instance.SerialPortReady)
                return null;

            if (!command.EndsWith("\r\n") && !command.EndsWith("\n\r"))
            {
                command += "\r\n";
            }

            int timeOut = AllInstrumentsSettings.Instance.SerSettings.DefaultSerialPortTimeOutMiliSeconds;
            if (timeOutMiliSec > -1)
                timeOut = timeOutMiliSec;

            var data = BaseSerial.Instance.ReadSerialData(command,
                endLines, encoding, timeOut, true);

            if (data == null)
                return null;

            if(data.EndsWith("SER\r"))
                data= data.Substring(0, data.Length-4);

            return data;
        }

        public GeneralDownloadUploadErrors ReadMeasurementString(InstrumentDependedSerialSettings instrumentSett, Encoding encoding, int measurementId, out string outString)
        {
            outString = null;
            if (!BaseSerial.Instance.SerialPortReady)
                return GeneralDownloadUploadErrors.SerialPortIsNotOpen;
            if(instrumentSett == null)
                return GeneralDownloadUploadErrors.SerialPortIsNotOpen;

            // Passed to ReadSerialData as the completion check for a measurement record.
            BaseSerial.IsCommandFinished isCmdFinished = IsReadMeasurementCommandFinished;            

            int i;
            int crcError = 0;
            // On each attempt the loop returns on a valid checksum, counts a checksum failure, or
            // skips when there is no reply. CrcError wins if any reply arrived but failed its
            // checksum; otherwise the result is CommunicationError. A retry count of 0 or less
            // sends nothing.
            for(i=0;i<AllInstrumentsSettings.Instance.SerSettings.CommunicationRetrys;i++)
            {
                // Substitutes the id for the placeholder, so "MR1;#num\r" with id 7 becomes
                // "MR1;7\r".
                string command = instrumentSett.ReadMeasurementCommand.Replace("#num", measurementId.ToString());

                var data = BaseSerial.Instance.ReadSerialData(command,
                instrumentSett.InstrumentEndLineCommand, encoding, instrumentSett.InstrumentSerialPortTimeOutMiliSeconds, true, true, false, 5, isCmdFinished);

                if (data == null)
                    continue;

                if(data.EndsWith("SER\r"))
                    data= data.Substring(0, data.Length-4);

                if(isCrcOK(data, encoding))
                {
                    outString = data;
                    return GeneralDownloadUploadErrors.NoError;
                }

                crcError++;
            }

            if (crcError > 0)
                return GeneralDownloadUploadErrors.CrcError;

            return GeneralDownloadUploadErrors.CommunicationError;
        }

        /// <summary>
        /// Splits the reply into "\r"-separated lines. In each line containing ";!", the text
        /// before it is the payload and the text after it must equal the hex checksum that
        /// ElsalixCrc computes over the payload, compared ordinally and so case-sensitively. Lines
        /// without ";!" are not checked, so a reply with no such lines passes. For example,
        /// "D;1;2;!AB12" passes only if the checksum of "D;1;2" is "AB12".
        /// </summary>
        private bool isCrcOK(string dataIn, Encoding encoding)
        {
            var stringDataCommands = Regex.Split(dataIn, "\r");
            foreach (string command in stringDataCommands)
            {
                if (command.Contains(";!"))
                {
                    var commandWithCrc = Regex.Split(command, ";!");
                    string commandCRC = ElsalixCrc.ReturnInHex(commandWithCrc[0], encoding);

                    if (String.CompareOrdinal(commandWithCrc[1], commandCRC) != 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reports a record as complete only when the buffer holds at least 3 bytes, ends with a
        /// carriage return (13), starts with "P;" or "P2;", and contains both a "D;" line and an
        /// "F;" line.
        /// </summary>
        private bool IsReadMeasurementCommandFinished(List<byte> dataList, IEnumerable<string> endingStringList, GeneralInterfaces.CallBackDelegates.StepExecutedDownloadFromInstrument stepExecutedDownload = null)
        {
            if (dataList.Count < 3 || dataList[dataList.Count - 1] != 13)
                return false;

            string data = Encoding.Default.GetString(dataList.ToArray());

            if (!data.StartsWith("P;") && !data.StartsWith("P2;"))
                return false;

            if (!data.Contains("\rD;"))
                return false;

            if (!data.Contains("\rF;"))
                return false;

            // When an "A;" line is present, its second field is the expected number of "F;" lines.
            // For example, "A;3" requires three lines starting with "F;". If several "A;" lines
            // appear, the last one sets the expectation.
            if (data.Contains("\rA;"))
            {
                int found = 0;
                int exp = 0;
                string[] parts = data.Split(new char[] { '\r' });
                foreach (string s in parts)
                {
                    if(s.StartsWith("F;"))
                        found++;
                    if (s.StartsWith("A;"))
                        exp = Convert.ToInt32(s.Split(new char[] { ';' })[1]);
                }
                if (found != exp)
                    return false;
            }

            return true;
        }        

        /// <summary>
        /// Uses the same retry and checksum rules as ReadMeasurementString, but with the name
        /// command and no completion delegate, and it passes false where the record read passes
        /// true.
        /// </summary>
        public GeneralDownloadUploadErrors ReadMeasurementNameString(InstrumentDependedSerialSettings instrumentSett, Encoding encoding, int measurementId, out string outString)
        {
            outString = null;
            if (!BaseSerial.Instance.SerialPortReady)
                return GeneralDownloadUploadErrors.SerialPortIsNotOpen;
            if (instrumentSett == null)
                return GeneralDownloadUploadErrors.SerialPortIsNotOpen;

            int i;
            int crcError = 0;
            for (i = 0; i < AllInstrumentsSettings.Instance.SerSettings.CommunicationRetrys; i++)
            {
                string command = instrumentSett.ReadMeasurementNameCommand.Replace("#num", measurementId.ToString());

                var data = BaseSerial.Instance.ReadSerialData(command,
                instrumentSett.InstrumentEndLineCommand, encoding, instrumentSett.InstrumentSerialPortTimeOutMiliSeconds, false);

                if (data == null)
                    continue;

                if(data.EndsWith("SER\r"))
                    data= data.Substring(0, data.Length-4);

                if (isCrcOK(data, encoding))                
                {
                    outString = data;
                    return GeneralDownloadUploadErrors.NoError;
                }  

                crcError++;
            }

            if (crcError > 0)
                return GeneralDownloadUploadErrors.CrcError;

            return GeneralDownloadUploadErrors.CommunicationError;
        }

        /// <summary>
        /// Calls startDownloadDelegate with 10 before sending the clear command with a fixed 10000
        /// ms timeout instead of the instrument timeout. The command succeeds only when the reply
        /// ends with "SER\r".
        /// </summary>
        public GeneralDownloadUploadErrors ClearInstrumentInternalMemory(InstrumentDependedSerialSettings instrumentSett, GeneralInterfaces.CallBackDelegates.StartDownloadFromInstrument startDownloadDelegate, GeneralInterfaces.CallBackDelegates.StepExecutedDownloadFromInstrument executedDownloadStepDelegate)
        {
            if (!BaseSerial.Instance.SerialPortReady)
                return GeneralDownloadUploadErrors.SerialPortIsNotOpen;
            if(instrumentSett == null)
                return GeneralDownloadUploadErrors.SerialPortIsNotOpen;

            if (startDownloadDelegate != null)
                startDownloadDelegate(10);

            BaseSerial.IsCommandFinished isCmdFinished = IsClearInstrumentInternalMemoryCommandFinished;            

            var data = BaseSerial.Instance.ReadSerialData(instrumentSett.ClearInternalMemoryCommand,
                AllInstrumentsSettings.Instance.SerSettings.EndLineCommands, Encoding.Default, 10000, true, true, false, 4, isCmdFinished, executedDownloadStepDelegate);

            if(data == null)
                return GeneralDownloadUploadErrors.CommunicationError;

            if (data.EndsWith("SER\r"))                
                return GeneralDownloadUploadErrors.NoError;

            return GeneralDownloadUploadErrors.CommunicationError;
        }

        /// <summary>
        /// Whenever it is called with buffered text ending in "0\r", it invokes the step delegate,
        /// so progress callbacks follow those lines. The reply counts as finished only once it ends
        /// with "SER\r".
        /// </summary>
        private static bool IsClearInstrumentInternalMemoryCommandFinished(List<byte> dataList, IEnumerable<string> endingStringList, GeneralInterfaces.CallBackDelegates.StepExecutedDownloadFromInstrument executedDownloadStepDelegate)
        {
            if (dataList.Count < 3 || dataList[dataList.Count - 1] != 13)
                return false;

            string data = Encoding.Default.GetString(dataList.ToArray());
            if (data.EndsWith("0\r"))
            {
                if(executedDownloadStepDelegate != null)
                    executedDownloadStepDelegate();
            }

            if (data.EndsWith("SER\r"))                
                return true;

            return false;
        }

        /// <summary>
        /// Sends dataToUpload unchanged, using the separate upload timeout. Returns NoError only
        /// for a reply ending in "SER\r", and CommunicationError for no reply or any other ending.
        /// </summary>
        public GeneralDownloadUploadErrors UploadStructureObject(InstrumentDependedSerialSettings instrumentSett, string dataToUpload)
        {
            if (!BaseSerial.Instance.SerialPortReady)
                return GeneralDownloadUploadErrors.SerialPortIsNotOpen;
            if(instrumentSett == null)
                return GeneralDownloadUploadErrors.SerialPortIsNotOpen;

            var data = BaseSerial.Instance.ReadSerialData(dataToUpload,
                AllInstrumentsSettings.Instance.SerSettings.EndLineCommands, Encoding.Default, instrumentSett.InstrumentUploadSerialPortTimeOutMiliSeconds, true);

            if(data == null)
                return GeneralDownloadUploadErrors.CommunicationError;

            if (data.EndsWith("SER\r"))
                return GeneralDownloadUploadErrors.NoError;

            return GeneralDownloadUploadErrors.CommunicationError;
        }

        #endregion

    }
}
