/*
 * A combo box whose items come from a list of caption/name pairs, with the same IBasicControl
 * calls for visibility, value and hiding entries.
 */
using System.Collections.Generic;
using System.Linq;
using Manager.Util;

namespace Manager.Controls.Editor
{
    public class CComboBoxEdit : DevExpress.XtraEditors.ComboBoxEdit, IBasicControl
    {
        private List<CaptionNamePair> captionNamePairColl = new List<CaptionNamePair>();

        public List<CaptionNamePair> CaptionNamePairColl
        {
            get
            {
                return this.captionNamePairColl;
            }

            set
            {
                // Replacing the list does not touch the shown items, which change only when
                // SetAttributeVisible refills them.
                this.captionNamePairColl = value;
            }
        }

        public void SetVisible(bool visible)
        {
            this.Visible = visible;
        }

        public void SetAttributeVisible(string attributeName, bool visible)
        {
            for (int i = 0; i < this.captionNamePairColl.Count; i++)
            {
                if (this.captionNamePairColl[i].Name == attributeName)
                {
                    this.captionNamePairColl[i].Visible = visible;
                    break;
                }
            }

            this.BeginUpdate();
            // The items are cleared and refilled with the pairs whose Visible flag is set, so
            // after each call the list follows the flags.
            this.Properties.Items.Clear();
            this.Properties.Items.AddRange(this.captionNamePairColl.Where(x => x.Visible).ToList());
            this.EndUpdate();
        }

        public void SetValue(object editvalue)
        {
            this.EditValue = editvalue;
        }
    }
}
