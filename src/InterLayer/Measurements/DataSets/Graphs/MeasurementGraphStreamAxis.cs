/*
 * Describes one axis of a measurement graph stream, which can be bound to a measurement parameter
 * or a measurement result and carries the data type of its values. The binding is kept as a plain
 * object, and every reader of it, the tree node builder and ToXml, branches on its exact runtime
 * type. ToXml and FromXml form a pair keyed by the pIndex position attribute. FromXml and
 * FromDataRow look up the bound object by Id in the global IntLayer lists, and FromXml also looks
 * up the data type there, so those lists must be loaded before axes are read. IsSavable checks
 * that the value data type is set and is marked as an axes type.
 */
using static InterLayer.InterLayer;
namespace InterLayer.Measurements.DataSets.Graphs
{
	using BaseClasses;
	using BaseClasses.Regions;
	using Common;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Text;
	using System.Xml.Linq;
	using Common.Errors;
	using Measurements.DataSets.Parameter;
	using Measurements.DataSets.Result;
	using SmartHelpers;
	
	[Serializable]
	public class MeasurementGraphStreamAxis : DataSetsBaseObject<MeasurementGraphStreamAxis>, IGlobalParameterDataTypes
	{

		private const string baseElement = "Axis";

		private object _assosiatedObject = null;
		public object AssosiatedObject
		{
			get { return _assosiatedObject; }
			set
			{
				// Null clears the binding.
				if (value == null)
				{
					_assosiatedObject = null;
				}
				else
				{
					// Stores only objects whose exact type is MeasurementParameter or
					// MeasurementResult. A subclass or any other type is ignored, and the previous
					// binding stays.
					if (value.GetType() == typeof(MeasurementParameter))
					{
						_assosiatedObject = value;
					}
					else if (value.GetType() == typeof(MeasurementResult))
					{
						_assosiatedObject = value;
					}
				}
			}
		}

		public GlobalParameterDataType ValueDataType { get; set; }

		#region Constructors
		public MeasurementGraphStreamAxis(int id, string name) : base(id, name)
		{
		}

		public MeasurementGraphStreamAxis(int id, string name, MeasurementGraphStreamAxis parrent) : base(id, name, parrent)
		{
		}

		public MeasurementGraphStreamAxis(XElement xElement) : base(xElement)
		{
		}

		public MeasurementGraphStreamAxis(DataRow row) : base(row)
		{
		}
		#endregion

		#region Methods
		public override CTreeNode ToTreeViewNodes(CTreeNode parrentNode, List<CTreeNode> NodesToAttach
		  , DataBaseRegions regions = null, bool coloring = false, Color? overridedColor = default
		  , string nodePrependix = null, Font baseFont = null, bool removeNonMatchedInRegion = false
		  , bool removeInDevelopmentRegion = false)
		{
			StringBuilder displayString = new StringBuilder();
			// Produces a label such as "Speed  [Id = 5] ".
			displayString.AppendFormat("{0}  [Id = {1}] ", Name, Id);
			CTreeNode retNode = new CTreeNode(displayString.ToString()) { Name = TreeViewName, Tag = this };
			if (coloring)
			{
				retNode.ForeColor = Color.DarkOrange;
			}

			// A bound object adds one child node, prefixed MeasP: for a parameter or MeasR: for a
			// result, named Ref_ plus this axis's tree name and tagged with the bound object.
			if (_assosiatedObject != null)
			{
				if (_assosiatedObject.GetType() == typeof(MeasurementParameter))
				{
					MeasurementParameter assPara = (MeasurementParameter)_assosiatedObject;
					var assParaNode = new CTreeNode($"MeasP: {assPara.Name}  [Id = {assPara.Id}] ")
					{
						Name = "Ref_" + TreeViewName,
						Tag = _assosiatedObject,
					};

					retNode.Nodes.Add(assParaNode);
				}
				else if (_assosiatedObject.GetType() == typeof(MeasurementResult))
				{
					MeasurementResult assResult = (MeasurementResult)_assosiatedObject;
					var assParaNode = new CTreeNode($"MeasR: {assResult.Name}  [Id = {assResult.Id}] ")
					{
						Name = "Ref_" + TreeViewName,
						Tag = _assosiatedObject,
					};

					retNode.Nodes.Add(assParaNode);
				}
			}
			return retNode;
		}

		public XElement ToXml(int possitionIndex)
		{
			var retNode = new XElement(baseElement, new XAttribute("Id", Id));

			// pIndex is written only for non-negative positions, so -1 leaves it out.
			if (possitionIndex > -1)
				retNode.Add(new XAttribute("pIndex", possitionIndex));

			retNode.Add(new XElement("Name", Name));
			retNode.Add(new XElement("Caption", Caption));
			retNode.Add(new XElement("Description", Description));
			retNode.Add(new XElement("Visible", Showable));
			// ValueDataType is dereferenced here, so it must be set before serializing; IsSavable
			// reports when it is null.
			retNode.Add(new XElement("ValueDataType", ValueDataType.Id));

			if (!ObsoleteFromVersion.IsObjNullOrEmpty())
			{
				retNode.Add(new XElement("ObsoleteFromVersion", ObsoleteFromVersion));
			}

			// Stores the binding as the bound object's Id, with its type name in a Type attribute
			// that FromXml checks.
			if (_assosiatedObject != null)
			{
				if (_assosiatedObject.GetType() == typeof(MeasurementParameter))
				{
					MeasurementParameter assPara = (MeasurementParameter)_assosiatedObject;
					var assObj = new XElement("AssosiatedObject", assPara.Id);
					assObj.Add(new XAttribute("Type", "MeasurementParameter"));
					retNode.Add(assObj);
				}
				else if (_assosiatedObject.GetType() == typeof(MeasurementResult))
				{
					MeasurementResult assResult = (MeasurementResult)_assosiatedObject;
					var assObj = new XElement("AssosiatedObject", assResult.Id);
					assObj.Add(new XAttribute("Type", "MeasurementResult"));
					retNode.Add(assObj);
				}
			}

			return retNode;
		}
		#endregion

		#region Static Methods
		public static MeasurementGraphStreamAxis FromXml(XElement xElement, out int possition)
		{
			var id = Convert.ToInt32(xElement.Attribute("Id").Value);
			// The pIndex attribute is required. The position goes back to the caller for ordering
			// and is not stored on the axis.
			possition = Convert.ToInt32(xElement.Attribute("pIndex").Value);

			MeasurementGraphStreamAxis graphStreamAxis = new MeasurementGraphStreamAxis(id, xElement.Element("Name").Value);

			graphStreamAxis.Caption = xElement.Element("Caption").Value;
			graphStreamAxis.Description = xElement.Element("Description").Value;
			graphStreamAxis.Showable = Convert.ToBoolean(xElement.Element("Visible").Value);

			if (!xElement.Element("ObsoleteFromVersion").IsObjNullOrEmpty())
			{
				graphStreamAxis.ObsoleteFromVersion = xElement.Element("ObsoleteFromVersion").Value;
			}
			// The Id is looked up in the global results or parameters list, and a lookup that
			// returns null leaves the binding empty.
			if (!xElement.Element("AssosiatedObject").IsObjNullOrEmpty())
			{
				if (xElement.Element("AssosiatedObject").Attribute("Type").Value == "MeasurementResult")
				{
					graphStreamAxis.AssosiatedObject = IntLayer.MeasurementResults.GetById(Convert.ToInt32(xElement.Element("AssosiatedObject").Value));
				}
				if (xElement.Element("AssosiatedObject").Attribute("Type").Value == "MeasurementParameter")
				{
					graphStreamAxis.AssosiatedObject = IntLayer.MeasurementParameters.GetById(Convert.ToInt32(xElement.Element("AssosiatedObject").Value));
				}
			}

			// Without this element ValueDataType stays null, which IsSavable then reports.
			if (!xElement.Element("ValueDataType").IsObjNullOrEmpty())
			{
				var ddt = Convert.ToInt32(xElement.Element("ValueDataType").Value);
				graphStreamAxis.ValueDataType = IntLayer.ParameterDataTypes.GetById(ddt);
			}

			return graphStreamAxis;
		}

		public static MeasurementGraphStreamAxis FromDataRow(DataRow sqlDataRow)
		{
			MeasurementGraphStreamAxis graphStreamAxis = new MeasurementGraphStreamAxis(sqlDataRow);
			var assObjType = sqlDataRow["AssosiatedObject"].ToString();
			// AssosiatedObjectId must convert to an int even when the type column names neither
			// kind. Any other type string leaves the axis unbound.
			int assObjTypeId = Convert.ToInt32(sqlDataRow["AssosiatedObjectId"].ToString());

			switch (assObjType)
			{
				case "MeasurementResult":
					graphStreamAxis.AssosiatedObject = IntLayer.MeasurementResults.GetById(assObjTypeId);
					break;
				case "MeasurementParameter":
					graphStreamAxis.AssosiatedObject = IntLayer.MeasurementParameters.GetById(assObjTypeId);
					break;
				default:
					break;
			}

			return graphStreamAxis;
		}
		#endregion

		public override SavableErrors IsSavable()
		{
			SavableErrors errs = new SavableErrors();
			if (ValueDataType == null)
			{
				errs.Add(new SavableError("MeasurementGraphStreamAxis", "DataSetsBaseObject<MeasurementGraphStreamAxis>", Id, -1, SavableErrorEnum.MissingOrNull, "ValueDataType NULL"));
			}
			// The null-conditional makes this null rather than false when ValueDataType is
			// missing. A missing type therefore gives only the MissingOrNull error above, not both
			// errors.
			if (ValueDataType?.BoolProperties.IsAxesDataType == false)
			{
				errs.Add(new SavableError("MeasurementGraphStreamAxis", "DataSetsBaseObject<MeasurementGraphStreamAxis>", Id, -1, SavableErrorEnum.WrongValue, string.Format("ValueDataType {0} is not AxesDataType", ValueDataType.Name)));
			}
			return errs;
		}

		// Interface implementation
		public GlobalParameterDataType GetValueDataType()
		{
			// Lets callers that only know IGlobalParameterDataTypes read the axis value type.
			return ValueDataType;
		}
	}
}
