/*
 * Two modal choice dialogs that share one layout builder. Build stacks a wrapped message label
 * above one full-width button per text. It wires each button to report its own index through a
 * callback, and sizes the form to the button count. Each dialog turns that index into its own
 * ButtonPressed value. The triple dialog also adds a Cancel button to the panel Build created.
 */
namespace Manager.WindowsComponents
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ResourceDealer.Properties;

    /// <summary>
    /// A message with two choices; ButtonPressed is 1 or 2, or 0 when the dialog was closed.
    /// </summary>
    public class DoubleButtonDialog : DevExpress.XtraEditors.XtraForm
    {
        private int buttonPressed;

        public DoubleButtonDialog(string dialogText, string firstButtonText, string secondButtonText)
        {
            // Stores index + 1, so the first button gives 1, the second gives 2, and the field
            // keeps its default 0 if the dialog is closed without a click.
            ChoiceDialogLayout.Build(this, null, dialogText, new[] { firstButtonText, secondButtonText }, index => buttonPressed = index + 1);
        }

        public int ButtonPressed
        {
            get { return buttonPressed; }
            set { buttonPressed = value; }
        }

        public int GetResult()
        {
            return buttonPressed;
        }
    }

    /// <summary>
    /// Three choices and Cancel; ButtonPressed is the index (0, 1, 2) of the chosen button.
    /// </summary>
    public class TripleButtonDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Stays -1 when the dialog ends through Cancel or is closed, because only the three choice
        /// buttons write it.
        /// </summary>
        private int buttonPressed = -1;

        public TripleButtonDialog(string formText, string btn1Text, string btn2Text, string btn3Text)
        {
            // formText is passed as both the caption and the message, so the same text shows in
            // the title bar and above the buttons.
            ChoiceDialogLayout.Build(this, formText, formText, new[] { btn1Text, btn2Text, btn3Text }, index => buttonPressed = index);
            Button cancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel, Width = 360, Height = 30 };
            ((FlowLayoutPanel)Controls[0]).Controls.Add(cancel);
            CancelButton = cancel;
            // Build sized the form for three buttons; this adds one more 36-pixel row for Cancel.
            Height += 36;
        }

        public int ButtonPressed
        {
            get { return buttonPressed; }
            set { buttonPressed = value; }
        }
    }

    internal static class ChoiceDialogLayout
    {
        internal static void Build(Form form, string caption, string message, string[] buttonTexts, Action<int> pressed)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10), WrapContents = false };
            panel.Controls.Add(new Label { Text = message, AutoSize = true, MaximumSize = new Size(360, 0), Margin = new Padding(3, 3, 3, 12) });
            for (int i = 0; i < buttonTexts.Length; i++)
            {
                // The for-loop variable is shared across iterations, so each lambda needs its own
                // copy; otherwise every button would report the final value of i.
                int index = i;
                // DialogResult OK makes a modal dialog close after the Click handler has recorded
                // the choice.
                Button button = new Button { Text = buttonTexts[i], Width = 360, Height = 30, DialogResult = DialogResult.OK };
                button.Click += (s, e) => pressed(index);
                panel.Controls.Add(button);
            }
            form.Controls.Add(panel);
            form.Text = caption ?? string.Empty;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.StartPosition = FormStartPosition.CenterParent;
            // 70 pixels for the label and padding plus 36 per button; for example, two buttons
            // give a client height of 142.
            form.ClientSize = new Size(390, 70 + 36 * buttonTexts.Length);
        }
    }
}
