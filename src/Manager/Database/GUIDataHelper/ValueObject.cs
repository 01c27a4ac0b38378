/*
 * Wraps any value for display, showing a SimpleNode by its Name and any other value by its own
 * ToString text.
 */
using InterLayer.Common;
using InterLayer.Common.CommonSimpleNodes;

namespace Manager.Database.GUIDataHelper
{
    public class ValueObject
    {

        private object _dataValue;

        public object DataValue
        {
            get { return _dataValue; }
            set { _dataValue = value; }
        }

        public override string ToString()
        {
            // A null value shows as an empty string instead of throwing.
            if (_dataValue != null)
            {
                if (_dataValue is SimpleNode)
                {
                    return (_dataValue as SimpleNode).Name;
                }
                return _dataValue.ToString();
            }
            return string.Empty;
        }
    }
}
