using System.Windows.Forms;

namespace Manager.Util
{
    public static class Misc
    {
        /// <summary>
        /// Shows the wait cursor over the control and its children, or the default one.
        /// </summary>
        public static void SetWaitCursor(Control control, bool wait)
        {
            if (control == null)
            {
                return;
            }

            control.UseWaitCursor = wait;
            control.Cursor = wait ? Cursors.WaitCursor : Cursors.Default;
        }

        public static void SetDefaultCursor(Control control)
        {
            SetWaitCursor(control, false);
        }
    }
}
