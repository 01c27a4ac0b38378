/*
 * Contract for data sets that load from a stream or an XElement and write themselves back as XML.
 */
using System.IO;
using System.Xml.Linq;

namespace InterLayer.BaseClasses
{
    interface IGeneralDataSet
    {
        void LoadFromStream(Stream stream);
        void LoadFromXml(XElement xElement);
        XElement ToXml();
    }
}
