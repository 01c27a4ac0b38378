/*
 * Hosts any control that implements IPromptControl in a fixed modal dialog with OK and Cancel.
 * PromptOutput lets the control publish whether its choice can be committed, raising CommitChanged
 * on every SetCommit. Pressing OK calls the control's Commit, and the dialog closes with OK only
 * when that returns true. Cancel closes it through the form's CancelButton.
 */
using System;
using System.Windows.Forms;
using ResourceDealer.Properties;

namespace Manager.WindowsComponents
{
    /// <summary>
    /// A control shown in a PromptControlForm: OK commits its choice.
    /// </summary>
    public interface IPromptControl
    {
        PromptOutput PromptOutput { get; }

        bool Commit();
    }

    /// <summary>
    /// Tells the hosting form whether the control's current choice can be committed.
    /// </summary>
    public class PromptOutput
    {
        private bool canCommit;

        public event EventHandler CommitChanged;

        public bool CanCommit
        {
            get { return canCommit; }
        }

        public void SetCommit(bool commit)
        {
            canCommit = commit;
            // The event is raised on every call, even when the value did not change; without
            // subscribers nothing is called.
            if (CommitChanged != null)
            {
                CommitChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Modal dialog that hosts a prompt control with OK and Cancel. OK closes it only when the
    /// control commits.
    /// </summary>
    public class PromptControlForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly IPromptControl promptControl;
        private readonly Button btnOk;
        private readonly Button btnCancel;

        public PromptControlForm(IPromptControl control, string caption)
        {
            promptControl = control;

            // The control must also derive from Control, or this cast throws InvalidCastException.
            Control hosted = (Control)control;
            hosted.Dock = DockStyle.Fill;

            // DialogResult None stops OK from closing the form by itself, so btnOk_Click decides
            // after Commit.
            btnOk = new Button { Text = Resources.OK, DialogResult = DialogResult.None, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            btnCancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            btnOk.Click += btnOk_Click;

            // With RightToLeft flow the first control added sits rightmost, so Cancel ends up at
            // the right and OK to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);

            Controls.Add(hosted);
            Controls.Add(buttons);

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Text = caption;
            Size = new System.Drawing.Size(400, 450);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A false Commit leaves the dialog open, so the user can correct the choice or cancel.
            if (promptControl.Commit())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
