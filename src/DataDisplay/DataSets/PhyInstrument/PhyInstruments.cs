/*
 * Holds a flat list of PhyInstrument items that is filled from XML and shown as a one-level tree.
 * LoadFromXml builds each item from its Id attribute and Name element and appends it.
 * ToTreeViewStructure places every item under one synthetic root node.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using InterLayer;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;


namespace DataDisplay.DataSets.PhyInstrument
{
    public class PhyInstruments : DataSetsBaseList<global::DataDisplay.DataSets.PhyInstrument.PhyInstrument, PhyInstruments>
    {
        public override SavableErrors SaveList()
        {
            throw new NotImplementedException();
        }

        public override void LoadFromXml(XElement element)
        {
            foreach (var instrumentEl in element.Elements("PhyInstrument"))
            {
                // Convert.ToInt32 throws on a non-numeric Id, and a missing Id attribute or Name
                // element throws when .Value is read, so one bad entry stops the load with earlier
                // entries already added.
                var instrument = new PhyInstrument(Convert.ToInt32(instrumentEl.Attribute("Id").Value), instrumentEl.Element("Name").Value);
                // The XML carries only a name, so Caption and Description reuse it.
                instrument.Caption = instrument.Name;
                instrument.Description = instrument.Name;
                this.Add(instrument, -1);
            }
        }

        public override XElement ToXml()
        {
            throw new NotImplementedException();
        }

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            // The root is a throwaway instance with Id -1, and it is kept in the node's Tag the
            // same way real items are.
            var rootInstrument = new PhyInstrument(-1, "PhyInstruments");
            var rootNode = new CTreeNode(rootInstrument.Name) { Tag = rootInstrument };

            foreach (var instrument in this)
            {
                // The label puts the name first and the Id in brackets, so Id 7 named Scope shows
                // as "Scope (7)".
                rootNode.Nodes.Add(new TreeNode(string.Format("{1} ({0})", instrument.Id, instrument.Name)) { Tag = instrument });
            }

            return rootNode;
        }
    }
}
