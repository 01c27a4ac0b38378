using System.Collections.Generic;
using System.IO;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects.GeneralCallBackObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.SerialPortData;
using PhyInterface.StructureTranslator.Helpers;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp.IppInterfaces
{
    public interface IIppPacketCmps
    {
        /// <summary>
        /// This event is raised when a count reset is necessary.
        /// </summary>
        event CountReset DownloadCountReset;

        /// <summary>
        /// This event is raised when the download counter is incremented.
        /// </summary>
        event DownloadStep DownloadStepExecuted;

        /// <summary>
        /// This event is raised when the progress bar need to be fired.
        /// This step is useful for progress bar and not to signal a data download. 
        /// The progress bar shouldn't run for the all process.
        /// </summary>
        event ProgressStep ProgressStepExecuted;

        /// <summary>
        /// This method send a command and wait a response from the instrument.
        /// </summary>
        /// <param name="serialPort">Serial port properties</param>
        /// <param name="commandIn">Command payload</param>
        /// <param name="outPackage">Package from the instrument</param>
        /// <param name="globalTimeOut">Global time outr</param>
        /// <returns>Packet status</returns>
        IppPackageComposerStatus SendReciveStandardPackage(SerialPortProperties serialPort, IppCommand commandIn, out IIppAggregatedPck outPackage, int globalTimeOut = 6500);

        /// <summary>
        /// This method receive a file from the instrument using an encoding like ASCII, HEX or BASE64.
        /// </summary>
        /// <param name="serialPort">Serial port properties</param>
        /// <param name="fileName">Filename</param>
        /// <param name="fileContainer">File container</param>
        /// <param name="errorCode">Error codes list</param>
        /// <param name="globalTimeOut">Global timeout</param>
        /// <returns>Packet status</returns>
        IppPackageComposerStatus ReceiveFile(SerialPortProperties serialPort, string fileName, out ByteArrayBuilder fileContainer, out List<string> errorCode, int globalTimeOut = 6500);

        /// <summary>
        /// This method send a file to the instrument using an encoding like ASCII, HEX or BASE64.
        /// </summary>
        /// <param name="serialPort">Instrument serial port</param>
        /// <param name="fileName">Filename</param>
        /// <param name="fileInfo">File content</param>
        /// <param name="encoding">File encoding type</param>
        /// <param name="errorCode">Error codes list</param>
        /// <param name="globalTimeOut">Global timeout</param>
        /// <returns>Packet status</returns>
        IppPackageComposerStatus SendFile(SerialPortProperties serialPort, string fileName, FileInfo fileInfo, IppTransferEncoding encoding, out List<string> errorCode, int globalTimeOut = 6500);
    }
}
