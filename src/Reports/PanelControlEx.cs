/*
 * A panel control that adds one designer-visible flag, SkipAndSetFirstRow, kept in a field with no
 * further logic here.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;

namespace Reports
{
    public class PanelControlEx : PanelControl
    {
        bool skipAndSetFirstRow;

        [Description("First row is skiped")]
        public bool SkipAndSetFirstRow
        {
            get { return skipAndSetFirstRow; }
            set { skipAndSetFirstRow = value; }
        }
    }
}
