namespace Manager.WindowsComponents
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Message box with a "don't show again" check box.
    /// </summary>
    public partial class MessageBoxCheck
    {
        private DialogResult resultValue = DialogResult.No;

        public DialogResult ResultValue
        {
            get { return resultValue; }
        }

        public bool IsDontShowAgainChecked()
        {
            return cBoxInput.Checked;
        }

        private void SetCancelButtonVisible(bool visible)
        {
            btnCancel.Visible = visible;
        }

        private void MessageBoxCheck_Load(object sender, EventArgs e)
        {
            cBoxInput.Checked = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            resultValue = DialogResult.OK;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            resultValue = DialogResult.Cancel;
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
