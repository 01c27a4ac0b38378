/*
 * A list of UserData that serializes itself. ToXElement puts each entry's ToXML element, in list
 * order, under one collection element, and an empty list gives an empty collection element.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Manager.Util;
namespace Manager.Database.GUIDataHelper
{
    public class Users : List<UserData>
    {
        private XElement _element;

        public Users()
        {
        }

        public XElement XmlElement
        {
            get { return _element; }
            set { _element = value; }
        }

        /// <summary>
        /// The stored XmlElement is neither read nor updated here.
        /// </summary>
        internal XElement ToXElement()
        {
            XElement elements = new XElement(MStructure.UserDataCol.Value());
            foreach(UserData data in this)
            {
                elements.Add(data.ToXML());
            }
            return elements;
        }
    }
}
