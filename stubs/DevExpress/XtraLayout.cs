/*
 * Stand-in for the layout control of the DevExpress WinForms suite (DevExpress.XtraLayout), written
 * over a plain WinForms panel: the root group's items are laid out top to bottom, each as a caption
 * label followed by its control; items whose Visibility is Never are left out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// Changes to an item's visibility or control, to a group's items, or to Root reach
    /// LayoutControl.ArrangeItems through the item's Parent and the group's Owner. Each pass that
    /// is not deferred stacks the root's items and writes back each item's Location and Size and
    /// the root's Size, which MinSize is read from. LayoutControl's BeginInit and EndInit hold
    /// these passes back until the outermost EndInit.
    /// </summary>
    public enum ItemDragDropMode { Default, Allow, Forbid }

    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

    public class OptionsCustomizationLayoutGroup
    {
        public ItemDragDropMode AllowDrag { get; set; }

        public ItemDragDropMode AllowDrop { get; set; }
    }

    public class OptionsViewLayoutControl
    {
        public bool FitControlsToDisplayAreaWidth { get; set; } = true;
    }

    public abstract class BaseLayoutItem : Component
    {
        private LayoutVisibility visibility = LayoutVisibility.Always;

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Text { get; set; }

        public bool TextVisible { get; set; } = true;

        public Size TextSize { get; set; }

        public int BestFitWeight { get; set; } = 100;

        public bool ShowInCustomizationForm { get; set; } = true;

        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();

        public Point Location { get; set; }

        public Size Size { get; set; }

        public int Width
        {
            get { return Size.Width; }
            set { Size = new Size(value, Size.Height); }
        }

        public int Height
        {
            get { return Size.Height; }
            set { Size = new Size(Size.Width, value); }
        }

        public LayoutControlGroup Parent { get; internal set; }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                Parent?.Owner?.ArrangeItems();
            }
        }

        internal bool IsVisible => visibility == LayoutVisibility.Always || visibility == LayoutVisibility.OnlyInRuntime;
    }

    /// <summary>An item that shows a control with its caption.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;

        internal Label CaptionLabel { get; set; }

        public TextAlignModeItem TextAlignMode { get; set; }

        public Control Control
        {
            get { return control; }
            set
            {
                control = value;
                Parent?.Owner?.ArrangeItems();
            }
        }
    }

    public class LayoutGroupItemCollection : XtraBars.BarCollection<BaseLayoutItem>
    {
        /// <summary>The rectangle that holds every visible item.</summary>
        public Rectangle ItemsBounds
        {
            get
            {
                Rectangle bounds = Rectangle.Empty;
                foreach (BaseLayoutItem item in this.Where(i => i.IsVisible))
                    bounds = bounds.IsEmpty ? new Rectangle(item.Location, item.Size) : Rectangle.Union(bounds, new Rectangle(item.Location, item.Size));
                return bounds;
            }
        }
    }

    public class LayoutControlGroup : BaseLayoutItem, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Owner?.ArrangeItems();
        }

        public LayoutControlGroup()
        {
            Items.Changed += (s, e) =>
            {
                foreach (BaseLayoutItem item in Items)
                    item.Parent = this;
                Owner?.ArrangeItems();
            };
        }

        public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();

        public LayoutControl Owner { get; internal set; }

        public bool AllowCustomizeChildren { get; set; } = true;

        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        /// <summary>
        /// AllowCustomizeChildren, EnableIndentsWithoutBorders, GroupBordersVisible and
        /// OptionsCustomization are only stored in this stub: nothing draws a group frame or
        /// caption or allows drag customization. In DevExpress, GroupBordersVisible shows the
        /// group's frame and caption.
        /// </summary>
        public bool GroupBordersVisible { get; set; } = true;

        public OptionsCustomizationLayoutGroup OptionsCustomization { get; } = new OptionsCustomizationLayoutGroup();

        public Size MinSize => Items.ItemsBounds.Size;

        public LayoutControlItem AddItem()
        {
            LayoutControlItem item = new LayoutControlItem();
            Items.Add(item);
            return item;
        }

        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem item = new LayoutControlItem { Text = text };
            Items.Add(item);
            item.Control = control;
            return item;
        }
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        private const int Spacing = 4;
        private LayoutControlGroup root;
        private int initLock;

        public LayoutControl()
        {
            AutoScroll = true;
            Root = new LayoutControlGroup();
        }

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                if (root != null)
                    root.Owner = null;
                root = value;
                if (root != null)
                    root.Owner = this;
                ArrangeItems();
            }
        }

        public bool AllowCustomization { get; set; } = true;

        public OptionsViewLayoutControl OptionsView { get; } = new OptionsViewLayoutControl();

        public void BestFit()
        {
            ArrangeItems();
        }

        /// <summary>Places each visible item's caption and control one under another.</summary>
        internal void ArrangeItems()
        {
            if (initLock > 0 || root == null)
                return;
            SuspendLayout();
            int y = Spacing;
            int maxRight = 0;
            // Only LayoutControlItems placed directly in the root are laid out here, and nested
            // LayoutControlGroups are skipped, whereas DevExpress arranges nested groups together
            // with their own items.
            foreach (BaseLayoutItem baseItem in root.Items)
            {
                LayoutControlItem item = baseItem as LayoutControlItem;
                if (item == null)
                    continue;
                if (item.CaptionLabel == null)
                {
                    item.CaptionLabel = new Label { AutoSize = false };
                    Controls.Add(item.CaptionLabel);
                }
                Control control = item.Control;
                if (control != null && control.Parent != this)
                    Controls.Add(control);
                bool visible = item.IsVisible;
                item.CaptionLabel.Visible = visible && item.TextVisible;
                if (control != null)
                    control.Visible = visible;
                if (!visible)
                {
                    item.Location = Point.Empty;
                    item.Size = Size.Empty;
                    continue;
                }
                string caption = item.Text ?? item.Name ?? string.Empty;
                Label label = item.CaptionLabel;
                label.Text = caption;
                label.TextAlign = AppearanceObject.ToContentAlignment(item.AppearanceItemCaption.TextOptions.HAlignment);
                item.AppearanceItemCaption.ApplyTo(label);
                int captionWidth = !item.TextVisible ? 0
                    : item.TextAlignMode == TextAlignModeItem.AutoSize || item.TextSize.Width <= 0 ? TextRenderer.MeasureText(caption, label.Font).Width + Spacing
                    : item.TextSize.Width;
                int height = Math.Max(control?.Height ?? 0, label.PreferredHeight);
                label.SetBounds(Spacing, y, captionWidth, height);
                int x = Spacing + captionWidth + (captionWidth > 0 ? Spacing : 0);
                if (control != null)
                {
                    int width = OptionsView.FitControlsToDisplayAreaWidth ? Math.Max(control.MinimumSize.Width, ClientSize.Width - x - Spacing) : control.Width;
                    control.SetBounds(x, y, width, control.Height);
                    x += width;
                }
                item.Location = new Point(Spacing, y);
                item.Size = new Size(x - Spacing, height);
                maxRight = Math.Max(maxRight, x);
                y += height + Spacing;
            }
            root.Size = new Size(maxRight + Spacing, y);
            ResumeLayout();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            if (OptionsView.FitControlsToDisplayAreaWidth)
                ArrangeItems();
        }

        public void BeginInit()
        {
            initLock++;
        }

        public void EndInit()
        {
            if (initLock > 0 && --initLock == 0)
                ArrangeItems();
        }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
}
