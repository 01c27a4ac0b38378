using System.Collections.Generic;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects
{
    /// <summary>
    /// The text commands, reply endings and timeouts of one instrument family. In a command, #num stands for the record number.
    /// </summary>
    public class InstrumentDependedSerialSettings
    {
        public string InstrumentSupported { get; set; }
        public string InstrumentSupportedCode { get; set; }
        public List<string> InstrumentEndLineCommand { get; set; }
        public string ReadMeasurementCommand { get; set; }
        public string ReadMeasurementNameCommand { get; set; }
        public string NumberOfStoredMeasurementsCommand { get; set; }
        public string NumberOfStoredMeasurementNamesCommand { get; set; }
        public string ClearInternalMemoryCommand { get; set; }
        public string UploadSchemaStructureObject { get; set; }
        public int InstrumentSerialPortTimeOutMiliSeconds { get; set; }
        public int InstrumentUploadSerialPortTimeOutMiliSeconds { get; set; }
    }
}
