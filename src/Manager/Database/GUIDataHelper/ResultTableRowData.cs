/*
 * Table row for a MeasurementResult definition; ValueType reports the Results category index cast
 * to an integer.
 */
using InterLayer.Measurements.DataSets.Result;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    public class ResultTableRowData : TableRowData<MeasurementResult>
    {
        public ResultTableRowData()
            : base()
        {
        }

        public override int ValueType
        {
            get
            {
                return (int)DataHelper.CategoryIndex.Results;
            }
        }
    }
}
