/*
 * Links a base object to a parent object and a set of regions, turns the link into a WinForms tree
 * node, and filters lists of such links by region. ToTreeViewNodes shows the object's Name as the
 * node text and keys the node by its TreeViewName with an optional prefix. It also stores the
 * ParentNode in Tag and adds one child per region. ParentNodes filters the same way as the
 * parameter collection and returns a new list of the same ParentNode objects.
 */
using System.Collections.Generic;
using System.Linq;
using InterLayer.BaseClasses.Regions;
using System.Windows.Forms;
using InterLayer.DBParameters.DataSets.DataBaseParameters;

namespace InterLayer.DBParameters.DataSets.DataBaseBase
{
    public class ParentNode
    {
        public DataBaseBaseObject ParentObject { get; private set; }
        public DataBaseBaseObject baseObject { get; private set; }
        public DataBaseRegions InRegions { get; set; }
        public ParentNode(DataBaseBaseObject parentObject, DataBaseBaseObject baseObjectIn)
        {
            ParentObject = parentObject;
            baseObject = baseObjectIn;
            InRegions = new DataBaseRegions();
        }
        public TreeNode ToTreeViewNodes(TreeNode parrentNode, string namePrependix = null)
        {
            // Name supplies the visible text, while the key set below comes from TreeViewName, so
            // a prefix changes lookups by key but not what is shown.
            TreeNode NewNode = new TreeNode(string.Format("{0}", baseObject.Name));
            var nodeName = baseObject.TreeViewName;
            if(!string.IsNullOrEmpty(namePrependix))
            {
                nodeName = namePrependix + nodeName;
            }
            NewNode.Name = nodeName;
            // Tag holds this ParentNode so that code given the TreeNode can reach the link behind
            // it.
            NewNode.Tag = this;
            // Each region becomes a leaf child whose text is the region's name; with no regions
            // the node has no children.
            foreach (var regionsPair in InRegions)
            {
                TreeNode BaseNameExactNode = new TreeNode(regionsPair.Name);
                NewNode.Nodes.Add(BaseNameExactNode);
            }
            return NewNode;
        }
    }

    public class ParentNodes : List<ParentNode>
    {
        public ParentNodes GetByRegions(DataBaseRegions regions, bool eliminateItemsInDevelopmentRegion = false)
        {
            var newNode = new ParentNodes();
            var selectedItems = this.Where(x => x.InRegions.ContainsRegions(regions));
            // Only when asked, entries whose regions contain master region -1000 are dropped after
            // the region match.
            if (eliminateItemsInDevelopmentRegion)
            {
                //Dev and prog regions are inside prog
                //Develop does not contain Prog
                selectedItems = selectedItems.Where(x => !x.InRegions.ContainsMasterRegion(-1000));
            }
            newNode.AddRange(selectedItems);
            return newNode;
        }

        public ParentNodes GetByRegion(DataBaseRegion region, bool eliminateItemsInDevelopmentRegion = false)
        {
            var newNode = new ParentNodes();
            var selectedItems = this.Where(x => x.InRegions.ContainsRegion(region));
            if (eliminateItemsInDevelopmentRegion)
            {
                //Dev and prog regions are inside prog
                //Develop does not contain Prog
                selectedItems = selectedItems.Where(x => !x.InRegions.ContainsMasterRegion(-1000));
            }
            newNode.AddRange(selectedItems);
            return newNode;
        }
    }
}
