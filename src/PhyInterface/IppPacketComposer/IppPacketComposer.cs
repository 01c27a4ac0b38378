/*
 * Exchanges text commands with an instrument over a serial link and moves whole files to and from
 * it. Each public call builds its own IppPacketInterfacer, waits out any Bluetooth lag and makes
 * sure the connection is open through RetryOpenConnection. It then runs its exchanges through
 * SendSinglePckWithResponse, which sends one package and polls an IppAggregatedPackage until a
 * success or error prefix arrives or the link stays quiet too long. ReceiveFile chains FILE_OPEN,
 * FILE_SIZE, FILE_READ and FILE_CLOSE; SendFile chains FILE_OPEN, FILE_WRITE through
 * SendSingleString and FILE_CLOSE. The quiet-time limit is instance state that each public call
 * sets before its exchanges.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Ipp;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects.GeneralCallBackObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp.IppInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.SerialPortData;
using PhyInterface.StructureTranslator.Helpers;

namespace PhyInterface.IppPacketComposer
{
    /// <summary>
    /// The ipp packet composer.
    /// </summary>
    public class IppPacketComposer : IIppPacketCmps
    {
        /// <summary>
        /// The _encoder interface.
        /// </summary>
        private readonly IIppPacketEncoderInterfaces _encoderInterface;

        /// <summary>
        /// The progress start time.
        /// </summary>
        private DateTime? progressStartTime;

        /// <summary>
        /// The _global time out.
        /// </summary>
        private int _globalTimeOut = 6500;

        /// <summary>
        /// The last send data.
        /// </summary>
        private readonly List<string> _lastSendData = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="IppPacketComposer"/> class.
        /// </summary>
        /// <param name="encoder">
        /// The encoder.
        /// </param>
        public IppPacketComposer(IIppPacketEncoderInterfaces encoder)
        {
            // The encoder is used only by the file paths: it decodes FILE_READ replies and encodes
            // FILE_WRITE payloads.
            _encoderInterface = encoder;
        }

        /// <summary>
        /// The send recive standard package.
        /// </summary>
        /// <param name="serialPort">
        /// The serial port.
        /// </param>
        /// <param name="commandIn">
        /// The command in.
        /// </param>
        /// <param name="outPackage">
        /// The out package.
        /// </param>
        /// <param name="globalTimeOut">
        /// The global time out.
        /// </param>
        /// <returns>
        /// The <see cref="IppPackageComposerStatus"/>.
        /// </returns>
        public IppPackageComposerStatus SendReciveStandardPackage(
            SerialPortProperties serialPort,
            IppCommand commandIn,
            out IIppAggregatedPck outPackage,
            int globalTimeOut = 6500)
        {
            // Stored on the instance because SendSinglePckWithResponse reads _globalTimeOut rather
            // than a parameter; it bounds the silence between packages, not the length of the
            // whole exchange.
            _globalTimeOut = globalTimeOut;
            // This instance is replaced by the one SendSinglePckWithResponse creates, so it serves
            // only as the out target.
            var receivedPackage = new IppAggregatedPackage();

            // The using block disposes the interfacer on every return path, including the early
            // failure return below.
            using (var pckInterface = new IppPacketInterfacer(serialPort.Name, serialPort.Speed, true))
            {
                // A configured Bluetooth lag blocks this thread before the connection state is
                // checked; null means no wait.
                if (serialPort.BlueToothLagIn_ms.HasValue)
                {
                    Thread.Sleep(serialPort.BlueToothLagIn_ms.Value);
                }

                // Open attempts run only when the interfacer is not already open after
                // construction.
                if (!pckInterface.IppConnection.IsOpen)
                {
                    var status = RetryOpenConnection(pckInterface);
                    if (status != IppPackageComposerStatus.Success)
                    {
                        // On connection failure the caller receives a null package and the
                        // ConnFail status from RetryOpenConnection.
                        outPackage = null;
                        return status;
                    }
                }

                // Send failures, timeouts and error replies all come back through this call; an
                // ERROR reply still yields Success with the reply moved to the error list, so
                // callers must inspect GetIppErrorPackages.
                var sendStatus = SendSinglePckWithResponse(pckInterface, commandIn, out receivedPackage);

                // This is null when the package could not be sent at all.
                outPackage = receivedPackage;

                return sendStatus;
            }
        }

        /// <summary>
        /// The send recive standard package.
        /// </summary>
        /// <param name="comPortName">
        /// The com port name.
        /// </param>
        /// <param name="comPortSpeed">
        /// The com port speed.
        /// </param>
        /// <param name="blueToothConnLag">
        /// The blue tooth conn lag.
        /// </param>
        /// <param name="commandIn">
        /// The command in.
        /// </param>
        /// <param name="outPackage">
        /// The out package.
        /// </param>
        /// <returns>
        /// The <see cref="IppPackageComposerStatus"/>.
        /// </returns>
        internal IppPackageComposerStatus SendReciveStandardPackage(
            string comPortName,
            int comPortSpeed,
            int? blueToothConnLag,
            IppCommand commandIn,
            out IIppAggregatedPck outPackage)
        {
            // Same flow as the public overload but without a timeout parameter: _globalTimeOut
            // keeps whatever value the last public call set, or 6500 ms if none has run.
            var receivedPackage = new IppAggregatedPackage();
            using (
                var pckInterface =
                    new IppPacketInterfacer(
                        comPortName,
                        comPortSpeed,
                        true))
            {
                // Null lag means the connection check follows immediately.
                if (blueToothConnLag.HasValue)
                {
                    Thread.Sleep(blueToothConnLag.Value);
                }

                if (!pckInterface.IppConnection.IsOpen)
                {
                    var status = RetryOpenConnection(pckInterface);
                    if (status != IppPackageComposerStatus.Success)
                    {
                        outPackage = null;
                        return status;
                    }
                }

                var sendStatus = SendSinglePckWithResponse(pckInterface, commandIn, out receivedPackage);

                outPackage = receivedPackage;

                return sendStatus;
            }
        }

        /// <summary>
        /// The get copy chunk size.
        /// </summary>
        private static int copyingChunkSize = 256000;

        /// <summary>
        /// The download count reset.
        /// </summary>
        public event CountReset DownloadCountReset;

        /// <summary>
        /// The download step executed.
        /// </summary>
        public event DownloadStep DownloadStepExecuted;

        /// <summary>
        /// The progress step executed.
        /// </summary>
        public event ProgressStep ProgressStepExecuted;

        /// <summary>
        ///     The receive file.
        /// </summary>
        /// <param name="serialPort">
        ///     The serial port.
        /// </param>
        /// <param name="fileName">
        ///     The file name.
        /// </param>
        /// <param name="fileContainer">
        ///     The file container.
        /// </param>
        /// <param name="errorCode">
        ///     The error code.
        /// </param>
        /// <param name="globalTimeOut">
        ///     The global time out.
        /// </param>
        /// <returns>
        ///     The <see cref="IppPackageComposerStatus" />.
        /// </returns>
        public IppPackageComposerStatus ReceiveFile(
            SerialPortProperties serialPort,
            string fileName,
            out ByteArrayBuilder fileContainer,
            out List<string> errorCode,
            int globalTimeOut = 6500)
        {
            // Every exchange in this transfer, including the final FILE_CLOSE, uses this limit.
            _globalTimeOut = globalTimeOut;
            // Both outputs start null; errorCode becomes a list only when an error reply is found,
            // and fileContainer only once the size is known.
            fileContainer = null;
            errorCode = null;

            using (var pckInterface = new IppPacketInterfacer(serialPort.Name, serialPort.Speed, true))
            {
                if (serialPort.BlueToothLagIn_ms != null)
                {
                    Thread.Sleep(serialPort.BlueToothLagIn_ms.Value);
                }

                if (!pckInterface.IppConnection.IsOpen)
                {
                    var status = RetryOpenConnection(pckInterface);
                    if (status != IppPackageComposerStatus.Success)
                    {
                        return status;
                    }
                }

                // ReceiveFile opens with F1, while SendFile uses F2.
                var fileCommand = string.Format("FILE_OPEN;F1={0}", fileName);
                IppAggregatedPackage outPackage;
                // The reply must start with FILEID for success or ERROR;E for a refused open; the
                // FILEID package stays in the raw list because its text is parsed below.
                var resStatus = SendSinglePckWithResponse(
                    pckInterface,
                    new IppCommand(
                        fileCommand, 
                        new List<string> { "FILEID" }, 
                        new List<string> { "ERROR;E" }, 
                        false, 
                        false),
                    out outPackage);

                // A failed send or a timeout ends here without FILE_CLOSE, since no file id is
                // known yet; error replies gathered by the timeout scan still become errorCode.
                if (resStatus != IppPackageComposerStatus.Success)
                {
                    if (outPackage != null && outPackage.GetIppErrorPackages().Any())
                    {
                        errorCode = new List<string>();
                        errorCode.AddRange(outPackage.GetErrorCodes(Encoding.UTF8));
                    }

                    return resStatus;
                }

                // An ERROR;E reply arrives as Success from SendSinglePckWithResponse, so it is
                // detected here and reported as FileOpenFail.
                if (outPackage.GetIppErrorPackages().Any())
                {
                    errorCode = new List<string>();
                    errorCode.AddRange(outPackage.GetErrorCodes(Encoding.UTF8));
                    return IppPackageComposerStatus.FileOpenFail;
                }

                // All raw package text is concatenated, so parsing expects the raw list to hold
                // only the FILEID reply.
                var fileOpenResp = outPackage.GetAllDataAsString(Encoding.UTF8);
                // For example FILEID=3 becomes 3; Convert.ToInt32 throws if anything other than an
                // integer is left.
                var fileId = Convert.ToInt32(fileOpenResp.Replace("FILEID=", string.Empty));
                // From here on the file is open on the instrument, so every failure path sends
                // FILE_CLOSE through TryClosingFileOnInstrument.
                fileCommand = string.Format("FILE_SIZE;I{0}", fileId);

                resStatus = SendSinglePckWithResponse(
                    pckInterface,
                    new IppCommand(
                        fileCommand, 
                        new List<string> { "SIZE=" }, 
                        new List<string> { "ERROR;E" }, 
                        false, 
                        false),
                    out outPackage);
                // This single check covers both a failed exchange and an ERROR;E reply returned as
                // Success.
                if (resStatus != IppPackageComposerStatus.Success || outPackage.GetIppErrorPackages().Any())
                {
                    if (outPackage != null && outPackage.GetIppErrorPackages().Any())
                    {
                        errorCode = new List<string>();
                        errorCode.AddRange(outPackage.GetErrorCodes(Encoding.UTF8));
                    }

                    TryClosingFileOnInstrument(pckInterface, fileId);
                    // A failed exchange keeps its own status, while an error reply is reported as
                    // FileOpenFail.
                    return resStatus != IppPackageComposerStatus.Success ? resStatus : IppPackageComposerStatus.FileOpenFail;
                }

                fileOpenResp = outPackage.GetAllDataAsString(Encoding.UTF8);
                // For example SIZE=10000 gives 10000 bytes to read.
                var readBufferSize = Convert.ToInt32(fileOpenResp.Replace("SIZE=", string.Empty));

                // With 10000 bytes and a buffer size of 4096 this gives 2 full blocks and a
                // remainder of 1808, so the count reset below announces 3 steps; a buffer size of
                // zero would throw DivideByZeroException.
                var fullBlocks = readBufferSize / serialPort.UploadDownloadBufferSize;
                var remainderBlock = readBufferSize % serialPort.UploadDownloadBufferSize;

                // Subscribers learn the total number of FILE_READ requests before the first one is
                // sent.
                if (DownloadCountReset != null)
                {
                    DownloadCountReset(
                        fullBlocks + (remainderBlock > 0 ? 1 : 0), 
                        CallBackDownloadEvents.EXCLUSIVE_ReceiveLongJobAtTheInstrumentPreDownload);
                }

                // Decoded bytes of every block are appended here in request order.
                fileContainer = new ByteArrayBuilder();
                for (var i = 0; i < fullBlocks; i++)
                {
                    // The command carries only the file id and a byte count, so assembly relies on
                    // the reads being sent one after another in this order.
                    fileCommand = string.Format("FILE_READ;I{0};N={1}", fileId, serialPort.UploadDownloadBufferSize);
                    resStatus = SendSinglePckWithResponse(
                        pckInterface,
                        new IppCommand(
                            fileCommand, 
                            new List<string> { "FILEDATA" }, 
                            new List<string> { "ERROR;E" }, 
                            false, 
                            false),
                        out outPackage);

                    if (resStatus != IppPackageComposerStatus.Success)
                    {
                        // The file is closed before errorCode is filled, and the close status is
                        // not part of the returned status.
                        TryClosingFileOnInstrument(pckInterface, fileId);

                        if (outPackage != null && outPackage.GetIppErrorPackages().Any())
                        {
                            errorCode = new List<string>();
                            errorCode.AddRange(outPackage.GetErrorCodes(Encoding.UTF8));
                        }

                        return resStatus;
                    }

                    // An ERROR;E reply to a read is reported as FileOpenFail after closing the
                    // file.
                    if (outPackage.GetIppErrorPackages().Any())
                    {
                        errorCode = new List<string>();
                        errorCode.AddRange(outPackage.GetErrorCodes(Encoding.UTF8));
                        TryClosingFileOnInstrument(pckInterface, fileId);
                        return IppPackageComposerStatus.FileOpenFail;
                    }

                    fileOpenResp = outPackage.GetAllDataAsString(Encoding.UTF8);

                    // The reply text is passed through TrimStartOnEq with FILEDATA and then
                    // through the encoder's decode before its bytes are appended.
                    fileContainer.Append(_encoderInterface.DecodeDataFromTheInstrumentInByte(fileOpenResp.TrimStartOnEq("FILEDATA")).ToArray(), false);

                    // One step per block, matching the count announced before the loop.
                    if (DownloadStepExecuted != null)
                    {
                        DownloadStepExecuted();
                    }
                }

                // The last read asks only for the leftover bytes, 1808 in the example above, and
                // is skipped when the size divides evenly.
                if (remainderBlock > 0)
                {
                    fileCommand = string.Format("FILE_READ;I{0};N={1}", fileId, remainderBlock);
                    resStatus = SendSinglePckWithResponse(
                        pckInterface,
                        new IppCommand(
                            fileCommand,
                            new List<string> { "FILEDATA" },
                            new List<string> { "ERROR;E" },
                            false,
                            false),
                        out outPackage);

                    if (resStatus != IppPackageComposerStatus.Success)
                    {
                        TryClosingFileOnInstrument(pckInterface, fileId);

                        if (outPackage != null && outPackage.GetIppErrorPackages().Any())
                        {
                            errorCode = new List<string>();
                            errorCode.AddRange(outPackage.GetErrorCodes(Encoding.UTF8));
                        }

                        return resStatus;
                    }

                    if (outPackage.GetIppErrorPackages().Any())
                    {
                        errorCode = new List<string>();
                        errorCode.AddRange(outPackage.GetErrorCodes(Encoding.UTF8));
                        TryClosingFileOnInstrument(pckInterface, fileId);
                        return IppPackageComposerStatus.FileOpenFail;
                    }

                    fileOpenResp = outPackage.GetAllDataAsString(Encoding.UTF8);

                    fileContainer.Append(_encoderInterface.DecodeDataFromTheInstrumentInByte(fileOpenResp.TrimStartOnEq("FILEDATA")).ToArray(), false);

                    if (DownloadStepExecuted != null)
                    {
                        DownloadStepExecuted();
                    }
                }

                // The close result does not change the Completed status returned below.
                fileCommand = string.Format("FILE_CLOSE;I{0}", fileId);
                resStatus = SendSinglePckWithResponse(
                    pckInterface,
                    new IppCommand(
                        fileCommand, 
                        new List<string> { "DONE" }, 
                        new List<string> { "ERROR;E" }, 
                        false,
                        true),
                    out outPackage);

                // A count of zero with PostDownload marks the end of the transfer for subscribers.
                if (DownloadCountReset != null)
                {
                    DownloadCountReset(0, CallBackDownloadEvents.EXCLUSIVE_ReceiveLongJobAtTheInstrumentPostDownload);
                }
            }

            // Completed, rather than the Success of a single exchange, is returned after the
            // close.
            return IppPackageComposerStatus.Completed;
        }

        /// <summary>
        /// The send file.
        /// </summary>
        /// <param name="serialPort">
        /// The serial port.
        /// </param>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <param name="fileInfo">
        /// The file info.
        /// </param>
        /// <param name="encoding">
        /// The encoding.
        /// </param>
        /// <param name="errorCode">
        /// The error code.
        /// </param>
        /// <param name="globalTimeOut">
        /// The global time out.
        /// </param>
        /// <returns>
        /// The <see cref="IppPackageComposerStatus"/>.
        /// </returns>
        public IppPackageComposerStatus SendFile(
            SerialPortProperties serialPort,
            string fileName,
            FileInfo fileInfo,
            IppTransferEncoding encoding,
            out List<string> errorCode,
            int globalTimeOut = 6500)
        {
            // errorCode is always a list here, unlike in ReceiveFile, so SendSingleString can
            // append to it directly.
            _globalTimeOut = globalTimeOut;
            errorCode = new List<string>();
            using (var pckInterface = new IppPacketInterfacer(serialPort.Name, serialPort.Speed, true))
            {
                if (serialPort.BlueToothLagIn_ms != null)
                {
                    Thread.Sleep(serialPort.BlueToothLagIn_ms.Value);
                }

                if (!pckInterface.IppConnection.IsOpen)
                {
                    var status = RetryOpenConnection(pckInterface);
                    if (status != IppPackageComposerStatus.Success)
                    {
                        return status;
                    }
                }

                // The FILEID reply supplies the id used by every later FILE_WRITE and FILE_CLOSE.
                var fileOpenCmd = string.Format("FILE_OPEN;F2={0}", fileName);
                IppAggregatedPackage outPackage;
                var resStatus = SendSinglePckWithResponse(
                    pckInterface,
                    new IppCommand(
                        fileOpenCmd, 
                        new List<string> { "FILEID" }, 
                        new List<string> { "ERROR;E" }, 
                        false, 
                        false),
                    out outPackage);

                // As in ReceiveFile, no close is sent while no file id is known.
                if (resStatus != IppPackageComposerStatus.Success)
                {
                    if (outPackage != null && outPackage.GetIppErrorPackages().Any())
                    {
                        errorCode.AddRange(outPackage.GetErrorCodes(Encoding.UTF8));
                    }

                    return resStatus;
                }

                if (outPackage.GetIppErrorPackages().Any())
                {
                    errorCode.AddRange(outPackage.GetErrorCodes(Encoding.UTF8));
                    return IppPackageComposerStatus.FileOpenFail;
                }

                var fileOpenResp = outPackage.GetAllDataAsString(Encoding.UTF8);
                // Same parsing rule as ReceiveFile: FILEID=7 becomes 7.
                var fileId = Convert.ToInt32(fileOpenResp.Replace("FILEID=", string.Empty));

                // The remaining byte count drives the read loop and is reduced by what each Read
                // actually returns.
                var fileToSentSize = fileInfo.Length;

                if (DownloadCountReset != null)
                {
                    // The step estimate doubles the byte count before dividing by the buffer size
                    // and adds one: 1000 bytes with a buffer of 512 give 2000 / 512 = 3, plus 1,
                    // so 4 steps.
                    DownloadCountReset(
                        (int)((fileToSentSize * 2) / serialPort.UploadDownloadBufferSize) + 1,
                        CallBackDownloadEvents.EXCLUSIVE_SendLongJobAtTheInstrument);
                }

                byte[] localByteArr;
                string localStringToBeSend = string.Empty;

                // FileShare.ReadWrite lets the file be opened even while another handle has it
                // open for writing.
                var fileStream = new FileStream(
                    fileInfo.FullName,
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.ReadWrite);

                // Any exception from reading, encoding or sending closes the file on the
                // instrument and becomes FileOpenFail; the finally block closes the local stream
                // on every path, including the early returns inside the loop.
                try
                {
                    fileStream.Seek(0, SeekOrigin.Begin);
                    while (fileToSentSize > 0)
                    {
                        // Reads go in chunks of copyingChunkSize, 256000 bytes, so a 300000-byte
                        // file is read as 256000 and then 44000.
                        if (fileToSentSize >= copyingChunkSize)
                        {
                            localByteArr = new byte[copyingChunkSize];
                            fileToSentSize -= fileStream.Read(localByteArr, 0, copyingChunkSize);
                        }
                        else
                        {
                            localByteArr = new byte[fileToSentSize];
                            fileToSentSize -= fileStream.Read(localByteArr, 0, (int)fileToSentSize);
                        }

                        // Encoded text accumulates across chunks, so a tail shorter than the
                        // buffer size is sent together with the next chunk's text.
                        localStringToBeSend += _encoderInterface.EncodeDataForTheInstrument(localByteArr, encoding);
                        // Pieces of exactly UploadDownloadBufferSize characters are cut from the
                        // front, one FILE_WRITE each; with a buffer of 512 and 1300 characters,
                        // two pieces go out and 276 characters wait.
                        while (localStringToBeSend.Length >= serialPort.UploadDownloadBufferSize)
                        {
                            var sendString = localStringToBeSend.Substring(0, serialPort.UploadDownloadBufferSize);
                            localStringToBeSend = localStringToBeSend.Remove(0, serialPort.UploadDownloadBufferSize);

                            // SendSingleString closes the file itself on failure, so this return
                            // needs no extra close.
                            var interiorStatus = SendSingleString(fileId, (int)encoding, sendString, errorCode, pckInterface);
                            if (interiorStatus != IppPackageComposerStatus.Completed) { return interiorStatus; }
                        }

                        // The shorter tail is sent only after the last byte has been read, so
                        // every FILE_WRITE except the last carries a full buffer.
                        if (localStringToBeSend.Length < serialPort.UploadDownloadBufferSize && fileToSentSize == 0)
                        {
                            var toSendRightNow = localStringToBeSend;
                            localStringToBeSend = localStringToBeSend.Remove(0, toSendRightNow.Length);
                            var interiorStatus = SendSingleString(fileId, (int)encoding, toSendRightNow, errorCode, pckInterface);
                            if (interiorStatus != IppPackageComposerStatus.Completed) { return interiorStatus; }
                        }
                    }
                }
                catch (Exception)
                {
                    // The file id is known here, so the instrument file is closed before the
                    // failure is reported.
                    TryClosingFileOnInstrument(pckInterface, fileId);
                    return IppPackageComposerStatus.FileOpenFail;
                }
                finally
                {
                    fileStream.Flush();
                    fileStream.Close();
                }

                // The PostDownload signal is raised here and again after FILE_CLOSE below.
                if (DownloadCountReset != null)
                {
                    DownloadCountReset(
                        0,
                        CallBackDownloadEvents.EXCLUSIVE_ReceiveLongJobAtTheInstrumentPostDownload);
                }               

                // As in ReceiveFile, the close result does not change the Completed status
                // returned.
                fileOpenCmd = string.Format("FILE_CLOSE;I{0}", fileId);
                resStatus = SendSinglePckWithResponse(
                    pckInterface,
                    new IppCommand(
                        fileOpenCmd,
                        new List<string> { "DONE" },
                        new List<string> { "ERROR;E" },
                        false,
                        true),
                    out outPackage);

                if (DownloadCountReset != null)
                {
                    DownloadCountReset(
                        0,
                        CallBackDownloadEvents.EXCLUSIVE_ReceiveLongJobAtTheInstrumentPostDownload);
                }
            }

            return IppPackageComposerStatus.Completed;
        }

        /// <summary>
        /// Sends one FILE_WRITE with an already encoded piece and maps the outcome: Completed on a
        /// DONE reply, the exchange status on a send failure or timeout, and FileOpenFail on an
        /// ERROR;E reply. The instrument file is closed on both failure paths, and
        /// DownloadStepExecuted fires only on success.
        /// </summary>
        private IppPackageComposerStatus SendSingleString(int fileId, int encoding, string localStringToBeSend, List<string> errorCode, IppPacketInterfacer pckInterface)
        {
            IppAggregatedPackage outPackage;
            // With file id 3, an encoding that casts to 1 and the text ABC, the command is
            // FILE_WRITE;I3;D1=ABC; the encoding travels as its enum number.
            var localCommand = string.Format("FILE_WRITE;I{0};D{1}={2}", fileId, encoding, localStringToBeSend);
            // _lastSendData only ever holds the most recent FILE_WRITE command.
            _lastSendData.Clear();
            _lastSendData.Add(localCommand);
            var resStatus = SendSinglePckWithResponse(
                pckInterface,
                new IppCommand(
                    localCommand,
                    new List<string> { "DONE" },
                    new List<string> { "ERROR;E" },
                    false,
                    true),
                out outPackage);

            if (resStatus != IppPackageComposerStatus.Success)
            {
                TryClosingFileOnInstrument(pckInterface, fileId);
                if (outPackage != null && outPackage.GetIppErrorPackages().Any())
                {
                    errorCode.AddRange(outPackage.GetErrorCodes(Encoding.UTF8));
                }

                return resStatus;
            }

            // GetErrorCodes skips packages with null content, so here an error package without
            // content does not count, unlike the GetIppErrorPackages checks elsewhere.
            if (outPackage.GetErrorCodes(Encoding.UTF8).Any())
            {
                TryClosingFileOnInstrument(pckInterface, fileId);
                errorCode.AddRange(outPackage.GetErrorCodes(Encoding.UTF8));
                return IppPackageComposerStatus.FileOpenFail;
            }

            if (DownloadStepExecuted != null)
            {
                DownloadStepExecuted();
            }

            return IppPackageComposerStatus.Completed;
        }

        /// <summary>
        /// The send single package.
        /// </summary>
        /// <param name="interfacer">
        /// The interfacer.
        /// </param>
        /// <param name="commandIn">
        /// The command in.
        /// </param>
        /// <param name="outPackage">
        /// The out package.
        /// </param>
        /// <returns>
        /// The <see cref="IppPackageComposerStatus"/>.
        /// </returns>
        private IppPackageComposerStatus SendSinglePckWithResponse(IppPacketInterfacer interfacer, IppCommand commandIn, out IppAggregatedPackage outPackage)
        {
            // The out package is always a new instance, so whatever the caller passed in is
            // replaced; packages for this exchange are collected into it while the loop below
            // polls its raw list.
            outPackage = new IppAggregatedPackage();

            // The command is always packed as UTF-8 between the fixed HOME_ADDRESS and
            // REMOTE_ADDRESS, whatever transfer encoding the command text names.
            var currentPackage = IppPackageHelper.CreateStandardPackage(
                commandIn.CommandText,
                Ipp.DataIppPackage.Encoding.Utf8,
                IppPackageHelper.HOME_ADDRESS,
                IppPackageHelper.REMOTE_ADDRESS);

            // Receiving is set up with the container before sending, so the container is in place
            // when the reply arrives.
            interfacer.StartReciving(outPackage, currentPackage);

            var result = interfacer.IppConnection.SendPackage(currentPackage);
            // A failed send returns at once with a null package and a status translated from the
            // send result; callers test for null before reading error packages.
            if (result != IppConnection.SendResult.Ok)
            {
                outPackage = null;
                return TranslatedStatuses.GetTranslatedIppStatus(result);
            }

            // A fresh watcher is used for each exchange, and the GUID only labels it.
            var globalTimeOutWatcher = new OwnStopWatch(Guid.NewGuid().ToString());
            globalTimeOutWatcher.Start();

            // Counts packages already examined so each arrival is handled once; only the newest
            // package is tested, so when two arrive between polls the earlier one is not tested
            // for an ending.
            var lastPkgCount = 0;
            // The loop spins without sleeping and leaves only by returning on an ending or
            // breaking on the timeout.
            while (true)
            {
                var localCount = outPackage.GetIppPackages().Count;
                if (localCount != lastPkgCount)
                {
                    if (outPackage.GetRawPackageAtPossition(localCount - 1) == null) { continue; }

                    var lastPackageContent = outPackage.GetRawPackageAtPossition(localCount - 1).GetContent();
                    if (lastPackageContent == null) { continue; }

                    var content = Encoding.UTF8.GetString(lastPackageContent.ToArray());
                    lastPkgCount = localCount;

                    // Restarting on every new package makes _globalTimeOut a limit on silence:
                    // with 6500 ms, a job that sends PROGRESS every 2 s keeps waiting
                    // indefinitely.
                    globalTimeOutWatcher.Reset();
                    globalTimeOutWatcher.Start();

                    // PROGRESS=42 raises ProgressStepExecuted(42) only when a subscriber exists
                    // and the command supports progress; a non-numeric value is ignored.
                    if (content.StartsWith("PROGRESS=") && ProgressStepExecuted != null)
                    {
                        int value;
                        if (commandIn.IsProgressSupported && int.TryParse(content.Replace("PROGRESS=", string.Empty), out value))
                        {
                            ProgressStepExecuted(value);
                        }
                    }

                    // Endings are matched with StartsWith on the decoded text, so DONE also
                    // matches DONE followed by any trailing text.
                    if (commandIn.PosSucfulEndings.Any(content.StartsWith))
                    {
                        globalTimeOutWatcher.Stop();
                        // Removing the ending package leaves only the data packages; the open,
                        // size and read commands keep it, because their FILEID, SIZE or FILEDATA
                        // text is that package.
                        if (commandIn.RemoveSucEnding)
                        {
                            outPackage.GetIppPackages().Remove(outPackage.GetIppPackages().Last());
                        }
                        return IppPackageComposerStatus.Success;
                    }

                    // An error reply is moved from the raw list to the error list and still
                    // returns Success, leaving the caller to decide what it means.
                    if (commandIn.PosErrEndings != null && commandIn.PosErrEndings.Any(content.StartsWith))
                    {
                        // now that we do not need this in the output we shift it to the err packege
                        var refPack = outPackage.GetIppPackages().Last();
                        outPackage.GetIppPackages().Remove(refPack);
                        outPackage.GetIppErrorPackages().Add(refPack);
                        globalTimeOutWatcher.Stop();
                        return IppPackageComposerStatus.Success;
                    }
                }

                // Elapsed time counts from the last new package, or from the send when nothing has
                // arrived.
                if (globalTimeOutWatcher.ElapsedMilliseconds > _globalTimeOut)
                {
                    break;
                }
            }

            globalTimeOutWatcher.Stop();
            // Receiving is stopped and reset only on this timeout path.
            interfacer.StopAndResetReciving();

            // No package within the limit gives a plain Timeout with an empty package.
            if (!outPackage.GetIppPackages().Any())
            {
                return IppPackageComposerStatus.Timeout;
            }

            // A success ending that arrived just as the limit ran out is still accepted here.
            var lastPackage = outPackage.GetIppPackages().Last().GetContent();

            if (lastPackage != null)
            {
                var lastPackageString = Encoding.UTF8.GetString(lastPackage.ToArray());
                if (commandIn.PosSucfulEndings.Any(lastPackageString.StartsWith))
                {
                    if (commandIn.RemoveSucEnding)
                    {
                        outPackage.GetIppPackages().Remove(outPackage.GetIppPackages().Last());
                    }

                    globalTimeOutWatcher.Stop();
                    return IppPackageComposerStatus.Success;
                }
            }

            // On timeout, error replies anywhere in the list are copied to the error list with
            // ordinal matching, without leaving the raw list, and the result stays Timeout;
            // callers use them to fill errorCode.
            if (commandIn.PosErrEndings != null)
            {
                foreach (var packageBuffer in outPackage.GetIppPackages())
                {
                    var content = Encoding.UTF8.GetString(packageBuffer.GetContent().ToArray());
                    if (commandIn.PosErrEndings.Any(x => content.StartsWith(x, StringComparison.Ordinal)))
                    {
                        outPackage.GetIppErrorPackages().Add(packageBuffer);
                    }
                }
            }

            return IppPackageComposerStatus.Timeout;
        }

        /// <summary>
        /// The retry open connection.
        /// </summary>
        /// <param name="pckInterface">
        /// The pck interface.
        /// </param>
        /// <param name="onClosedOpenRetries">
        /// The on closed open retries.
        /// </param>
        /// <returns>
        /// The <see cref="IppPackageComposerStatus"/>.
        /// </returns>
        private IppPackageComposerStatus RetryOpenConnection(
            IppPacketInterfacer pckInterface,
            int onClosedOpenRetries = 3)
        {
            // Calls Open up to onClosedOpenRetries times, three by default, waiting 500 ms after
            // each before checking IsOpen, so a dead port costs about 1.5 s before ConnFail; an
            // already open connection returns Success with no attempt.
            if (!pckInterface.IppConnection.IsOpen)
            {
                int i = 0;
                for (; i < onClosedOpenRetries; i++)
                {
                    pckInterface.IppConnection.Open();
                    Thread.Sleep(500);
                    if (pckInterface.IppConnection.IsOpen)
                    {
                        break;
                    }
                }

                // ConnFail only when every attempt ran and the connection is still closed.
                if (i == onClosedOpenRetries && !pckInterface.IppConnection.IsOpen)
                {
                    pckInterface = null;
                    return IppPackageComposerStatus.ConnFail;
                }
            }

            return IppPackageComposerStatus.Success;
        }

        /// <summary>
        /// The after file is re opened the file is set at the beginning.
        /// </summary>
        /// <param name="pckInterface">
        /// Communication interface.
        /// </param>
        /// <param name="fileId">
        /// The file directory.
        /// </param>
        /// <returns>
        /// succes of Atempt.
        /// </returns>
        private IppPackageComposerStatus TryClosingFileOnInstrument(IppPacketInterfacer pckInterface, int fileId)
        {
            // Sends FILE_CLOSE for the id under the current quiet-time limit, raises the
            // PostDownload count reset whatever the outcome, and returns the close status, which
            // the callers in this class do not use.
            var localStringToBeSend = string.Format("FILE_CLOSE;I{0}", fileId);
            IppAggregatedPackage outPackage = new IppAggregatedPackage();

            var retVal = SendSinglePckWithResponse(
                    pckInterface,
                    new IppCommand(
                        localStringToBeSend,
                        new List<string> { "DONE" },
                        new List<string> { "ERROR;E" },
                        false,
                        true),
                    out outPackage);

            if (DownloadCountReset != null)
            {
                DownloadCountReset(
                    0,
                    CallBackDownloadEvents.EXCLUSIVE_ReceiveLongJobAtTheInstrumentPostDownload);
            }

            return retVal;
        }
    }
}
