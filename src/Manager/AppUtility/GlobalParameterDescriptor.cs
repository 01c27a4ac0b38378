/*
 * Exposes one GlobalParameter as a property for TypeDescriptor-based UIs such as a property grid.
 * Reads convert the stored value according to the parameter's value-type code, while writes and
 * resets go straight to the wrapped parameter. The component argument of each member is ignored;
 * all state lives in the parameter given to the constructor. Name, category and display text come
 * from the parameter's Type, Id and Name.
 */
using System.ComponentModel;
using Manager.Util;
using InterLayer.BaseClasses;

namespace Manager.AppUtility
{
    public partial class GlobalParameterDescriptor : PropertyDescriptor
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public GlobalParameter m_Property;

        public RawDataSetsBaseObject parameter;

        private int parameterType;

        /// <summary>
        /// The descriptor name joins Type's text and Id, so a StructureParameter with Id 12 is
        /// named "StructureParameter12".
        /// </summary>
        public GlobalParameterDescriptor(GlobalParameter property, System.Attribute[] attrs)
            : base(property.Type.ToString() + property.Id, attrs)
        {
            m_Property = property;
            // ValueType is copied once here, so a later change to the parameter's ValueType does
            // not alter how GetValue converts.
            parameterType = property.ValueType;
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override System.Type ComponentType
        {
            get { return typeof(GlobalParameter); }
        }
        /// <summary>
        /// A null Value yields null. Date codes parse with the current culture; VarDouble parses
        /// with the invariant culture, so "1.5" gives 1.5 on any locale. A failed parse returns
        /// null rather than the raw text, and other codes return the stored object unchanged.
        /// </summary>
        public override object GetValue(object component)
        {
            object value = null;
            try
            {
                 if (m_Property.Value != null)
                {
                    switch (parameterType)
                    {
                        case (int)WellKnownDataType.DateTimeFormat:
                        case (int)WellKnownDataType.DateTimeAndFormat:
                        case (int)WellKnownDataType.NetTimeAndFormat:

                            System.DateTime result_time;

                            
                            if (System.DateTime.TryParse(m_Property.Value.ToString(), out result_time))
                            {
                                value = result_time;
                            }
                            break;
                        case (int)WellKnownDataType.VarDouble:
                            double result_double = 1;
                            if (double.TryParse(m_Property.Value.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out result_double))
                            {
                                value = result_double;
                            }
                            break;

                        default:
                            value = m_Property.Value;
                            break;
                    }                        
                }
            }
            catch
            {
                // The exception itself is not logged, and null is returned.
                logger.Error(CommonPara.FailedData);
            }
            return value;

        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string Category
        {
            get { return m_Property.Type.ToString(); }
        }
        public override string DisplayName
        {
            get { return m_Property.Name; }
        }
        public override bool IsReadOnly
        {
            get
            {
                // Read-only exactly when Editable is false.
                return (m_Property.Editable ? false : true);
            }

        }
        public override bool IsBrowsable
        {
            get
            {
                if (m_Property.Visible)
                {
                    // Same test the collection applies when building its property list.
                    return m_Property.VisibleInCurrentRegion;
                }
                return false;
            }
        }

        public override void ResetValue(object component)
        {
            // Clearing to null makes the parameter count as empty for SetDefaultValues, which may
            // fill it again.
            m_Property.Value = null ;
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
        public override void SetValue(object component, object value)
        {
            // The value is stored as given, without converting it to text.
            m_Property.Value = value;
        }

        public override System.Type PropertyType
        {
            get
            {
                return typeof(string );
            }
        }
    }
}
