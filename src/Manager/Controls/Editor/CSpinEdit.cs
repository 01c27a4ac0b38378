/*
 * A spin editor behind the IBasicControl calls, which has no list entries, so it ignores
 * SetAttributeVisible and only sets visibility and value.
 */
namespace Manager.Controls.Editor
{
    public class CSpinEdit : DevExpress.XtraEditors.SpinEdit, IBasicControl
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
