using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using System.Xml.Linq;
using System.Windows.Forms;

namespace InterLayer.AreaGroups
{
    /// <summary>
    /// Data class for storing areagroup entity data, implements <see cref="DataSetsBaseObject"/>
    /// </summary>
    [Serializable]
    public class AreaGroup : DataSetsBaseObject<AreaGroup>, ILastAttributeEnumeration
    {
        /// <summary>
        /// Root elemnt for accesing xml file. 
        /// </summary>
        public const string XElementRootName = "AreaGroup";

        /// <summary>
        /// Creates new instance of the object
        /// </summary>
        /// <param name="id">ID of the area group</param>
        /// <param name="name">Name of the area group</param>
        public AreaGroup(int id, string name)
            : base(id, name)
        {
            Init();
        }

        /// <summary>
        /// Creates new instance of the object
        /// </summary>
        /// <param name="id">ID of the area group</param>
        /// <param name="name">Name of the area group</param>
        /// <param name="parrent">Parrent of the area group</param>
        public AreaGroup(int id, string name, AreaGroup parrent)
            : base(id, name, parrent)
        {
            Init();
        }

        /// <summary>
        /// Creates new instance of the object based on xml source
        /// </summary>
        /// <param name="xElement">XElment that contains the data</param>
        public AreaGroup(XElement xElement)
            : base(xElement)
        {
            Init();
        }

        /// <summary>
        /// Creates new object based on sql data row
        /// </summary>
        /// <param name="row">Row that contains the data</param>
        public AreaGroup(DataRow row)
            : base(row)
        {
            Init();
        }

        private void Init()
        {
            
        }

        /// <summary>
        /// Next free Id for an item created under this area group: one above the highest Id of its children.
        /// </summary>
        public int GetNewAttributeSavingId()
        {
            return Childs.Any() ? Childs.Max(x => x.Id) + 1 : 0;
        }

        /// <summary>
        /// Converts object into his tree view representation
        /// </summary>
        /// <param name="parrentNode">Trees parrent node</param>
        /// <param name="NodesToAttach">If not null, attaches list to this list</param>
        /// <param name="regions">Region witch uses to limit display of node</param>
        /// <param name="coloring">If node require, colors it with it bublic color</param>
        /// <param name="overridedColor">If not null, uses overriden color if not null</param>
        /// <param name="baseFont">Font that the Tree will be using</param>
        /// <param name="removeNonMatchedInRegion">Removes none matched measurements</param>
        /// <param name="removeInDevelopmentRegion">Removes elements that are in development</param>
        /// <returns>Tree </returns>
        public override CTreeNode ToTreeViewNodes(
                CTreeNode parrentNode,
                List<CTreeNode> NodesToAttach,
                DataBaseRegions regions = null, bool coloring = false,
                System.Drawing.Color? overridedColor = null,
                string nodePrependix = null,
                System.Drawing.Font baseFont = null,
                bool removeNonMatchedInRegion = false,
                bool removeInDevelopmentRegion = false)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("{0}  [Id = {1}] ", Name, Id);

            CTreeNode node = new CTreeNode(builder.ToString()) { Name = base.TreeViewName, Tag = this };

            if (coloring)
                node.ForeColor = System.Drawing.Color.MediumBlue;

            if (overridedColor != null)
                node.ForeColor = overridedColor.Value;

            return node;
        }

        /// <summary>
        /// Traform the instance into its corps XML representation
        /// </summary>
        /// <param name="listIndex">List atrbiute for muhc more field specific indexing</param>
        /// <returns><see cref="XElement"/> representation of the instance</returns>
        public XElement ToXml(int listIndex = -1, int groupIndex = -1)
        {
            XElement returningValue = new XElement(XElementRootName);

            returningValue.Add(new XAttribute("Id", this.Id));

            if (listIndex > -1)
                returningValue.Add(new XAttribute("pIndex", listIndex));

            returningValue.Add(new XElement("Name", this.Name.Trim().Replace(' ', '_').TrimEnd(' ', '_')));
            returningValue.Add(new XElement("Caption", this.Caption.TrimEnd(' ', '_')));
            returningValue.Add(new XElement("Description", this.Description.TrimEnd(' ', '_')));

            return returningValue;
        }

        /// <summary>
        /// Builds areagroup object from its corps datarow sql representation
        /// </summary>
        /// <param name="sqlDataRow">Source row</param>
        /// <returns><see cref="AreaGroups"/> retrieved object</returns>
        public static AreaGroup FromDataRow(DataRow sqlDataRow)
        {
            return new AreaGroup(sqlDataRow);
        }

    }
}
