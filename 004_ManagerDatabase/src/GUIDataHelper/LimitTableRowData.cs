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
                return MStructure.StructureFactory.s_CategoryIndex(Value.UDStructure);
            }
        }

        public override SimpleNodes Values
        {
            get
            {
                return MStructure.StructureFactory.s_Nodes(Value);
            }
        }
    }
}
