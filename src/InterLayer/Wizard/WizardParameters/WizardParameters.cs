/*
 * Holds every wizard parameter of one certificate, arranged in named groups. It loads them from
 * the certificate's XML file or from SQLite tables, writes them back to XML and builds their tree
 * view. XML loading first collects every parameter, then adds the grouped ones group by group and
 * the ungrouped ones after that, each in saved position order. SQLite loading reads the groups
 * first, then creates every parameter with its values in one pass, and connects pointers in a
 * second pass so that a pointer can name any parameter of the certificate as its parent. The
 * lookup methods find parameters that refer to a given database parameter through their pointer,
 * their attribute pointer or their values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Data;
using InterLayer.Common;
using InterLayer.Common.Errors;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.AppConfiguration;
using InterLayer.Certificates;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using SqlLitePhyInterface;
using global::SmartHelpers;
using static InterLayer.InterLayer;

namespace InterLayer.Wizard.WizardParameters
{
  public class WizardParameters : DataSetsBaseList<WizardParameter, WizardParameters>
  {
    public WizardParameters()
    {
      // This constructor throws whenever it is called; instances are built with a certificate,
      // which the SQLite loading and saving depend on.
      throw new Exception("Only for /Generics empty constructor!/");
    }

    public WizardParameters(Certificate certificate)
    {
      Certificate = certificate;
    }

    public Certificate Certificate { get; private set; }

    public override void LoadFromXml(XElement element)
    {
      // Header and group data are loaded first, so GenericNamedGroups is already filled when
      // ItterateFromXMLChilds places parameters into groups.
      LoadHeaderAndGroupDataFromXml(element);
      ItterateFromXMLChilds(element, this);
    }

    private void ItterateFromXMLChilds(XElement xNode, List<WizardParameter> objIn)
    {
      if (xNode.Element("WizardParametersHeaderData") != null)
      {
        // If there are several HeaderData elements, the last one wins; if the container is
        // missing, a new ObjectHeaderData is used instead.
        foreach (XElement child in xNode.Element("WizardParametersHeaderData").Elements("HeaderData"))
          this.ObjectHeaderDataValues = ObjectHeaderData.FromXML(child);
      }
      else
        this.ObjectHeaderDataValues = new ObjectHeaderData();


      // Each entry holds the group GUID (null when ungrouped), the saved position and the
      // parameter. A grouped parameter takes its position from the pIndex of GroupGuId, an
      // ungrouped one from its own pIndex, and a missing pIndex gives -1.
      var readedNodes = new List<Tuple<string, int, WizardParameter>>();
      if (xNode.Element("WizardParameters") != null)
      {
        foreach (XElement child in xNode.Element("WizardParameters").Elements("WizardParameter"))
        {
          WizardParameter node = WizardParameter.FromXml(child, this.Certificate);
          if (!string.IsNullOrEmpty(node.groupGuIdCode)) //2nd pass parameter cycle
          {
            int postIndex = -1;
            if (!child.Element("GroupGuId").IsObjNullOrEmpty() && !child.Element("GroupGuId").Attribute("pIndex").IsObjNullOrEmpty())
              postIndex = Convert.ToInt32(child.Element("GroupGuId").Attribute("pIndex").Value);
            readedNodes.Add(new Tuple<string, int, WizardParameter>(node.groupGuIdCode, postIndex, node));
          }
          else
          {
            int postIndex = -1;
            if (!child.Attribute("pIndex").IsObjNullOrEmpty())
              postIndex = Convert.ToInt32(child.Attribute("pIndex").Value);
            readedNodes.Add(new Tuple<string, int, WizardParameter>(null, postIndex, node));
          }
        }

        {
          // Grouped parameters are added group by group in GenericNamedGroups order and sorted by
          // position inside each group. A parameter whose GUID matches no group is never added.
          // OrderBy is stable, so entries at -1 keep their file order.
          foreach (GenericNamedGroup<WizardParameter> group in this.GenericNamedGroups)
          {
            foreach (var tuple in readedNodes.Where(x => x.Item1 == group.GroupGuId).OrderBy(x => x.Item2))
              this.Add(tuple.Item3, group, -1);
          }
        }
        {
          // Ungrouped parameters come after all the groups. For example, positions 3, -1 and 0 are
          // added in the order -1, 0, 3.
          foreach (var tuple in readedNodes.Where(x => String.IsNullOrEmpty(x.Item1)).OrderBy(x => x.Item2))
            this.Add(tuple.Item3, -1);
        }
      }
    }

    public override void LoadFromSqLite(string path)
    {
      // Whether integrated security is used comes from the application configuration's password
      // setting.
      bool integratedSecurity = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
      SqlLitePhyInterface.SqlLitePhyInterface sqlCommonHelper = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, integratedSecurity, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.GeneralDataBase);
      // Groups are loaded first so that parameter rows can be matched to them by GUID.
      DataTable dtReportCertificateNamedGroups = sqlCommonHelper.GetDataTable(string.Format("SELECT * FROM {0} WHERE CertificateId = {1}", "ReportCertificateNamedGroups", this.Certificate.Id));
      this.LoadHeaderAndGroupDataFromSqLite(dtReportCertificateNamedGroups);

      // All three tables are filtered by the certificate's Id, so Certificate must not be null.
      DataTable dtReportCertificateParameters = sqlCommonHelper.GetDataTable(string.Format("SELECT * FROM {0} WHERE CertificateId={1}", "ReportCertificateParameters", this.Certificate.Id));
      DataTable dtReportCertificateParametersValues = sqlCommonHelper.GetDataTable(string.Format("SELECT * FROM {0} WHERE CertificateId={1}", "ReportCertificateParametersValues", this.Certificate.Id));
      DataTable dtReportCertificatePointers = sqlCommonHelper.GetDataTable(string.Format("SELECT * FROM {0} WHERE CertificateId={1}", "ReportCertificatePointers", this.Certificate.Id));

      foreach (DataRow parameterRow in dtReportCertificateParameters.Rows)
      {
        long parameterId = Convert.ToInt64(parameterRow["Id"]);
        // This selects the value rows for this parameter. Field<long> requires ParameterId to be
        // typed as Int64.
        IEnumerable<DataRow> reportCertificateParametersValues = dtReportCertificateParametersValues.AsEnumerable().Where<DataRow>(selectedRow => selectedRow.Field<long>("ParameterId") == parameterId);
        WizardParameter dbParam = WizardParameter.FromDataRow(parameterRow, reportCertificateParametersValues, this.Certificate);
        if (!string.IsNullOrEmpty(dbParam.groupGuIdCode))
        {
          // Groups are matched by ordinal GUID comparison. SingleOrDefault returns null when no
          // group matches and throws when two groups share the GUID.
          dbParam.GenericGroup = this.GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, dbParam.groupGuIdCode) == 0);
          this.Add(dbParam, dbParam.GenericGroup);
        }
        else
          this.Add(dbParam);
      }

      // This second pass runs once every parameter exists, so a pointer row that names another
      // WizardParameterId can be resolved with GetById.
      foreach (DataRow parameterRow in dtReportCertificateParameters.Rows)
      {
        int parameterId = Convert.ToInt32(parameterRow["Id"]);
        var associatedRows = from selectedRow in dtReportCertificatePointers.AsEnumerable()
                             where selectedRow.Field<long>("ParameterId") == parameterId
                             select selectedRow;

        // Only parameters that have pointer rows are connected.
        if (associatedRows.Any())
          this.GetById(parameterId).ConnectDataFromDataRows(associatedRows, this);
      }
    }

    public override XElement ToXml()
    {
      var baseNode = CreateBaseXmlNode(ObjectHeaderDataValues, "WizardObjects");
      var paramsNode = new XElement("WizardParameters");
      // Parameters are written in Id order. Each one gets its index in the list and, when grouped,
      // its index within its group; otherwise it gets -1. Single throws if the GUID is not among
      // GenericNamedGroups.
      foreach (WizardParameter node in this.OrderBy(x => x.Id))
      {
        if (!String.IsNullOrEmpty(node.groupGuIdCode))
        {
          var group = this.GenericNamedGroups.Single(x => x.GroupGuId == node.groupGuIdCode);
          paramsNode.Add(node.ToXml(this.IndexOf(node), group.IndexOf(node)));
        }
        else
        {
          paramsNode.Add(node.ToXml(this.IndexOf(node), -1));
        }
      }
      baseNode.Add(paramsNode);
      return baseNode;
    }

    public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
    {
      // The root node is tagged with a placeholder parameter with Id -1 that is not part of the
      // list.
      WizardParameter item = new WizardParameter(-1, "WizardParameters", Certificate);
      CTreeNode treeNode = new CTreeNode(item.Name) { Tag = item };
      this.CreateGroupParameterTreeView(treeNode, baseFont);
      return treeNode;
    }

    private void CreateGroupParameterTreeView(CTreeNode parentNode, Font basefont = null)
    {
      // The list starts with every parameter, and each one found in a group is removed, so
      // whatever remains is ungrouped and is added after the group nodes.
      List<WizardParameter> otherParameters = new List<WizardParameter>();
      otherParameters.AddRange(this);
      foreach (GenericNamedGroup<WizardParameter> genericNamedGroup in this.GenericNamedGroups)
      {
        CTreeNode node = genericNamedGroup.ToTreeViewStructure("WizardParametersGroups");
        foreach (WizardParameter genericXmlCommon in genericNamedGroup)
        {
          node.Nodes.Add(genericXmlCommon.ToTreeViewNodes(basefont: basefont));
          otherParameters.Remove(genericXmlCommon);
        }
        parentNode.Nodes.Add(node);
      }
      foreach (WizardParameter genericXmlCommon in otherParameters)
        parentNode.Nodes.Add(genericXmlCommon.ToTreeViewNodes(basefont: basefont));
    }

    public override SavableErrors SaveList()
    {
      SavableErrors savableErrors = new SavableErrors();
      // savableErrors was just created and is empty, so the file is always written and an empty
      // list is returned. The path is the certificates folder joined with the certificate's
      // FileName plus ".xml".
      if (savableErrors.Count == 0)
      {
        XElement xml = ToXml();

        string fileName = System.IO.Path.Combine(AppConfigInstance.XmlAppConfig.Certificates.XMLCertificatesFolderPath, Certificate.FileName + ".xml");
        xml.Save(fileName);
      }
      return savableErrors;
    }

    public List<WizardParameter> GetWizardParameterReferenceById(int id)
    {
      // Returns parameters with at least one value whose child is the DataBaseParameter with this
      // id, or an attribute reference whose DbParameterRef has this id.
      return this.Where((WizardParameter x) => x.Values.Count > 0 && x.Values.Any((WizardSimpleNode y) => (y.DataParameterChild is DataBaseParameter && (y.DataParameterChild as DataBaseParameter).Id == id
        || (y.DataParameterChild is SimpleWizardAttributeReference && (y.DataParameterChild as SimpleWizardAttributeReference).DbParameterRef.Id == id))))
        .ToList();
    }

    public ReferenceWizardDataList GetWizardTParameterReferenceById(int id)
    {
      var wizardSelectedReferences = new ReferenceWizardDataList();

      // References are gathered from three sources in turn: this direct pointer, the attribute
      // pointer, and the values.
      var wizardSelectedReferencesDbPointer = this.Where((WizardParameter x) => x.DataBaseParameterPointer != null && x.DataBaseParameterPointer.Id == id);
      foreach (WizardParameter objWizardParameterRef in wizardSelectedReferencesDbPointer)
      {
        ReferenceWizardData selectedParameter = new ReferenceWizardData(objWizardParameterRef, objWizardParameterRef.DataBaseParameterPointer);
        wizardSelectedReferences.Add(selectedParameter);
      }

      // The attribute pointer adds one entry per referenced attribute id.
      var attributePointer = this.Where((WizardParameter x) => x.DataParameterAttributePointer != null && x.DataParameterAttributePointer.DbParameterRef.Id == id);
      foreach (WizardParameter objWizardParameterRef in attributePointer)
      {
        foreach (var refValues in objWizardParameterRef.DataParameterAttributePointer.AttributeReferenceDataBase)
        {
          ReferenceWizardData selectedParameter = new ReferenceWizardData(objWizardParameterRef, objWizardParameterRef.DataParameterAttributePointer.DbParameterRef, null, refValues.AttributeId);
          wizardSelectedReferences.Add(selectedParameter);
        }
      }

      var values = this.Where((WizardParameter x) => x.Values.Count > 0 && x.Values.Any((WizardSimpleNode y) => (y.DataParameterChild is DataBaseParameter && (y.DataParameterChild as DataBaseParameter).Id == id)
        || (y.DataParameterChild is SimpleWizardAttributeReference && (y.DataParameterChild as SimpleWizardAttributeReference).DbParameterRef.Id == id)));
      foreach (WizardParameter objWizardParameterRef in values)
      {
        foreach (var wizardSimpleNode in objWizardParameterRef.Values.Where(y => (y.DataParameterChild is DataBaseParameter && (y.DataParameterChild as DataBaseParameter).Id == id)
          || (y.DataParameterChild is SimpleWizardAttributeReference && (y.DataParameterChild as SimpleWizardAttributeReference).DbParameterRef.Id == id)))
        {
          // Value-level entries are added through AddSmart with the value's Id; attribute
          // references also pass their attribute id.
          if (wizardSimpleNode.DataParameterChild is DataBaseParameter)
          {
            wizardSelectedReferences.AddSmart(new ReferenceWizardData(objWizardParameterRef, wizardSimpleNode.DataParameterChild as DataBaseParameter, wizardSimpleNode.Id));
          }
          else if (wizardSimpleNode.DataParameterChild is SimpleWizardAttributeReference)
          {
            wizardSelectedReferences.AddSmart(new ReferenceWizardData(objWizardParameterRef, (wizardSimpleNode.DataParameterChild as SimpleWizardAttributeReference).DbParameterRef, wizardSimpleNode.Id, (wizardSimpleNode.DataParameterChild as SimpleWizardAttributeReference).AttributeReferenceDataBase.AttributeId));
          }
        }
      }

      return wizardSelectedReferences;
    }

    public List<WizardParameter> GetAttributeParameterReferenceById(int id)
    {
      // Unlike GetWizardParameterReferenceById, this ignores values that refer only to an
      // attribute.
      return (from x in this
              where x.Values.Count > 0 && x.Values.Any((WizardSimpleNode y) => (y.DataParameterChild is DataBaseParameter && (y.DataParameterChild as DataBaseParameter).Id == id))
              select x).ToList<WizardParameter>();
    }

    public List<Tuple<string, WizardParameter>> GetTListAttributeParameterReferenceById(int id)
    {
      var wizardSelectedReferences = new List<Tuple<string, WizardParameter>>();

      var values = this.Where((WizardParameter x) => x.Values.Count > 0 && x.Values.Any((WizardSimpleNode y) => y.DataParameterChild is DataBaseParameter && (y.DataParameterChild as DataBaseParameter).Id == id));
      foreach (WizardParameter objWizardParameterRef in values)
      {
        foreach (WizardSimpleNode wizardSimpleNode in objWizardParameterRef.Values.Where(y => y.DataParameterChild is DataBaseParameter && (y.DataParameterChild as DataBaseParameter).Id == id))
        {
          // Adds one pair per matching value, so a parameter appears once for each such value.
          wizardSelectedReferences.Add(new Tuple<string, WizardParameter>(wizardSimpleNode.Name, objWizardParameterRef));
        }
      }

      return wizardSelectedReferences;
    }

    public List<WizardParameter> GetByBaseParameterReferenceId(int id)
    {
      return this.Where((WizardParameter x) => x.DataBaseParameterPointer != null && x.DataBaseParameterPointer.Id == id).ToList();
    }

    public List<WizardParameter> GetByBaseParameterReferenceIds(List<int> ids)
    {
      var retVal = new List<WizardParameter>();
      // The results are simply joined together, so a repeated id in the input adds the same
      // parameters again.
      foreach (var id in ids)
        retVal.AddRange(GetByBaseParameterReferenceId(id));
      return retVal;
    }

    public static void GenerateEmptyCertificateFile(String fileName)
    {
      // Writes only a bare WizardObjects root. ItterateFromXMLChilds accepts this, using a new
      // header and loading no parameters.
      XElement certificateFileXml = new XElement("WizardObjects");
      certificateFileXml.Save(fileName);
    }

  }
}
