/*
 * A docking widget document that carries autotest commands in a list that starts empty and can be
 * replaced through the setter.
 */
#region

using System.Collections.Generic;
using Manager.Database.Autotests;

#endregion

namespace Manager.Autotests {
  public class MyDocument: DevExpress.XtraBars.Docking2010.Views.Widget.Document {
    public List<IATCommand> Commands {
      get { return commands; }
      set { commands = value; }
    }
    private List<IATCommand> commands = new List<IATCommand>();
  }
}
