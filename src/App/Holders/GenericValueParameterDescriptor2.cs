/*
 * Exposes one SimpleNode as a string-typed, read-only property of a GenericValueParameter for
 * PropertyDescriptor consumers such as property grids. The node's Name is the property name and
 * its Description is the shown label. GetValue and SetValue both find the entry in the parameter's
 * GenericValues list whose Name equals that node.
 */
using System;
using System.Linq;
using System.ComponentModel;
using InterLayer.Common.CommonSimpleNodes;
using Manager.Database.StructureDefinition.Parameters;

namespace App.Holders
{
    internal sealed class GenericValueParameterDescriptor2 : PropertyDescriptor
    {
        /// <summary>
        /// This node names and labels the property, and it is the key matched against each
        /// GenericValue's Name.
        /// </summary>
        SimpleNode IDF;

        public GenericValueParameterDescriptor2(SimpleNode IDF) : base(IDF.Name, null)
        {
            this.IDF = IDF;
        }

        public override bool CanResetValue(object component)
        {
            // Always false, so callers are told there is no reset.
            return 1 == 2;
        }

        public override Type ComponentType
        {
            get { return typeof(string); }
        }

        public override bool IsReadOnly
        {
            get { return 1 == 1; }
        }

        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            // Always true, so the value is treated as differing from its default.
            return 1 == 1;
        }

        public override string Name
        {
            get { return base.Name; }
        }

        public override string DisplayName
        {
            get { return IDF.Description; }
        }

        public override void SetValue(object component, object value)
        {
            GenericValueParameter GVPc = ((GenericValueParameter)component);
            // Updates the first entry keyed by this node, or appends a new one if none matches.
            // The value is stored through ToString, so a null value throws.
            if (GVPc.GenericValues.FirstOrDefault(c => c.Name == IDF) != null)
                GVPc.GenericValues.FirstOrDefault(c => c.Name == IDF).Value = value.ToString();
            else
                GVPc.GenericValues.Add(new GenericValue(IDF, value.ToString()));
        }

        public override object GetValue(object component)
        {
            GenericValueParameter GVPc = ((GenericValueParameter)component);

            // A missing entry returns an empty string, and so does any exception thrown during the
            // lookup.
            try
            {
                if (GVPc.GenericValues.FirstOrDefault(c => c.Name == IDF) != null)
                {
                    return (GVPc.GenericValues.FirstOrDefault(c => c.Name == IDF).Value);
                }
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }
    }
}
