using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using InterLayer.Certificates;
using InterLayer.DBParameters.DataSets.DataBaseBase;
using static InterLayer.InterLayer;

namespace InterLayer.DBParameters.DataSets.DataBaseBase
{
    /// <summary>Node representing TreeView structure arrangements data.</summary>
    public partial class ReportNode : DataSetsBaseObject<ReportNode>, IGeneralDataSet
    {
        /// <summary>Indication if current node represents one of the DataBase parameter nodes.</summary>
        public bool IsDBElement { get; set; }
        /// <summary>Structural level of current node.</summary>
        public int Level { get; set; }
        /// <summary>String determining type of node.</summary>
        public string TypeString { get; set; }
        /// <summary>Extracted value of saved original XML data</summary>
        public string XMLHolder { get; set; }
        /// <summary>Pointer to base node on which current one is derived off, if any.</summary>
        public int? BaseNodePointer { get; set; }
        /// <summary>Pointer to DB parameter node, if current one representes such,</summary>
        public int? DBParameterReference { get; set; }
        /// <summary>Pointer to <seealso cref="DataBaseBaseObject"/> containing structure in which current node is located.</summary>
        public DataBaseBaseObject DataBaseObject { get; set; }

        internal Certificates.Certificates CertificateList = new Certificates.Certificates();

        public ReportNode(int id, string name) : base(id, name)
        {

        }
        public ReportNode(int id, string name, ReportNode parrent) : base(id, name, parrent)
        {

        }        

        /// <summary>Zamiana na string - zwraca nazwę bloku.</summary>        
        public override string ToString() => Name;

        /// <summary>Convert to For a use as tree structure via <seealso cref="TreeView"/>.</summary>
        public TreeNode ToTreeViewNodes(TreeNode parrentNode, string namePrependix = null)
        {
            StringBuilder str = new StringBuilder();
            str.Append(Name);
            if (IsDBElement || CertificateList.Count > 0)
            {
                str.Append(" [");

                if (IsDBElement)
                    str.AppendFormat("{0}: {1}", "DB", DBParameterReference.Value);

                if (CertificateList.Count > 0)
                    str.AppendFormat(", certificateMask: {0}", CertificateList.MaskValue);

                str.Append(" ]");
            }
            return new TreeNode(str.ToString()) { Tag = this, Name = RandomGen.RandomString(RandomGen.TreeViewNameSize) };

        }

        /// <summary>
        /// Loads from stream written XML.
        /// </summary>
        /// <param name="stream">Stream to be read.</param>
        public void LoadFromStream(System.IO.Stream stream)
        {
            try
            {
                XElement a = XElement.Load(stream);
                if (a != null)
                    LoadFromXml(a);
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Loads node structure object from provided XML structure.
        /// </summary>
        /// <param name="xElIn">XML element containing child.</param>
        public void LoadFromXml(XElement xElIn)
        {
            ItterateFromXMLChilds(xElIn.Element("Nodes"), this);            
        }

        private void ItterateFromXMLChilds(XElement xElIn, ReportNode  nodeParent)
        {
            foreach (XElement xEl in xElIn.Elements("Node"))
            {
                int xElIndex = xEl.Element("Id") != null ? Convert.ToInt32(xEl.Element("Id").Value) : -1;
                string nodeName = xEl.Element("Name").Value;

                ReportNode tmpNode = new ReportNode(xElIndex, nodeName,nodeParent);
                bool isDBElement = Convert.ToBoolean(xEl.Element("IsDBElement").Value);
                if (isDBElement)
                    tmpNode.DBParameterReference = Convert.ToInt32(xEl.Attribute("dbElementID").Value);
                tmpNode.IsDBElement = isDBElement;
                tmpNode.Parrent = nodeParent;
                nodeParent.Childs.Add(tmpNode);

                XElement tmpElemen = xEl.Element("Nodes");
                if (tmpElemen != null && tmpElemen.HasElements)
                    ItterateFromXMLChilds(tmpElemen, tmpNode);
            }

        }

        /// <summary>
        /// Save given node and all childs to XML.
        /// </summary>
        /// <returns>Structured XML representaion.</returns>
        public XElement ToXml()
        {
            XElement xEl = new XElement("Node", new XAttribute("nodeName", "DataBaseObjects"));
            xEl.Add(new XElement("Name", "DataBaseObjects"));
            ItterateToXMLChilds(this, ref xEl);
            return xEl;
        }

        /// <summary>
        /// Convers current object to XML structure under given name.
        /// </summary>
        /// <param name="carier">Name of node structure should be stored under. Optional, wher null or empty saved under "Node" key.</param>
        /// <returns>XML structured block containing node and it's childs.</returns>
        public XElement ToXML_A(string carier = null)
        {
            XElement xEl = new XElement(String.IsNullOrEmpty(carier) ? "Node" : carier);
            xEl.SetAttributeValue("Name", Name);

            if (this.BaseNodePointer.HasValue)
                xEl.SetAttributeValue("basePointer", BaseNodePointer.Value);
            if (IsDBElement)
                if (DBParameterReference.HasValue)
                    xEl.SetAttributeValue("dbElementID", DBParameterReference.Value);
            if (this.CertificateList.Count > 0)
            {
                xEl.SetAttributeValue("certificateMask", CertificateList.MaskValue);
            }

            ItterateToXMLChilds_A(this, ref xEl, carier);
            return xEl;
        }

        /// <summary>
        /// Writes the childs of a node under a "Nodes" element, in the form ItterateFromXMLChilds reads.
        /// </summary>
        private static void ItterateToXMLChilds(ReportNode nodeParent, ref XElement xElParent)
        {
            XElement nodes = new XElement("Nodes");
            foreach (ReportNode child in nodeParent.Childs)
            {
                XElement xEl = new XElement("Node");
                if (child.IsDBElement)
                    xEl.Add(new XAttribute("dbElementID", child.DBParameterReference.Value));
                xEl.Add(new XElement("Id", child.Id));
                xEl.Add(new XElement("Name", child.Name));
                xEl.Add(new XElement("IsDBElement", child.IsDBElement));
                ItterateToXMLChilds(child, ref xEl);
                nodes.Add(xEl);
            }
            xElParent.Add(nodes);
        }

        /// <summary>
        /// Writes the childs of a node under a "Nodes" element, each in the form of ToXML_A.
        /// </summary>
        private static void ItterateToXMLChilds_A(ReportNode nodeParent, ref XElement xElParent, string carier)
        {
            if (nodeParent.Childs.Count == 0)
                return;
            XElement nodes = new XElement("Nodes");
            foreach (ReportNode child in nodeParent.Childs)
                nodes.Add(child.ToXML_A(carier));
            xElParent.Add(nodes);
        }

        /// <summary>
        /// Static fucntion loading structure of nodes from provided XML.
        /// </summary>
        /// <param name="xElParameter">XML root element containing structure to be loaded.</param>
        /// <param name="dbObject">DataBase objecte from which comes current structure.</param>
        /// <param name="carierParent">Name of element in which parrent node childs structure is stored.</param>
        /// <param name="carierChilds">Name of element in which child nodes structure is stored.</param>
        /// <returns>Root node element.</returns>
        public static ReportNode LoadNodeTreeFromXml(XElement xElParameter, DataBaseBaseObject dbObject, string carierParent, string carierChilds)
        {
            ReportNode rootNode = null;
            ItterateNodeTreeFromXml(ref rootNode, xElParameter, dbObject, carierParent, carierChilds);
            return rootNode;
        }

        private static void ItterateNodeTreeFromXml(ref ReportNode parrentNode, XElement xElParameter, DataBaseBaseObject dbObject, string carierParent, string carierChilds)
        {
            if (xElParameter.Attribute("dbElementID") != null)
            {
                var dbParameter = IntLayer.DbParameters.GetById(Convert.ToInt32(xElParameter.Attribute("dbElementID").Value));

                parrentNode = new ReportNode(dbParameter.Id, dbParameter.Name);
                parrentNode.IsDBElement = true;
                parrentNode.DBParameterReference = dbParameter.Id;
            }
            else
            {
                parrentNode = new ReportNode(-1, xElParameter.Attribute("Name").Value);
                parrentNode.IsDBElement = false;
            }

            parrentNode.DataBaseObject = dbObject;

            if (xElParameter.Element(carierParent) != null)
            {
                ReportNode node = null;
                foreach (var xEl in xElParameter.Element(carierParent).Elements(carierChilds))
                {
                    ItterateNodeTreeFromXml(ref node, xEl, dbObject, carierParent, carierChilds);
                    node.Parrent = parrentNode;
                    parrentNode.Childs.Add(node);
                }
            }
        }
    }

    internal partial class ReportNodes : DataSetsBaseList<ReportNode, ReportNodes>
    {
        /// <summary>
        /// Base data types
        /// </summary>
        /// <param name="element">Xml tag containing datatypes list.</param>
        public override void LoadFromXml(XElement element)
        {
            foreach (XElement xEl in element.Elements("DataType"))
            {
                int xElId = Convert.ToInt32(xEl.Attribute("dataTypeID").Value);
                string xElName = xEl.Element("Name").Value;
                ReportNode tmpSize = new ReportNode(xElId, xElName);
                tmpSize.Caption = xEl.Element("Name").Value;
                tmpSize.Description = xEl.Element("Name").Value;
                tmpSize.Parrent = null;
                Add(tmpSize);
            }
        }

        public override XElement ToXml()
        {
            XElement xEl = new XElement("ReportNodes");
            foreach (ReportNode node in this)
                xEl.Add(new XElement("DataType", new XAttribute("dataTypeID", node.Id), new XElement("Name", node.Name)));
            return xEl;
        }

        public override SavableErrors SaveList()
        {
            throw new NotImplementedException();
        }

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            var rootReportNode = new ReportNode(-1, "ReportNodes");
            var rootNode = new CTreeNode(rootReportNode.Name) { Tag = rootReportNode };

            foreach (ReportNode node in this)
                rootNode.Nodes.Add(node.ToTreeViewNodes(rootNode));

            return rootNode;
        }
    }

}
