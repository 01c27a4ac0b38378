/*
 * Exposes one PropertyParameter to a property grid as a single editable row. Every member reads or
 * writes through m_Property and ignores the component argument the grid passes, so m_Property must
 * be assigned before the descriptor is used. Value edits, resets and type queries all act on
 * m_Property.Value, while the label and description come from the parameter's definition.
 */
namespace Manager.Database.StructureDefinition.Parameters
{
    using NLog;
    using System;
    using System.ComponentModel;

    public class GenericValueParameterDescriptor : PropertyDescriptor
    {
        private PropertyParameter property;

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get
            {
                // Reports the runtime type of the value held inside the wrapped
                // GenericValueParameter, not the type of the parameter object itself.
                return (this.m_Property.Value as GenericValueParameter).Value.GetType();
            }
        }

        public override string Description
        {
            get
            {
                return this.m_Property.Definition.Description;
            }
        }

        public override string Category
        {
            get
            {
                // A null category is returned as an empty string; any other category passes
                // through unchanged.
                string category = this.m_Property.Category;
                if (category == null)
                {
                    return "";
                }
                return category;
            }
        }

        public override string DisplayName
        {
            get
            {
                return this.m_Property.Definition.DisplayName;
            }
        }

        public GenericValueParameter GetGenericValueParameter()
        {
            return this.m_Property.Value as GenericValueParameter;
        }

        /// <summary>
        /// The grid always gets the wrapped parameter's current value, whatever component it asks
        /// about.
        /// </summary>
        public override object GetValue(object component)
        {
            return this.m_Property.Value;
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

        public PropertyParameter m_Property
        {
            get
            {
                return this.property;
            }
            set
            {
                this.property = value;
            }
        }

        public override Type PropertyType
        {
            get
            {
                // Gives the runtime type of the current value. If that throws, for example after
                // ResetValue has set the value to null, the exception is logged and string is
                // reported instead.
                try
                {
                    return this.m_Property.Value.GetType();
                }
                catch (Exception exception)
                {
                    LogManager.GetCurrentClassLogger().Error(exception.ToString());
                    return typeof(string);
                }
            }
        }

        public override void ResetValue(object component)
        {
            this.m_Property.Value = null;
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        /// <summary>
        /// Stores the object exactly as given, with no conversion or type check.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            this.m_Property.Value = value;
        }
    }
}
