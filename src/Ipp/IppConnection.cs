/*
 * Runs one serial link for the IPP protocol. Outgoing packages get an alternating Zero/One id and
 * are written, then resent until an acknowledge arrives or the retries run out; a SYN / SYN-ACK /
 * ACK exchange opens each device first. Incoming bytes arrive on the SerialPort DataReceived
 * thread and are buffered by PackageParser, which cuts them into framed packages ('~' to '^') and
 * '\r'-terminated text lines. Acknowledges wake the waiting sender, control packages drive the
 * handshake, and standard and text packages are queued for ReceivePackage and the NewIppPackage
 * event. Sender and receiver threads share the ack slot, the last packet ids, the per-device
 * connection table and the handshake flag under one lock, and hand off through three
 * AutoResetEvents.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace Ipp
{
    /// <summary>
    /// Owns the SerialPort and three wait handles, so it is disposable; Open must succeed before
    /// any send or receive returns anything but Connection_Closed.
    /// </summary>
    public class IppConnection : IDisposable
    {
        // IPP PARAMETERS
        private const char IPP_ENDBYTE = '^';
        private const char IPP_STARTBYTE = '~';
        /// <summary>
        /// Ends a plain-text line; a '\r' directly after a frame's closing byte is swallowed with
        /// that frame.
        /// </summary>
        private const char TEXT_ENDING_BYTE = '\r';
        //-----------------------------------------------------------------
        // PATTERN: Dispose (http://msdn.microsoft.com/en-us/library/fs2xkftw.aspx)
        private bool disposed = false; // Track whether Dispose has been called.

        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the 
        // runtime from inside the finalizer and you should not reference 
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Dispose managed resources.
                    Close();
                    // Close runs first so the receive handler is detached and the port closed
                    // before the port and the events it signals are disposed.
                    serialPort.Dispose();
                    receivedPackageEvent.Dispose();
                    receivedAcknowledgePackageEvent.Dispose();
                    connectionEstablishedEvent.Dispose();
                }

                // Note disposing has been done.
                disposed = true;
            }
        }
        //-----------------------------------------------------------------
        #region private methods and properties
        private AcknowledgeIppPackage ReceivedAcknowledgePackage
        {
            // Hands out a new instance rebuilt from the stored package's serialized bytes, so the
            // caller never holds the object the receiving thread may replace.
            get
            {
                AcknowledgeIppPackage packet;
                lock (locker)
                {
                    packet = new AcknowledgeIppPackage(receivedAcknowledgePackage.Serialize());
                }
                return packet;
            }
            set
            {
                lock (locker)
                {
                    receivedAcknowledgePackage = value;
                }
            }
        }

        /// <summary>
        /// True for the whole of SendHandShake, so DataReceiveHandler does not start a second
        /// handshake for packets arriving meanwhile.
        /// </summary>
        private bool DoingHandshake
        {
            get
            {
                bool result;
                lock (locker)
                {
                    result = doingHandshake;
                }
                return result;
            }
            set
            {
                lock (locker)
                {
                    doingHandshake = value;
                }
            }
        }

        /// <summary>
        /// Id of the last accepted standard package; a package arriving with the same id is treated
        /// as a resend and not queued again.
        /// </summary>
        private BaseIppPackage.PacketTypeId LastReceivedPacketId
        {
            get
            {
                BaseIppPackage.PacketTypeId id;
                lock (locker)
                {
                    id = lastReceivedPacketId;
                }
                return id;
            }
            set
            {
                lock (locker)
                {
                    lastReceivedPacketId = value;
                }
            }
        }

        /// <summary>
        /// Id given to the last outgoing data package; SetCorrectPacketId derives the next id from
        /// it.
        /// </summary>
        private BaseIppPackage.PacketTypeId LastSentPacketId
        {
            get
            {
                BaseIppPackage.PacketTypeId id;
                lock (locker)
                {
                    id = lastSentPacketId;
                }
                return id;
            }
            set
            {
                lock (locker)
                {
                    lastSentPacketId = value;
                }
            }
        }

        /// <summary>
        /// Besides recording the device state, resets both packet ids to None, so the alternating
        /// sequence restarts from Zero after every handshake step or failed send.
        /// </summary>
        private void SetIsConnected(char toDevice, bool value)
        {
            lock (locker)
            {
                lastSentPacketId = BaseIppPackage.PacketTypeId.None;
                lastReceivedPacketId = BaseIppPackage.PacketTypeId.None;
                connectionStatusTable[toDevice] = value;
            }
        }

        /// <summary>
        /// 8 data bits, no parity, one stop bit and 128 KiB driver buffers; the UTF-8 encoding only
        /// affects SerialPort's string methods, while this class reads and writes raw bytes.
        /// </summary>
        private void InitSerialPort(string portName, int baudrate)
        {
            serialPort = new SerialPort(portName, baudrate, Parity.None, 8, StopBits.One)
                {
                    WriteBufferSize = BUFFER_SIZE, ReadBufferSize = BUFFER_SIZE, Encoding = Encoding.UTF8
                };
        }

        /// <summary>
        /// Enqueues before signalling so a ReceivePackage woken by the event finds the item; the
        /// NewIppPackage event then runs synchronously on the receiving thread.
        /// </summary>
        private void AddNewPackage(IIppPackage package)
        {
            receivedPackages.Enqueue(package);
            receivedPackageEvent.Set();

            OnNewIppPackage(EventArgs.Empty);
        }

        /// <summary>
        /// Stores the newest acknowledge and wakes the sender waiting in send; there is only one
        /// slot, so a newer acknowledge replaces an unread one.
        /// </summary>
        private void ProcessReceivedAcknowlePackage(AcknowledgeIppPackage package)
        {
            if (package != null)
            {
                ReceivedAcknowledgePackage = package;
                receivedAcknowledgePackageEvent.Set();
            }
        }

        private void ProcessReceivedControlPackage(ControlIppPackage package)
        {
            if (package == null)
            {
                return;
            }

            // Responder side: on SYN, reply SYN-ACK addressed back to the sender (devices and
            // ports swapped) and mark that device not connected until its ACK arrives.
            if (IppPackageHelper.ConvertByteListToText(package.GetContent()) == "SYN")
            {
                ControlIppPackage packet = new ControlIppPackage(package.ToDevice, package.FromDevice, package.DstPort,
                                                        package.SrcPort,
                                                        IppPackageHelper.ConvertTextToByteList("SYN-ACK"),
                                                        DataIppPackage.Encoding.Utf8);
                // NoAck keeps SetCorrectPacketId from giving handshake traffic a sequence id.
                packet.PacketId = BaseIppPackage.PacketTypeId.NoAck;
                send(packet);
                SetIsConnected(package.FromDevice, false);
            }
            else if (IppPackageHelper.ConvertByteListToText(package.GetContent()) == "SYN-ACK")
            {
                // Initiator side: on SYN-ACK, reply ACK, mark the device connected and release
                // SendHandShake, which waits on connectionEstablishedEvent.
                ControlIppPackage packet = new ControlIppPackage(package.ToDevice, package.FromDevice, package.DstPort,
                                                        package.SrcPort,
                                                        IppPackageHelper.ConvertTextToByteList("ACK"),
                                                        DataIppPackage.Encoding.Utf8);
                packet.PacketId = BaseIppPackage.PacketTypeId.NoAck;
                send(packet);
                SetIsConnected(package.FromDevice, true);
                connectionEstablishedEvent.Set();
            }
            else if (IppPackageHelper.ConvertByteListToText(package.GetContent()) == "ACK")
            {
                // Responder side completes when the ACK arrives.
                SetIsConnected(package.FromDevice, true);
            }
        }

        private void ProcessReceivedStandardPackage(StandardIppPackage package)
        {
            if (package == null)
            {
                return;
            }

            // The acknowledge goes out before the CRC check, so a sender whose package arrived
            // corrupted gets Not_Ok and resends; any CRC status other than Ok or Invalid is
            // answered Ok_NoCrc.
            if (package.DemandAcknowledge)
            {
                AcknowledgeIppPackage.AckStatus ackStatus;
                if (package.CrcStatus == BaseIppPackage.CrcStatusType.Valid)
                {
                    ackStatus = AcknowledgeIppPackage.AckStatus.Ok;
                }
                else if (package.CrcStatus == BaseIppPackage.CrcStatusType.Invalid)
                {
                    ackStatus = AcknowledgeIppPackage.AckStatus.Not_Ok;
                }
                else
                {
                    ackStatus = AcknowledgeIppPackage.AckStatus.Ok_NoCrc;
                }

                AcknowledgeIppPackage ackPackage = new AcknowledgeIppPackage(package.ToDevice, package.FromDevice,
                                                                             package.DstPort, package.SrcPort, ackStatus);
                // The acknowledge carries the id of the package it answers.
                ackPackage.PacketId = package.PacketId;
                send(ackPackage);
            }

            // Packages with an invalid CRC are acknowledged as Not_Ok but never queued.
            if (package.CrcStatus == BaseIppPackage.CrcStatusType.Invalid)
            {
                return;
            }

            // Duplicate filter: an id equal to the last accepted one means the sender resent after
            // losing our acknowledge, so the package is acknowledged again above but not queued
            // twice. Example: ids Zero, One, One queue two packages.
            if (package.PacketId != LastReceivedPacketId)
            {
                // NoAck packages bypass the sequence and leave the remembered id unchanged.
                if (package.PacketId != BaseIppPackage.PacketTypeId.NoAck)
                {
                    LastReceivedPacketId = package.PacketId;
                }

                AddNewPackage(package);
            }
        }

        /// <summary>
        /// Text lines carry no addressing and get no acknowledge; they are queued directly.
        /// </summary>
        private void ProcessReceivedTextualPackage(TextualIppPackage package)
        {
            if (package == null)
            {
                return;
            }

            AddNewPackage(package);
        }

        /// <summary>
        /// Handler for SerialPort.DataReceived. It drains every byte currently available into the
        /// parser, then parses everything complete in one pass; incomplete data stays buffered for
        /// the next event.
        /// </summary>
        private void DataReceiveHandler(object sender, SerialDataReceivedEventArgs e)
        {
            // Close polls this flag and waits until the pass ends.
            inReceiving = true;
            while (serialPort.BytesToRead > 0)
            {
                byte[] buffer = new byte[serialPort.BytesToRead];
                var length = serialPort.Read(buffer, 0, buffer.Length);
                packageParser.Add(buffer, length);
            }

            List<IIppPackage> packages = packageParser.Parse();

            if (packages.Count > 0)
            {
                foreach (var package in packages)
                {
                    if (package is BaseIppPackage)
                    {
                        BaseIppPackage basePackage = package as BaseIppPackage;
                        // A package from a device without a connection triggers a handshake back
                        // to it, run on a pool thread so this handler keeps dispatching packages;
                        // DoingHandshake prevents a nested handshake.
                        if (basePackage != null && !IsConnected(basePackage.FromDevice) && !DoingHandshake)
                        {
                            DoingHandshake = true;
                            ThreadPool.QueueUserWorkItem(_ => SendHandShake(basePackage.ToDevice, basePackage.FromDevice, basePackage.DstPort, basePackage.SrcPort));
                        }
                    }

                    if (package is AcknowledgeIppPackage)
                    {
                        ProcessReceivedAcknowlePackage(package as AcknowledgeIppPackage);
                    }
                    else if (package is ControlIppPackage)
                    {
                        ProcessReceivedControlPackage(package as ControlIppPackage);
                    }
                    else if (package is StandardIppPackage)
                    {
                        ProcessReceivedStandardPackage(package as StandardIppPackage);
                    }
                    else if (package is TextualIppPackage)
                    {
                        ProcessReceivedTextualPackage(package as TextualIppPackage);
                    }
                }
            }
            inReceiving = false;
        }

        /// <summary>
        /// Alternating-bit numbering. Zero is followed by One, and One by Zero; None (set after
        /// Open or SetIsConnected) starts at Zero. So after a handshake, three packages go out as
        /// Zero, One, Zero.
        /// </summary>
        private void SetCorrectPacketId(DataIppPackage package)
        {
            // NoAck packages keep their id and leave the sequence untouched.
            if (package.PacketId == BaseIppPackage.PacketTypeId.NoAck)
            {
                return;
            }

            if (LastSentPacketId == BaseIppPackage.PacketTypeId.Zero)
            {
                package.PacketId = BaseIppPackage.PacketTypeId.One;
            }
            else if (LastSentPacketId == BaseIppPackage.PacketTypeId.One)
            {
                package.PacketId = BaseIppPackage.PacketTypeId.Zero;
            }
            else
            {
                package.PacketId = BaseIppPackage.PacketTypeId.Zero;
            }
            LastSentPacketId = package.PacketId;
        }
        #endregion
        //-----------------------------------------------------------------
        #region public methods and properties

        public enum SendResult
        {
            Ok,
            Not_Ack,
            Timeout,
            Connection_Closed
        }

        /// <summary>
        /// Sends SYN and blocks up to sendTimeout until DataReceiveHandler processes the SYN-ACK
        /// and sets connectionEstablishedEvent; DoingHandshake is cleared on every return path.
        /// </summary>
        public SendResult SendHandShake(char fromDevice, char toDevice, char srcPort, char dstPort)
        {
            DoingHandshake = true;
            ControlIppPackage package = new ControlIppPackage(fromDevice, toDevice, srcPort, dstPort,
                                            IppPackageHelper.ConvertTextToByteList("SYN"),
                                            DataIppPackage.Encoding.Utf8);
            package.PacketId = BaseIppPackage.PacketTypeId.NoAck;

            // Reset before sending so a signal left over from an earlier handshake cannot end this
            // wait early.
            connectionEstablishedEvent.Reset();
            var result = send(package);
            if (result != SendResult.Ok)
            {
                DoingHandshake = false;
                return result;
            }

            if (!connectionEstablishedEvent.WaitOne(sendTimeout))
            {
                DoingHandshake = false;
                return SendResult.Timeout;
            }
            DoingHandshake = false;
            return SendResult.Ok;
        }

        /// <summary>
        /// Assigns the sequence id and serializes once, then writes the same bytes up to retryCount
        /// times. Each attempt waits sendTimeout for an acknowledge: Ok or Ok_NoCrc ends the loop,
        /// while Not_Ok or silence uses up one attempt. Packages that demand no acknowledge are
        /// written once.
        /// </summary>
        private SendResult send(IIppPackage package)
        {
            if (!IsOpen)
            {
                return SendResult.Connection_Closed;
            }

            if (package is DataIppPackage)
            {
                DataIppPackage packet = package as DataIppPackage;
                SetCorrectPacketId(packet);
            }

            var data = package.Serialize();
            int tryRetry = retryCount;

            while (tryRetry > 0)
            {
                // Reset before each write so an acknowledge left over from an earlier attempt or
                // package cannot count for this one.
                if (package.DemandAcknowledge)
                {
                    receivedAcknowledgePackageEvent.Reset();
                }

                serialPort.Write(data, 0, data.Length);

                if (package.DemandAcknowledge == false)
                {
                    break;
                }

                if (receivedAcknowledgePackageEvent.WaitOne(sendTimeout))
                {
                    if (ReceivedAcknowledgePackage.Status != AcknowledgeIppPackage.AckStatus.Not_Ok)
                    {
                        break;
                    }
                    
                    tryRetry--;
                }
                else
                {
                    tryRetry--;
                }
            }

            // All attempts used up: the device is marked disconnected, which also resets the
            // packet ids, so the next SendPackage starts a new handshake. Example: retryCount 3
            // with three silent attempts returns Timeout after about 3 × sendTimeout; with
            // retryCount 0 nothing is written and Timeout comes back at once.
            if (tryRetry == 0)
            {
                BaseIppPackage packet = package as BaseIppPackage;
                if (packet != null)
                {
                    SetIsConnected(packet.ToDevice, false);
                }
                
                return SendResult.Timeout;
            }

            return SendResult.Ok;
        }

        /// <summary>
        /// Handlers run on the receiving thread inside DataReceiveHandler, so a slow handler delays
        /// parsing and makes Close wait.
        /// </summary>
        protected virtual void OnNewIppPackage(EventArgs e)
        {
            if (NewIppPackage != null)
            {
                NewIppPackage(this, e);
            }
        }

        public delegate void NewIppPackageEventHandler(object sender, EventArgs e);

        public event NewIppPackageEventHandler NewIppPackage;

        public bool IsOpen
        {
            get
            {
                bool result;
                lock (locker)
                {
                    result = isOpen;
                }
                return result;
            }
        }

        /// <summary>
        /// Counts only queued standard and text packages; acknowledges and control packages never
        /// enter the queue.
        /// </summary>
        public int AvailablePackagesCount
        {
            get { return receivedPackages.Count; }
        }

        public bool ArePackagesAvailable
        {
            get { return receivedPackages.Count > 0; }
        }

        /// <summary>
        /// A device never seen in a handshake counts as not connected.
        /// </summary>
        public bool IsConnected(char toDevice)
        {
            lock (locker)
            {
                if (!connectionStatusTable.ContainsKey(toDevice))
                {
                    return false;
                }

                return connectionStatusTable[toDevice];
            }
        }

        /// <summary>
        /// Opens a handshake first when the destination is not connected, and returns the handshake
        /// result without sending if that fails. Packages that are not BaseIppPackage skip this and
        /// go straight to send.
        /// </summary>
        public SendResult SendPackage(IIppPackage package)
        {
            if (!IsOpen)
            {
                return SendResult.Connection_Closed;
            }

            BaseIppPackage baseIppPackage = package as BaseIppPackage;

            // if have valid destination code, we can try handshake
            if (baseIppPackage != null && !IsConnected(baseIppPackage.ToDevice))
            {
                SendResult result = SendHandShake(baseIppPackage.FromDevice, baseIppPackage.ToDevice,
                                                  baseIppPackage.SrcPort, baseIppPackage.DstPort);
                if (result != SendResult.Ok)
                {
                    return result;
                }
            }
            return send(package);
        }

        public enum ReceiveResult
        {
            Ok,
            Timeout,
            Connection_Closed
        }

        /// <summary>
        /// Returns a queued package at once if there is one, otherwise waits up to receiveTimeout
        /// for the next arrival. The Reset after a direct dequeue drops the signal set for that
        /// package, so a later call does not wake for it; further queued items are still taken by
        /// the first TryDequeue.
        /// </summary>
        public ReceiveResult ReceivePackage(out IIppPackage package)
        {
            package = null;
            if (!IsOpen)
            {
                return ReceiveResult.Connection_Closed;
            }
            
            if (receivedPackages.TryDequeue(out package))
            {
                receivedPackageEvent.Reset();
                return ReceiveResult.Ok;
            }

            if (!receivedPackageEvent.WaitOne(receiveTimeout))
            {
                return ReceiveResult.Timeout;
            }

            // Another caller can take the item between the signal and this dequeue, so an empty
            // queue here still reports Timeout.
            if (!receivedPackages.TryDequeue(out package))
            {
                return ReceiveResult.Timeout;
            }

            return ReceiveResult.Ok;
        }

        /// <summary>
        /// Clears per-session state (ids, connection table, events, parser buffer, queued packages)
        /// before opening, so nothing from an earlier session leaks in. If the port cannot be
        /// opened the exception is swallowed and IsOpen stays false, which callers must check.
        /// </summary>
        public void Open()
        {
            if (IsOpen)
            {
                return;
            }

            lastSentPacketId = BaseIppPackage.PacketTypeId.None;
            lastReceivedPacketId = BaseIppPackage.PacketTypeId.None;
            connectionStatusTable.Clear();

            // initialization to non-signal state
            receivedPackageEvent.Reset();
            receivedAcknowledgePackageEvent.Reset();
            connectionEstablishedEvent.Reset();
            packageParser.Reset();

            // Attached before the port opens so no DataReceived event after opening is missed.
            serialPort.DataReceived += DataReceiveHandler;

            inReceiving = false;

            // Clear all data in queue
            IIppPackage ipp = null;
            while (receivedPackages.Count > 0)
            {
                receivedPackages.TryDequeue(out ipp);
            }

            try
            {
                serialPort.Open();
                // Drops bytes the driver buffered before this session.
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
            }
            catch
            {
                isOpen = false;
                return;
            }
            isOpen = true;

            // Mono's SerialPort never raises DataReceived: there a thread polls the port while it is open.
            if (Type.GetType("Mono.Runtime") != null && (pollThread == null || !pollThread.IsAlive))
            {
                pollThread = new Thread(PollReceivedData) { IsBackground = true };
                pollThread.Start();
            }
        }

        /// <summary>
        /// Hands the available bytes to DataReceiveHandler every 10 ms until Close; a port closed
        /// between the check and the read ends the loop.
        /// </summary>
        private Thread pollThread;

        private void PollReceivedData()
        {
            try
            {
                while (isOpen)
                {
                    if (serialPort.BytesToRead > 0)
                    {
                        DataReceiveHandler(serialPort, null);
                    }
                    Thread.Sleep(10);
                }
            }
            catch (InvalidOperationException)
            {
                inReceiving = false;
            }
            catch (System.IO.IOException)
            {
                inReceiving = false;
            }
        }

        /// <summary>
        /// Waiting on inReceiving keeps the port from being closed under a running receive pass.
        /// </summary>
        public void Close()
        {
            if (!isOpen)
            {
                return;
            }

            while (inReceiving)
            {
                Thread.Sleep(10);
            }

            serialPort.DataReceived -= DataReceiveHandler;
            serialPort.Close();
            // Clearing the table forces a new handshake with every device after reopening.
            connectionStatusTable.Clear();
            isOpen = false;
        }
        #endregion
        //-----------------------------------------------------------------

        private object locker = new object();

        /// <summary>
        /// Used for both serial driver buffers and the parser's initial list capacity.
        /// </summary>
        private const int BUFFER_SIZE = 131072; // 128k

        /// <summary>
        /// sendTimeout bounds each acknowledge wait and the handshake wait, receiveTimeout bounds
        /// ReceivePackage, and retryCount is the number of writes allowed per acknowledged package.
        /// </summary>
        private int sendTimeout;
        private int receiveTimeout;
        private int retryCount;
        private SerialPort serialPort;
        private PackageParser packageParser;

        /// <summary>
        /// Filled by the receiving thread and drained by ReceivePackage; receivedPackageEvent is
        /// set once per enqueued package.
        /// </summary>
        private ConcurrentQueue<IIppPackage> receivedPackages;
        private AutoResetEvent receivedPackageEvent;

        /// <summary>
        /// Single slot for the newest acknowledge, read and written under locker through
        /// ReceivedAcknowledgePackage.
        /// </summary>
        private AcknowledgeIppPackage receivedAcknowledgePackage;
        private AutoResetEvent receivedAcknowledgePackageEvent;

        private bool isOpen;
        private BaseIppPackage.PacketTypeId lastSentPacketId;
        private BaseIppPackage.PacketTypeId lastReceivedPacketId;
        /// <summary>
        /// Keyed by device char: true after a completed handshake, false after answering a SYN or
        /// after a failed send.
        /// </summary>
        private Dictionary<char, bool> connectionStatusTable;
        private AutoResetEvent connectionEstablishedEvent;
        
        private bool doingHandshake;
        /// <summary>
        /// True while DataReceiveHandler runs.
        /// </summary>
        private bool inReceiving;

        /// <summary>
        /// Only builds objects, with all events unsignaled; the port is not opened until Open.
        /// Timeouts are in milliseconds.
        /// </summary>
        public IppConnection(string portName, int baudrate, int sendTimeoutInMiliseconds, int receiveTimeoutInMiliseconds, int retryCount)
        {
            sendTimeout = sendTimeoutInMiliseconds;
            receiveTimeout = receiveTimeoutInMiliseconds;
            this.retryCount = retryCount;

            connectionStatusTable = new Dictionary<char, bool>();

            receivedPackages = new ConcurrentQueue<IIppPackage>();
            receivedPackageEvent = new AutoResetEvent(false);

            receivedAcknowledgePackageEvent = new AutoResetEvent(false);
            connectionEstablishedEvent = new AutoResetEvent(false);

            packageParser = new PackageParser(BUFFER_SIZE);
            InitSerialPort(portName, baudrate);
        }

        /// <summary>
        /// Acknowledge frame with command 'A' and one status byte after the base fields; it never
        /// demands an acknowledge, so acknowledges are not acknowledged in turn.
        /// </summary>
        private class AcknowledgeIppPackage : BaseIppPackage
        {
            public enum AckStatus
            {
                Ok,
                Ok_NoCrc,
                Not_Ok
            }

            public const char COMMAND = 'A';

            private AckStatus status;

            /// <summary>
            /// The status is sent as one character: 'O' for Ok, 'o' for Ok_NoCrc and 'N' for
            /// Not_Ok. toAckStatus is the inverse, and both throw on anything else.
            /// </summary>
            private char fromAckStatus(AckStatus value)
            {
                switch (value)
                {
                    case AckStatus.Ok:
                        return 'O';
                    case AckStatus.Ok_NoCrc:
                        return 'o';
                    case AckStatus.Not_Ok:
                        return 'N';
                    default:
                        throw new ArgumentException("Unknown ack status value!");
                }
            }

            private AckStatus toAckStatus(char value)
            {
                switch (value)
                {
                    case 'O':
                        return AckStatus.Ok;
                    case 'o':
                        return AckStatus.Ok_NoCrc;
                    case 'N':
                        return AckStatus.Not_Ok;
                    default:
                        throw new ArgumentException("Unknown ack status value!");
                }
            }

            protected override char Command
            {
                get { return COMMAND; }
            }

            protected override byte[] AdditionalData
            {
                get { return new byte[] {(byte)fromAckStatus(status)}; }
            }

            protected override int MinPackageSize
            {
                get { return base.MinPackageSize + 1; }
            }

            public override bool DemandAcknowledge
            {
                get { return false; }
            }

            public AckStatus Status
            {
                get { return status; }
            }

            /// <summary>
            /// An acknowledge has no content, so GetContent returns null here.
            /// </summary>
            public override IList<byte> GetContent()
            {
                return null;
            }

            public AcknowledgeIppPackage(char fromDevice, char toDevice, char srcPort, char dstPort, AckStatus status) :
                base(fromDevice, toDevice, srcPort, dstPort)
            {
                this.status = status;
            }

            /// <summary>
            /// Rejects input shorter than the base minimum plus the status byte, then reads the
            /// status character at index 7. If the CRC is invalid the status is Not_Ok instead, so
            /// the waiting send retries.
            /// </summary>
            public AcknowledgeIppPackage(byte[] serializedPackage)
                : base(serializedPackage)
            {
                if (serializedPackage.Length < MinPackageSize)
                {
                    throw new ParseException(serializedPackage);
                }

                if (CrcStatus != CrcStatusType.Invalid)
                {
                    this.status = toAckStatus((char)serializedPackage[7]);
                }
                else
                {
                    status = AckStatus.Not_Ok;
                }
            }
        }

        /// <summary>
        /// Handshake carrier: a data package with command 'C' whose content is the text SYN,
        /// SYN-ACK or ACK.
        /// </summary>
        private class ControlIppPackage : DataIppPackage
        {
            /// <summary>
            /// Hides the base COMMAND so CreateIppPackage can switch on 'C'.
            /// </summary>
            public new const char COMMAND = 'C';

            protected override char Command
            {
                get { return COMMAND; }
            }

            public ControlIppPackage(char fromDevice, char toDevice, char srcPort, char dstPort,
                                     IList<byte> content, Encoding encoding)
                : base(fromDevice, toDevice, srcPort, dstPort, content, encoding)
            {
            }

            public ControlIppPackage(byte[] serializedPackage)
                : base(serializedPackage)
            {
            }
        }

        /// <summary>
        /// Accumulates raw bytes and cuts them into packages; it is used from the receiving thread
        /// and from Open, without locking.
        /// </summary>
        private class PackageParser
        {
            /// <summary>
            /// Picks the package type from the byte at index 1 of a frame ('C', 'A' or 'S');
            /// construction errors and unknown commands yield null instead of an exception.
            /// </summary>
            private IIppPackage CreateIppPackage(byte[] serializedPackage)
            {
                IIppPackage package = null;
                var command = (char)serializedPackage[1];
                switch (command)
                {
                    case ControlIppPackage.COMMAND:
                        try
                        {
                            package = new ControlIppPackage(serializedPackage);
                        }
                        catch
                        {
                            package = null;
                        }
                        break;
                    case AcknowledgeIppPackage.COMMAND:
                        try
                        {
                            package = new AcknowledgeIppPackage(serializedPackage);
                        }
                        catch
                        {
                            package = null;
                        }
                        break;
                    case StandardIppPackage.COMMAND:
                        try
                        {
                            package = new StandardIppPackage(serializedPackage);
                        }
                        catch
                        {
                            package = null;
                        }
                        break;
                    default:
                        package = null;
                        break;
                }
                return package;
            }

            private List<byte> dataList;

            /// <summary>
            /// A text line is taken when a '\r' exists and no '~' lies before it.
            /// </summary>
            private bool TestForTextualIppPackage()
            {
                int textEnd = dataList.IndexOf((byte)TEXT_ENDING_BYTE);
                int packageStartByte = dataList.IndexOf((byte)IPP_STARTBYTE);
                int packageEndByte = dataList.IndexOf((byte)IPP_ENDBYTE);

                if (textEnd < 0)
                {
                    return false;
                }

                if (packageStartByte >= 0 && packageStartByte < textEnd)
                {
                    return false;
                }

                // otherwise
                return true;
            }

            /// <summary>
            /// A frame is ready when both '~' and '^' are present and no '\r' comes before the '~'.
            /// </summary>
            private bool TestForBaseIppPackage()
            {
                int textEnd = dataList.IndexOf((byte)TEXT_ENDING_BYTE);
                int packageStartByte = dataList.IndexOf((byte)IPP_STARTBYTE);
                int packageEndByte = dataList.IndexOf((byte)IPP_ENDBYTE);

                if (packageStartByte < 0)
                {
                    return false;
                }

                if (packageEndByte < 0)
                {
                    return false;
                }

                if (textEnd >= 0 && textEnd < packageStartByte)
                {
                    return false;
                }

                // otherwise
                return true;
            }

            /// <summary>
            /// Repeats until the first '\r', '~' and '^' sit in one of the accepted layouts,
            /// trimming the front of the buffer otherwise.
            /// </summary>
            private void CheckAndCorrectInputData()
            {
                // if input buffer contains garbage data, we must clear it!
                while (true)
                {
                    int textEnd = dataList.IndexOf((byte) TEXT_ENDING_BYTE);
                    int packageStartByte = dataList.IndexOf((byte) IPP_STARTBYTE);
                    int packageEndByte = dataList.IndexOf((byte) IPP_ENDBYTE);

                    if (  // No package in buffer
                       (packageStartByte < 0 && packageEndByte < 0 && textEnd < 0)
                       // Normal packages
                       || (packageStartByte >= 0 && packageEndByte < 0 && textEnd < 0)
                       || (packageStartByte >= 0 && packageEndByte > packageStartByte && (textEnd > packageEndByte || textEnd < 0))
                       || (textEnd >= 0 && packageStartByte < 0 && packageEndByte < 0)
                       || (textEnd >= 0 && packageStartByte >= 0 && textEnd < packageStartByte && (packageEndByte < 0 || (packageEndByte > packageStartByte && packageStartByte < textEnd))))
                    {
                        break;
                    }
                    // Garbage data before package start and package end
                    else
                        if (packageEndByte >= 0 && packageStartByte > packageEndByte)
                        {
                            // Example: in '^xx~abc^' the '^' precedes the '~', so the three bytes
                            // before '~' are removed and '~abc^' remains.
                            dataList.RemoveRange(0, packageStartByte);
                        }
                        // Garbage data before text end
                        else
                            if (textEnd >= 0 && textEnd > packageStartByte && packageEndByte < 0)
                            {
                                // Example: in 'x~y\r' there is an unclosed '~' before the '\r' and
                                // no '^', so all four bytes through the '\r' are removed.
                                dataList.RemoveRange(0, textEnd + 1);
                            }
                            // Garbage data in front of package start
                            else
                                if (textEnd >= 0 && packageEndByte >= 0 && textEnd < packageEndByte)
                                {
                                    dataList.RemoveRange(0, packageEndByte + 1);
                                }
                                // Closing byte with no opening byte before it
                                else
                                    if (packageEndByte >= 0 && packageStartByte < 0)
                                    {
                                        dataList.RemoveRange(0, packageEndByte + 1);
                                    }
                }
            }

            /// <summary>
            /// Text lines are tried before frames; returns null when nothing complete is buffered.
            /// </summary>
            private IIppPackage ParsePackage()
            {
                CheckAndCorrectInputData();

                // Textual IPP package
                if (TestForTextualIppPackage())
                {
                    int textEnd = dataList.IndexOf((byte) TEXT_ENDING_BYTE);
                    // The text package includes its '\r'. Example: a buffer holding just 'OK\r'
                    // yields a 3-byte text package and leaves the buffer empty.
                    List<byte> packageData = dataList.GetRange(0, textEnd + 1);
                    dataList.RemoveRange(0, textEnd + 1);
                    return new TextualIppPackage(packageData);
                }
                // Base IPP package
                else if (TestForBaseIppPackage())
                {
                    int packageStart = dataList.IndexOf((byte) IPP_STARTBYTE);
                    int packageEnd = dataList.IndexOf((byte) IPP_ENDBYTE);
                    // The frame spans the first '~' through the first '^', both included. Example:
                    // '~abc^' gives start 0, end 4 and length 5.
                    int packageLength = packageEnd - packageStart + 1;
                    var serializedPackage = dataList.GetRange(packageStart, packageLength).ToArray();
                    IIppPackage package = CreateIppPackage(serializedPackage);

                    // we must check text end format and change packetLength, if it is not the same package
                    if (dataList.Count > packageEnd + 1 && dataList[packageEnd + 1] == TEXT_ENDING_BYTE)
                    {
                        // A '\r' directly after the closing '^' belongs to this frame and is
                        // removed with it, so it does not later parse as an empty text line.
                        packageLength++;
                    }

                    dataList.RemoveRange(0, packageLength);
                    return package;
                }

                return null;
            }

            public void Reset()
            {
                dataList.Clear();
            }

            /// <summary>
            /// Appends the first count bytes of data. A count above the array length is clamped;
            /// null data or a count of zero or less is ignored.
            /// </summary>
            public void Add(byte[] data, int count)
            {
                if (data != null && count > 0)
                {
                    if (count > data.Length)
                    {
                        count = data.Length;
                    }

                    byte[] newData;

                    if (count == data.Length)
                    {
                        newData = data;
                    }
                    else
                    {
                        newData = new byte[count];
                        Array.Copy(data, 0, newData, 0, count);
                    }

                    dataList.AddRange(newData);
                }
            }

            /// <summary>
            /// Collects packages until ParsePackage returns null. That also happens when a complete
            /// frame fails to build in CreateIppPackage after its bytes are removed, so any later
            /// buffered packages wait for the next call.
            /// </summary>
            public List<IIppPackage> Parse()
            {
                List<IIppPackage> packages = new List<IIppPackage>();
                while (dataList.Count > 0)
                {
                    IIppPackage package = ParsePackage();
                    if (package != null)
                    {
                        packages.Add(package);
                    }
                    else
                    {
                        break;
                    }
                }

                return packages;
            }

            /// <summary>
            /// capacity only sets the initial list size; the list grows past it as bytes arrive.
            /// </summary>
            public PackageParser(int capacity)
            {
                dataList = new List<byte>(capacity);
            }
        }
    }
}
