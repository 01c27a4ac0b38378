/*
 * Talks to a measuring instrument over a serial port through the shared BaseSerial singleton, with
 * command strings and timeouts taken from AllInstrumentsSettings. IsInstrumentReady opens the port
 * and polls it, and it must run first: the other calls return false or null unless BaseSerial
 * reports SerialPortReady. ReadInstrumentInfo sends the info query and turns the numbered reply
 * lines into a StructureInstrument. ExitCommunication sends the exit command, and DisposeComPort
 * closes the port.
 */
using System;
using System.Linq;
using System.Text;
using PhyInterface.BaseStructures;
using PhyInterface.SerialInterface;
using PhyInterface.GeneralInterfaces;

namespace PhyInterface.StructureTranslator.SerialInterface
{
    /// <summary>  
    /// Class SerialRepository. Implements methods for serial communication with COM port  
    /// </summary>  
    /// 
    public class SerialRepository:ISerial
    {

        #region ***** Is Instrument Ready   ***************************
        /// <summary>
        /// Check if a MK5 device  is connected
        /// </summary>
        /// <param name="defaultComPort">"COM01"</param>
        /// <param name="defaultSpeed">115200 Speed</param>
        /// <param name="bluetoothLagOnConnect">bluetoothLagOnConnect</param>
        /// <param name="communicationRetryMultiplier">Multiplier for the number of communication retries</param>
        /// <returns>true instrument ready - false otherse</returns>
        public bool IsInstrumentReady(string defaultComPort, int defaultSpeed, int? bluetoothLagOnConnect,int communicationRetryMultiplier=6)
        {
            // The port is opened on every call, so calling this again reopens the connection with
            // the given port name, speed and lag value.
            BaseSerial.Instance.CreateAndOpenSerial(defaultComPort, defaultSpeed, bluetoothLagOnConnect);
            if (BaseSerial.Instance.SerialPortReady)
            {
                // The attempt count is the configured retry count times the multiplier, so a
                // setting of 3 with the default multiplier of 6 allows 18 tries of the online
                // command.
                for (var retry = 0; retry < AllInstrumentsSettings.Instance.SerSettings.CommunicationRetrys*communicationRetryMultiplier; retry++)
                {
                    var phyResponse = BaseSerial.Instance.ReadSerialData(AllInstrumentsSettings.Instance.SerSettings.OnLineCommand,
                                                                   AllInstrumentsSettings.Instance.SerSettings.EndLineCommands, Encoding.Default,
                                                                   AllInstrumentsSettings.Instance.SerSettings.DefaultSerialPortTimeOutMiliSeconds, true, true, false, 4, null, null);
                    // Only a reply starting with "SER" counts as a ready instrument; a null or any
                    // other reply leads to the next attempt.
                    if (phyResponse != null && phyResponse.StartsWith("SER")) return true;
                }
            }
            // Reached when the port did not open or every attempt failed.
            return false;
        }
        #endregion

        #region ***** Dispose Port Communication ***********************
        /// <summary>
        /// Release MK5 device
        /// </summary>
        /// <returns>true Success</returns>
        public bool DisposeComPort() 
        {
            // Returns true whether or not there was an instance to close.
            if (BaseSerial.Instance == null) return true;
            BaseSerial.Instance.CloseSerial();
            return true;
        }
        #endregion

        #region ***** Instrument Device Info ***************************
        /// <summary>
        /// Get Instrument Identification Info
        /// </summary>
        /// <returns>StructureInstrument</returns>
        public StructureInstrument ReadInstrumentInfo() 
        {
            if (BaseSerial.Instance.SerialPortReady)
            {
                // If the configured retry count is zero, the loop never runs and response stays
                // empty rather than null. The empty reply then parses to a StructureInstrument
                // with no fields filled.
                string response = "";
                for (var retry = 0; retry < AllInstrumentsSettings.Instance.SerSettings.CommunicationRetrys; retry++)
                {
                    response = BaseSerial.Instance.ReadSerialData(AllInstrumentsSettings.Instance.SerSettings.InstrumentInfoQueryCommand,
                                                                AllInstrumentsSettings.Instance.SerSettings.EndLineCommands, Encoding.UTF8,
                                                                AllInstrumentsSettings.Instance.SerSettings.DefaultSerialPortTimeOutMiliSeconds, true, true, false, 4, null, null);
                    // Stops at the first non-null reply; later attempts are skipped.
                    if (response != null) break;
                }
                // Null means every attempt timed out or failed, and the caller gets no structure.
                if (response == null) return null;
                //Decode instrument info
                var parsLines = response.Split('\r');
                var instrumentInfo = new StructureInstrument();
                // The lines are not assumed to be in any order. Each line is matched against every
                // two-digit prefix, and a field whose prefix appears more than once keeps the last
                // value.
                for (var line = 0; line < parsLines.Count(); line++)
                {
                    if (parsLines[line].StartsWith("01"))
                    {
                        // Each field strips the prefix in its dotted, colon and single-digit colon
                        // forms. For example, "04:1.2.3" loses "04:" and leaves SwVersion "1.2.3".
                        instrumentInfo.InstrumentCode = parsLines[line].Replace("01.", "").Replace("01:", "").Replace("1:", "").Trim();
                    }
                    if (parsLines[line].StartsWith("02")) instrumentInfo.Name = parsLines[line].Replace("02.", "").Replace("02:", "").Replace("2:", "").Trim();
                    if (parsLines[line].StartsWith("03")) instrumentInfo.MiName = parsLines[line].Replace("03.", "").Replace("03:", "").Replace("3:", "").Trim();
                    if (parsLines[line].StartsWith("04")) instrumentInfo.SwVersion = parsLines[line].Replace("04.", "").Replace("04:", "").Replace("4:", "").Trim();
                    if (parsLines[line].StartsWith("05")) instrumentInfo.HwVersion = parsLines[line].Replace("05.", "").Replace("05:", "").Replace("5:", "").Trim();
                    if (parsLines[line].StartsWith("06")) instrumentInfo.Language = parsLines[line].Replace("06.", "").Replace("06:", "").Replace("6:", "").Trim();
                    if (parsLines[line].StartsWith("07")) instrumentInfo.SerialNumber = parsLines[line].Replace("07.", "").Replace("07:", "").Replace("7:", "").Trim();
                    if (parsLines[line].StartsWith("08")) instrumentInfo.UserData = parsLines[line].Replace("08.", "").Replace("08:", "").Replace("8:", "").Trim();
                    if (parsLines[line].StartsWith("09")) instrumentInfo.DocVersion = parsLines[line].Replace("09.", "").Replace("09:", "").Replace("9:", "").Trim();
                    if (parsLines[line].StartsWith("11"))
                    {
                        DateTime calDate;
                        // A date string that does not parse falls back to a fixed DateTime instead
                        // of failing the whole read.
                        instrumentInfo.CalibrationDate =
                            DateTime.TryParse(parsLines[line].Replace("11.", "").Replace("11:", "").Replace("11:", "").Trim(), out calDate) ? calDate : new DateTime(1307, 10, 13, 7, 6, 00);
                    }
                    if (parsLines[line].StartsWith("12"))
                    {
                        var memoryLevels = parsLines[line].Replace("12.", "").Replace("12:", "").Replace("12:", "").Trim();
                        int levelNumber ;
                        // Unlike the date, a non-integer memory level count aborts the read with
                        // an exception.
                        if (!int.TryParse(memoryLevels, out levelNumber)) throw new Exception(string.Format("Error parsing InstrumentInfo - Stage 12. Found{0}", memoryLevels));

                        instrumentInfo.NumberOfMemoryLevels = levelNumber;
                    }
                    if (parsLines[line].StartsWith("13"))
                    {
                         var guid = parsLines[line].Replace("13.", "").Replace("13:", "").Replace("13:", "").Trim();
                         instrumentInfo.StructureGuId = guid;
                    } 
                    if (parsLines[line].StartsWith("14")) instrumentInfo.ProfileCode = parsLines[line].Replace("14.", "").Replace("14:", "").Replace("14:", "").Trim();
                    if (parsLines[line].StartsWith("15")) instrumentInfo.CommProtocolVersion = parsLines[line].Replace("15.", "").Replace("15:", "").Replace("15:", "").Trim();
                    if (parsLines[line].StartsWith("16")) instrumentInfo.BinaryMemoryLevelSystemVersion = parsLines[line].Replace("16.", "").Replace("16:", "").Replace("16:", "").Trim();
                    //17:	Licenses (12:countryCode:13:aquisitionMode:30:recordingMode_5)
                    if (parsLines[line].StartsWith("17"))
                    {
                        // IsOldGenerationInstrument is only ever set to false here and under
                        // prefix 20; it is not otherwise assigned by this method.
                        instrumentInfo.IsOldGenerationInstrument = false;
                        // For example, "17:12:DE" becomes "12:DE" and splits into "12" and "DE",
                        // giving a license with Id 12 and Value "DE".
                        var splitLicenses = parsLines[line].Replace("17.", "").Replace("17:", "").Replace("17:", "").Trim().Split(':');

                        // A license line that splits into any count other than two parts is
                        // skipped without error.
                        if (splitLicenses.Length == 2)
                        {
                            var license = new StructureInstrument.InstLicense {Value = splitLicenses[1]};
                            int code ;
                             // A non-numeric license code aborts the read with an exception.
                             if (!int.TryParse(splitLicenses[0], out code)) throw new Exception(string.Format("Error parsing InstrumentInfo - Stage 17. Found{0}", splitLicenses));
                            license.Id = code;
                            instrumentInfo.Licences.Add(license);
                        }
                    }
                    //20: InstrumentDbIndex
                    if (parsLines[line].StartsWith("20"))
                    {
                        instrumentInfo.IsOldGenerationInstrument = false;
                        var dbIndex = parsLines[line].Replace("20.", "").Replace("20:", "").Replace("20:", "").Trim();
                        int dbId;
                        // A non-integer database index also aborts the read with an exception.
                        if (!int.TryParse(dbIndex, out dbId)) throw new Exception(string.Format("Error parsing InstrumentInfo - Stage 20. Found{0}", dbIndex));
                        instrumentInfo.InstrumentDbId = dbId;
                    }
                }
                return instrumentInfo;
            }
            return null;
        }
        #endregion

        #region ***** Exit Communication Mode networkSettings ************
        /// <summary>
        /// Exit Communication Mode
        /// </summary>
        /// <returns>true OK, false Fail</returns>
        public bool ExitCommunication()
        {
            if (!BaseSerial.Instance.SerialPortReady) return false;
            // A single attempt with no retries; only a null reply counts as failure, and the reply
            // text is not checked.
            var phyResponse = BaseSerial.Instance.ReadSerialData(AllInstrumentsSettings.Instance.SerSettings.ExitCommunicationCommand,
                                                                   AllInstrumentsSettings.Instance.SerSettings.EndLineCommands, Encoding.Default,
                                                                   AllInstrumentsSettings.Instance.SerSettings.DefaultSerialPortTimeOutMiliSeconds, true, true, false, 4, null, null);
            if (phyResponse == null) return false;
            return true;
        }
        #endregion







    }
}
