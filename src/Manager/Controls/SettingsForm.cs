using System;
using System.Windows.Forms;
using ResourceDealer.Properties;

namespace Manager.Controls
{
    /// <summary>
    /// Dialog that hosts the settings control; the control's Save and Cancel buttons close it.
    /// </summary>
    public class SettingsForm : DevExpress.XtraEditors.XtraForm
    {
        private SettingsControl settingsControl;

        public SettingsForm()
        {
            settingsControl = new SettingsControl();
            settingsControl.Dock = DockStyle.Fill;
            settingsControl.BtnCloseClicked += settingsControl_BtnCloseClicked;
            Controls.Add(settingsControl);

            Text = Resources.SettingsCaption;
            Size = new System.Drawing.Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        private void settingsControl_BtnCloseClicked(object sender, EventArgs e)
        {
            Close();
        }
    }
}
