using System;
namespace Manager.Controls
{
    partial class SchedulerControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulerControl));
            DevExpress.XtraScheduler.TimeRuler timeRulerDayView = new DevExpress.XtraScheduler.TimeRuler();
            DevExpress.XtraScheduler.TimeRuler timeRulerWorkWeekView = new DevExpress.XtraScheduler.TimeRuler();
            this.schedulerControl1 = new DevExpress.XtraScheduler.SchedulerControl();
            this.schedulerStorage = new DevExpress.XtraScheduler.SchedulerStorage(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.schedulerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage)).BeginInit();
            this.SuspendLayout();
            // 
            // schedulerControl1
            // 
            this.schedulerControl1.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.WorkWeek;
            resources.ApplyResources(this.schedulerControl1, "schedulerControl1");
            this.schedulerControl1.Name = "schedulerControl1";
            this.schedulerControl1.Start = new System.DateTime(2011, 8, 24, 0, 0, 0, 0);
            this.schedulerControl1.Storage = this.schedulerStorage;
            this.schedulerControl1.Views.DayView.TimeRulers.Add(timeRulerDayView);
            this.schedulerControl1.Views.TimelineView.TimelineScrollBarVisible = true;
            this.schedulerControl1.Views.TimelineView.WorkTime.End = System.TimeSpan.Parse("18:00:00");
            this.schedulerControl1.Views.TimelineView.WorkTime.Start = System.TimeSpan.Parse("07:00:00");
            this.schedulerControl1.Views.WorkWeekView.TimeRulers.Add(timeRulerWorkWeekView);
            // 
            // SchedulerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.schedulerControl1);
            this.Name = "SchedulerControl";
            ((System.ComponentModel.ISupportInitialize)(this.schedulerControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraScheduler.SchedulerControl schedulerControl1;
        private DevExpress.XtraScheduler.SchedulerStorage schedulerStorage;




    }
}
