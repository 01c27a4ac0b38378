/*
 * Wraps one unit of work in a communication sequence: Execute runs a delegate and stores the state
 * the delegate returns. StepState raises StateChanged on every real change, and Cancel sets only a
 * flag that the running delegate can read. The delegate receives the step itself, so while it runs
 * it can read CancelPending and, for multi-item steps, report timing through ItemCount and
 * AddExecutionTime. Setting ItemCount clears the timing history, so it comes before the first
 * AddExecutionTime. RemainingTime then averages the last five intervals. The event-args classes
 * carry a step, progress counts or output data to listeners.
 */
using System;
using System.Collections.Generic;

using Manager.AppUtility;
using Manager.Util;

namespace Manager.Main.Communication
{
    /// <summary>
    /// Holds the state of the process either single one or a process using a group of steps (as sequence) in a pipe
    /// </summary>
    [Serializable]
    public class Step : IStep
    {
        /// <summary>
        /// Raised by the StepState setter only when the value actually changes, synchronously on
        /// the thread that made the change.
        /// </summary>
        public event StateChangedEventHandler StateChanged;

        private string description;
        private StepActionType stepActionType;
        private StepControlType controlType;

        /// <summary>
        /// A new step uses SequenceSuccessful unless a caller sets ExecuteCondition.
        /// </summary>
        private ExecuteCondition executeCondition = ExecuteCondition.SequenceSuccessful;
        private StepState stepState;

        private bool cancelPending;
        private bool enabled = true;

        private DoWorkDelegate doWork;

        /// <summary>
        /// Holds at most five per-item durations, oldest first. It is also the lock object used by
        /// ItemCount, RemainingTime and the appending branch of AddExecutionTime.
        /// </summary>
        private List<TimeSpan> itemExecutionTimeList = new List<TimeSpan>();
        /// <summary>
        /// MinValue means no item has started yet; the next AddExecutionTime only records a start
        /// time.
        /// </summary>
        private DateTime previousDateTime = DateTime.MinValue;

        private int itemCount;
        private int currentItemNumber;

        /// <summary>
        /// Shorthand for a SingleAction step.
        /// </summary>
        public Step(DoWorkDelegate doWork, string description, StepControlType controlType)
          : this(doWork, description, StepActionType.SingleAction, controlType)
        {
        }

        /// <summary>
        /// Creates an instance of step.
        /// 
        /// </summary>
        /// <param name="doWork">Method that is called when step is ready for execution</param>
        /// <param name="description">Step description</param>
        /// <param name="stepActionType">Step action</param>
        /// <param name="controlType">Step control type</param>
        public Step(DoWorkDelegate doWork, string description, StepActionType stepActionType, StepControlType controlType)
        {
            Description = description;
            StepActionType = stepActionType;
            DoWork = doWork;
            this.controlType = controlType;
        }

        /// <summary>
        /// With no delegate the call returns and the state is left unchanged. Otherwise the state
        /// goes to InProgress (firing StateChanged), the cancel flag is reset, and the delegate's
        /// returned state becomes the step's state. An exception from the delegate is logged and
        /// turned into FinishedFailed instead of propagating.
        /// </summary>
        public void Execute()
        {
            if (DoWork == null)
                return;
            StepState = StepState.InProgress;
            cancelPending = false;
            try
            {
                // A second StateChanged fires only if the delegate returns a state other than
                // InProgress.
                this.StepState = doWork(this);
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Step execution failed.", ex);
                StepState = StepState.FinishedFailed;
            }
        }

        /// <summary>
        /// Only sets the flag; work stops only if the running delegate checks CancelPending.
        /// </summary>
        public void Cancel()
        {
            cancelPending = true;
        }

        /// <summary>
        /// Resets the step to Clear; StateChanged fires only if the step was not already Clear.
        /// </summary>
        public void Clear()
        {
            cancelPending = false;
            StepState = StepState.Clear;
        }

        #region Properties
        public DoWorkDelegate DoWork
        {
            get { return doWork; }
            set { doWork = value; }
        }

        public StepActionType StepActionType
        {
            get { return stepActionType; }
            set { stepActionType = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public ExecuteCondition ExecuteCondition
        {
            get { return executeCondition; }
            set { executeCondition = value; }
        }

        public StepState StepState
        {
            get { return stepState; }
            set
            {
                // The equality check suppresses events when the same state is assigned again.
                if (stepState != value)
                {
                    stepState = value;
                    OnStateChanged();
                }
            }
        }

        public bool CancelPending
        {
            get { return cancelPending; }
            set { cancelPending = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public StepControlType ControlType
        {
            get
            {
                return controlType;
            }
        }

        /// <summary>
        /// Calculates remaining time based on the last five execution times.
        /// Note that this will work with item execution step only.
        /// </summary>
        public TimeSpan RemainingTime
        {
            get
            {
                TimeSpan remainingTime = TimeSpan.Zero;

                lock (itemExecutionTimeList)
                {
                    // Returns zero for single-action steps, for an ItemCount of 0, and before any
                    // interval has been recorded.
                    if (stepActionType != StepActionType.MultiItemAction || ItemCount == 0 || itemExecutionTimeList.Count == 0)
                        return TimeSpan.Zero;

                    TimeSpan totalTime = TimeSpan.Zero;

                    foreach (TimeSpan ts in itemExecutionTimeList)
                        totalTime += ts;

                    // Example: intervals of 2 s, 3 s and 4 s average to 3 s. With ItemCount 10 and
                    // currentItemNumber 3, the remaining time is 3 s × 7 = 21 s.
                    long averageTimeLong = totalTime.Ticks / itemExecutionTimeList.Count;
                    remainingTime = new TimeSpan(averageTimeLong * (itemCount - currentItemNumber));
                }

                return remainingTime;
            }
        }

        internal int ItemCount
        {
            get { return itemCount; }
            set
            {
                // Changing the count restarts timing. The history is cleared, and the next
                // AddExecutionTime becomes the new start mark and zeroes currentItemNumber.
                lock (itemExecutionTimeList)
                {
                    itemCount = value;

                    previousDateTime = DateTime.MinValue;
                    itemExecutionTimeList.Clear();
                }
            }
        }

        #endregion

        #region Methods

        protected void OnStateChanged()
        {
            if (StateChanged != null)
                StateChanged(this, new StateChangedEventArgs(this));

        }

        /// <summary>
        /// Called once when the first item starts and again after each item finishes. The first
        /// call, or the first call after ItemCount is set, stores the start time and zeroes the
        /// item counter. Later calls append the time since the previous call and advance
        /// currentItemNumber. Example: calls at 0 s, 2 s and 5 s record 2 s and 3 s and leave
        /// currentItemNumber at 2.
        /// </summary>
        internal void AddExecutionTime()
        {
            if (previousDateTime == DateTime.MinValue)
            {
                previousDateTime = DateTime.Now;
                currentItemNumber = 0;
            }
            else
            {
                lock (itemExecutionTimeList)
                {
                    DateTime currentDateTime = DateTime.Now;
                    itemExecutionTimeList.Add(currentDateTime - previousDateTime);
                    previousDateTime = currentDateTime;
                    currentItemNumber++;
                    // Drops the oldest entries beyond five, so the estimate follows recent speed
                    // rather than the whole run.
                    while (itemExecutionTimeList.Count > 5)
                        itemExecutionTimeList.RemoveAt(0);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Carries the step whose state changed; listeners read the new StepState from it.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
        private Step step;

        public StateChangedEventArgs(Step step)
        {
            this.Step = step;
        }

        public Step Step
        {
            get { return step; }
            set { step = value; }
        }
    }

    /// <summary>
    /// Progress report for a step: Counter out of Total, with a stage name and a three-state
    /// status.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        private int progressCounter;
        private int total;
        private ThreeStateStatus status;
        private IStep step;
        private string progressName;

        public ProgressEventArgs(IStep step, int progressCounter, int total, string progressName, ThreeStateStatus status)
        {
            Counter = progressCounter;
            Total = total;
            Status = status;
            Step = step;
            ProgressName = progressName;
        }

        public int Total { get { return total; } set { total = value; } }
        public int Counter { get { return progressCounter; } set { progressCounter = value; } }
        public ThreeStateStatus Status { get { return status; } set { status = value; } }
        public IStep Step { get { return step; } set { step = value; } }
        public string ProgressName { get { return progressName; } set { progressName = value; } }

    }

    /// <summary>
    /// Carries output produced by a step as an untyped object, so the receiver must know what type
    /// to expect.
    /// </summary>
    public class OutputEventArgs : EventArgs
    {
        private object outputData;
        private IStep step;

        public OutputEventArgs(IStep step, object output)
        {
            OutputData = output;
            Step = step;
        }

        public object OutputData { get { return outputData; } set { outputData = value; } }
        public IStep Step { get { return step; } set { step = value; } }


    }

}
