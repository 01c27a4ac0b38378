/*
 * Models the parameters of a certificate's report wizard and their values. It reads them from XML
 * or from SQLite rows, writes them back to XML and draws them as tree nodes. A parameter stores
 * the id of a database parameter and resolves it on every read, and it may hold an attribute
 * pointer that lists attributes of a database parameter; its values are WizardSimpleNode objects,
 * each of which can refer to a database parameter or to one of its attributes. FromXml has to set
 * the pointer id before it loads the values, because values of type DataBaseAttributes look up
 * their attribute through that pointer. SQLite loading happens in two steps: FromDataRow builds
 * the parameter and its values, and ConnectDataFromDataRows adds pointers and parents later.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Certificates;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using InterLayer.Common;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Common.Errors;
using InterLayer.DBParameters;
using SmartHelpers;
using static InterLayer.InterLayer;

namespace InterLayer.Wizard.WizardParameters
{
  /// <summary>
  /// Puts nodes whose name passes ExcludedAtributes.StartsWithExceptionParameter ahead of all other
  /// nodes; among nodes of the same kind, the lower Id comes first. For example, a passing node
  /// with Id 9 sorts before a non-passing node with Id 1.
  /// </summary>
  internal class SortValuesByAttributes : IComparer<SimpleNode>
  {
    public int Compare(SimpleNode x, SimpleNode y)
    {
      if (ExcludedAtributes.StartsWithExceptionParameter(x.Name) && !ExcludedAtributes.StartsWithExceptionParameter(y.Name))
        return -1;
      if (!ExcludedAtributes.StartsWithExceptionParameter(x.Name) && ExcludedAtributes.StartsWithExceptionParameter(y.Name))
        return +1;
      return x.Id.CompareTo(y.Id);
    }
  }

  public static class WizardParameterExtends
  {
    public static string ToCombinedIdAndName(this WizardParameter paramIn)
    {
      // Id 4 with Name "Voltage" gives "4.Voltage".
      return string.Format("{0}.{1}", paramIn.Id, paramIn.Name);
    }
  }
  /// <summary>
  /// One parameter of a certificate's report wizard. Its values are wizard nodes of the certificate; it may point to a
  /// database parameter whose value it takes, and to some attributes of that parameter. A stand-alone parameter is
  /// filled only in the wizard, never from the project's data.
  /// </summary>
  [Serializable]
  public class WizardParameter : BaseBuildingBlock<WizardParameter, WizardSimpleNode, WizardSimpleNodes>
  {
    /// <summary>
    /// Only the constructors set this. LoadWizardAttributeFromXml gives each value this
    /// certificate's Id, or -1 when the certificate is null.
    /// </summary>
    public Certificate Certificate { get; private set; }

    /// <summary>
    /// It is written to XML only when true, so when the element is missing, reading leaves it
    /// false.
    /// </summary>
    public bool IsObjectStandAlone { get; set; }

    /// <summary>
    /// A parameter with values is filled by picking one of them.
    /// </summary>
    public bool IsObjectADropDown
    {
      get { return Values.Any(); }
    }

    /// <summary>
    /// The database parameter the wizard parameter takes its value from; kept as its Id and resolved through
    /// IntLayer.DbParameters on each read.
    /// </summary>
    public DataBaseParameter DataBaseParameterPointer
    {
      get
      {
        // When no id is stored, the getter returns null without querying DbParameters.
        if (!_parameterPointer.HasValue)
          return null;
        return IntLayer.DbParameters.GetById(_parameterPointer.Value);
      }
      set
      {
        // Assigning null clears the stored id; otherwise only the parameter's Id is kept, not the
        // object.
        p_SetParameterPointerId(value == null ? (int?)null : value.Id);
      }
    }

    /// <summary>
    /// The attributes of a database parameter the wizard parameter points to, or null.
    /// </summary>
    public SimpleSingleWizardAttributeReference DataParameterAttributePointer { get; set; }

    public WizardParameter(int id, string name, Certificate certificate)
      : base(id, name)
    {
      Certificate = certificate;
    }

    /// <summary>
    /// These constructors are private so that XML and row instances are created only through
    /// FromXml and FromDataRow, which add the pointer, values and defaults after the base
    /// constructor has run.
    /// </summary>
    private WizardParameter(XElement xElement, Certificate certificate)
      : base(xElement)
    {
      Certificate = certificate;
    }

    private WizardParameter(DataRow row, Certificate certificate)
      : base(row)
    {
      Certificate = certificate;
    }

    public override string ToString()
    {
      // Name "Feeder" with Id 3 gives "Feeder [Id:3]".
      return String.Format("{0} [Id:{1}]", Name, Id);
    }

    #region Xml

    public static WizardParameter FromXml(XElement xElement, Certificate certificate)
    {
      var retParam = new WizardParameter(xElement, certificate);

      // The pointer id must be set before Attributes are read, because values of type
      // DataBaseAttributes look up their attribute names through DataBaseParameterPointer.
      if (!xElement.Element("DataBaseParameterPointer").IsObjNullOrEmpty())
        retParam.p_SetParameterPointerId(Convert.ToInt32(xElement.Element("DataBaseParameterPointer").Value));

      if (!xElement.Element("IsObjectStandAlone").IsObjNullOrEmpty())
        retParam.IsObjectStandAlone = Convert.ToBoolean(xElement.Element("IsObjectStandAlone").Value);

      var xPointer = xElement.Element("DataParameterAttributePointer");
      if (xPointer != null)
      {
        // Each AttributeId is looked up among the values of the resolved database parameter to get
        // its name, so every listed id has to exist there.
        var dbParameter = IntLayer.DbParameters.GetById(Convert.ToInt32(xPointer.Attribute("DataBaseParameterId").Value));
        retParam.DataParameterAttributePointer = new SimpleSingleWizardAttributeReference
        {
          DbParameterRef = dbParameter,
          WizParameter = retParam,
          AttributeReferenceDataBase = xPointer.Elements("AttributeId")
            .Select(x => Convert.ToInt32(x.Value))
            .Select(x => new SimpleWizardAttributeReferenceIdName(x, dbParameter.Values.GetById(x).Name))
            .ToList()
        };
      }

      if (xElement.Element("Attributes") != null)
      {
        var attributes = LoadWizardAttributeFromXml(retParam, xElement.Element("Attributes"));
        // Values with a pIndex of 0 or more are added first, in pIndex order; values without one
        // (-1) follow, in Id order. For example, pIndex 2, pIndex 0, no pIndex with Id 7 and no
        // pIndex with Id 3 end up ordered pIndex 0, pIndex 2, Id 3, Id 7.
        foreach (var item in attributes.Where(x => x.Item1 > -1).OrderBy(x => x.Item1))
          retParam.Values.Add(item.Item2);
        foreach (var item in attributes.Where(x => x.Item1 <= -1).OrderBy(x => x.Item2.Id))
          retParam.Values.Add(item.Item2);
      }

      foreach (XElement defValEl in xElement.Elements("defaultValue"))
      {
        // Defaults are matched by Id against the values already loaded, which is why this step
        // comes after Values. Ids with no match are skipped, and two values with the same Id make
        // SingleOrDefault throw.
        var defaultValue = retParam.Values.SingleOrDefault(x => x.Id == Convert.ToInt32(defValEl.Value));
        if (defaultValue != null)
          retParam.DefaultValues.Add(defaultValue);
      }

      return retParam;
    }

    /// <summary>
    /// Reads the Attribute elements written by WriteWizardAttributesToXml as values of this certificate, with their
    /// position index.
    /// </summary>
    private static List<Tuple<int, WizardSimpleNode>> LoadWizardAttributeFromXml(WizardParameter parameter, XElement xElement)
    {
      var retColl = new List<Tuple<int, WizardSimpleNode>>();
      // fakeId goes up for every Attribute element but is used only when an element has no Id. A
      // third element with no Id therefore gets 2, even if the first two elements had Ids.
      var fakeId = 0;
      foreach (var xNode in xElement.Elements("Attribute"))
      {
        var lastIndex = fakeId++;
        if (!xNode.Attribute("Id").IsObjNullOrEmpty())
          lastIndex = Convert.ToInt32(xNode.Attribute("Id").Value);

        var pIndex = -1;
        if (!xNode.Attribute("pIndex").IsObjNullOrEmpty())
          pIndex = Convert.ToInt32(xNode.Attribute("pIndex").Value);

        var certId = parameter.Certificate == null ? -1 : parameter.Certificate.Id;
        var nn = new WizardSimpleNode(lastIndex, xNode.Element("Value").Value, certId);
        // Caption falls back to Value when it is missing, while Description always takes Value.
        nn.Caption = xNode.Element("Caption") != null ? xNode.Element("Caption").Value : xNode.Element("Value").Value;

        if (!xNode.Element("KeyString").IsObjNullOrEmpty())
          nn.KeyString = xNode.Element("KeyString").Value;

        if (!xNode.Element("MultilineStringData").IsObjNullOrEmpty())
          nn.MultilineStringData = Helpers.XmlTextEncoder.XmlDecode(xNode.Element("MultilineStringData").Value);

        nn.GenericParent = parameter;
        nn.Description = xNode.Element("Value").Value;
        // A value points to its parameter through GenericParent and has no Parrent.
        nn.Parrent = null;
        nn.Loading(true);
        if (xNode.Element("parameterReferenceId") != null)
        {
          // For DataBaseAttributes, the child id names an attribute of this parameter's
          // DataBaseParameterPointer, and the reference records both that attribute and this
          // parameter. The pointer must therefore be non-null at this point. For other types, only
          // the id and the type are stored.
          var childTyp = EnumUtils.ParseStringInt<ParameterChildType>(xNode.Element("parameterReferenceType").Value);
          var childId = Convert.ToInt32(xNode.Element("parameterReferenceId").Value);
          if (childTyp == ParameterChildType.DataBaseAttributes)
          {
            var attRef = new SimpleWizardAttributeReference();
            attRef.WizParameterRef = parameter;
            attRef.DbParameterRef = parameter.DataBaseParameterPointer;
            attRef.AttributeReferenceDataBase = new SimpleWizardAttributeReferenceIdName(childId, parameter.DataBaseParameterPointer.Values.GetById(childId).Name);
            attRef.AttributeReferenceWizard = new SimpleWizardAttributeReferenceIdName(parameter.Id, nn.Name);
            nn.SetChildIdAndType(childId, childTyp, attRef);
          }
          else
            nn.SetChildIdAndType(childId, childTyp);
        }

        if (!xNode.Element("InRegions").IsObjNullOrEmpty())
          nn.InRegions = IntLayer.DbRegions.GetRegionsFromXml(xNode.Element("InRegions"));

        // pIndex is returned together with the node so that FromXml can restore the order.
        retColl.Add(new Tuple<int, WizardSimpleNode>(pIndex, nn));
      }
      return retColl;
    }

    public XElement ToXml(int possitionIndex, int groupPossitionIndex)
    {
      var xParameter = new XElement("WizardParameter");
      // StoreToXml writes the shared fields with both positions; every element added after it is
      // optional.
      StoreToXml(this, xParameter, possitionIndex, groupPossitionIndex);

      if (DataBaseParameterPointer != null)
        xParameter.Add(new XElement("DataBaseParameterPointer", DataBaseParameterPointer.Id));

      if (IsObjectStandAlone)
        xParameter.Add(new XElement("IsObjectStandAlone", IsObjectStandAlone));

      // An attribute pointer with no DbParameterRef is left out of the XML.
      if (DataParameterAttributePointer != null && DataParameterAttributePointer.DbParameterRef != null)
      {
        var xPointer = new XElement("DataParameterAttributePointer", new XAttribute("DataBaseParameterId", DataParameterAttributePointer.DbParameterRef.Id));
        foreach (var attRef in DataParameterAttributePointer.AttributeReferenceDataBase)
          xPointer.Add(new XElement("AttributeId", attRef.AttributeId));
        xParameter.Add(xPointer);
      }

      var xAttributes = new XElement("Attributes");
      // Values are written in Id order, and each is passed its current index in Values, so the
      // list position is kept apart from the write order.
      foreach (var value in Values.OrderBy(x => x.Id))
        xAttributes.Add(WriteWizardAttributesToXml(value, Values.IndexOf(value)));
      xParameter.Add(xAttributes);

      return xParameter;
    }

    #endregion

    #region SqLite

    /// <summary>
    /// A parameter from its ReportCertificateParameters row and the rows of its values in ReportCertificateParametersValues.
    /// </summary>
    public static WizardParameter FromDataRow(DataRow sqlDataRow, IEnumerable<DataRow> values, Certificate certificate)
    {
      var retParam = new WizardParameter(sqlDataRow, certificate);

      // Both columns are optional: a missing column or an empty cell leaves the pointer unset and
      // IsObjectStandAlone false.
      if (sqlDataRow.Table.Columns.Contains("DataBaseParameterPointer") && !String.IsNullOrEmpty(sqlDataRow["DataBaseParameterPointer"].ToString()))
        retParam.p_SetParameterPointerId(Convert.ToInt32(sqlDataRow["DataBaseParameterPointer"]));

      if (sqlDataRow.Table.Columns.Contains("IsObjectStandAlone") && !String.IsNullOrEmpty(sqlDataRow["IsObjectStandAlone"].ToString()))
        retParam.IsObjectStandAlone = Convert.ToBoolean(sqlDataRow["IsObjectStandAlone"]);

      var defVals = new List<WizardSimpleNode>();
      // defVals is passed to LoadWizardAttributeFromSqLite, and whatever it holds afterwards is
      // added as DefaultValues once the values are in place.
      retParam.Values.AddRange(LoadWizardAttributeFromSqLite(retParam, certificate, retParam, values, defVals));
      retParam.DefaultValues.AddRange(defVals);
      return retParam;
    }

    /// <summary>
    /// Connects the parameter with the database parameter attributes named by its ReportCertificatePointers rows
    /// (DataBaseParameterId, DataBaseAttributeId); a pointer to a parameter of the same certificate (WizardParameterId)
    /// makes that one the parent.
    /// </summary>
    public void ConnectDataFromDataRows(IEnumerable<DataRow> pointers, WizardParameters wizardParameters)
    {
      foreach (var row in pointers)
      {
        // A row that has a WizardParameterId only sets the parent; if there are several such rows,
        // the last one wins. GetById needs the referenced parameter to be loaded into
        // wizardParameters already.
        if (row.Table.Columns.Contains("WizardParameterId") && !String.IsNullOrEmpty(row["WizardParameterId"].ToString()))
        {
          Parrent = wizardParameters.GetById(Convert.ToInt32(row["WizardParameterId"]));
          continue;
        }

        var dbParameter = IntLayer.DbParameters.GetById(Convert.ToInt32(row["DataBaseParameterId"]));
        // The pointer is created on the first attribute row and takes that row's database
        // parameter as DbParameterRef. Later rows only add attribute entries, each named from its
        // own row's database parameter.
        if (DataParameterAttributePointer == null)
        {
          DataParameterAttributePointer = new SimpleSingleWizardAttributeReference
          {
            DbParameterRef = dbParameter,
            WizParameter = this,
            AttributeReferenceDataBase = new List<SimpleWizardAttributeReferenceIdName>()
          };
        }
        // The attribute id must exist among that database parameter's values, because its Name is
        // read straight away.
        var attId = Convert.ToInt32(row["DataBaseAttributeId"]);
        DataParameterAttributePointer.AttributeReferenceDataBase.Add(new SimpleWizardAttributeReferenceIdName(attId, dbParameter.Values.GetById(attId).Name));
      }
    }

    #endregion

    #region Tree view

    public CTreeNode ToTreeViewNodes(bool coloring = false, Font basefont = null)
    {
      // Shortcut that passes no parent node, no regions, no color override and no prefix.
      return ToTreeViewNodes(null, null, null, coloring, null, null, basefont);
    }

    public override CTreeNode ToTreeViewNodes(CTreeNode parrentNode, List<CTreeNode> NodesToAttach, DataBaseRegions regions = null,
      bool coloring = false,
      Color? overridedColor = null,
      string nodePrependix = null,
      Font baseFont = null,
      bool removeNonMatchedInRegion = false,
      bool removeInDevelopmentRegion = false)
    {
      var sb = new StringBuilder();
      // For example, Name "Feeder" with Id 3 gives the text "Feeder  [Id = 3] ".
      sb.AppendFormat("{0}  [Id = {1}] ", Name, Id);
      var treeNode = new CTreeNode(sb.ToString()) { Name = TreeViewName, Tag = this };
      if (baseFont != null)
        treeNode.NodeFont = baseFont;

      if (coloring)
        treeNode.ForeColor = Color.DarkOrange;
      // overridedColor is applied after coloring, so it wins when both are given.
      if (overridedColor != null)
        treeNode.ForeColor = overridedColor.Value;

      if (IsObjectStandAlone)
        treeNode.Text += " [StandAlone]";

      if (DataBaseParameterPointer != null)
      {
        treeNode.Text += String.Format(" [DbRef: {0}]", DataBaseParameterPointer.Id);
        // The database parameter being pointed to adds its own subtree under this node, shown in
        // ForestGreen.
        var z = DataBaseParameterPointer.ToTreeViewNodes(null, null, null);
        z.ForeColor = Color.ForestGreen;
        treeNode.Nodes.Add(z);
      }

      if (DataParameterAttributePointer != null)
        treeNode.Nodes.Add(DataParameterAttributePointer.ToTreeViewNodes(treeNode, coloring));

      foreach (var wizardSimpleNode in Values)
      {
        // Each value appears as "[007] Caption", with the Id padded to three digits, and its node
        // Name is "Id.Name".
        var item = new CTreeNode() { Text = String.Format("[{0}] {1}", wizardSimpleNode.Id.ToString("000"), wizardSimpleNode.Caption), Name = String.Format("{0}.{1}", wizardSimpleNode.Id, wizardSimpleNode.Name) };
        // Default values are shown in DarkRed.
        if (DefaultValues != null && DefaultValues.Any(x => x.Id == wizardSimpleNode.Id))
          item.ForeColor = Color.DarkRed;
        var attRef = wizardSimpleNode.DataParameterChild as SimpleWizardAttributeReference;
        if (attRef != null)
          item.Nodes.Add(attRef.ToTreeViewNodes(item, coloring));
        item.Tag = wizardSimpleNode;
        treeNode.Nodes.Add(item);
      }
      return treeNode;
    }

    #endregion
  }
}
