using System;

namespace Storyboard.Util
{
    /// <summary>
    /// Writes wizard-data problems to the trace output.
    /// </summary>
    public static class Debug
    {
        public static void Writer(Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(ex.ToString());
        }

        public static void Writer(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
}
