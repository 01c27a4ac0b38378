using System;
using System.Data;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.Common.Errors;
using SmartHelpers;

namespace InterLayer.Fuses
{
  [Serializable]
  public class Fuse : DataSetsBaseObject<Fuse>
  {
    public const string rootXmlElement = "Fuse";

    public Fuse(int id, string name) : base(id, name) { }
    public Fuse(int id, string name, Fuse parrent) : base(id, name, parrent) { }
    protected Fuse(XElement xElement) : base(xElement) { }

    /// <summary>
    /// A new fuse has id -1 and an empty name, and its ratings keep their default value of 0.
    /// </summary>
    public static Fuse CreateNew()
    {
      return new Fuse(-1, string.Empty);
    }

    public FuseValueType FuseType { get; set; }
    public double DisconnectionTime { get; set; }
    public double RatedCurrent { get; set; }
    public double Value { get; set; }

    public XElement ToXML()
    {
      // Only the three ratings are written, not the id or the name, so whoever reads the element
      // supplies the id, as FromXml does through fuseCnt.
      XElement node = new XElement(Fuse.rootXmlElement);
      node.Add(new XElement("DisconnectionTime", this.DisconnectionTime.ToString()));
      node.Add(new XElement("RatedCurrent", this.RatedCurrent.ToString()));
      node.Add(new XElement("Value", this.Value.ToString()));
      return node;
    }

    public static Fuse FromXml(XElement element, int fuseCnt)
    {
      Fuse fuse = new Fuse(fuseCnt, string.Empty);
      // Each element is checked before its Value is read, so a missing element raises an exception
      // that names it rather than a NullReferenceException.
      if (element.Element("DisconnectionTime") == null)
        throw new Exception("Missing element Attribute: DisconnectionTime");
      fuse.DisconnectionTime = SmartConverter.ToDouble(element.Element("DisconnectionTime").Value);
      if (element.Element("RatedCurrent") == null)
        throw new Exception("Missing element Attribute: RatedCurrent");
      fuse.RatedCurrent = SmartConverter.ToDouble(element.Element("RatedCurrent").Value);
      if (element.Element("Value") == null)
        throw new Exception("Missing element Attribute: Value");
      fuse.Value = SmartConverter.ToDouble(element.Element("Value").Value);
      return fuse;
    }

    public static Fuse FromDataRow(DataRow sqlDataRow, int fuseCnt)
    {
      Fuse fuse = new Fuse(fuseCnt, string.Empty);
      // The DataRow indexer throws if a column is missing, and a DBNull cell turns into an empty
      // string before it is converted.
      fuse.DisconnectionTime = SmartConverter.ToDouble(sqlDataRow["DisconnectionTime"].ToString());
      fuse.RatedCurrent = SmartConverter.ToDouble(sqlDataRow["RatedCurrent"].ToString());
      fuse.Value = SmartConverter.ToDouble(sqlDataRow["Value"].ToString());
      return fuse;
    }

    public override SavableErrors IsSavable()
    {
      return new SavableErrors();
    }
  }
}
