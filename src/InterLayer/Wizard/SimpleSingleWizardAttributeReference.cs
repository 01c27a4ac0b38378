/*
 * Represents one wizard parameter whose link points to several database attributes, and renders
 * that link as a two-level tree. The parent node shows how many attributes are referenced and
 * carries this object as its Tag. It has one child node per referenced attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using SmartHelpers.Randomizer;
using TraceAndConsoleHelper;

namespace InterLayer.Wizard
{
    [Serializable]
    public class SimpleSingleWizardAttributeReference
    {
        public DataBaseParameter DbParameterRef { get; set; }
        public WizardParameters.WizardParameter WizParameter { get; set; }
        public List<SimpleWizardAttributeReferenceIdName> AttributeReferenceDataBase { get; set; }

        public CTreeNode ToTreeViewNodes(CTreeNode parrentNode, bool coloring)
        {
            // The node key is a fixed prefix plus StringRandomizer.RandomString(8), which gives
            // each node its own key text.
            CTreeNode tnAttRef = new CTreeNode("SimpleWizardAttributeReference." + SmartHelpers.Randomizer.StringRandomizer.RandomString(8));

            // AttributeReferenceDataBase must be non-null here and in the loop below. For example,
            // three entries produce "Attribute References: 3" with three children.
            tnAttRef.Text = string.Format("Attribute References: {0}", AttributeReferenceDataBase.Count);
            tnAttRef.Tag = this;
            if (coloring)
            {
                tnAttRef.ForeColor = System.Drawing.Color.Teal;
            }
            foreach (var attref in AttributeReferenceDataBase)
            {
                var name = "SimpleWizardAttributeReference.Reference." + SmartHelpers.Randomizer.StringRandomizer.RandomString(8);
                CTreeNode refTn = new CTreeNode(name);
                refTn.Text = string.Format("Reference: ==> {0}", attref.AttributeName);
                // The child nodes keep their key string as the Tag instead of the reference
                // object, so only the parent node leads back to this instance.
                refTn.Tag = name;
                if (coloring)
                {
                    refTn.ForeColor = System.Drawing.Color.Teal;
                }
                tnAttRef.Nodes.Add(refTn);
            }
            return tnAttRef;
        }        
    }
}
