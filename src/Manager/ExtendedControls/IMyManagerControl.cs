using System.Collections.Generic;
using DevExpress.XtraPrinting;

namespace Manager.ExtendedControls
{
    public interface IMyManagerControl
    {
        /// <summary>
        /// Gets the printable controls.
        /// </summary>
        /// <returns></returns>
        List<IPrintable> GetPrintableControls();
    }
}
