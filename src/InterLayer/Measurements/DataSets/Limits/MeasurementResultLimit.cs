/*
 * A measurement result limit is a named building block that holds a list of value nodes (Values)
 * and a subset of them flagged as defaults (DefaultValues). It draws itself as a tree node with
 * one child per value, writes itself to a "MeasurementLimit" XML element, and reads itself back
 * through FromXml. FromXml first rebuilds Values in their stored order and only then resolves
 * default entries by Id against those loaded nodes. IsSavable checks the values and the name
 * before saving, and the clone methods give either a renamed copy with a new Id, an exact copy, or
 * a copy that shares everything except its node lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Common.Errors;
using InterLayer.Common.UnitsAndPrefixes;
using SmartHelpers;
using static InterLayer.InterLayer;

namespace InterLayer.Measurements.DataSets.Limits
{
    [Serializable]
    public class MeasurementResultLimit : BaseBuildingBlock<MeasurementResultLimit, SimpleNode, SimpleNodes>
    {
        #region Constructor

        /// <summary>
        /// The two id/name constructors make the limit showable and allow custom values, while the
        /// XML and DataRow constructors leave both to the base class.
        /// </summary>
        public MeasurementResultLimit(Int32 id, string name) : base(id, name)
        {
            Showable = true;
            AllowCustomValues = true;
        }
        public MeasurementResultLimit(Int32 id, string name, MeasurementResultLimit parrent) : base(id, name, parrent)
        {
            Showable = true;
            AllowCustomValues = true;
        }
        public MeasurementResultLimit(XElement element) : base(element)
        {
        }
        public MeasurementResultLimit(System.Data.DataRow row, Dictionary<OnInitFinishedParameterEnum, IEnumerable<System.Data.DataRow>> extraDataHolder = null) : base(row, extraDataHolder)
        {
        }
        #endregion

        #region Methods

        public override CTreeNode ToTreeViewNodes(
            CTreeNode parrentNode, 
            List<CTreeNode> NodesToAttach, 
            DataBaseRegions regions = null, 
            bool coloring = false, 
            Color? overridedColor = null,
            string nodePrependix = null,
            Font baseFont = null,
            bool removeNonMatchedInRegion = false,
            bool removeInDevelopmentRegion = false)
        {
            var nodeText = new StringBuilder();
            // The text reads, for example, "Vdd  [Id = 5] " for Name "Vdd" and Id 5.
            nodeText.AppendFormat("{0}  [Id = {1}] ", Name, Id);
            var resLimitAsTreeNode = new CTreeNode(nodeText.ToString()) { Name = TreeViewName, Tag = this };
            if (coloring)
            {
                resLimitAsTreeNode.ForeColor = Color.DarkViolet;
            }
            // This check comes after the coloring branch, so a global limit is shown in
            // SaddleBrown even when coloring is requested.
            if (IsGlobal)
            {
                resLimitAsTreeNode.ForeColor = Color.SaddleBrown;
            }
            foreach(var node in Values)
            {
                // The Id is padded to three digits, so Id 7 named "MAX" shows as "[007] MAX" with
                // the node name "7.MAX".
                var childNode = new CTreeNode { Text = $"[{node.Id.ToString("000")}] {node.Name}", Name = $"{node.Id}.{node.Name}" };
                // The caption is appended only while a language is locked and the value name is
                // listed among the reserved words for translation.
                if ((IntLayer.LockedLanguage != null) &&
                    (IntLayer.ReservedWordsInTranslation.GetByName(node.Name, false) != null))
                {
                    childNode.Text += $" <{node.Caption}>";
                }
                // Default values are matched to values by Id, not by reference, and are drawn in
                // dark red.
                if (DefaultValues != null && DefaultValues.Any(x => x.Id == node.Id))
                {
                    childNode.ForeColor = Color.DarkRed;
                }
                if (node.DataParameterChild != null)
                {
                    SimpleNodeTypeSwitch.ToTreeViewNode(node, childNode, NodesToAttach, coloring, nodePrependix, null, false);
                }
                // Tag is assigned after the type switch, so the child always ends up tagged with
                // its own SimpleNode.
                childNode.Tag = node;
                resLimitAsTreeNode.Nodes.Add(childNode);
            }
            return resLimitAsTreeNode;
        }
        /// <summary>
        /// Looks up the limit's own node by the Id of the given node and overwrites its name,
        /// caption and description. It returns false when no node has that Id, and SingleOrDefault
        /// throws if two nodes share the Id.
        /// </summary>
        public bool ModifyChild(SimpleNode node, string name, string caption, string description, object child)
        {
            var ownNode = Values.SingleOrDefault(x => x.Id == node.Id);

            if (ownNode == null)
            {
                return false;
            }

            ownNode.Name = name;
            ownNode.Caption = caption;
            ownNode.Description = description;

            return true;
        }

        #endregion

        #region XML

        private const string baseElement = "MeasurementLimit";
        /// <summary>
        /// Writes the base data through StoreToXml and then an "Attributes" element. Values are
        /// written sorted by Id, and each carries its position in Values rather than its sorted
        /// position, so FromXml can restore the list order.
        /// </summary>
        public XElement ToXml(int possitionIndex, int groupPositionIndex)
        {
            var mesResultLimitXEl = new XElement(baseElement);

            StoreToXml(this, mesResultLimitXEl, possitionIndex, groupPositionIndex);

            var attributes = new XElement("Attributes");
            mesResultLimitXEl.Add(attributes);

            if (Values != null)
            {
                foreach (var node in Values.OrderBy(x => x.Id))
                {
                    attributes.Add(WriteNormalAttributesToXml(node, Values.IndexOf(node)));
                }
            }

            return mesResultLimitXEl;
        }
        public static MeasurementResultLimit FromXml(XElement xElement)
        {
            // Values starts empty so the loops below can fill it in order.
            var res = new MeasurementResultLimit(xElement) {Values = new SimpleNodes()};

            var dataFromAttributes = new List<Tuple<Int32, SimpleNode>>();
            if (xElement.Element("DataBaseParameterPointer") != null)
            {
                res.p_SetParameterPointerId(Convert.ToInt32(xElement.Element("DataBaseParameterPointer").Value));
            }
            if (xElement.Element("Attributes") != null)
            {
                dataFromAttributes.AddRange(LoadNormalnAttributeFromXml(
                    res,
                    xElement.Element("Attributes"),
                    "Attribute"));
            }

            // Entries with a stored index are added first, in index order, and entries with -1 or
            // below are appended afterwards, sorted by Id. For example, indices 2, 0, -1 (Id 9)
            // and -1 (Id 4) load as index 0, index 2, Id 4, Id 9.
            foreach (var node in dataFromAttributes.Where(x => x.Item1 > -1).OrderBy(x => x.Item1))
            {
                res.Values.Add(node.Item2, -1);
            }
            foreach (var node in dataFromAttributes.Where(x => x.Item1 <= -1).OrderBy(x => x.Item2.Id))
            {
                res.Values.Add(node.Item2, -1);
            }
            
            // Each "defaultValue" element holds a value Id, which is resolved against the Values
            // loaded above. Ids that match no value are skipped, and non-numeric text makes
            // Convert.ToInt32 throw.
            foreach (var defValEl in xElement.Elements("defaultValue"))
            {
                var defaultValue = res.Values.SingleOrDefault(x => x.Id == Convert.ToInt32(defValEl.Value));
                if (defaultValue != null)
                {
                    res.DefaultValues.Add(defaultValue, -1);
                }
            }

            ////////////////////
            /////IMPORTANT//////
            ////////////////////
            res.Parrent = null;
            ////////////////////

            return res;
        }

        #endregion

        #region Savables

        /// <summary>
        /// Each value must convert, after translation of its trimmed name, to a value with a unit,
        /// but only when ValueDataType.Id is 7. Names equal to "OFF" in any case and names starting
        /// with "&lt;@" are exempt. Separately, the limit's name must contain only ANSI characters.
        /// All errors are collected and returned, not thrown.
        /// </summary>
        public override SavableErrors IsSavable()
        {
            var returnedErrors = new SavableErrors();
            foreach (var node in Values)
            {
                if (node.Name.ToUpper() != "OFF" && 
                    node.Name.ToUpper().StartsWith("<@") == false &&
                    ValueDataType.Id == 7 &&
                    !UnitsAndPrefixesHashHelpers.TryConvertToDataWithUnit(Translators.TranslateLimitToName(node.Name.Trim()), out var val, out var remUn))
                {
                    returnedErrors.Add(new SavableError(GetType().Name, "ResultLimit", Id, -1,
                        SavableErrorEnum.WrongType, $"Argument {node.Name} not value-with-unit!"));
                }
            }
            if (!RegexMatch.TextContainsOnlyAnsiCcharachters(Name))
            {
                returnedErrors.Add(new SavableError("ParameterBase", "ParameterBase", Id, -1,
                    SavableErrorEnum.WrongValue, "Text (Name) contains illegal chars!"));
            }
            return returnedErrors;
        }

        #endregion

        #region Clones

        public MeasurementResultLimit DeepClone()
        {
            // Serializing and deserializing in one round trip gives a copy that shares no objects
            // with this limit.
            var cloned = (MeasurementResultLimit)CloningHack.DeserializeFromStream(CloningHack.SerializeToStream(this));
            var maxId = 0;
            // The new Id is one above the highest Id in the global limits collection, or 1 when it
            // is empty. For example, with a highest Id of 12, a limit named "Vdd" becomes Id 13
            // named "NewLimit" plus four random characters plus "__Vdd".
            if (IntLayer.MeasurementResultLimits.Any())
            {
                maxId = IntLayer.MeasurementResultLimits.Max(x => x.Id);
            }
            cloned.ResetId(maxId + 1);
            cloned.Name = "NewLimit" + RandomGen.RandomString(4) + "__" + cloned.Name;
            return cloned;
        }
        /// <summary>
        /// This is the same deep copy without any change of Id or name.
        /// </summary>
        public MeasurementResultLimit RawDeepClone()
        {
            return (MeasurementResultLimit)CloningHack.DeserializeFromStream(CloningHack.SerializeToStream(this));
        }
        /// <summary>
        /// MemberwiseClone shares every other reference, but both node lists are rebuilt from
        /// shallow node copies, so adding or removing nodes leaves the original untouched. The
        /// copied defaults are separate objects from the copied values.
        /// </summary>
        public MeasurementResultLimit ShalowCopy()
        {
            var res = (MeasurementResultLimit)MemberwiseClone();
            res.DefaultValues = new SimpleNodes();
            foreach (var node in DefaultValues)
            {
                res.DefaultValues.Add(node.ShalowCopy(), -1);
            }
            res.Values = new SimpleNodes();
            foreach (var node in Values)
            {
                res.Values.Add(node.ShalowCopy(), -1);
            }
            return res;
        }

        #endregion
    }
}
