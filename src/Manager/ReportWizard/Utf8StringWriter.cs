using System.IO;
using System.Text;

namespace Manager.ReportWizard
{
    /// <summary>
    /// A string writer whose XML declaration names UTF-8.
    /// </summary>
    internal class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
