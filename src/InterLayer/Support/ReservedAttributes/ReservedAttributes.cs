/*
 * Keeps the list of reserved attributes and loads and saves it as one XML file whose path comes
 * from the application configuration. ToXml wraps a ReservedAttributes element of entries inside a
 * header node and then writes an MD5 hash of the finished tree into that header. LoadFromXml does
 * the reverse and replaces whatever the list held before. SaveList writes the file only when
 * IsSavable reports no errors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using InterLayer.AppConfiguration;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using SmartHelpers;
using static InterLayer.InterLayer;

namespace InterLayer.Support.ReservedAttributes
{
  public class ReservedAttributes : DataSetsBaseList<ReservedAttribute, ReservedAttributes>
  {
    public const string rootXmlElement = "ReservedAttributes";
    public const string c_rootObjects = "ReservedAttributesObjects";

    #region XML Methods
    public override void LoadFromXml(System.Xml.Linq.XElement element)
    {
      // The list is cleared first, so loading replaces its contents instead of adding to them.
      this.Clear();
      LoadHeaderAndGroupDataFromXml(element);
      // The ReservedAttributes container must exist; if it is missing, the call on the null
      // element throws.
      foreach (XElement node in element.Element(rootXmlElement).Elements("ReservedAttribute"))
      {
        this.Add(ReservedAttribute.FromXml(node));
      }
    }

    public override XElement ToXml()
    {
      System.Xml.Linq.XElement baseElement = CreateBaseXmlNode(ObjectHeaderDataValues, c_rootObjects);
      System.Xml.Linq.XElement instanceElement = new XElement(rootXmlElement);
      foreach (ReservedAttribute attribute in this)
      {
        instanceElement.Add(attribute.ToXML());
      }

      baseElement.Add(instanceElement);
      // The hash is computed only after every entry has been added, so it covers the whole
      // content; any node added after this point would not be covered by it.
      UpdateMd5ChechSumInXmlHeader(baseElement, SmartHelpers.Md5Calculations.CalculateHash(baseElement));

      return baseElement;
    }
    
    public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
    {
      throw new NotSupportedException();
    }

    public override SavableErrors SaveList()
    {
      SavableErrors savableErrors = this.IsSavable();
      if (savableErrors.Count == 0)
        ToXml().Save(AppConfigInstance.XmlAppConfig.GeneralSupport.XMLReservedAttributesFile);
      return savableErrors;
    }

    #endregion XML Methods
  }
}
