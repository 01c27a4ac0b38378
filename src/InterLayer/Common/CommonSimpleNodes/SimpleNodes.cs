/*
 * Keeps the values of a parameter as a list of SimpleNode items whose ids are unique in the list.
 * A new item gets the next id after the highest one present, unless an ILastAttributeEnumeration
 * parent hands out its own id. Create and remove calls set IsDirty, but loading from XML does not.
 * LoadFromXml and ToXml mirror each other on Attribute elements, and saving only gathers each
 * node's own checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using SmartHelpers;

namespace InterLayer.Common.CommonSimpleNodes
{
    /// <summary>
    /// Simple feed back of node Ids for generic parent
    /// </summary>
    [Serializable]
    public class SimpleNodes : DataSetsBaseList<SimpleNode, SimpleNodes>, IManipulateChilds<SimpleNode>, IGetOperations<SimpleNode>, IArangeable<SimpleNode>
    {
        #region PROPERTIES

        /// <summary>
        /// Set to true by create and remove calls; nothing in this class sets it back to false.
        /// </summary>
        public bool IsDirty { get; private set; }
        #endregion

        #region MANIPULATE

        public void RemoveChild(SimpleNode node)
        {
            RemoveChild(node.Id);
        }

        public void RemoveChild(int nodeId)
        {
            // Removes every node with this id, so an id that matches none only marks the list
            // dirty.
            RemoveAll(x => x.Id == nodeId);
            IsDirty = true;
        }

        public bool ModifyChild(SimpleNode node, string name, string caption, string description)
        {
            // SingleOrDefault throws if two nodes share the id; a node not in the list returns
            // false and nothing changes.
            var nodeInList = this.SingleOrDefault(x => x.Id == node.Id);

            if (nodeInList == null) return false;

            nodeInList.Name = name;
            nodeInList.Caption = caption;
            nodeInList.Description = description;
            return true;
        }
        public void RemoveChilds(IEnumerable<SimpleNode> nodes)
        {
            foreach (var node in nodes)
            {
                RemoveChild(node.Id);
            }
        }

        public SimpleNode CreateNewChild(string name, string caption, string description, object parrent = null)
        {
            // -1 means the parent gave no id, and the node keeps the max-plus-one id from
            // CreateNewChild(name).
            int lastSavingId = -1;
            if (parrent is ILastAttributeEnumeration)
                lastSavingId = (parrent as ILastAttributeEnumeration).GetNewAttributeSavingId();

            var newNode = CreateNewChild(name);

            // Example: ids 1, 2 and 5 give the new node id 6. A parent returning 9 resets it to 9,
            // while one returning 6 or -1 leaves it.
            if (lastSavingId > -1 && newNode.Id != lastSavingId) newNode.ResetId(lastSavingId);

            newNode.Caption = caption;
            newNode.Description = description;
            newNode.GenericParent = parrent;
            IsDirty = true;
            return newNode;
        }

        public SimpleNode CreateNewChild(string name, string caption, string description)
        {
            var newNode = CreateNewChild(name);
            newNode.Caption = caption;
            newNode.Description = description;
            IsDirty = true;
            return newNode;
        }

        public SimpleNode CreateNewChild(string name)
        {
            // On an empty list the first node gets id 1; ids 3 and 7 give 8, so gaps left by
            // removals are not reused.
            var maxId = 0;
            if (Count > 0) maxId = this.Max(x => x.Id);

            var newNode = new SimpleNode(maxId + 1, name);

            Add(newNode, -1);
            IsDirty = true;
            return newNode;
        }
        #endregion

        #region OPERATIONS

        public SimpleNode GetByName(string name)
        {
            // Matches ignoring case, and SingleOrDefault throws when names repeat or differ only
            // by case.
            return this.SingleOrDefault(x => string.Compare(x.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public IEnumerable<SimpleNode> ContainsInName(string name)
        {
            // Unlike GetByName, this match is case-sensitive.
            return this.Where(x => x.Name.Contains(name));
        }
        #endregion

        #region XML and tree view

        /// <summary>
        /// Reads the Attribute elements (Id attribute, Value and optional Caption) of the given element.
        /// </summary>
        public override void LoadFromXml(XElement element)
        {
            foreach (var xNode in element.Elements("Attribute"))
            {
                // Convert.ToInt32 throws on a non-numeric Id, and a missing Id attribute or Value
                // element fails on .Value.
                var node = new SimpleNode(Convert.ToInt32(xNode.Attribute("Id").Value), xNode.Element("Value").Value);
                // With no Caption element the caption equals the name, which is the case ToXml
                // leaves out.
                node.Caption = xNode.Element("Caption") != null ? xNode.Element("Caption").Value : node.Name;
                // Description is not stored in the XML, so after loading it always equals the
                // name.
                node.Description = node.Name;
                Add(node, -1);
            }
        }

        public override XElement ToXml()
        {
            var xAttributes = new XElement("Attributes");
            foreach (var node in this)
            {
                var xAttribute = new XElement("Attribute", new XAttribute("Id", node.Id), new XElement("Value", node.Name));
                // Caption is written only when it is non-empty and differs ordinally from the
                // name, so a reload restores it; an empty caption comes back as the name.
                if (!String.IsNullOrEmpty(node.Caption) && String.CompareOrdinal(node.Caption, node.Name) != 0)
                    xAttribute.Add(new XElement("Caption", node.Caption));
                xAttributes.Add(xAttribute);
            }
            return xAttributes;
        }

        /// <summary>
        /// The values are saved with the parameter that holds them, so only their checks are made here.
        /// </summary>
        public override SavableErrors SaveList()
        {
            var errors = new SavableErrors();
            // Collects each node's IsSavable errors and writes nothing.
            foreach (var node in this)
                errors.AddRange(node.IsSavable());
            return errors;
        }

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            // Builds one root Attributes tree node with one child branch per value, in list order.
            var treeViewRoot = new CTreeNode("Attributes");
            foreach (var node in this)
                treeViewRoot.Nodes.Add(node.ToTreeViewNodes(null, null, regions, baseFont: baseFont));
            return treeViewRoot;
        }

        #endregion
    }
}
