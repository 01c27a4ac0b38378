/*
 * Models a measurement result: a named, numbered dataset object with a value data type, a default
 * unit and prefix, linked formulas and regions. It can be built in code, from a database row plus
 * optional extra rows for formula links, or from an XML element. ToXml writes the same element
 * names that FromXml reads back. Both the row and XML paths look up their ids in the shared
 * IntLayer registries (ParameterDataTypes, Formulas, DbRegions), so those must be filled first,
 * and both call Loading(true) once the fields are set. The tree-node methods build display nodes,
 * and IsSavable checks the name before saving.
 */
using System.Xml.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using InterLayer.Common;
using InterLayer.Common.Errors;
using InterLayer.Common.UnitsAndPrefixes;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Formulas;
using InterLayer.BaseClasses.Regions;
using System.Windows;
using MessageBox = System.Windows.Forms.MessageBox;
using SmartHelpers;
using static InterLayer.InterLayer;

namespace InterLayer.Measurements.DataSets.Result
{
    [Serializable]

    public class MeasurementResult : DataSetsBaseObject<MeasurementResult>
    {
        internal const string XmlRoot = "MeasurementResults";
        /// <summary>
        /// Element name each result is written under by ToXml, also passed as the object type in
        /// SavableError entries.
        /// </summary>
        internal const string baseXMLElement = "MeasurementResult";

       

        /// <summary>
        /// The code constructors set this to data type id 0. The row constructor reads it from
        /// column "DataType", and FromXml from element "ResultDataType".
        /// </summary>
        public GlobalParameterDataType ValueDataType { get; set; }

        
        /// <summary>
        /// Only the row constructor and FromXml assign this; the code constructors leave it unset.
        /// </summary>
        public UnitAndPrefixes UnitAndPrefixes { get; set; }

        /// <summary>
        /// New results are showable, do not allow custom values and start with data type id 0.
        /// </summary>
        public MeasurementResult(int id, string name)
            : base(id, name)
        {
            Showable = true;
            AllowCustomValues = false;
             ValueDataType = IntLayer.ParameterDataTypes.GetById(0);
        }

        /// <summary>
        /// Same defaults as the constructor above, with the result created under the given parent.
        /// </summary>
        public MeasurementResult(int id, string name, MeasurementResult parrent)
            : base(id, name, parrent)
        {
            Showable = true;
            AllowCustomValues = false;
            ValueDataType = IntLayer.ParameterDataTypes.GetById(0);
        }

        /// <summary>
        /// Each id cell is turned into a string and then parsed with Convert.ToInt32, so an empty
        /// or non-numeric cell throws FormatException.
        /// </summary>
        public MeasurementResult(DataRow row, Dictionary<OnInitFinishedParameterEnum, IEnumerable<DataRow>> extraDataHolder)
            : base(row)
        {
            int selectedDataTypeId = Convert.ToInt32(row["DataType"].ToString());
            ValueDataType = IntLayer.ParameterDataTypes.GetById(selectedDataTypeId);
           

            int selectedDefaultPrefixId = Convert.ToInt32(row["DefaultPrefix"].ToString());
            int selectedDefaultUnitId = Convert.ToInt32(row["DefaultUnit"].ToString());


            UnitAndPrefixes = UnitAndPrefixes.CreateFromSql(selectedDefaultUnitId, selectedDefaultPrefixId);
            // Loading(true) runs after the data type and units are set; formula links are only
            // resolved afterwards, and only when extra rows are passed.
            Loading(true);
            if (extraDataHolder != null) OnInitFinished(extraDataHolder);
        }

        /// <summary>
        /// All shared fields come from the base class; FromXml fills the result-specific ones after
        /// this returns.
        /// </summary>
        private MeasurementResult(XElement element)
            : base(element)
        {

        }

        /// <summary>
        /// Only the Formulas key is handled. Each row's FormulaId is looked up in the global
        /// formula registry, and ids that are not found are skipped without an error.
        /// </summary>
        private void OnInitFinished(Dictionary<OnInitFinishedParameterEnum, IEnumerable<DataRow>> extraDataHolder = null)
        {
            if (extraDataHolder == null) return;

            foreach (OnInitFinishedParameterEnum e in extraDataHolder.Keys)
            {
                switch (e)
                {

                    case OnInitFinishedParameterEnum.Formulas:
                        {
                            foreach (DataRow row in extraDataHolder[e])
                            {
                                int formulaId = Convert.ToInt32(row["FormulaId"]);
                                DataDisplayFormula f = IntLayer.Formulas.GetById(formulaId);
                                if (f != null) Formulas.Add(f);

                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Label is "Name  [Id = n] ". Regions, prefix, font and attach-list arguments are ignored.
        /// Tag points back to this result so a selected node leads to its object.
        /// </summary>
        public override CTreeNode ToTreeViewNodes(CTreeNode parrentNode, List<CTreeNode> NodesToAttach, DataBaseRegions regions = null, bool coloring = false, Color? overridedColor = null, string nodePrependix = null, Font baseFont = null, bool removeNonMatchedInRegion = false, bool removeInDevelopmentRegion = false)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}  [Id = {1}] ", Name, Id);
           
            CTreeNode n = new CTreeNode(sb.ToString()) {Name = TreeViewName, Tag = this};


            if (coloring)
            {
                n.ForeColor = Color.Teal;
            }
            return n;
        }

        /// <summary>
        /// The node name gets a dotted prefix when leadingName is given, e.g. "Group" and "R5"
        /// become "Group.R5". Each limit in lim becomes one child node.
        /// </summary>
        public CTreeNode ToTreeViewNodes(CTreeNode parrentNode, string leadingName, List<CTreeNode> NodesToAttach, List<ResultLimitWithComparer> lim = null, bool coloring = false, string nodePrependix = null, DataBaseRegions regions = null)
        {
           

           
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}  [Id = {1}] ", Name, Id);
            
            CTreeNode n = new CTreeNode(sb.ToString()) {Name = TreeViewName};
            if (!String.IsNullOrEmpty(leadingName)) n.Name = String.Format("{0}.{1}", leadingName, n.Name);
            n.Tag = this;


            if (coloring)
            {
                n.ForeColor = ColorTranslator.FromHtml(" #08457E");
            }

            if (lim == null) return n;

            foreach (ResultLimitWithComparer resultLimitWithComparer in lim)
            {
                n.Nodes.Add(resultLimitWithComparer.ToTreeViewNodes(null, coloring));
            }

            return n;
        }

        /// <summary>
        /// A possitionIndex of -1 or less leaves out the pIndex attribute. groupPossitionIndex is
        /// only written when the result belongs to a GenericGroup.
        /// </summary>
        public XElement ToXml(int possitionIndex, int groupPossitionIndex)
        {
            XElement xmlElement = new XElement(baseXMLElement, new XAttribute("Id", Id));
            if (possitionIndex > -1)  xmlElement.Add(new XAttribute("pIndex", possitionIndex));

            xmlElement.Add(new XElement("Name", Name));
            xmlElement.Add(new XElement("Caption", Caption));
            xmlElement.Add(new XElement("Description", Description));

           
            xmlElement.Add(new XElement("ResultDataType", ValueDataType.Id));

            xmlElement.Add(UnitAndPrefixes.ToXml());
            
            if (Formulas != null && Formulas.Any())
            {
             // Formula ids are joined with "|", e.g. ids 3 and 7 give "3|7"; FromXml splits on the
             // same character.
             string ids = String.Join("|", Formulas.Select(x => x.Id.ToString()).ToArray());
             xmlElement.Add(new XElement("FormulaIds", ids));   
            }
            if (InRegions.Any()) xmlElement.Add(InRegions.ToRegionXml("InRegions"));

            if (GenericGroup != null)
            {
                XElement groupEl = new XElement("GroupGuId", GenericGroup.GroupGuId);
                groupEl.Add(new XAttribute("pIndex", groupPossitionIndex));
                xmlElement.Add(groupEl);
            }

            return xmlElement;
        }

        /// <summary>
        /// Rebuilds a result from an element written by ToXml. Missing optional elements leave the
        /// defaults from the XML constructor.
        /// </summary>
        public static MeasurementResult FromXml(XElement xElement)
        {
            MeasurementResult r = new MeasurementResult(xElement);
            r.UnitAndPrefixes = UnitAndPrefixes.Create(xElement);
            if (!xElement.Element("ResultDataType").IsObjNullOrEmpty())
            {
                r.ValueDataType = IntLayer.ParameterDataTypes.GetById(Convert.ToInt32(xElement.Element("ResultDataType").Value));
                // A data type without key-string support clears any KeyString loaded from the
                // element.
                if (!r.ValueDataType.BoolProperties.HasKeyString) r.KeyString = null;
            }

            if (!xElement.Element("InRegions").IsObjNullOrEmpty()) r.InRegions = IntLayer.DbRegions.GetRegionsFromXml(xElement.Element("InRegions"));

            if (!xElement.Element("FormulaIds").IsObjNullOrEmpty())
            {
                string[] formulaIds = xElement.Element("FormulaIds").Value.Split('|');
                foreach (string formulaId in formulaIds)
                {
                    DataDisplayFormula f = IntLayer.Formulas.GetById(Convert.ToInt32(formulaId));
                    if (f != null) r.Formulas.Add(f);
                }
            }

            // The loaded result is detached from any parent; placing it in a tree is left to the
            // caller.
            r.Parrent = null;
            r.Loading(true);
            return r;
        }

        public override string ToString()
        {
            return Name;



        }



        /// <summary>
        /// Only the name is checked. An empty error collection means the result can be saved.
        /// </summary>
        public override SavableErrors IsSavable()
        {
            SavableErrors r = new SavableErrors();
            if (!Name.TextContainsOnlyAnsiCcharachters()) r.Add(new SavableError(baseXMLElement, baseXMLElement, Id, -1, SavableErrorEnum.WrongValue, "Text (Name) contains illegal chars!"));




            return r;
        }
    }
}
