/*
 * Wraps a GlobalParameterDataTypePredefinedValue for display. ToString and Caption both come from
 * the definition's ToString, with Caption trimmed of surrounding whitespace. Value reads the
 * definition's EnumValue, and only Caption is marked browsable.
 */
using System.ComponentModel;
using InterLayer.Common;

namespace Manager.Database.InterlayerTools
{
    public class MPredefinedValue
    {
        private GlobalParameterDataTypePredefinedValue _definition;
        private int _value;

        public MPredefinedValue(GlobalParameterDataTypePredefinedValue predefinedValue)
        {
            _definition = predefinedValue;
        }

        [Browsable(false)]
        public InterLayer.Common.GlobalParameterDataTypePredefinedValue Definition { get { return _definition; } }
        public override string ToString()
        {
            return _definition.ToString();
        }
        [Browsable(true)]
        public string Caption { get { return _definition.ToString().Trim(); } }
        [Browsable(false)]
        public int Value { get { return _definition.EnumValue; } set { _value = value; } }
    }
}
