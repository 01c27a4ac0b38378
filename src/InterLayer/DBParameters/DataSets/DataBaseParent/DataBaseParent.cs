/*
 * Holds the catalogue parents, the project objects above the database, as a flat list that is read
 * from XML and shown as a one-level tree. DataBaseParent only passes its Id, name and optional
 * parent to the base class. DataBaseParents fills itself from DataBaseParent elements and lists
 * them under a single root node.
 */
using System.Xml.Linq;
using InterLayer.BaseClasses;
using System;
using System.Drawing;
using System.Windows.Forms;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;

namespace InterLayer.DBParameters.DataSets.DataBaseParent
{
    /// <summary>
    /// DataBaseParent - objekt, který zachytává rodičovský objekt (katalog) pro objekt téhož typu
    /// V tomto konkrétním případě je projektem nad databází
    /// </summary>
    public class DataBaseParent :  DataSetsBaseObject<DataBaseParent>
    {
        public DataBaseParent(int id, string name)
            : base(id, name)
        { }

        public DataBaseParent(int id, string name, DataBaseParent parrent )
            : base(id, name, parrent)
        { }

    }



    public class DataBaseParents : DataSetsBaseList<DataBaseParent, DataBaseParents>
    {
        public override SavableErrors SaveList()
        {
            throw new NotImplementedException();
        }

        public override void LoadFromXml(XElement element)
        {

            // Each element needs an Id attribute and a Name element, or a NullReferenceException
            // follows. The Name text also fills Caption and Description, and the parent is always
            // cleared.
            foreach (var parrentEl in element.Elements("DataBaseParent"))
            {
                var id = Convert.ToInt32( parrentEl.Attribute("Id").Value );
                string nameAttribute = parrentEl.Element("Name").Value;
                var parrent = new DataBaseParent(id, nameAttribute);
                
                parrent.Caption = parrentEl.Element("Name").Value;
                parrent.Description = parrentEl.Element("Name").Value;
                parrent.Parrent = null;
                this.Add(parrent, -1);

            }
        }

        public override XElement ToXml()
        {
            throw new NotImplementedException();
        }

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {

            // The root is tagged with a new DataBaseParent whose Id is -1. Each child is a plain
            // TreeNode showing the name and then the Id, for example "Main (3)".
            var rootParent = new DataBaseParent(-1, "DataBaseParents");
            var rootNode = new CTreeNode(rootParent.Name) { Tag = rootParent };

            foreach (var parentItem in this)
            {
                var parentNodeItem = new TreeNode(string.Format("{1} ({0})", parentItem.Id, parentItem.Name)) { Tag = parentItem };
                rootNode.Nodes.Add(parentNodeItem);
            }

            return rootNode;
        }
    }


}
