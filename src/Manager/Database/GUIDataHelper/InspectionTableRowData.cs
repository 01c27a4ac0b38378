/*
 * Table row for an Inspection definition; ValueType always reports the Unknown category index as
 * an integer, and everything else comes from TableRowData.
 */
using InterLayer.Measurements.DataSets.Inspections;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    public class InspectionTableRowData : TableRowData<Inspection>
    {
        public InspectionTableRowData()
            : base()
        {
        }

        public override int ValueType
        {
            get
            {
                return (int)DataHelper.CategoryIndex.Unknown;
            }
        }
    }
}
