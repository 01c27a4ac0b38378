namespace Manager.WindowsComponents
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Waits for the given number of milliseconds while the open windows keep painting.
    /// </summary>
    public static class TimeControl
    {
        public static void SetTimeOut(int timeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
