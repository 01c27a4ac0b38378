/*
 * A lookup editor whose drop-down lists caption/name pairs and can hide single entries by name,
 * behind the shared IBasicControl calls for visibility and value.
 */
using System.Collections.Generic;
using System.Linq;
using Manager.Util;

namespace Manager.Controls.Editor
{
    public class CCaptionNameLookUpEdit : DevExpress.XtraEditors.LookUpEdit, IBasicControl
    {
        private List<CaptionNamePair> values = new List<CaptionNamePair>();

        public List<CaptionNamePair> Values
        {
            get
            {
                return this.values;
            }

            set
            {
                this.values = value;
                // This binds the full list, and hidden entries drop out only after
                // SetAttributeVisible rebuilds the source.
                this.Properties.DataSource = this.values;
            }
        }

        public void SetVisible(bool visible)
        {
            this.Visible = visible;
        }

        public void SetAttributeVisible(string attributeName, bool visible)
        {
            for (int i = 0; i < this.values.Count; i++)
            {
                // Only the first pair with a matching Name changes, and with no match the flags
                // stay as they are, but the source is still rebuilt.
                if (this.values[i].Name.Equals(attributeName))
                {
                    this.values[i].Visible = visible;
                    break;
                }
            }

            this.BeginUpdate();
            this.Properties.DataSource = this.values.Where(x => x.Visible);
            this.EndUpdate();
        }

        public void SetValue(object editvalue)
        {
            this.EditValue = editvalue;
        }
    }
}
