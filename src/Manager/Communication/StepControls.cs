/*
 * Step views for the communication sequences, each implementing IStepControl. The base control
 * shows the step's description when FillStepData is called. The progress variant adds a label and
 * a bar that UpdateCounter sets from a count and a total. The continuous variant runs a marquee
 * bar until StopControlAnimation. The project-list variant adds a list that the caller fills and
 * reads the choice from.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Manager.Communication
{
    /// <summary>
    /// Shows the description of a running step.
    /// </summary>
    public class DescriptionLabelControl : DevExpress.XtraEditors.XtraUserControl, IStepControl
    {
        protected readonly Main.Communication.IStep step;
        protected readonly Label descriptionLabel;

        public DescriptionLabelControl(Main.Communication.IStep step)
        {
            this.step = step;
            this.Dock = DockStyle.Fill;
            // This label is docked at the top. Subclasses move it to the last child index, and
            // because WinForms docks the last child first, the label stays above the controls they
            // add.
            descriptionLabel = new Label { Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
            this.Controls.Add(descriptionLabel);
        }

        /// <summary>
        /// Not virtual, so every control in this file reports that it does not wait for the user.
        /// </summary>
        public bool WaitForUser
        {
            get { return false; }
        }

        public virtual void FillStepData()
        {
            descriptionLabel.Text = step.Description;
        }

        public virtual void UpdateCounter(int number, int total, string progressName)
        {
        }

        public virtual void StopControlAnimation()
        {
        }
    }

    /// <summary>
    /// Shows the description of a step and how far its items (counted by the sequence) have come.
    /// </summary>
    public class DescriptionLabelWithProgressControl : DescriptionLabelControl
    {
        protected readonly ProgressBar progressBar;
        protected readonly Label progressLabel;

        public DescriptionLabelWithProgressControl(Main.Communication.IStep step)
            : base(step)
        {
            progressLabel = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
            progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 20, Minimum = 0, Maximum = 100 };
            this.Controls.Add(progressBar);
            this.Controls.Add(progressLabel);
            // After the move the order from the top is description, progress label, progress bar.
            this.Controls.SetChildIndex(descriptionLabel, this.Controls.Count - 1);
        }

        public override void UpdateCounter(int number, int total, string progressName)
        {
            // Example: progressName "Items", number 7, total 5 gives "Items 5/5". With a total of
            // 0 only the name is shown.
            progressLabel.Text = total > 0 ? string.Format("{0} {1}/{2}", progressName, Math.Min(number, total), total) : progressName;
            // Maximum is set before Value and never drops below 1; setting a Value outside the
            // bar's range would throw.
            progressBar.Maximum = Math.Max(total, 1);
            // The value is clamped into 0..Maximum, so a negative number shows an empty bar.
            progressBar.Value = Math.Max(0, Math.Min(number, progressBar.Maximum));
        }
    }

    /// <summary>
    /// Shows the description of a step that runs without a count, with a moving bar until the step stops it.
    /// </summary>
    public class DescriptionLabelWithContProgressControl : DescriptionLabelWithProgressControl
    {
        public DescriptionLabelWithContProgressControl(Main.Communication.IStep step)
            : base(step)
        {
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        public override void UpdateCounter(int number, int total, string progressName)
        {
            // The marquee ignores the counts, so only the name is updated.
            progressLabel.Text = progressName;
        }

        public override void StopControlAnimation()
        {
            // Switching back to blocks stops the marquee, and the bar is shown full.
            progressBar.Style = ProgressBarStyle.Blocks;
            progressBar.Value = progressBar.Maximum;
        }
    }

    /// <summary>
    /// Lists the projects found on the instrument for a step that offers a choice of them.
    /// </summary>
    public class ProjectListControl : DescriptionLabelControl
    {
        private readonly ListBox projectList;

        public ProjectListControl(Main.Communication.IStep step)
            : base(step)
        {
            projectList = new ListBox { Dock = DockStyle.Fill };
            this.Controls.Add(projectList);
            // The label is docked at the top first, so the filled list takes the space below it.
            this.Controls.SetChildIndex(descriptionLabel, this.Controls.Count - 1);
        }

        /// <summary>
        /// Shows the given projects.
        /// </summary>
        public void SetProjects(IEnumerable<object> projects)
        {
            // Clearing first means each call replaces the list rather than adding to it.
            projectList.Items.Clear();
            foreach (var project in projects)
            {
                projectList.Items.Add(project);
            }
        }

        public object SelectedProject
        {
            // Null while no project is selected.
            get { return projectList.SelectedItem; }
        }
    }
}
