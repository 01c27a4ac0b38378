// The ComPortSelection custom WinForms component

using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Linq;
using Manager.Util;

namespace Manager.Communication
{
    public partial class ComPortSelection : DevExpress.XtraEditors.XtraUserControl, IStepControl
    {
        /// <summary>
        /// Fills the lookup from SPorts.AvailablePorts, then preselects the port whose Name equals
        /// the saved serial port name and falls back to the first available port. With no ports it
        /// shows an error and leaves the editor empty. Any exception is logged here and does not
        /// reach the caller.
        /// </summary>
        private void ComPortSelection_Load(object sender, EventArgs e)
        {
            try
            {
                loadAvailablePorts();
                using (PhyInterface.Aggregator.AggregatorInterface si = new PhyInterface.Aggregator.AggregatorInterface())
                {
                    String comport = si.AggregatorSettings.SavedSerialPortName;
                    // FirstOrDefault runs before the empty check; on an empty list it yields null,
                    // which the next branch never uses.
                    SPorts.Port foundPort = SPorts.AvailablePorts.FirstOrDefault(x => x.Name.Equals(comport));

                    if (SPorts.AvailablePorts.Count == 0)
                    {
                        WindowsComponents.Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.NoAvailablePort);                    
                    }
                    else
                        this.comPortLookupEdit.EditValue = foundPort != null ? foundPort : SPorts.AvailablePorts[0];
                }
            }
            catch(Exception ex)
            { 
                MLogger.WriteError("Error loading com port selection control", ex);
            }
        }

        private void loadAvailablePorts()
        {
            // The QueryPopUp handler rebuilds this same binding list, so the dropdown reflects
            // SPorts.AvailablePorts again each time it opens.
            TypedBindingList<SPorts.Port> list = new TypedBindingList<SPorts.Port>(SPorts.AvailablePorts, new List<string> { "Caption" }, "SPorts.Port");
            comPortLookupEdit.Properties.DataSource = list;
        }

        /// <summary>
        /// Returns null when nothing is selected or when EditValue is not an SPorts.Port;
        /// startSequence stores this name as the aggregator's serial port.
        /// </summary>
        internal string GetSelectedComPort()
        {
            SPorts.Port port = this.comPortLookupEdit.EditValue as SPorts.Port;
            return port != null ? port.Name : null;
        }
    }
}
