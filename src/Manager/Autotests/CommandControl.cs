/*
 * The tile of an autotest command: InspectionControl's rounded, focusable tile with its arrows and
 * UpDownButtonClicked, painting the command's caption.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using Manager.Database.Autotests;

#endregion

namespace Manager.Autotests {
  public class CommandControl : InspectionControl {
    /// <summary>
    /// The command shown by the tile.
    /// </summary>
    private IATCommand command;

    public IATCommand Command {
      get { return command; }
      set { command = value; }
    }

    public CommandControl() {
    }

    public CommandControl(IATCommand command)
      : this() {
      this.command = command;
      AllowDrag = command.AllowDrag;
    }

    public CommandControl(CommandControl data)
      : this(data.Command.DeepCopy()) {
    }

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);
      try {
        e.Graphics.DrawString(command.Caption, AppearanceObject.DefaultFont, Brushes.DimGray, 17, 3);
      }
      catch (Exception) {
      }
    }
  }
}
