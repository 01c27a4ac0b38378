/*
 * A ButtonEdit that shows its value one character per button. On load it replaces its buttons with
 * MaxLength glyph buttons and turns off direct typing. Clicking opens a temporary ComboBoxEdit
 * just below the control for input. When that combo loses focus, its value is copied back and the
 * combo is disposed. Each change of EditValue rewrites the button captions.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Drawing;

namespace Reports
{
    public class ComboFieldsEdit : ButtonEdit
    {
        protected override void OnLoaded()
        {
            base.OnLoaded();
            // The button count equals Properties.MaxLength; for example, MaxLength 6 gives six
            // buttons. MaxLength 0 leaves none, so no characters show.
            this.Properties.Buttons.Clear();
            SolidBrush brush = new SolidBrush(Color.Transparent);
            Pen pen = new Pen(Color.Transparent);
            for (int i = 0; i < this.Properties.MaxLength; i++)
            {
                this.Properties.Buttons.Add(new EditorButton());
                this.Properties.Buttons[i].Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                this.Properties.Buttons[i].Appearance.BackColor = Color.White;
                this.Properties.Buttons[i].Appearance.Options.UseBackColor = true;
                this.Properties.Buttons[i].Kind = ButtonPredefines.Glyph;
                this.Properties.Buttons[i].Appearance.Options.UseBorderColor = true;
                this.Properties.Buttons[i].Appearance.BackColor = BackColor;
                this.Properties.Buttons[i].Appearance.Options.UseBackColor = true;
            }
            this.BackColor = Color.White;
            this.ForeColor = Color.White;
            // The text box is disabled, so input comes only through the popup combo opened in
            // OnClick.
            this.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.Properties.AutoHeight = false;
            this.Properties.ButtonsStyle = BorderStyles.NoBorder;
            this.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.Properties.LookAndFeel.UseDefaultLookAndFeel = true;

            this.BorderStyle = BorderStyles.Default;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ComboBoxEdit comboBoxEdit = new ComboBoxEdit();
            comboBoxEdit.Parent = this.Parent;
            comboBoxEdit.Properties.AutoHeight = false;
            // The combo is seeded with Text minus its spaces, but a non-null EditValue replaces
            // that at the end of the method.
            string s = this.Text.Replace(" ", "");
            comboBoxEdit.EditValue = s;
                        
            comboBoxEdit.Properties.Buttons[0].Visible = false;
            comboBoxEdit.Properties.Leave += Properties_Leave;
            comboBoxEdit.Height = this.Height;
            comboBoxEdit.Width = this.Width;
            comboBoxEdit.BringToFront();
            // The combo shares the parent and size of this control and sits directly below it, at
            // Y plus Height.
            comboBoxEdit.Location = new Point(this.Location.X, this.Location.Y + this.Height);
            comboBoxEdit.Font = this.Font;
            comboBoxEdit.TabIndex = 0;
            // The combo gets the same length limit as the number of character buttons.
            comboBoxEdit.Properties.MaxLength = this.Properties.MaxLength;
            comboBoxEdit.EnterMoveNextControl = true;
            comboBoxEdit.Visible = true;
            comboBoxEdit.Show();
            comboBoxEdit.Focus();
            if (this.EditValue != null)
            {
                comboBoxEdit.EditValue = EditValue;
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            
            string value = EditValue == null ? string.Empty : EditValue.ToString();
            for (int i = 0; i < this.Properties.Buttons.Count; i++)
            {
                if (this.Properties.Buttons.Count == 0 || this.Properties.Buttons.Count-1 <i)
                    break;

                if (this.Properties.Buttons[i] != null)
                {
                    this.Properties.Buttons[i].Caption = i < value.Length ? value[i].ToString() : string.Empty;
                }
            }
        }

        private void Properties_Leave(object sender, EventArgs e)
        {
            this.EditValue = (sender as ComboBoxEdit).EditValue;
            (sender as ComboBoxEdit).Visible = false;
            (sender as ComboBoxEdit).Dispose();
        }
    }
}
