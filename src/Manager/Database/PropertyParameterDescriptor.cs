/*
 * Exposes one PropertyParameter as a PropertyDescriptor, so a TypeDescriptor consumer such as a
 * property grid can show and edit it. Every member reads or writes the wrapped parameter and
 * ignores the component argument. GetValue turns date and time text into DateTime, while SetValue
 * stores whatever it is given.
 */
using System;
using System.ComponentModel;
namespace Manager.Database
{
    public class PropertyParameterDescriptor : PropertyDescriptor
    {
        public PropertyParameter m_Property;

        public PropertyParameterDescriptor(PropertyParameter property, Attribute[] attributes)
            : base(property.ParameterDefinition == null ? property.ToString() : property.ParameterDefinition.Id.ToString(), attributes)
        {
            m_Property = property;
        }
        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get { return typeof(PropertyParameter); }
        }

        public override object GetValue(object component)
        {
            try
            {
                if (m_Property.Value != null)
                {
                    // Type is matched case-insensitively, so "DateTime" qualifies; text that fails
                    // to parse falls through to the raw Value.
                    if (m_Property.Type.ToLower() == "time" || m_Property.Type.ToLower() == "date" || m_Property.Type.ToLower() == "datetime")
                    {
                        DateTime dt = default(DateTime);
                        if (DateTime.TryParse(m_Property.Value.ToString(), out dt))
                        {
                            return dt;
                        }
                    }
                }
            }
            catch
            { }
            return m_Property.Value;
        }

        public override string Description
        {
            get { return m_Property.Description; }
        }

        public override string Category
        {
            get
            {
                if (!string.IsNullOrEmpty(m_Property.Category))
                {
                    return m_Property.Category;
                }
                // A null or empty Category is grouped under this fixed name.
                return "其它";
            }
        }

        public override string DisplayName
        {
            get { return m_Property.Name; }
        }

        public override bool IsReadOnly
        {
            get { return m_Property.IsReadOnly == true; }
        }

        public override bool IsBrowsable
        {
            get
            {
                if (!m_Property.IsBrowsable)
                {
                    // The property is shown only when both IsBrowsable and Visible are true.
                    return false;
                }
                return m_Property.Visible;
            }
        }

        public override void ResetValue(object component)
        {
            // Resetting clears the value to null; CanResetValue allows this for every parameter.
            m_Property.Value = null;
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        public override void SetValue(object component, object value)
        {
            m_Property.Value = value;
        }

        public override Type PropertyType
        {
            // This reports string even when GetValue returns a DateTime.
            get { return typeof(string); }
        }
    }
}
