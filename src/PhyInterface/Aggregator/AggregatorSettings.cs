/*
 * Persists the serial port and InterLayer path settings as XML in AggregatorSettings.xml, relative
 * to the working directory unless a path prefix is given. Construction loads the file; a missing,
 * unreadable or incomplete file is replaced with defaults, which are written back at once.
 * Serialize writes the current values, optionally taking the port values first.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.SerialPortData;

namespace PhyInterface.Aggregator
{
    [Serializable]
    public class AggregatorSettings : IDisposable
    {
        public string SavedSerialPortName { get; set; }
        public int SavedSerialPortSpeed { get; set; }
        public int? SavedBlueToothLag { get; set; }
        public string InterLayerConfigurationFilePath { get; set; }

        /// <summary>
        /// Relative to the process working directory. The overriding constructor prefixes it with
        /// Path.Combine, which returns it unchanged for an empty prefix.
        /// </summary>
        private readonly string _pathToSerilizatorFile = @".\AggregatorSettings.xml";
        private readonly string _pathToInterLayer = "";

        /// <summary>
        /// XmlSerializer needs this parameterless constructor and calls it for each object it
        /// deserializes.
        /// </summary>
        public AggregatorSettings()
        {
            Init();
            
        }

        public AggregatorSettings(string pathOverride, string interlayerPath)
        {
            _pathToSerilizatorFile = Path.Combine(pathOverride, _pathToSerilizatorFile);
            _pathToInterLayer = interlayerPath;
            Init();
        }

        /// <summary>
        /// The static _isLoaded flag is set before TryDeserialize, so the parameterless constructor
        /// that XmlSerializer runs inside it skips Init instead of reading the file again without
        /// end. The finally block clears the flag even when loading throws. The flag is shared by
        /// all instances and threads.
        /// </summary>
        private void Init()
        {
            if (!_isLoaded)
            {
                _isLoaded = true;
                try
                {
                    var settings = TryDeserialize();
                    if (settings == null)
                    {
                        CreateFromNullable(this);
                    }
                    else
                    {
                        SavedSerialPortName = settings.SavedSerialPortName;
                        SavedSerialPortSpeed = settings.SavedSerialPortSpeed;
                        InterLayerConfigurationFilePath = settings.InterLayerConfigurationFilePath;
                        SavedBlueToothLag = settings.SavedBlueToothLag;
                        // A file with an empty name or path, or a speed below 1200 (for example 0
                        // when the element is absent), counts as invalid. All four values are then
                        // reset, not only the bad one.
                        if (string.IsNullOrEmpty(InterLayerConfigurationFilePath) || string.IsNullOrEmpty(SavedSerialPortName) || SavedSerialPortSpeed < 1200)
                        {
                            CreateFromNullable(this);
                        }
                    }
                }
                finally
                {
                    _isLoaded = false;
                }
            }
        }

        /// <summary>
        /// Defaults are COM1, 9600, no Bluetooth lag, and either the interlayer path given to the
        /// constructor or .\TranslatorDb. Serialize(null) then writes them without taking any port
        /// values.
        /// </summary>
        private static void CreateFromNullable(AggregatorSettings aggregatorSettings)
        {
            aggregatorSettings.SavedSerialPortName = "COM1";
            aggregatorSettings.SavedSerialPortSpeed = 9600;
            aggregatorSettings.InterLayerConfigurationFilePath = !string.IsNullOrEmpty(aggregatorSettings._pathToInterLayer) ? aggregatorSettings._pathToInterLayer : @".\TranslatorDb";
            aggregatorSettings.SavedBlueToothLag = null;
            aggregatorSettings.Serialize(null);
        }

        /// <summary>
        /// Returns null for a missing file, or for any read or parse failure after tracing the
        /// exception. DTD processing is prohibited and no resolver is set, so the XML cannot pull
        /// in external content.
        /// </summary>
        private AggregatorSettings TryDeserialize()
        {
            if (!new FileInfo(_pathToSerilizatorFile).Exists)
                return null;
            try
            {
                var serializer = new XmlSerializer(typeof(AggregatorSettings));
                using (TextReader textReader = new StreamReader(_pathToSerilizatorFile))
                {
                    var toReturn = (AggregatorSettings)serializer.Deserialize(XmlReader.Create(textReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                    textReader.Close();
                    return toReturn;
                }
            }
            catch (Exception ex)
            {
                TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("AggregatorSettings TryDeserialize() failed. Returning null!");
                TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Exception:\r\n{0}", ex.ToString());
                return null;
            }
        }
        
        /// <summary>
        /// With a null serialPort, only the current properties are written. The file is overwritten
        /// each time. XmlSerializer stores public properties only, so the private path fields are
        /// not saved.
        /// </summary>
        public void Serialize(SerialPortProperties serialPort)
        {
            if (serialPort != null)
            {
                SavedSerialPortName = serialPort.Name;
                SavedSerialPortSpeed = serialPort.Speed;
                SavedBlueToothLag = serialPort.BlueToothLagIn_ms;
            }

            var s = new XmlSerializer(typeof(AggregatorSettings));
            using (TextWriter tw = new StreamWriter(_pathToSerilizatorFile))
            {
                s.Serialize(tw, this);
            }
        }

        [XmlIgnore]
        private static bool _isLoaded = false;

        /// <summary>
        /// Only clears the shared load guard; the using blocks have already closed every reader and
        /// writer.
        /// </summary>
        public void Dispose()
        {
            _isLoaded = false;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the path of the XML settings file, not InterLayerConfigurationFilePath;
        /// GetInterLayerPath returns that property.
        /// </summary>
        internal string GetInterLayerConfigurationFilePath()
        {
            return _pathToSerilizatorFile;
        }

        internal string GetInterLayerPath()
        {
            return InterLayerConfigurationFilePath;
        }
    }
}
