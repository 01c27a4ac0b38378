namespace Manager.WindowsComponents
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the wait cursor until disposed: using (new WaitCursor()) { ... }
    /// </summary>
    public sealed class WaitCursor : IDisposable
    {
        private readonly Cursor previous;

        public WaitCursor()
        {
            previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = previous;
        }
    }
}
