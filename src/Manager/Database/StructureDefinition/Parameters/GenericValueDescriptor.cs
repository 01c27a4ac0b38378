/*
 * Exposes one named GenericValue inside a parameter as a text row in a property grid. Source is
 * the value being edited, and m_Property supplies the definition that names it. Both must be set
 * before use, and the component argument is ignored throughout.
 */
namespace Manager.Database.StructureDefinition.Parameters
{
    using System;
    using System.ComponentModel;

    public class GenericValueDescriptor : PropertyDescriptor
    {
        public GenericValue Source;
        public PropertyParameter m_Property;

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get
            {
                return typeof(GenericValue);
            }
        }

        public override string DisplayName
        {
            get
            {
                // Finds the definition entry whose name matches Source.Name and shows its display
                // name. Name returns the same text, so the row's name and label match.
                return this.m_Property.Definition.ValueDefinition.GetParameter(this.Source.Name).DisplayName;
            }
        }

        public override string Name
        {
            get
            {
                return this.m_Property.Definition.ValueDefinition.GetParameter(this.Source.Name).DisplayName;
            }
        }

        public override object GetValue(object component)
        {
            return this.Source.Value;
        }

        public override bool IsBrowsable
        {
            get
            {
                return true;
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public override Type PropertyType
        {
            get
            {
                // Always string, which matches SetValue storing text.
                return typeof(string);
            }
        }

        public override void ResetValue(object component)
        {
            this.Source.Value = null;
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        public override void SetValue(object component, object value)
        {
            // Converts any input to its string form, so an int 5 is stored as "5".
            this.Source.Value = value.ToString();
        }
    }
}
