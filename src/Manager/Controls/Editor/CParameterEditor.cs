/*
 * One row of the measurement editor: the caption of a result, limit or parameter and an editor
 * chosen from its kind (value with unit, reference, list of values, free text). Edits go to the
 * result's temporary value, CommitValue makes it the value and ResetValue brings the value back.
 * ObjectPresentation names the row for the measurement's rules that show and hide rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Manager.AppUtility;
using Manager.Database.GUIDataHelper;
using Manager.Util;

namespace Manager.Controls.Editor
{
    public class CParameterEditor : XtraUserControl
    {
        private const int LabelWidth = 160;
        private const int EditorWidth = 220;

        private readonly LabelControl captionLabel;
        private readonly MvvCollection values;
        private string objectPresentation;

        public CParameterEditor(MvvResult result, MvvCollection values, int topPosition)
        {
            MvvValue = result;
            this.values = values;

            captionLabel = new LabelControl();
            captionLabel.Text = result.Name;
            captionLabel.Location = new Point(5, 4);
            captionLabel.Width = LabelWidth;
            Controls.Add(captionLabel);

            Editor = CreateEditor(result);
            Editor.Location = new Point(LabelWidth + 10, 0);
            Editor.Width = EditorWidth;
            Controls.Add(Editor);

            Top = topPosition;
            Left = 5;
            Width = LabelWidth + EditorWidth + 20;
            Height = Math.Max(Editor.Height, 22) + 4;
            Enabled = result.Editable;
            Visible = result.Visible;
        }

        public MvvResult MvvValue { get; private set; }

        public Control Editor { get; private set; }

        /// <summary>
        /// Name of the object the value belongs to, shown as the caption's tool tip.
        /// </summary>
        public string ObjectPresentation
        {
            get { return objectPresentation; }
            set { objectPresentation = value; }
        }

        private Control CreateEditor(MvvResult result)
        {
            object current = result.TempValue ?? result.Value;

            if (result.ValueType != null && result.ValueType.Id == (int)WellKnownDataType.ValueAndUnit)
            {
                return new CValueUnitEdit(result);
            }

            if (result.HasReference)
            {
                return new ReferenceEditor(result);
            }

            CTextEdit text = new CTextEdit();
            text.SetValue(current != null ? current.ToString() : null);
            text.EditValueChanged += (s, e) => result.SetTempValue(MvvResult.parseValueObject(Convert.ToString(text.EditValue), result));
            return text;
        }

        /// <summary>
        /// Shows or hides the row as the measurement's rules ask.
        /// </summary>
        public void SetVisible(bool visible)
        {
            Visible = visible;
            IBasicControl basic = Editor as IBasicControl;
            if (basic != null)
            {
                basic.SetVisible(visible);
            }
        }

        /// <summary>
        /// Shows or hides one of the values offered in the editor's list.
        /// </summary>
        public void SetAttributeVisible(string attributeName, bool visible)
        {
            MvvValue.SetAttributeVisible(attributeName, visible);
            IBasicControl basic = Editor as IBasicControl;
            if (basic != null)
            {
                basic.SetAttributeVisible(attributeName, visible);
            }
        }

        /// <summary>
        /// Puts the focus on the editor.
        /// </summary>
        public void SelectEditor()
        {
            Editor.Focus();
        }

        /// <summary>
        /// Makes the edited value the value of the result.
        /// </summary>
        public void CommitValue()
        {
            MvvValue.Value = MvvValue.GetTempValue();
        }

        /// <summary>
        /// Throws the edit away and shows the result's value again.
        /// </summary>
        public void ResetValue()
        {
            MvvValue.SetTempValue(MvvValue.Value);
            IBasicControl basic = Editor as IBasicControl;
            if (basic != null)
            {
                basic.SetValue(MvvValue.Value);
            }
            else if (Editor is ReferenceEditor)
            {
                (Editor as ReferenceEditor).Reload();
            }
        }
    }

    /// <summary>
    /// Editor of a result that refers to other values: one text box for each of its attributes,
    /// each tagged with the result, its position and this editor.
    /// </summary>
    public class ReferenceEditor : XtraUserControl
    {
        private readonly MvvResult result;
        private readonly List<BaseEdit> editors = new List<BaseEdit>();

        public event EventHandler ControlsCreated;

        public ReferenceEditor(MvvResult result)
        {
            this.result = result;
            CreateControls();
        }

        public IEnumerable<BaseEdit> GetEditors()
        {
            return editors;
        }

        internal void Reload()
        {
            CreateControls();
        }

        private void CreateControls()
        {
            Controls.Clear();
            editors.Clear();

            List<CaptionNamePair> attributes = result.Attributes ?? new List<CaptionNamePair>();
            int top = 0;
            for (int i = 0; i < attributes.Count; i++)
            {
                LabelControl label = new LabelControl { Text = attributes[i].Caption, Location = new Point(0, top + 3), Width = 80 };
                TextEdit edit = new TextEdit { Location = new Point(85, top), Width = 130 };
                edit.EditValue = attributes[i].Name;
                edit.Tag = new Tuple<MvvResult, int, ReferenceEditor>(result, i, this);
                int index = i;
                edit.EditValueChanged += (s, e) => attributes[index].Name = Convert.ToString(edit.EditValue);
                Controls.Add(label);
                Controls.Add(edit);
                editors.Add(edit);
                top += 24;
            }
            Height = Math.Max(top, 22);

            if (ControlsCreated != null)
            {
                ControlsCreated(this, EventArgs.Empty);
            }
        }
    }
}
