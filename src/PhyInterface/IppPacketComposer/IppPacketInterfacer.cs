/*
 * Polls an IPP connection on a 50 ms timer and collects received packages into an aggregate
 * supplied by the caller. StartReciving swaps in a new target and a fresh timer, then opens the
 * connection if it is closed. Each tick drains every queued package under a lock. When a sent
 * package is given, only packages of the same runtime type are kept. StopAndResetReciving stops
 * the timer and clears the target, and Dispose also disposes the connection.
 */
using System;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp.IppInterfaces;
using Ipp;
using System.Timers;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp;
using PhyInterface.StructureTranslator.Helpers;


namespace PhyInterface.IppPacketComposer
{
    public class IppPacketInterfacer : IDisposable
    {
        #region Fields

        /// <summary>
        /// Interval for every timer created here; Elapsed runs on thread-pool threads, which is why
        /// the handler takes a lock.
        /// </summary>
        private const int ReadingDataTimerTick_ms = 50;

        private System.Timers.Timer ippTimer;
        private readonly IppConnection _ippConnection;

        private IIppAggregatedPck _rawPackage;
        private IIppPackage _sentIppPackage;
        /// <summary>
        /// Guards _rawPackage and _sentIppPackage, which caller threads write and timer ticks read.
        /// </summary>
        private readonly object _receiveLock = new object();
        #endregion

        #region Properties
        public IppConnection IppConnection
        {
            get { return _ippConnection; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// With openConnection false the port stays closed until StartReciving opens it.
        /// </summary>
        public IppPacketInterfacer(string comPort, int boudRate, bool openConnection = true)
        {

            _ippConnection = new IppConnection(comPort, boudRate, IppComposerGeneralSettings.SendTimeOutMiliseconds,
                IppComposerGeneralSettings.RecTimeOutMiliseconds, IppComposerGeneralSettings.CommRetrys);

            // This first timer ticks at once, but each tick returns early while _rawPackage is
            // null, so nothing is collected before StartReciving.
            ippTimer = new System.Timers.Timer(ReadingDataTimerTick_ms);
            ippTimer.Elapsed += timer_Elapsed;
            ippTimer.Enabled = true;

            if (openConnection)
            {
                _ippConnection.Open();
            }

        }

        #endregion

        #region Public methods

        /// <summary>
        /// Starts reciving packages with the IPP connection
        /// </summary>
        /// <param name="package"></param>
        /// <param name="sentPackage">None for this package</param>
        public void StartReciving(IIppAggregatedPck package, IIppPackage sentPackage = null)
        {
            // Disposes the current timer before a new one is made, so ticks from the old one stop.
            StopAndResetReciving();
            lock (_receiveLock)
            {
                _rawPackage = package;
                _sentIppPackage = sentPackage;
            }

            ippTimer = new System.Timers.Timer(ReadingDataTimerTick_ms);
            ippTimer.Elapsed += timer_Elapsed;
            ippTimer.Enabled = true;

            if (!_ippConnection.IsOpen)
                _ippConnection.Open();

        }

        public void StopAndResetReciving()
        {
            if (ippTimer != null)
            {
                ippTimer.Stop();
                ippTimer.Dispose();
            }
            lock (_receiveLock)
            {
                _rawPackage = null;
                _sentIppPackage = null;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        ///  Gets called every 50 milliseconds.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (_receiveLock)
            {
                // Ticks still pending after StopAndResetReciving cleared the target return here.
                if (_ippConnection == null || !_ippConnection.IsOpen || _rawPackage == null)
                    return;

                while (_ippConnection.ArePackagesAvailable) // Clean all stuff!!
                {
                    IIppPackage tmpPackage;
                    IppConnection.ReceiveResult result = _ippConnection.ReceivePackage(out tmpPackage);
                    if (result == IppConnection.ReceiveResult.Ok)
                    {
                        // With no sent package every received package is kept; if the sent package
                        // is of type X, a received package of type Y is dropped.
                        if (_sentIppPackage == null || _sentIppPackage.GetType() == tmpPackage.GetType())
                        {
                            // Packages whose content is null are not added.
                            if (tmpPackage.GetContent() != null)
                                _rawPackage.GetIppPackages().Add(tmpPackage);
                        }
                    }
                }
            }
        }
        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Set after the first Dispose so later calls do nothing.
        /// </summary>
        private bool isDisposed;

        public void Dispose()
        {
            if (!isDisposed)
            {
                StopAndResetReciving();
                if (ippTimer != null)
                {
                    ippTimer.Stop();
                    ippTimer.Dispose();
                }
                _ippConnection?.Dispose();
                isDisposed = true;

            }
        }
        #endregion

    }
}
