/*
 * Holds one reserved attribute entry (the attribute text, an example and notes) and converts it to
 * and from an XML element keyed by an Id attribute. FromXml reads the same element names that
 * ToXML writes, so an entry keeps its id through a save and load.
 */
using SmartHelpers;
using System;
using System.Data;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.Common.Errors;
using SqlLitePhyInterface;

namespace InterLayer.Support.ReservedAttributes
{
  [Serializable]
  public class ReservedAttribute : DataSetsBaseObject<ReservedAttribute>
  {
    public const string rootXmlElement = "ReservedAttribute"; 

    public string Attribute { get; set; }
    public string Example { get; set; }
    public string Notes { get; set; }

    public ReservedAttribute(int id, string name) : base(id, name) { }
    public ReservedAttribute(int id, string name, ReservedAttribute parrent) : base(id, name, parrent) { }

    public ReservedAttribute(XElement xElement) : base(xElement) { }
    public ReservedAttribute(DataRow row) : base(row) { }

    public static ReservedAttribute FromXml(XElement element)
    {
      // Id is required because both the object's id and its name come from it.
      if (element.Attribute("Id").IsObjNullOrEmpty())
        throw new Exception("Id not defined in public static ReservedAttribute FromXml(XElement element)");

      int id = Convert.ToInt32(element.Attribute("Id").Value);
      // The name is never stored in XML; it is rebuilt from the id, so id 12 becomes
      // "AttribRes_12". Attrib, AttribExample and AttribComment must all be present, because
      // reading Value on a missing element throws NullReferenceException.
      return new ReservedAttribute(id, "AttribRes_" + id)
      {
        Attribute = element.Element("Attrib").Value,
        Example = element.Element("AttribExample").Value,
        Notes = element.Element("AttribComment").Value,
      };
    }

    public XElement ToXML()
    {
      var node = new XElement(rootXmlElement, new XAttribute("Id", this.Id));
      node.Add(new XElement("Attrib", this.Attribute));
      node.Add(new XElement("AttribExample", this.Example));
      node.Add(new XElement("AttribComment", this.Notes));
      return node;
    }


  }
}
