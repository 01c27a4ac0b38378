/*
 * A borderless wait window with a message above a progress bar. Message reads and writes the label
 * text, which starts as the PleaseWait resource. Indeterminate switches the bar between a moving
 * marquee and normal blocks.
 */
namespace Manager.WindowsComponents
{
    using System.Drawing;
    using System.Windows.Forms;
    using ResourceDealer.Properties;

    /// <summary>
    /// Small borderless window with a message and a progress bar, shown by PleaseWait.
    /// </summary>
    public class PleaseWaitDialog : Form
    {
        private readonly Label messageLabel;
        private readonly ProgressBar progressBar;

        public PleaseWaitDialog()
        {
            // Docked to the top, so the progress bar docked to the bottom takes the lower edge of
            // the 300×90 window.
            messageLabel = new Label { Dock = DockStyle.Top, Height = 36, TextAlign = ContentAlignment.MiddleCenter, Text = Resources.PleaseWait };
            progressBar = new ProgressBar { Dock = DockStyle.Bottom, Height = 18 };
            Controls.Add(messageLabel);
            Controls.Add(progressBar);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            Size = new Size(300, 90);
        }

        public string Message
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }

        public bool Indeterminate
        {
            get { return progressBar.Style == ProgressBarStyle.Marquee; }
            // true shows a running marquee when the amount of work is unknown; false returns to
            // blocks, which follow the bar's value.
            set { progressBar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks; }
        }
    }
}
