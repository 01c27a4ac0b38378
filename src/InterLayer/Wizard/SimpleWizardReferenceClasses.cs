/*
 * Defines a one-to-one link between a wizard attribute and a database attribute, shown as a single
 * tree node. It also defines the id/name pair that both sides of such a link use. The tree node
 * carries the link as its Tag and is tinted teal when coloring is requested.
 */
using System;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using SmartHelpers.Randomizer;
using TraceAndConsoleHelper;

namespace InterLayer.Wizard
{
    [Serializable]
    public class SimpleWizardAttributeReference
    {
        public DataBaseParameter DbParameterRef { get; set; }
        public WizardParameters.WizardParameter WizParameterRef { get; set; }
        public SimpleWizardAttributeReferenceIdName AttributeReferenceWizard { get; set; }
        public SimpleWizardAttributeReferenceIdName AttributeReferenceDataBase { get; set; }

        public CTreeNode ToTreeViewNodes(CTreeNode parrentNode, bool coloring)
        {
            CTreeNode tnAttRef = new CTreeNode("SimpleWizardAttributeReference." + StringRandomizer.RandomString(8));
            // Both attribute references must be non-null. For example, the wizard side "Length"
            // and the database side "LEN" give "Reference: Length ==> LEN".
            tnAttRef.Text = string.Format("Reference: {0} ==> {1}", AttributeReferenceWizard.AttributeName, AttributeReferenceDataBase.AttributeName);
            tnAttRef.Tag = this;
            if (coloring)
            {
                tnAttRef.ForeColor = System.Drawing.Color.Teal;
            }
            return tnAttRef;
        }
    }

    /// <summary>
    /// Properties of link betwen wizard parameter and database parameter
    /// AttributeName is used for informative reasons.
    /// </summary>
    [Serializable]
    public class SimpleWizardAttributeReferenceIdName
    {
        public int AttributeId { get; set; }
        public string AttributeName { get; set; }

        /// <summary>
        /// The parameterless constructor leaves AttributeId at 0 and AttributeName at null until
        /// the properties are set.
        /// </summary>
        public SimpleWizardAttributeReferenceIdName()
        {
        }

        public SimpleWizardAttributeReferenceIdName(int id, string name)
        {
            AttributeId = id;
            AttributeName = name;
        }
    }
}
