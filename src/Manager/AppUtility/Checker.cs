using System;
using System.IO;
using Manager.Util;
using System.Xml.Linq;

namespace Manager.AppUtility
{

    /// <summary>
    /// The checker class its for checking the size and integrity of the file, compared with the CRC
    /// send from the Job file creator 
    /// </summary>
    public class Checker
    {
        public Checker()
        {
        }

        /// <summary>
        /// If checking fail, we are not supposed to run the test.
        /// Craft the exception message
        /// and prepare to use throw ex;
        /// </summary>
        public static void ReportChecking(string fileName)
        {
            XDocument doc = XDocument.Load(@fileName);
            CRCheck crc = new CRCheck();
            string newHash = crc.Check(doc.ToString());
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                if (!crc.IsValid(doc.Root.Attribute(MStructure.Id.ToString()).Value, newHash))
                {
                    System.Diagnostics.Debug.WriteLine("File has wrong CRC in Checker");
                    throw new ApplicationException();
                }
            }
        }
    }
}
