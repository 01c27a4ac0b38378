/*
 * Table row for a MeasurementResultLimit definition: ValueType reports the Limits category index
 * as an integer, and Values is overridden to return the definition's own value nodes.
 */
using Manager.Util;
using InterLayer.Measurements.DataSets.Limits;
using InterLayer.Common.CommonSimpleNodes;

namespace Manager.Database.GUIDataHelper
{
    public class LimitTableRowData : TableRowData<MeasurementResultLimit>
    {
        public LimitTableRowData()
            : base()
        {
        }

        public override int ValueType
        {
            get
            {
                return (int)DataHelper.CategoryIndex.Limits;
            }
        }

        public override SimpleNodes Values
        {
            get
            {
                return Definition.Values;
            }
        }
    }
}
