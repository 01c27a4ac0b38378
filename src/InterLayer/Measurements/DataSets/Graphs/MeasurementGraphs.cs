/*
 * Holds the ordered list of measurement graphs and moves it between XML, SQLite and the tree view.
 * ToXml saves each graph's list index as its position and LoadFromXml sorts on it, so a save
 * followed by a load keeps the list order. The tree view lists graphs by Id under a root labelled
 * FunctionGraphs. For SQLite, graphs come from one table and their stream links from a connection
 * table, filtered for each graph by GraphId.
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

	[Serializable]
	public class MeasurementGraphs : DataSetsBaseList<MeasurementGraph, MeasurementGraphs>
	{
		private const string baseRoot = "MeasurementGraphObjects";
		private const string root = "MeasurementGraphs";
		private const string baseElement = "MeasurementGraph";

		#region Xml Input & Output
		public override void LoadFromXml(XElement element)
		{
			LoadHeaderAndGroupDataFromXml(element);
			// Cleared after the header is read, so loading replaces the list instead of adding to
			// it.
			this.Clear();

			var tupleList = new List<Tuple<int, MeasurementGraph>>();

			foreach (XElement xElement in element.Element(root).Elements(baseElement))
			{
				int position;
				MeasurementGraph grp = MeasurementGraph.FromXml(xElement, out position);
				tupleList.Add(new Tuple<int, MeasurementGraph>(position, grp));
			}

			// Added in ascending saved position. OrderBy is stable, so graphs with equal positions
			// keep document order.
			foreach (var positioned in tupleList.OrderBy((x) => x.Item1))
			{
				Add(positioned.Item2);
			}
		}

		public override XElement ToXml()
		{
			XElement xEl = CreateBaseXmlNode(ObjectHeaderDataValues, baseRoot);
			XElement graphsEl = new XElement(root);

			foreach (MeasurementGraph measGraph in this)
			{
				// The current index is written as the position that LoadFromXml sorts on.
				graphsEl.Add(measGraph.ToXml(IndexOf(measGraph)));
			}
			xEl.Add(graphsEl);
			UpdateMd5ChechSumInXmlHeader(xEl, SmartHelpers.Md5Calculations.CalculateHash(xEl));
			return xEl;
		}

		public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
		{
			// A placeholder graph with Id -1 tags the root node.
			MeasurementGraph tag = new MeasurementGraph(-1, "FunctionGraphs");
			CTreeNode functionGraphsNode = new CTreeNode(tag.Name) { Tag = tag, NodeKey = "-1" };

			foreach (MeasurementGraph measurementGraph in this.OrderBy((x) => x.Id))
			{
				functionGraphsNode.Nodes.Add(measurementGraph.ToTreeViewNodes(null, null, null, true));
			}

			return functionGraphsNode;
		}

		public override SavableErrors SaveList()
		{
			SavableErrors isSavable = IsSavable();
			if (isSavable.Count == 0)
			{
				// Writes only when IsSavable finds nothing, and the errors are returned either
				// way.
				this.ToXml().Save(AppConfigInstance.XmlAppConfig.Measurements.XMLBaseFunctionGraphsFilePath);
			}

			return isSavable;
		}

		public override void LoadFromSqLite(string path)
		{
			bool useIntegratedSecurity = AppConfigInstance.DataBaseAppConfig.PasswordManaging == AppConfiguration.DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
			var sqlLite = new SqlLitePhyInterface(path, false, useIntegratedSecurity);

			DataTable graphsTable = sqlLite.GetDataTable("SELECT * FROM MeasurementsGraphs");
			DataTable graphStreamsTable = sqlLite.GetDataTable("SELECT * FROM MeasurementsGraphsStreamsConnection");

			foreach (DataRow row in graphsTable.Rows)
			{
				long parameterId = Convert.ToInt64(row["Id"]);
				// Selects the connection rows whose GraphId equals this graph's Id, read as long.
				// They are evaluated lazily when FromDataRow enumerates them.
				EnumerableRowCollection<DataRow> streamVars = from selectedRow in graphStreamsTable.AsEnumerable() where selectedRow.Field<long>("GraphId") == parameterId select selectedRow;

				MeasurementGraph measurementGraph = MeasurementGraph.FromDataRow(row, streamVars);
				Add(measurementGraph);
			}
		}
		#endregion
	}
}
