namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.SerialPortData
{
    /// <summary>
    /// The port the instrument is reached on.
    /// </summary>
    public class SerialPortProperties
    {
        public string Name { get; set; }
        public int Speed { get; set; }
        public int? BlueToothLagIn_ms { get; set; }

        /// <summary>
        /// Characters per file read or write block, as the instrument reports with COM_BUF_SIZE.
        /// </summary>
        public int UploadDownloadBufferSize { get; set; }
    }
}
