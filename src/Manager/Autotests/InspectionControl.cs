/*
 * A rounded, focusable tile that paints an inspection's caption and, while it has focus, two
 * 16-pixel arrow images near its top-right corner. The Up and Down keys and mouse releases over
 * either arrow all raise UpDownButtonClicked with the chosen direction. The tile never reorders
 * itself; subscribers decide what a move means. Gaining and losing focus swaps the background
 * between SandyBrown and the colour captured at construction. Each resize rebuilds the rounded
 * clipping region.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using InterLayer.Measurements.DataSets.Inspections;
using Manager.Database.DataSets;
using Manager.DevHelper;
using Manager.Properties;

#endregion

namespace Manager.Autotests {
  public partial class InspectionControl : RoundedUserControl {
    #region Определения делегатов

    public delegate void UpDownBtnHandler(object myObject, UpDownArgs myArgs);

    #endregion

    #region Поля

    /// <summary>
    /// Квадрат расположения кнопки "Вверх"
    /// </summary>
    private Rectangle upRect;

    /// <summary>
    /// Квадрат расположения кнопки "Вниз"
    /// </summary>
    private Rectangle downRect;

    #endregion

    #region События

    public event UpDownBtnHandler UpDownButtonClicked;

    #endregion

    #region Свойства

    #endregion

    #region Конструкторы

    /// <summary>
    /// DefaultColor is read after InitializeComponent, so it holds the designer background that
    /// OnLostFocus restores.
    /// </summary>
    public InspectionControl() {
      InitializeComponent();
      DefaultColor = BackColor;
      Region = GraphicsExtension.GetRoundedRegion(Width, Height);
      // The arrow rectangles are set from the width at construction, and Resize moves them with
      // the width. With Width 200, up covers x 158 to 173 and down covers x 175 to 190, both at y 2 to
      // 17.
      upRect = new Rectangle(Width - 42, 2, 16, 16);
      downRect = new Rectangle(Width - 25, 2, 16, 16);
    }

    public InspectionControl(Inspection insp)
      : this() {
    }

    #endregion

    #region Методы

    #region Переопределения невиртуальных методов

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);
      try {
        // The arrows are drawn only while the tile has focus. The MouseUp hit test still runs
        // without focus.
        if (Focused) {
          e.Graphics.DrawImage(Resources.arrowhead_down_16, downRect);
          e.Graphics.DrawImage(Resources.arrowhead_up_16, upRect);
        }
      }
      catch (Exception) {
      }
    }

    private void CommandControl_Resize(object sender, EventArgs e) {
      Invalidate();
      // The region is rebuilt from the new size so the rounded corners follow the control.
      Region = GraphicsExtension.GetRoundedRegion(Width, Height);
      upRect = new Rectangle(Width - 42, 2, 16, 16);
      downRect = new Rectangle(Width - 25, 2, 16, 16);
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
      // Returning true consumes the key, so Up and Down never reach the form's default focus
      // navigation. Focus is then requested again once the subscribers have run.
      if (keyData == Keys.Up) {
        OnUpDownButtonClicked(new UpDownArgs(UpDownBtn.Up));
        Focus();
        return true;
      }
      if (keyData == Keys.Down) {
        OnUpDownButtonClicked(new UpDownArgs(UpDownBtn.Down));
        Focus();
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void CommandControl_MouseUp(object sender, MouseEventArgs e) {
      // The two rectangles do not overlap, so at most one direction fires per release.
      if (upRect.Contains(e.Location)) {
        OnUpDownButtonClicked(new UpDownArgs(UpDownBtn.Up));
        return;
      }
      if (downRect.Contains(e.Location)) {
        OnUpDownButtonClicked(new UpDownArgs(UpDownBtn.Down));
      }
    }

    protected override void OnGotFocus(EventArgs e) {
      BackColor = Color.SandyBrown;
      base.OnGotFocus(e);
    }

    protected override void OnLostFocus(EventArgs e) {
      BackColor = DefaultColor;
      base.OnLostFocus(e);
    }

    #endregion

    #region Реализация виртуальных методов и событий

    protected virtual void OnUpDownButtonClicked(UpDownArgs e) {
      // With no subscribers, raising the event does nothing.
      if (UpDownButtonClicked != null) {
        UpDownButtonClicked(this, e);
      }
    }

    #endregion Реализация виртуальных методов и событий

    #endregion

    #region Dispose

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Dispose

    #region Auto-generated

    private IContainer components;

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof (CommandControl));
      SuspendLayout();
      AllowDrag = false;
      AllowDrop = true;
      Appearance.BackColor = ((Color) (resources.GetObject("CommandControl.Appearance.BackColor")));
      Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      AutoValidate = AutoValidate.EnablePreventFocusChange;
      Name = "CommandControl";
      MouseUp += new MouseEventHandler(CommandControl_MouseUp);
      Resize += new EventHandler(CommandControl_Resize);
      ResumeLayout(false);
    }

    #endregion Auto-generated
  }
}
