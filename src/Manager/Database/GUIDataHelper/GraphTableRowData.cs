/*
 * Table row for a MeasurementGraph definition; ValueType reports the Graphs category index cast to
 * an integer.
 */
using InterLayer.Measurements.DataSets.Graphs;

namespace Manager.Database.GUIDataHelper
{
    public class GraphTableRowData : TableRowData<MeasurementGraph>
    {
        public GraphTableRowData()
            : base()
        {
        }

        public override int ValueType
        {
            get
            {
                return (int)DataHelper.CategoryIndex.Graphs;
            }
        }
    }
}
