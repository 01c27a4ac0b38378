/*
 * Wraps access to a serial-connected instrument. The constructors load or default the saved port
 * settings through AggregatorSettings, point InterLayer at the configuration path and build the
 * SerialPortProperties that the probes and the lazily created workers share. Readiness checks go
 * through the ISerial service, which is resolved from Root on each call. AggregatedTranslator and
 * AggregatorIppConnector are built once, on first access, from the current port object and the
 * event delegates subscribed at that moment. ChangeSerialPortValues edits the port in memory, and
 * SaveAggregatorSettings writes it to disk.
 */
using System;
using InterLayer;
using InterLayer.BaseClasses.Regions;
using PhyInterface.BaseStructures;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects.GeneralCallBackObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.SerialPortData;
using PhyInterface.CompositionRoot;

namespace PhyInterface.Aggregator
{
    /// <summary>
    /// A pair of counters: one for CRC errors and one for any other error.
    /// </summary>
    public class ErrorReporting
    {
        public int CrcErrorCnt { get; set; }
        public int UnknownErrorCnt { get; set; }
    }

    public class InstrumentRegionData
    {
        public string Name { get; set; }
        public string Code { get; set; }

        /// <summary>
        /// Copies Name and Code. Only when both RegionId and ChildMasValue are at least 1 does it
        /// attach a clone of the database region, adding to its ChildRegions clones of the child
        /// regions that GetByMask selects. For a RegionId or mask of 0, InstrumentRegion stays
        /// null, so callers must check it.
        /// </summary>
        public static InstrumentRegionData FromBaseInstrumentRegionData(BaseInstrumentRegionData dataIn)
        {
            var outData = new InstrumentRegionData()
            {
                Name = dataIn.Name,
                Code = dataIn.Code
            };

            if (dataIn.RegionId < 1 || dataIn.ChildMasValue < 1) {
                return outData;
            }

            outData.InstrumentRegion = InterLayer.InterLayer.IntLayer.DbRegions.GetById(dataIn.RegionId).Clone(true);
            foreach (var item in InterLayer.InterLayer.IntLayer.DbRegions.GetById(dataIn.RegionId).ChildRegions.GetByMask(dataIn.ChildMasValue))
            {
                outData.InstrumentRegion.ChildRegions.Add(item.Clone(true));
            }

            return outData;
        }

        public DataBaseRegion InstrumentRegion { get; set; }
    }

    public class AggregatorInterface: IDisposable
    {
        public enum InstrumentState
        {
            OnLine,
            OffLine,
            OnLineNotCompatible,
            // the same values under the names the step sequences read
            OK = OnLine,
            Compatible = OnLine,
            NoAnswer = OffLine,
            NotCompatible = OnLineNotCompatible
        }

        /// <summary>
        /// Always this instance; it is exposed as AggregatorIterInterface and passed to the
        /// translator.
        /// </summary>
        private readonly AggregatorInterface _aggregatorInterface;
        public event CountReset DownloadCountReset;
        public event DownloadStep DownloadStepExecuted;
        public event ProgressStep DownloadProggresExecuted;

        public AggregatorSettings AggregatorSettings { get; private set; }
        public SerialPortProperties SerialPort { get; private set; }
        public AggregatorInterface AggregatorIterInterface { get { return _aggregatorInterface; } }

        private AggregatorTranslator _aggregatedTranslator = null;
        private readonly object _aggregatedTranslatorLock = new object();
        /// <summary>
        /// Double-checked locking: the unlocked null test skips the lock once the translator
        /// exists, and the second test inside the lock stops two threads that both saw null from
        /// each building one. The events are passed as the delegates current at the first get, so
        /// handlers added later to DownloadCountReset or DownloadStepExecuted never reach the
        /// translator.
        /// </summary>
        public AggregatorTranslator AggregatedTranslator
        {
            get
            {
                if (_aggregatedTranslator == null)
                {
                    lock (_aggregatedTranslatorLock)
                    {
                        if (_aggregatedTranslator == null)
                            CreateAggregatorTranslatorInstance();
                    }
                }
                return _aggregatedTranslator;
            }
        }

        private AggregatorIppConnector _aggregatorIppConnector;
        private readonly object _aggregatorIppConnectorLock = new object();
        /// <summary>
        /// Uses the same lazy pattern as AggregatedTranslator, with its own lock; it also receives
        /// DownloadProggresExecuted, captured in the same way at first access.
        /// </summary>
        public AggregatorIppConnector AggregatorIppConnector
        {
            get
            {
                if (_aggregatorIppConnector == null)
                {
                    lock (_aggregatorIppConnectorLock)
                    {
                        if (_aggregatorIppConnector == null)
                            CreateIppAggregatorInstance();
                    }
                }
                return _aggregatorIppConnector;
            }
        }

        /// <summary>
        /// Takes the port name, speed and Bluetooth lag from the settings file. When the file is
        /// missing or invalid, it uses the defaults: COM1 at 9600 with no lag.
        /// </summary>
        public AggregatorInterface()
        {
            _aggregatorInterface = this;
            AggregatorSettings = new AggregatorSettings(string.Empty, string.Empty);
            // Both path arguments get the same configuration path; it is .\TranslatorDb when
            // defaults were applied, since the interlayer path passed above is empty.
            InterLayer.InterLayer.IntLayer.SetOverridedPath(AggregatorSettings.InterLayerConfigurationFilePath, AggregatorSettings.InterLayerConfigurationFilePath);
            SerialPort = new SerialPortProperties
            {
                Name = AggregatorSettings.SavedSerialPortName,
                Speed = AggregatorSettings.SavedSerialPortSpeed,
                BlueToothLagIn_ms = AggregatorSettings.SavedBlueToothLag
            };
        }

        /// <summary>
        /// Still loads, and if needed rewrites, the settings file and configures InterLayer, but
        /// the port comes from the arguments. The saved values stay as loaded until
        /// SaveAggregatorSettings copies this port into them.
        /// </summary>
        public AggregatorInterface(string initialComPort, int initialComPortSpeed, int? bluetoothLag = null)
        {
            _aggregatorInterface = this;
            AggregatorSettings = new AggregatorSettings(string.Empty, string.Empty);
            InterLayer.InterLayer.IntLayer.SetOverridedPath(AggregatorSettings.InterLayerConfigurationFilePath, AggregatorSettings.InterLayerConfigurationFilePath);
            SerialPort = new SerialPortProperties { Name = initialComPort, Speed = initialComPortSpeed, BlueToothLagIn_ms = bluetoothLag };
        }

        /// <summary>
        /// Hands retryMultiplier unchanged to ISerial.IsInstrumentReady. A false result maps to
        /// OffLine, so this method never returns OnLineNotCompatible.
        /// </summary>
        public InstrumentState IsInstrumentReady(int retryMultiplier = 6)
        {
            var ser = Root.Instance.GetObject<GeneralInterfaces.ISerial>();
            if (ser.IsInstrumentReady(SerialPort.Name, SerialPort.Speed, SerialPort.BlueToothLagIn_ms, retryMultiplier))
            {
                return InstrumentState.OnLine;
            }
            return InstrumentState.OffLine;
        }

        /// <summary>
        /// On a ready port, reads the instrument info. Null info gives OffLine, and firmware
        /// flagged incompatible gives OnLineNotCompatible with instrument still set. Otherwise it
        /// calls ExitCommunication and returns OnLine. When the port is not ready, instrument stays
        /// null.
        /// </summary>
        public InstrumentState IsInstrumentOnLineAndCompatible(out StructureInstrument instrument, int retryMultiplier = 6)
        {
            instrument = null;
            var ser = Root.Instance.GetObject<GeneralInterfaces.ISerial>();

            if (ser.IsInstrumentReady(SerialPort.Name, SerialPort.Speed, SerialPort.BlueToothLagIn_ms, retryMultiplier))
            {
                instrument = ser.ReadInstrumentInfo();
                if (instrument == null)
                {
                    return InstrumentState.OffLine;
                }
                if (!instrument.IsFirmwareCompatible)
                {
                    return InstrumentState.OnLineNotCompatible;
                }
                ser.ExitCommunication();
                return InstrumentState.OnLine;
            }
            return InstrumentState.OffLine;
        }

        /// <summary>
        /// Copies the current port name, speed and lag into the settings and writes the XML file.
        /// The result is always true; write errors surface as exceptions.
        /// </summary>
        public bool SaveAggregatorSettings()
        {
            AggregatorSettings.Serialize(SerialPort);
            return true;
        }

        /// <summary>
        /// Updates both the live port object and the saved values, in memory only; nothing is
        /// written to disk. With reconect, the COM port held by ISerial is disposed.
        /// </summary>
        public void ChangeSerialPortValues(string name, int speed, bool reconect = true)
        {
            AggregatorIterInterface.SerialPort.Name = name;
            AggregatorIterInterface.SerialPort.Speed = speed;
            AggregatorIterInterface.AggregatorSettings.SavedSerialPortName = name;
            AggregatorIterInterface.AggregatorSettings.SavedSerialPortSpeed = speed;
            if (reconect)
                Root.Instance.GetObject<GeneralInterfaces.ISerial>().DisposeComPort();
        }

        /// <summary>
        /// Speed-only variant; the port name is left unchanged.
        /// </summary>
        public void ChangeSerialPortValues(int speed, bool reconect = true)
        {
            AggregatorIterInterface.SerialPort.Speed = speed;
            AggregatorIterInterface.AggregatorSettings.SavedSerialPortSpeed = speed;
            if (reconect)
                Root.Instance.GetObject<GeneralInterfaces.ISerial>().DisposeComPort();
        }

        public string GetInterlayerAssemblyVersion()
        {
            return InterLayer.InterLayer.GetInterlayerAssemblyVersion();
        }

        /// <summary>
        /// Called under _aggregatedTranslatorLock; the null check here repeats the getter's.
        /// </summary>
        private void CreateAggregatorTranslatorInstance()
        {
            if (_aggregatedTranslator == null)
            {
                _aggregatedTranslator = new AggregatorTranslator(
                    AggregatorIterInterface.SerialPort,
                    AggregatorIterInterface,
                    DownloadCountReset,
                    DownloadStepExecuted);

            }
        }

        private void CreateIppAggregatorInstance()
        {
            if (_aggregatorIppConnector == null)
            {
                _aggregatorIppConnector = new AggregatorIppConnector(
                    AggregatorIterInterface.SerialPort,
                    DownloadCountReset,
                    DownloadStepExecuted,
                    DownloadProggresExecuted);
            }
        }

        public string GetInterLayerConfigurationFilePath()
        {
            return AggregatorSettings.GetInterLayerConfigurationFilePath();
        }

        public string GetInterLayerPath()
        {
            return AggregatorSettings.GetInterLayerPath();
        }

        /// <summary>
        /// Disposes the settings, then the translator if one was created. Afterwards
        /// AggregatorSettings is null, so later calls such as SaveAggregatorSettings or
        /// ChangeSerialPortValues throw NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            AggregatorSettings.Dispose();
            AggregatorSettings = null;
            if (_aggregatedTranslator == null)
                return;
            _aggregatedTranslator.Dispose();
        }
    }
}
