// Stand-in for the XtraScheduler part of the DevExpress WinForms suite (scheduler control, storage,
// views and time rulers), written over a plain WinForms MonthCalendar: it shows the dates from Start
// in the active view's range.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    public enum SchedulerViewType { Day, Week, Month, Timeline, WorkWeek, FullWeek, Gantt }

    public class TimeRuler
    {
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public TimeZoneInfo TimeZone { get; set; } = TimeZoneInfo.Local;
    }

    public class TimeRulerCollection : List<TimeRuler>
    {
    }

    public class TimeOfDayInterval
    {
        public TimeSpan Start { get; set; } = TimeSpan.FromHours(9);
        public TimeSpan End { get; set; } = TimeSpan.FromHours(18);
    }

    public class DayView
    {
        public TimeRulerCollection TimeRulers { get; } = new TimeRulerCollection();
        public TimeOfDayInterval WorkTime { get; } = new TimeOfDayInterval();
    }

    public class WorkWeekView : DayView
    {
    }

    public class TimelineView
    {
        public bool TimelineScrollBarVisible { get; set; }
        public TimeOfDayInterval WorkTime { get; } = new TimeOfDayInterval();
    }

    public class SchedulerViewRepository
    {
        public DayView DayView { get; } = new DayView();
        public WorkWeekView WorkWeekView { get; } = new WorkWeekView();
        public TimelineView TimelineView { get; } = new TimelineView();
    }

    /// <summary>Holds the appointments shown by scheduler controls.</summary>
    public class SchedulerStorage : Component, ISupportInitialize
    {
        /// <summary>
        /// This stub holds no appointments or resources, unlike the DevExpress storage.
        /// </summary>
        public SchedulerStorage() { }

        public SchedulerStorage(IContainer container)
        {
            container?.Add(this);
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class SchedulerControl : UserControl, ISupportInitialize
    {
        readonly MonthCalendar calendar = new MonthCalendar { Dock = DockStyle.Fill, MaxSelectionCount = 42 };
        DateTime start = DateTime.Today;
        SchedulerViewType activeViewType = SchedulerViewType.Day;

        public SchedulerControl()
        {
            Controls.Add(calendar);
            ShowRange();
        }

        public SchedulerViewRepository Views { get; } = new SchedulerViewRepository();
        public SchedulerStorage Storage { get; set; }

        public DateTime Start
        {
            get { return start; }
            set { start = value; ShowRange(); }
        }

        public SchedulerViewType ActiveViewType
        {
            get { return activeViewType; }
            set { activeViewType = value; ShowRange(); }
        }

        void ShowRange()
        {
            // Only a range of dates is selected on a month calendar; appointments, time rulers and
            // work time are not drawn as DevExpress views draw them.
            int days = activeViewType == SchedulerViewType.WorkWeek ? 5 : activeViewType == SchedulerViewType.Week || activeViewType == SchedulerViewType.FullWeek ? 7 : activeViewType == SchedulerViewType.Month ? 35 : 1;
            DateTime first = activeViewType == SchedulerViewType.WorkWeek || activeViewType == SchedulerViewType.Week
                ? start.Date.AddDays(-(((int)start.DayOfWeek + 6) % 7)) : start.Date;
            calendar.SetSelectionRange(first, first.AddDays(days - 1));
        }

        public void BeginInit() { }

        public void EndInit() { ShowRange(); }
    }
}

