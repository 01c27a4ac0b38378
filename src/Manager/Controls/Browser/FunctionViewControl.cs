/*
 * Empty grid control type with no behavior beyond the DevExpress GridControl it extends.
 */
using System.Windows;
using DevExpress.XtraGrid;


namespace  Manager.Controls.Browser
{
    public class FunctionViewControl : GridControl
    {
        #region Constructors and destructors
        public FunctionViewControl()
        {
           
        }
        #endregion
    }
}
