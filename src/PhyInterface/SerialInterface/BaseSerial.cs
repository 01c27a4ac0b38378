/*
 * Drives a single shared serial port, used for wired and Bluetooth links alike, through a
 * send-and-wait exchange. CreateAndOpenSerial must run before ReadSerialData, which writes an
 * encoded command and then polls the input every 10 ms until a completion check reports a full
 * reply or the timeout passes. The default check compares the tail of the received bytes with
 * ending strings that may spell control bytes as ##nnn. CloseSerial drops the port so the next
 * open rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;
using static PhyInterface.GeneralInterfaces.CallBackDelegates;

namespace PhyInterface.SerialInterface
{
    public class BaseSerial
    {
        /// <summary>
        /// Stopwatch tagged with an integer Id; ReadSerialData always uses Id 0.
        /// </summary>
        public class OwnStopWatch : Stopwatch
        {
            public int Id { get; private set; }

            public OwnStopWatch(int id)
            {
                Id = id;
            }
        }

        /// <summary>
        /// Completion test used by ReadSerialPort: it gets every byte gathered so far plus the
        /// ending strings and returns true once the reply counts as complete.
        /// </summary>
        public delegate bool IsCommandFinished(List<byte> dataList, IEnumerable<string> endingStringList, StepExecutedDownloadFromInstrument executedDownloadStepDelegate = null);

        private const int THREAD_SLEEP_MS = 10;
        private const int SERIAL_PORT_BUFFER = 131072;

        /// <summary>
        /// When set, both opening and closing pause for this many milliseconds; null skips both
        /// pauses.
        /// </summary>
        private int? _bluetoothConnectTimeOut;
        private SerialPort _serialPort;
        private static BaseSerial _instance;

        #region Properties

        /// <summary>
        /// Returns false when no port object exists; a closed port is first reopened once with its
        /// stored name, baud rate and delay.
        /// </summary>
        public bool SerialPortReady
        {
            get
            {
                if (_serialPort == null)
                    return false;

                if (!_serialPort.IsOpen)
                {
                    // Attempt to open Serial Port
                    CreateAndOpenSerial(_serialPort.PortName, _serialPort.BaudRate, _bluetoothConnectTimeOut);

                    if (!_serialPort.IsOpen)  // Sitll not open
                        return false;
                }

                return true;
            }
        }

        public static BaseSerial Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new BaseSerial();

                return _instance;
            }
        }

        #endregion

        #region Public methodes

        public void CreateAndOpenSerial(string comPort, int bdRate, int? bluetoothConnectTimeOut)
        {
            _bluetoothConnectTimeOut = bluetoothConnectTimeOut;
            // comPort and bdRate take effect only when no port object exists yet; a leftover port
            // keeps its name and baud rate until CloseSerial clears it.
            if (_serialPort == null)
            {
                TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Creating Com Port");
                _serialPort = new SerialPort(comPort, bdRate, Parity.None, 8, StopBits.One)
                { WriteBufferSize = SERIAL_PORT_BUFFER, ReadBufferSize = SERIAL_PORT_BUFFER, Encoding = Encoding.UTF8 };
            }

            if (_serialPort.IsOpen)
                return;

            // Open failures are only traced, not rethrown; callers learn of them through IsOpen,
            // as SerialPortReady does.
            try
            {
                // Try in this way because in the case it doesnt exist it still return isopen = true (it doesnt need the try)
                _serialPort.Open();
                if (_bluetoothConnectTimeOut != null) // Bluetooth needs Delay
                    Thread.Sleep((int)_bluetoothConnectTimeOut);
                _serialPort.DiscardInBuffer();
                _serialPort.DiscardOutBuffer();

                TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Comm port connected!\r\n");
            }
            catch (Exception e)
            {
                TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Exception:{0}!\r\n", e.ToString());
            }

        }

        public void CloseSerial()
        {
            if (_serialPort != null)
            {
                if (_serialPort.IsOpen)
                {
                   _serialPort.DiscardInBuffer();
                   _serialPort.DiscardOutBuffer();
                   _serialPort.Close();
                   if (_bluetoothConnectTimeOut != null) // Bluetooth needs Delay
                       Thread.Sleep((int)_bluetoothConnectTimeOut);
                }
                // Dropping the object, even when the port was already closed, makes the next
                // CreateAndOpenSerial build a new port with fresh parameters.
                _serialPort = null;
            }
        }

        /// <summary>
        /// Returns null when there is no port, the port cannot be opened, avaitResponse is false,
        /// or no complete reply arrives in time. Otherwise it returns the collected bytes decoded
        /// with instrumentEncoding.
        /// </summary>
        public string ReadSerialData(string dataToSend, List<string> endingCharachter, Encoding instrumentEncoding, int timeOut, bool breakOnendingCharAvoidingTimeOut = true, bool avaitResponse = true, bool binaryExtendedEncoding = false, int sleepWaitCycles=4, IsCommandFinished isFinishedCallBack = null, StepExecutedDownloadFromInstrument executedDownloadStepDelegate = null)
        {
            IsCommandFinished isCommandFinished = isDownloadFinishedLocal; // Assign Default Callback

            if (_serialPort == null)
                return null;

            if (!SerialPortReady)
                return null;

            if (isFinishedCallBack != null)
                isCommandFinished = isFinishedCallBack;  // Assign if a specialCallback exists

            // timeOut also serves as the overall polling limit in ReadSerialPort.
            _serialPort.ReadTimeout = timeOut;
            _serialPort.WriteTimeout = timeOut;

            var toSend = instrumentEncoding.GetBytes(dataToSend);

            // Emptying the input first keeps stale bytes from an earlier exchange out of the
            // ending match.
            _serialPort.DiscardInBuffer();
            _serialPort.DiscardOutBuffer();

            _serialPort.Write(toSend, 0, toSend.Length);

            // A command sent without waiting returns null at once, the same value a failure gives.
            if (!avaitResponse)
                return null;

            var watch = new OwnStopWatch(0);

            watch.Start();
                List<byte> dataList = ReadSerialPort(watch, endingCharachter, timeOut, breakOnendingCharAvoidingTimeOut, sleepWaitCycles, isCommandFinished, executedDownloadStepDelegate);
            watch.Stop();
            

            if (dataList == null)
                return null;

            return EncodeStringData(dataList, instrumentEncoding, binaryExtendedEncoding);
        }
      
        #endregion

        #region Private Methodes
        /// <summary>
        /// Reads the input buffer, by concatenating the buffer, 
        /// until the operation is considered finished
        /// 
        /// Returns the received data, or null if the operation was not completed in time
        /// </summary>
        /// <param name="stopWatch"></param>
        /// <param name="endingCharachters"></param>
        /// <param name="timeOut"></param>
        /// <param name="breakOnendingCharAvoidingTimeOut"></param>
        /// <param name="sleepWaitCycles"></param>
        /// <param name="isFinishedCallBack"></param>
        /// <param name="isSignalingStepCallBack"></param>
        /// <returns></returns>
        private List<byte> ReadSerialPort(OwnStopWatch stopWatch, List<string> endingCharachters, int timeOut, bool breakOnendingCharAvoidingTimeOut, int sleepWaitCycles, IsCommandFinished isFinishedCallBack, StepExecutedDownloadFromInstrument isSignalingStepCallBack)
        {
            var dataList = new List<byte>();

            try
            {
                // numWaitCycles counts consecutive polls with no new bytes and resets whenever
                // data arrive.
                int numBytesTotal = 0;
                int numWaitCycles = 0;

                do
                {
                    Thread.Sleep(THREAD_SLEEP_MS);

                    var bytesToRead = _serialPort.BytesToRead;

                    if (bytesToRead > 0)
                    {
                        numWaitCycles = 0;
                        var dataBuffer = new byte[bytesToRead];
                        var bytesRead = _serialPort.Read(dataBuffer, 0, bytesToRead);
                        numBytesTotal = numBytesTotal + bytesRead;
                        dataList.AddRange(dataBuffer.Take(bytesRead));

                        // In break mode the check runs after every chunk, so a reply returns as
                        // soon as its ending is in.
                        if (breakOnendingCharAvoidingTimeOut)
                        {
                            if (isFinishedCallBack(dataList, endingCharachters, isSignalingStepCallBack))
                            {
                                stopWatch.Stop(); // In case of communications being finished stop the watch
                                return dataList;
                            }
                        }
                    }
                    else
                        numWaitCycles++;
                    // After some data has arrived, more than sleepWaitCycles empty polls trigger
                    // another test. With the default of 4, five idle polls of about 10 ms each
                    // must pass, and the test then repeats on every further idle poll until
                    // timeOut.
                    if ((numBytesTotal > 0) && (numWaitCycles > sleepWaitCycles))
                    {
                        if (isFinishedCallBack(dataList, endingCharachters, isSignalingStepCallBack))
                        {
                            return dataList;
                        }
                    }

                } while (stopWatch.ElapsedMilliseconds <= timeOut);
                stopWatch.Stop();

                // Reaching the limit goes through the same catch as a TimeoutException thrown by
                // Read, giving both one exit path.
                throw new TimeoutException();
            }

            catch (TimeoutException)
            {

                stopWatch.Stop();

                // Without break mode the data get one last completion test. In break mode every
                // chunk was already tested, so the partial data become null.
                if (dataList.Count > 0 && !breakOnendingCharAvoidingTimeOut)
                {
                    if (isFinishedCallBack(dataList, endingCharachters, isSignalingStepCallBack))
                    {
                        return dataList;
                    }
                }

                dataList = null;
            }

            return dataList;

        }

        /// <summary>
        /// Returns true when the received bytes end with any one ending string. Only the tail
        /// counts, so an ending that appears earlier in the data does not match. Each ending is
        /// rebuilt into bytes on every call.
        /// </summary>
        private bool isDownloadFinishedLocal(List<byte> dataList, IEnumerable<string> endingStringList, StepExecutedDownloadFromInstrument stepExecutedDownload)
        {
            foreach (var endingString in endingStringList)
            {
                var endingStringData = new List<byte>();
                var endingStringArray = endingString.ToCharArray();
                for (int t = 0; t < endingStringArray.Length; t++)
                {
                    // A '#' begins an escape ##nnn whose three decimal digits give one byte; for
                    // example, ##013 becomes byte 13. A '#' that does not start a complete escape
                    // adds no byte.
                    if (endingStringArray[t] == '#')
                    {
                        if ((endingStringArray.Length >= t + 5) && (endingStringArray[t + 1] == '#'))
                        {
                            // The cast keeps only the low 8 bits, so ##300 gives byte 44.
                            var newVal = (endingStringArray[t + 2] - '0') * 100 + (endingStringArray[t + 3] - '0') * 10 + (endingStringArray[t + 4] - '0');
                            endingStringData.Add((byte)newVal);
                            t = t + 4;
                        }
                    }
                    else
                        endingStringData.Add((byte)endingStringArray[t]);
                }
                if (endingStringData.Count() <= dataList.Count)
                {
                    var match = true;
                    for (int t = 0; t < endingStringData.Count(); t++)
                    {
                        var expectedByte = endingStringData[t];
                        // Aligns ending byte t with the tail of the data: with a 4-byte ending and
                        // 10 received bytes, t = 0 compares dataList[6] and t = 3 compares
                        // dataList[9].
                        var receivedByte = dataList[dataList.Count - (endingStringData.Count() - t)];
                        if (expectedByte != receivedByte)
                            match = false;
                    }
                    if (match == true)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// With binaryExtendedEncoding set, each byte below 32 becomes ##0 followed by its two
        /// decimal digits, the form isDownloadFinishedLocal parses; for example, 13 becomes ##013.
        /// </summary>
        private string EncodeStringData(List<byte> dataIn, Encoding encoding, bool binaryExtendedEncoding)
        {
            var bytes = dataIn.ToArray();
            var dataList = new List<byte>();

            foreach (var b in bytes)
            {
                if (binaryExtendedEncoding)
                {
                    if (b < 32)
                    {
                        dataList.Add((byte)'#');
                        dataList.Add((byte)'#');
                        dataList.Add((byte)'0');
                        dataList.Add((byte)((b / 10) + '0'));
                        dataList.Add((byte)((b % 10) + '0'));
                    }
                    else
                        dataList.Add(b);
                }
                else
                {
                    dataList.Add(b);
                }
            }
            return encoding.GetString(dataList.ToArray());
        }

        #endregion

    }

}
