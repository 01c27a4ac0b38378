/*
 * Converts a record between an XML element and memory: a string id attribute, an integer parameter
 * child and integer-keyed text children. The XElement constructor walks the child elements and
 * routes each one into ParameterId or Attributes. BuildElement writes the same shape back out.
 * GetPropertyValue reads one attribute by its key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Manager.Util;

namespace Manager.Database.AffiliationFromFile
{
    public class AffiliationObject
    {
        private XElement xEle;
        private string objid;
        private int parameterid;
        private Dictionary<int, string> attributess;

        public AffiliationObject()
        {
            Attributes = new Dictionary<int, string>();
        }

        public AffiliationObject(XElement clientEntry)
            : this()
        {
            int attributekey;
            // Any exception, such as a missing id attribute or a repeated attribute key, is logged
            // and swallowed. Reading stops there and the object keeps whatever was filled before
            // the failure.
            try
            {
                xEle = clientEntry;
                Id = clientEntry.Attribute(XName.Get(MStructure.Id)).Value;
                foreach (var key in clientEntry.Elements())
                {
                    if (key.Name.ToString() == MStructure.ParameterId)
                    {
                        // Parses the first child with this name, which may be a different element
                        // from the current key.
                        ParameterId = (Int32.Parse(clientEntry.Element(XName.Get(MStructure.ParameterId)).Value));
                    }
                    else if (int.TryParse((string)key.Attribute(XName.Get(MStructure.Id)), out attributekey))
                    {
                        Attributes.Add(attributekey, (key.Value));
                    }
                }
            }
            catch
            {
                Trace.WriteLine(clientEntry.ToString() + " could not be read");
            }
        }
        public string Id
        {
            get
            {
                return objid;
            }
            set
            {
                objid = value;
            }
        }
        public int ParameterId
        {
            get
            {
                return parameterid;
            }
            set
            {
                parameterid = value;
            }
        }

        public Dictionary<int, string> Attributes
        {
            get
            {
                return attributess;
            }
            set
            {
                this.attributess = value;
            }
        }

        internal XElement BuildElement()
        {
            // Replaces the stored element rather than updating it. Attribute children are always
            // written under the name "Attribute".
            xEle = new XElement(XName.Get("AffiliationObject"), new XAttribute(XName.Get(MStructure.Id), Id));

            xEle.Add(new XElement(XName.Get(MStructure.ParameterId), ParameterId));
            foreach (var node in Attributes)
            {
                xEle.Add(new XElement(XName.Get("Attribute"), node.Value, new XAttribute(XName.Get(MStructure.Id), node.Key)));
            }
            return xEle;
        }

        public string GetPropertyValue(int? PropertyId)
        {
            try
            {
                // A key that is absent, or a null PropertyId, yields the default pair, so the
                // method returns null rather than an empty string.
                var attribute = Attributes.FirstOrDefault(c => c.Key == PropertyId);
                return (attribute.Value);
            }
            catch
            {
                return string.Empty;
            }

        }
    }
}
