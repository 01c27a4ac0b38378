/*
 * Holds the ordered list of measurement graph streams and moves it between XML, SQLite and the
 * tree view. ToXml records each stream's list index as its position, and LoadFromXml restores that
 * order. The tree view sorts by Id instead. LoadFromSqLite reads the stream table and the axis
 * table once each, then gives each stream its own axis rows.
 */
using static InterLayer.InterLayer;
namespace InterLayer.Measurements.DataSets.Graphs
{
  using BaseClasses;
  using BaseClasses.Regions;
  using Common.Errors;
  using SqlLitePhyInterface;
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Drawing;
  using System.Linq;
  using System.Xml.Linq;

  public class MeasurementGraphStreams : DataSetsBaseList<MeasurementGraphStream, MeasurementGraphStreams>
  {
    private const string baseRoot = "MeasurementGraphStreamObjects";
    private const string root = "MeasurementGraphStreams";

    #region Xml Input & Output

    public override void LoadFromXml(XElement element)
    {
      LoadHeaderAndGroupDataFromXml(element);
      // Cleared after the header is read, so a reload replaces the list instead of adding to it.
      this.Clear();

      var tupleList = new List<Tuple<int, MeasurementGraphStream>>();

      foreach (XElement xElement in element.Element(root).Elements("MeasurementGraphStream"))
      {
        int position;
        MeasurementGraphStream grp = MeasurementGraphStream.FromXml(xElement, out position);
        tupleList.Add(new Tuple<int, MeasurementGraphStream>(position, grp));
      }

      // Adds streams by saved position, not document order: positions 2, 0, 1 are added as 0, 1,
      // 2. OrderBy is stable, so equal positions keep document order.
      foreach (var positioned in tupleList.OrderBy((x) => x.Item1))
      {
        Add(positioned.Item2);
      }
    }

    public override XElement ToXml()
    {
      XElement xEl = CreateBaseXmlNode(ObjectHeaderDataValues, baseRoot);
      XElement graphsEl = new XElement(root);
      foreach (MeasurementGraphStream measGraph in this)
      {
        // The current index becomes the saved position that LoadFromXml sorts on.
        graphsEl.Add(measGraph.ToXml(IndexOf(measGraph)));
      }

      xEl.Add(graphsEl);
      UpdateMd5ChechSumInXmlHeader(xEl, SmartHelpers.Md5Calculations.CalculateHash(xEl));
      return xEl;
    }

    public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
    {
      // A placeholder stream with Id -1 tags the root node.
      MeasurementGraphStream tag = new MeasurementGraphStream(-1, root);
      CTreeNode functionGraphStreamNode = new CTreeNode(tag.Name) { Tag = tag, NodeKey = "-1" };

      foreach (MeasurementGraphStream measurementGraphStream in this.OrderBy((x) => x.Id))
      {
        functionGraphStreamNode.Nodes.Add(measurementGraphStream.ToTreeViewNodes(null, null, null, true));
      }

      return functionGraphStreamNode;
    }

    public override SavableErrors SaveList()
    {
      var isSavable = IsSavable();
      if (isSavable.Count == 0)
      {
        // Writes only when IsSavable finds no errors, and the errors are returned either way.
        this.ToXml().Save(AppConfigInstance.XmlAppConfig.Measurements.XMLBaseFunctionGraphStreamsFilePath);
      }

      return isSavable;
    }

    public override void LoadFromSqLite(string path)
    {
      bool useIntegratedSecurity = AppConfigInstance.DataBaseAppConfig.PasswordManaging == AppConfiguration.DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
      var sqlLite = new SqlLitePhyInterface(path, false, useIntegratedSecurity);

      DataTable graphsTable = sqlLite.GetDataTable("SELECT * FROM MeasurementsStreams");
      DataTable streamAxisTable = sqlLite.GetDataTable("SELECT * FROM MeasurementsSteamAxis");

      foreach (DataRow row in graphsTable.Rows)
      {
        long parameterId = Convert.ToInt64(row["Id"]);
        // Selects the axis rows whose StreamId equals this stream's Id, reading both columns as
        // long. The query is deferred and runs when FromDataRow enumerates it.
        EnumerableRowCollection<DataRow> streamVars = from selectedRow in streamAxisTable.AsEnumerable() where selectedRow.Field<long>("StreamId") == parameterId select selectedRow;

        MeasurementGraphStream measurementGraph = MeasurementGraphStream.FromDataRow(row, streamVars);
        Add(measurementGraph);
      }
    }

    #endregion
  }

}
