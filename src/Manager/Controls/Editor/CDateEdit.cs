/*
 * A date editor behind the IBasicControl calls, which has no list entries, so it ignores
 * SetAttributeVisible and only sets visibility and value.
 */
namespace Manager.Controls.Editor
{
    public class CDateEdit : DevExpress.XtraEditors.DateEdit, IBasicControl
    {
        public void SetVisible(bool visible)
        {
            this.Visible = visible;
        }

        public void SetAttributeVisible(string attributeName, bool visible)
        {
        }

        public void SetValue(object editvalue)
        {
            this.EditValue = editvalue;
        }
    }
}
