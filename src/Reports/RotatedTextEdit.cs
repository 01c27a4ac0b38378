/*
 * An editor that paints NewText rotated by RotateAngle, and setting either property repaints it.
 * OnPaint normalises the angle and measures the rotated text's bounding box. It then picks a
 * drawing origin by quadrant before rotating and drawing. A click opens a temporary ComboBoxEdit
 * to the left of the control. Its edits flow into NewText and EditValue, and it is disposed when
 * focus leaves it. OnEditValueChanged keeps NewText in step with EditValue.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Reports 
{
    public class RotatedTextEdit : BaseEdit
    {
        private int m_RotateAngle = 0;

        public int RotateAngle
        {
            get { return m_RotateAngle; }
            set { m_RotateAngle = value; Invalidate(); }
        }

        private string m_NewText = string.Empty;
        public string NewText
        {
            get { return m_NewText; }
            set { m_NewText = value; Invalidate(); }
        }

        /// <summary>
        /// Measures through a Graphics on a 1x1 bitmap, so no control or handle is needed.
        /// </summary>
        public static float TextWidth(string text, Font f)
        {
            float totalWidth = 0;

            using (Bitmap bmp = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    totalWidth = g.MeasureString(text, f).Width;
                }
            }

            return totalWidth;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Func<double, double> angleToRadians = (angle) =>
            {
                return (Math.PI * angle / 180.0);
            };

            Brush brush = new SolidBrush(this.ForeColor);
            
            // The layout width is limited to the parent's width, so long text wraps and the size
            // grows in height. Parent must be set.
            SizeF textSize = e.Graphics.MeasureString(NewText, Font, this.Parent.Width);

            // The angle is folded into 0 to 359. For example, -30 gives (-30 + 360) % 360 = 330,
            // and 450 gives 90.
            int angle = (RotateAngle % 360 + 360) % 360;

            double radians = angleToRadians(angle);
            // Projections are rounded up. For text 100x20 at 30°, this gives 10, 87, 50 and 18, so
            // the bounding box is 97x68.
            int heightProjectionX = (int)Math.Ceiling(textSize.Height * Math.Sin(radians));
            int widthProjectionX = (int)Math.Ceiling(textSize.Width * Math.Cos(radians));
            int widthProjectionY = (int)Math.Ceiling(textSize.Width * Math.Sin(radians));
            int heightProjectionY = (int)Math.Ceiling(textSize.Height * Math.Cos(radians));


            //Размеры рисуемого прямоугольника с надписью
            int boundingWidth = (Math.Abs(heightProjectionX) + Math.Abs(widthProjectionX));
            // Absolute values are used because cosine or sine turns negative in the later
            // quadrants.
            int boundingHeight = (Math.Abs(widthProjectionY) + Math.Abs(heightProjectionY));

            //Квадрант вырезки
            int quadrant = angle >= 0 && angle < 90 ? 1 : angle >= 90 && angle < 180 ? 2 : angle >= 180 && angle < 270 ? 3 : angle >= 270 && angle < 360 ? 4 : 0;

            // The origin shifts so the rotated text lands inside the bounding box. In the 30°
            // example, quadrant 1 gives x = 10 and y = 0.
            int x = 0;
            int y = 0;
            if (quadrant == 1)
            {
                x = Math.Abs(heightProjectionX);
            }
            else if (quadrant == 2)
            {
                x = boundingWidth;
                y = Math.Abs(heightProjectionY);
            }
            else if (quadrant == 3)
            {
                x = Math.Abs(widthProjectionX);
                y = boundingHeight;
            }
            else if (quadrant == 4)
            {
                // In quadrant 4 the origin is the bottom-left corner of the control itself, using
                // Height rather than boundingHeight.
                y = Height;
            }

            e.Graphics.TranslateTransform(x, y);
            // The raw RotateAngle is used here; it differs from the normalised angle only by whole
            // turns, so the drawing is the same.
            e.Graphics.RotateTransform(RotateAngle);
            e.Graphics.DrawString(NewText, Font, brush, 0, 0);
            brush.Dispose();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ComboBoxEdit comboBoxEdit = new ComboBoxEdit();
            comboBoxEdit.Parent = this.Parent;
            comboBoxEdit.Properties.AutoHeight = false;
            comboBoxEdit.EditValue = NewText;

            comboBoxEdit.Properties.Buttons[0].Visible = false;
            comboBoxEdit.Properties.EditValueChanged += Properties_EditValueChanged;
            comboBoxEdit.Properties.Leave += Properties_Leave;
            // Width and height are swapped so the combo lies horizontally beside an upright
            // control. It is placed just to the left of the control.
            comboBoxEdit.Height = this.Width;
            comboBoxEdit.Width = this.Height;
            comboBoxEdit.BringToFront();
            comboBoxEdit.Location = new Point(this.Location.X - comboBoxEdit.Width, this.Location.Y);
            comboBoxEdit.Font = this.Font;
            comboBoxEdit.TabIndex = 0;
            comboBoxEdit.Visible = true;
            comboBoxEdit.Show();
            comboBoxEdit.Focus();
            // Assigning EditValue runs OnEditValueChanged, which copies the text back into
            // m_NewText.
            if (NewText != null)
            {
                EditValue = NewText;
            }
        }

        /// <summary>
        /// The combo's value is not copied here, because Properties_EditValueChanged has already
        /// pushed each change.
        /// </summary>
        private void Properties_Leave(object sender, EventArgs e)
        {
            (sender as ComboBoxEdit).Visible = false;
            (sender as ComboBoxEdit).Dispose();
            this.Focus();
        }

        /// <summary>
        /// Every change in the combo updates NewText, which repaints, and EditValue together.
        /// </summary>
        private void Properties_EditValueChanged(object sender, EventArgs e)
        {
            NewText = (sender as ComboBoxEdit).EditValue.ToString();
            EditValue = (sender as ComboBoxEdit).EditValue.ToString();
        }

        /// <summary>
        /// The field is set directly so this sync does not call Invalidate through the NewText
        /// setter.
        /// </summary>
        protected override void OnEditValueChanged()
        {
            m_NewText = EditValue == null ? string.Empty : EditValue.ToString();
            base.OnEditValueChanged();
        }
    }
}
