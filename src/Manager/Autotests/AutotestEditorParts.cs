using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Manager.Autotests
{
    /// <summary>
    /// Direction of an up or down move asked for on a tile.
    /// </summary>
    public class UpDownArgs : EventArgs
    {
        public UpDownArgs(UpDownBtn button)
        {
            Button = button;
        }

        public UpDownBtn Button { get; private set; }
    }

    /// <summary>
    /// Drag-and-drop payload that carries the dragged tile.
    /// </summary>
    public class DragDropInfo
    {
        public DragDropInfo(Control control)
        {
            Control = control;
        }

        public Control Control { get; private set; }
    }

    /// <summary>
    /// An id (Name) and a caption (Value).
    /// </summary>
    public class NameValuePair
    {
        public NameValuePair(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>
    /// A measurement or inspection offered in the editor's lists: its type and its id and caption.
    /// </summary>
    public class TypeNameValuePair
    {
        public TypeNameValuePair(Type type, NameValuePair nameValue)
        {
            TYPE = type;
            NameValue = nameValue;
        }

        public Type TYPE { get; set; }

        public NameValuePair NameValue { get; set; }

        public override string ToString()
        {
            return NameValue != null ? NameValue.Value : string.Empty;
        }
    }

    public static class GraphicsExtension
    {
        private const int Radius = 8;

        /// <summary>
        /// A rectangle of the given size with rounded corners.
        /// </summary>
        public static Region GetRoundedRegion(int width, int height)
        {
            int d = Math.Min(Radius * 2, Math.Min(width, height));
            if (d <= 0)
            {
                return new Region(new Rectangle(0, 0, Math.Max(width, 1), Math.Max(height, 1)));
            }

            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(0, 0, d, d, 180, 90);
                path.AddArc(width - d, 0, d, d, 270, 90);
                path.AddArc(width - d, height - d, d, d, 0, 90);
                path.AddArc(0, height - d, d, d, 90, 90);
                path.CloseFigure();
                return new Region(path);
            }
        }
    }

    /// <summary>
    /// Base of the editor's rounded tiles. With AllowDrag set, dragging the tile with the left
    /// button starts a drag of a DragDropInfo that carries it.
    /// </summary>
    public class RoundedUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        private const int DragRadius = 4;
        private Point mouseDownLocation;
        private bool mouseDown;

        public bool AllowDrag { get; set; }

        public Color DefaultColor { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            mouseDown = e.Button == MouseButtons.Left;
            mouseDownLocation = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (AllowDrag && mouseDown && e.Button == MouseButtons.Left)
            {
                int dx = e.X - mouseDownLocation.X;
                int dy = e.Y - mouseDownLocation.Y;
                if ((dx * dx) + (dy * dy) > DragRadius * DragRadius)
                {
                    mouseDown = false;
                    DoDragDrop(new DragDropInfo(this), DragDropEffects.All);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            mouseDown = false;
            base.OnMouseUp(e);
        }
    }
}
