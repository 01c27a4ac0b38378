/*
 * Holds a list of Instrument objects and serializes them into one XML element, alongside a
 * separately settable XElement reference that the serialization neither reads nor updates.
 */
namespace Manager.Database.GUIDataHelper
{
    using Manager.Util;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public class Instruments : List<Instrument>
    {
        private XElement _thisElement;

        public Instruments()
        {
        }

        /// <summary>
        /// Builds a new element named after MStructure.Instruments, with one child per entry in
        /// list order; an empty list yields an empty element.
        /// </summary>
        internal XElement BuildXml()
        {
            XElement root = new XElement(MStructure.Instruments.ToString());
            foreach (Instrument instrument in this)
            {
                root.Add(instrument.ToXML());
            }
            return root;
        }

        public XElement XmlElement
        {
            get
            {
                return this._thisElement;
            }
            set
            {
                this._thisElement = value;
            }
        }
    }
}
