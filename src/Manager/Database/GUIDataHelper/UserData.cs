/*
 * Represents one user with a guid and a name that can be read from and written to XML. The
 * XElement constructor keeps the source element and copies its guid and name attributes. ToXML
 * builds a new element from the current values, so later edits reach the output while the kept
 * element stays as it was.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using ResourceDealer.Properties;
using Manager.Util;
using PhyInterface.BaseStructures;

namespace Manager.Database.GUIDataHelper
{
    public class UserData
    {
        private XElement _element;
        private string _guid;
        private string _name;

        public UserData()
        {
        }

        public UserData(XElement elt)
        {
            this._element = elt;
            Fill(elt);
        }

        /// <summary>
        /// A null instrument gives the WORKSTATION resource name and a null guid.
        /// </summary>
        public UserData(StructureInstrument instrument)
        {
            this.Name = instrument == null ? Properties.Resources.WORKSTATION : instrument.Name;
            this.GuId = instrument == null ? null : instrument.GuId;
        }

        /// <summary>
        /// Both attributes must be present: for a missing one Attribute returns null and reading
        /// Value throws.
        /// </summary>
        private void Fill(XElement elt)
        {
            this.GuId = elt.Attribute(MStructure.UserGuid.Value()).Value;
            this.Name = elt.Attribute(MStructure.Name.Value()).Value;
        }

        public XElement ToXML()
        {
            XElement elt = new XElement(MStructure.UserData.Value());
            // A null guid leaves the guid attribute out of the element.
            elt.SetAttributeValue(MStructure.UserGuid.Value(), _guid);
            elt.SetAttributeValue(MStructure.Name.Value(), this.Name);
            return elt;
        }

        [Browsable(false)]
        public XElement XmlElement
        {
            get { return this._element; }
            set { this._element = value; }
        }
        [Browsable(false)]
        public string GuId
        {
            get { return this._guid; }
            set { this._guid = value; }
        }
        [LocalizedDisplayName(typeof(Resources), "Name")]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }     

    }
}
