/*
 * Carries an optional version string to and from a VersionInfoAndControl XML element. The XElement
 * constructor reads a Version child when the helper reports one. ToXml writes that child only when
 * Version has text, so an empty version round-trips as a bare element.
 */
using System.Xml.Linq;
using SmartHelpers;

namespace InterLayer.Common
{
    public class VersionInfoAndControl
    {
        public VersionInfoAndControl()
        {

        }

        public VersionInfoAndControl(XElement element)
        {
            if (!element.Element("Version").IsObjNullOrEmpty())
            {
                Version = element.Element("Version").Value;
            }
        }

        public string Version { get; set; }


        public XElement ToXml()
        {
            var retVal = new XElement("VersionInfoAndControl");

            if (!string.IsNullOrEmpty(Version))
            {
                retVal.Add(new XElement("Version", Version));
            }
            return retVal;
        }
    }
}
