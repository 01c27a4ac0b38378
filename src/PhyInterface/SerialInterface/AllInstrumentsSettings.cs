/*
 * Holds one shared set of serial communication defaults for instruments: a list of port speeds,
 * command strings, accepted reply endings, a timeout and a retry count. The first access to
 * Instance builds the object, and the private constructor fills SerSettings with built-in values.
 * SetValues can instead copy settings from another instance, running every command string and
 * ending through EncodeNewLineFromXml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using PhyInterface.StructureTranslator.Helpers;

namespace PhyInterface.SerialInterface
{
    [Serializable]
    public class AllInstrumentsSettings
    {
        public class SerialSettings
        {
            public List<int> ComPortSpeed { get; set; }
            public string OnLineCommand { get; set; }
            public string ExitCommunicationCommand { get; set; }
            public string InstrumentInfoQueryCommand { get; set; }
            public List<string> EndLineCommands { get; set; }
            public int DefaultSerialPortTimeOutMiliSeconds { get; set; }        
            public int CommunicationRetrys { get; set; }        
        }

        [XmlIgnore]
        private static AllInstrumentsSettings _instance;
        [XmlIgnore]
        private static bool xmlLoaded;
        public SerialSettings SerSettings { get; set; }

        [XmlIgnore]
        public static AllInstrumentsSettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AllInstrumentsSettings();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The static xmlLoaded flag gives defaults only to the first instance constructed;
        /// Instance constructs just once, so SerSettings is always set on that path.
        /// </summary>
        private AllInstrumentsSettings()
        {
            if (xmlLoaded) return;
            xmlLoaded = true;
            SetDefaultValues();
        }

        /// <summary>
        /// Builds a fresh SerialSettings rather than keeping val's object. ComPortSpeed still
        /// refers to val's list, while EndLineCommands gets a new list filled with converted
        /// entries.
        /// </summary>
        private void SetValues(AllInstrumentsSettings val)
        {
            SerSettings = new SerialSettings
            {
                ComPortSpeed = val.SerSettings.ComPortSpeed,
                DefaultSerialPortTimeOutMiliSeconds = val.SerSettings.DefaultSerialPortTimeOutMiliSeconds,
                EndLineCommands = new List<string>()
            };
            SerSettings.EndLineCommands.AddRange(val.SerSettings.EndLineCommands.Select(x => x.EncodeNewLineFromXml()));
            SerSettings.InstrumentInfoQueryCommand = val.SerSettings.InstrumentInfoQueryCommand.EncodeNewLineFromXml();
            SerSettings.OnLineCommand = val.SerSettings.OnLineCommand.EncodeNewLineFromXml();
            SerSettings.ExitCommunicationCommand = val.SerSettings.ExitCommunicationCommand.EncodeNewLineFromXml();
            SerSettings.CommunicationRetrys = val.SerSettings.CommunicationRetrys;
        }

        private void SetDefaultValues()
        {
            // Five reply endings are accepted, covering SER0 and SER1 and both orders of carriage
            // return and line feed; each string passes through EncodeNewLine before it is stored.
            SerSettings = new SerialSettings
            {  
                ComPortSpeed = new List<int> { 9600, 19200, 38400, 57600, 115200 },
                OnLineCommand = "MRD\r".EncodeNewLine(),
                InstrumentInfoQueryCommand = "MWH\r".EncodeNewLine(),
                EndLineCommands = new List<string> { "SER\r".EncodeNewLine(), "SER0\r".EncodeNewLine(), "SER1\r".EncodeNewLine(), "SER\r\n".EncodeNewLine(), "SER\n\r".EncodeNewLine() },
                ExitCommunicationCommand = "MEX\r".EncodeNewLine(),
                DefaultSerialPortTimeOutMiliSeconds = 1250,
                CommunicationRetrys = 2
            };
        }
    }
}
