/*
 * A user control wrapping a scheduler bound to its own storage, which opens on a work-week view.
 */
using System;

namespace Manager.Controls
{
    /// <summary>
    /// The Scheduler user control.
    /// </summary>
    public partial class SchedulerControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Initializes a new instance of the SchedulerControl class.
        /// The Scheduler user control.
        /// </summary>
        public SchedulerControl()
        {
            this.InitializeComponent();

            // This replaces the fixed start date set during initialization, so the view opens on
            // today.
            this.schedulerControl1.Start = DateTime.Today;
        }
    }
}
