/*
 * Keeps one object in a static field shared across the application domain, which any code can read
 * or replace through one property.
 */
namespace Manager.Database.Autotests
{
    public static class AutotestClipboard
    {
        #region Static Fields

        /// <summary>
        /// Starts as null until first set, and each assignment replaces the previous value.
        /// </summary>
        private static object clipboardData;

        #endregion

        #region Public Properties

        public static object ClipboardData
        {
            get
            {
                return clipboardData;
            }
            set
            {
                clipboardData = value;
            }
        }

        #endregion
    }
}
