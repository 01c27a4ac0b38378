/*
 * Hosts the editor for one autotest: its steps are shown as step controls in stepsFlowControl, and
 * new content comes from palettes of functions, inspections and flow commands that the user drags
 * or double-clicks in. Every edit to the steps, or to the commands inside a step, is built as a
 * pair of do and undo functions and handed to userActionManager. Each of those functions first
 * raises AutotestChangeRequested if the edit belongs to an autotest other than the focused one,
 * then finds its controls again by step or command reference. FillStepControls builds the controls
 * from an autotest, UpdateAutotest writes their order back into its Steps, and Refresh copies
 * header data into the top labels. SetAutotestTemplate must run before the control loads, because
 * loading reads the template's region to fill the palettes.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using InterLayer.BaseClasses.Regions;
using Manager.AppUtility;
using Manager.Database;
using Manager.Database.Autotests;
using Manager.Database.DataSets;
using Manager.Database.GUIDataHelper;
using Manager.DevHelper;
using Manager.Util;
using Manager.Util.UndoRedo;
using Manager.WindowsComponents;
using ResourceDealer.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Manager.Autotests
{
    public partial class ATView : XtraUserControl
    {
        #region fields

        /// <summary>
        /// Raised by the do and undo functions when the autotest saved with the action differs from
        /// focusedAutotest. The handler is expected to make that autotest the focused one, because
        /// the functions then go on to work on focusedAutotest and on the controls in
        /// stepsFlowControl.
        /// </summary>
        public event EventHandler<AutotestChangeRequestedEventArgs> AutotestChangeRequested;

        /// <summary>
        /// The autotest whose steps are shown. It is set only through FillStepControls, which also
        /// moves the PropertyChanged subscription to it. Most handlers use it without a null check,
        /// so they assume an autotest has already been loaded.
        /// </summary>
        private Database.Autotests.Autotest focusedAutotest;
        private StepControl hoveredControl;
        /// <summary>
        /// The step under the last mouse press on a step control. newData_MouseDown sets it for any
        /// mouse button, and the context-menu handlers act on it.
        /// </summary>
        private StepControl focusedStepControl;
        /// <summary>
        /// Holds a reference to the step control chosen with Copy, not a copy of it.
        /// PasteToPosition calls DeepCopy on its IStep only at paste time, so edits made to the
        /// copied step after Copy show up in later pastes.
        /// </summary>
        private StepControl copiedStepControl;
        /// <summary>
        /// Receives every undoable edit made in this view. The public constructor passes it in and
        /// nothing replaces it afterwards.
        /// </summary>
        private UserActionManager userActionManager;
        private AutotestDataDisplay datadisplay = new AutotestDataDisplay();

        /// <summary>
        /// Mirrors the outcome of the last txtAT_Code validation, so the host can tell whether a
        /// rejected shortcut code kept focus in the box.
        /// </summary>
        public bool Cancel { get; set; }
        #endregion

        #region properties

        /// <summary>
        /// Margin subtracted from the definition panel's width for each command control. For
        /// example, a panel 300 wide gives command controls 280 wide.
        /// </summary>
        const int deductedWidth = 20;
        AutotestTemplate autotestTemplate;

        /// <summary>
        /// The template being edited. SetAutotestTemplate assigns it; the load handler reads it,
        /// and the edits set its modified flag.
        /// </summary>
        public AutotestTemplate AutotestTemplate
        {
            get { return autotestTemplate; }
        }

        #endregion

        #region constructors and destructor

        /// <summary>
        /// Builds only the layout from InitializeComponent; the other constructors chain through
        /// here.
        /// </summary>
        private ATView()
        {
            InitializeComponent();
        }

        private ATView(DataBaseRegion region)
            : this()
        {
            // Both palette lists hold TypeNameValuePair items, and this member path makes them
            // display the caption stored inside each one.
            functionListBox.DisplayMember = "NameValue.Value";
            inspectionsListBoxControl.DisplayMember = "NameValue.Value";

            // Lets both flow panels accept an entering drag as a move; stepsFlowControl_DragOver
            // then narrows this while the pointer moves over the steps.
            commandDefinitionflowLayoutPanel.DragEnter += new DragEventHandler(flowLayoutPanel1_DragEnter);
            stepsFlowControl.DragEnter += new DragEventHandler(flowLayoutPanel1_DragEnter);
        }

        /// <summary>
        /// Chains through the region constructor with the current child region and keeps the undo
        /// manager that all edits go through.
        /// </summary>
        public ATView(UserActionManager userActionManager)
            : this(Constants.CurrentChildRegion)
        {
            this.userActionManager = userActionManager;
        }

        #endregion

        #region private methods

        #region Create Commands

        private void flowLayoutPanel1_DragDrop(object sender, DragEventArgs e)
        {

            try
            {
                if (focusedStepControl == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                Point p1 = PointToClient(new Point(e.X, e.Y));
                Control c = GetChildAtPoint(p1);

                FlowLayoutPanel dest = (FlowLayoutPanel)sender;

                object item = null;
                Control source = null;
                if (e.Data.GetDataPresent(typeof(DragDropInfo)))
                {
                    DragDropInfo info = (DragDropInfo)e.Data.GetData(typeof(DragDropInfo));
                    source = (FlowLayoutPanel)info.Control.Parent;
                    item = info.Control;
                }
                else if (e.Data.GetDataPresent(typeof(NameValuePair)))
                {
                    item = (NameValuePair)e.Data.GetData(typeof(NameValuePair));
                }
                if (c is FlowLayoutPanel)
                {
                    dest = c as FlowLayoutPanel;
                }
                if (source == functionListBox)
                {
                    if (item is NameValuePair)
                    {
                        Point p = dest.PointToClient(new Point(e.X, e.Y));
                        dest.GetChildAtPoint(p);
                        int index = dest.Controls.GetChildIndex(hoveredControl, false);

                        functionButtonItem_ItemClick(int.Parse(((NameValuePair)item).Name), index);
                        dest.Invalidate();
                    }
                }
                else if (source == inspectionsListBoxControl)
                {
                    if (item is NameValuePair)
                    {
                        Point p = dest.PointToClient(new Point(e.X, e.Y));
                        dest.GetChildAtPoint(p);
                        int index = dest.Controls.GetChildIndex(hoveredControl, false);

                        inspectionButtonItem_ItemClick(int.Parse(((NameValuePair)item).Name), index);
                        dest.Invalidate();
                    }
                }
                else if (source == commandDefinitionflowLayoutPanel)
                {
                    if (item is CommandControl)
                    {
                        IATStep step = new GeneralStep(focusedAutotest, true);
                        if (((CommandControl)item).Command is ATCFlowCommand)
                        {
                            step.Commands.Add(new ATCFlowCommand(((CommandControl)item).Command));
                        }
                        StepControl newStepControl = CreateStepControl(step);

                        dest.Controls.Add(newStepControl);
                        newStepControl.Size = new Size(dest.Width, 50);

                        Point p = dest.PointToClient(new Point(e.X, e.Y));
                        dest.GetChildAtPoint(p);
                        int index = dest.Controls.GetChildIndex(focusedStepControl, false);
                        dest.Controls.SetChildIndex(newStepControl, index);
                        dest.Invalidate();
                    }
                }
                else if (source == dest)
                {
                    Point p = dest.PointToClient(new Point(e.X, e.Y));
                    dest.GetChildAtPoint(p);
                    int index = dest.Controls.GetChildIndex(focusedStepControl, false);
                    if (dest.Controls.GetChildIndex(item as Control, false) < index)
                    {
                        index--;
                    }
                    dest.Controls.SetChildIndex(item as Control, index);
                    dest.Invalidate();
                }

                autotestTemplate.Modified = true;
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on drag drop in autotest View", ex);
            }
        }

        /// <summary>
        /// Accepts any drag entering the definition panel or the steps panel as a move, whatever
        /// data it carries.
        /// </summary>
        private void flowLayoutPanel1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Sets the drop effect while something is dragged over the steps. Palette items
        /// (TypeNameValuePair) are always accepted. A dragged StepControl is accepted only between
        /// the top of the first step and a point 10 pixels above the bottom of the last one. For
        /// example, with the last step at Y 200 and 50 high, a pointer at Y 230 gives 240 &lt; 250
        /// and Move, but Y 245 gives 255 and None. Any other data gets None.
        /// </summary>
        private void stepsFlowControl_DragOver(object sender, DragEventArgs e)
        {
            DragDropEffects dropEffect = DragDropEffects.None;
            if (e.Data.GetDataPresent(typeof(TypeNameValuePair)))
            {
                dropEffect = DragDropEffects.Move;
            }
            else if (e.Data.GetDataPresent(typeof(DragDropInfo)) && ((DragDropInfo)e.Data.GetData(typeof(DragDropInfo))).Control is StepControl)
            {
                Point p1 = stepsFlowControl.PointToClient(new Point(e.X, e.Y));
                if (p1.Y > stepsFlowControl.Controls[0].Location.Y)
                {
                    if (p1.Y + 10 < stepsFlowControl.Controls[stepsFlowControl.Controls.Count - 1].Location.Y + stepsFlowControl.Controls[stepsFlowControl.Controls.Count - 1].Height)
                    {
                        dropEffect = DragDropEffects.Move;
                    }
                }
            }

            e.Effect = dropEffect;
        }

        /// <summary>
        /// Lets a drag hovering over a step control count as a move, so the drop can still reach
        /// the step or the steps panel.
        /// </summary>
        private void newstep_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Fills the command palette with one draggable CommandControl for each command that is
        /// visible in definitions and whose Regions include the Parrent of the template's database
        /// region. The palette group is shown only when at least one control was added. Errors are
        /// logged, and the palette keeps whatever was added before the failure.
        /// </summary>
        private void FillWithDataDisplay()
        {
            try
            {
                // This local hides the class constant, which is why the right-hand side names the
                // constant with its class.
                int deductedWidth = commandDefinitionflowLayoutPanel.Width - ATView.deductedWidth;
                foreach (var i in AutotestDataDisplay.Commands.Where(x => x.VisibleInDefinitions && x.Regions.Contains(AutotestTemplate.Header.DatabaseRegion.Parrent.Id)))
                {
                    CommandControl c = new CommandControl(i);
                    c.AllowDrag = true;
                    c.Width = deductedWidth;

                    commandDefinitionflowLayoutPanel.Controls.Add(c);
                }
                if (commandDefinitionflowLayoutPanel.Controls.Count == 0)
                {
                    FlowCommandsGroupControl.Visible = false;
                }
                else
                {
                    FlowCommandsGroupControl.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error in Fill Autotest definition", ex);
            }
        }

        /// <summary>
        /// Loads the inspections of the template's region for which IsAbsolete is false and that
        /// have no Parrent, sorted by name. Each one is wrapped with its runtime type and an
        /// id-and-caption pair. The id is stored as text and parsed back with int.Parse when the
        /// item is double-clicked. If nothing matches, the tab is hidden and the list's data source
        /// is left unchanged.
        /// </summary>
        private void FillInspectionData()
        {
            List<TypeNameValuePair> data = InterLayer.InterLayer.IntLayer.Inspections.GetByRegion(AutotestTemplate.Header.DatabaseRegion, !Constants.Nadstandard).Where(x => !x.IsAbsolete() && x.Parrent == null).OrderBy(f => f.Name).Select(y =>
                      new TypeNameValuePair(y.GetType(), new NameValuePair(y.Id.ToString(), y.Caption))).ToList();

            if (data.Count == 0)
            {
                xtraTabPage4.PageVisible = false;
                return;
            }

            inspectionsListBoxControl.DataSource = data;

            xtraTabPage4.PageVisible = true;
        }

        /// <summary>
        /// The steps panel, used as the target of every step edit. The do and undo functions
        /// capture it once when they are built and reuse it.
        /// </summary>
        internal FlowLayoutPanel GetCommandFlowLayout()
        {
            return stepsFlowControl;
        }

        /// <summary>
        /// Returns the step control that shows exactly this IStep instance, compared by reference,
        /// or null if there is none. The undo and redo functions use it instead of keeping control
        /// references, because FillStepControls disposes and recreates all step controls whenever
        /// the autotest is reloaded.
        /// </summary>
        private StepControl FindStepControl(FlowLayoutPanel panel, IATStep step)
        {
            return panel.Controls.ToList().FirstOrDefault(x =>
                {
                    StepControl stepControl = x as StepControl;
                    if (stepControl == null)
                    {
                        return false;
                    }
                    if (stepControl.IStep == step)
                    {
                        return true;
                    }
                    return false;
                }) as StepControl;
        }

        /// <summary>
        /// The same reference lookup for a command control inside a step's command panel. It
        /// returns null when the command is no longer shown there.
        /// </summary>
        private CommandControl FindCommandControl(FlowLayoutPanel panel, IATCommand comand)
        {
            return panel.Controls.ToList().FirstOrDefault(x =>
                    {
                        CommandControl commandControl = x as CommandControl;
                        if (commandControl == null)
                        {
                            return false;
                        }
                        if (commandControl.Command == comand)
                        {
                            return true;
                        }
                        return false;
                    }) as CommandControl;
        }

        /// <summary>
        /// Appends the control, then moves it to index, but never past a footer step. When a
        /// FooterStep control sits at cIndex, the new control goes to the smaller of index and
        /// cIndex, which pushes the footer down. With the footer at 5, index 9999 puts the new step
        /// at 5 and index 2 puts it at 2. Without a footer, 9999 leaves the control appended at the
        /// end. Every child is cast to StepControl, so the panel must hold only step controls.
        /// </summary>
        private void AddMeasurementStepControl(FlowLayoutPanel flowPanel, StepControl stepControl, int index)
        {
            flowPanel.Controls.Add(stepControl);

            Control c = flowPanel.Controls.ToList().FirstOrDefault(y => ((StepControl)y).IStep is FooterStep);
            if (c != null)
            {
                int cIndex = flowPanel.Controls.GetChildIndex(c);
                if (cIndex < index)
                {
                    flowPanel.Controls.SetChildIndex(stepControl, cIndex);
                }
                else
                {
                    flowPanel.Controls.SetChildIndex(stepControl, index);
                }
            }
            else
            {
                if (index != 9999)
                {
                    flowPanel.Controls.SetChildIndex(stepControl, index);
                }
            }
            autotestTemplate.Modified = true;
        }

        /// <summary>
        /// Removes the control from the panel and the step from the given autotest's Steps, with
        /// layout suspended so the panel reflows only once. The control is not disposed here. The
        /// undo record keeps the step object, and redo builds a new control for it.
        /// </summary>
        private void RemoveMeasurementStepControl(FlowLayoutPanel flowPanel, Database.Autotests.Autotest autotest, StepControl stepControl, IATStep step)
        {
            flowPanel.SuspendLayout();
            flowPanel.Controls.Remove(stepControl);
            autotest.Steps.Remove(step);
            flowPanel.ResumeLayout();

            AutotestTemplate.SetModified();
        }

        /// <summary>
        /// Records, as an undoable action, adding a new general step that holds the command with id
        /// 7. The default index 9999 means "at the end, before any footer" through
        /// AddMeasurementStepControl. If building the step throws, the error is logged and no
        /// action is recorded.
        /// </summary>
        private void functionButtonItem_ItemClick(int measurementId, int index = 9999)
        {
            IATStep step = new GeneralStep(focusedAutotest, true);
            StepControl newData = null;
            FlowLayoutPanel flowPanel = null;
            try
            {
                step.Commands.Add(new ATCFlowCommand(AutotestDataDisplay.Commands.GetById(7)));
                flowPanel = this.GetCommandFlowLayout();
            }
            catch (Exception ex)
            {
                MLogger.WriteError("error adding function step", ex);
                return;
            }
            // Redo adds the same step instance again to focusedAutotest and shows it through a new
            // control. This relies on the AutotestChangeRequested handler having made value.Item2
            // the focused autotest.
            Func<Tuple<IATStep, Database.Autotests.Autotest>, bool> doAction = (value) =>
            {
                if (value.Item2 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item2));
                }
                focusedAutotest.Steps.Add(value.Item1);

                newData = CreateStepControl(value.Item1);
                AddMeasurementStepControl(flowPanel, newData, index);

                return true;
            };
            // Undo finds the control for the step by reference and removes both the control and
            // the step. It reports false when that step is no longer shown.
            Func<Tuple<IATStep, Database.Autotests.Autotest>, bool> undoAction = (value) =>
            {
                if (value.Item2 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item2));
                }

                StepControl curStepControl = FindStepControl(flowPanel, value.Item1);
                if (curStepControl == null)
                {
                    return false;
                }
                RemoveMeasurementStepControl(flowPanel, value.Item2, curStepControl, value.Item1);

                return true;
            };

            // The generic arguments tie the first tuple to doAction and the second to undoAction.
            // Both tuples hold the same step and the autotest that was focused when the action was
            // built.
            UserActionWithSavedValues<Tuple<IATStep, Database.Autotests.Autotest>, Tuple<IATStep, Database.Autotests.Autotest>> userAction = new UserActionWithSavedValues<Tuple<IATStep, Database.Autotests.Autotest>, Tuple<IATStep, Database.Autotests.Autotest>>(
                    new Tuple<IATStep, Database.Autotests.Autotest>(step, focusedAutotest),
                    new Tuple<IATStep, Database.Autotests.Autotest>(step, focusedAutotest),
                    doAction,
                    undoAction);

            userActionManager.Do(userAction);
        }

        /// <summary>
        /// Builds a general step holding an ATCInspection (command id 10) that refers to the
        /// inspection id, followed by the command with id 7. Adding it is recorded as an undoable
        /// action at index, where 9999 means the end, before any footer.
        /// </summary>
        private void inspectionButtonItem_ItemClick(int inspectionId, int index = 9999)
        {
            IATStep step = new GeneralStep(focusedAutotest, true);
            StepControl newData = null;
            FlowLayoutPanel flowPanel = null;
            try
            {
                var atcInspection = new ATCInspection(AutotestDataDisplay.Commands.GetById(10));
                if (atcInspection == null) throw new NotSupportedException(String.Format("Type {0} is not supported in this context!", atcInspection.GetType()));
                atcInspection.ComponentId = inspectionId.ToString();
                step.Commands.Add(atcInspection);
                step.Commands.Add(new ATCFlowCommand(AutotestDataDisplay.Commands.GetById(7)));
                flowPanel = this.GetCommandFlowLayout();
            }
            catch (Exception ex)
            {
                MLogger.WriteError("error adding function step", ex);
                return;
            }
            // Unlike the function variant, redo here only adds the control. UpdateAutotest later
            // rebuilds Steps from the controls in panel order, and that rebuild picks up this
            // step.
            Func<Tuple<IATStep, Database.Autotests.Autotest>, bool> doAction = (value) =>
            {
                if (value.Item2 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item2));
                }
                newData = CreateStepControl(value.Item1);
                AddMeasurementStepControl(flowPanel, newData, index);

                return true;
            };
            Func<Tuple<IATStep, Database.Autotests.Autotest>, bool> undoAction = (value) =>
            {
                if (value.Item2 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item2));
                }

                StepControl curStepControl = FindStepControl(flowPanel, value.Item1);
                if (curStepControl == null)
                {
                    return false;
                }
                RemoveMeasurementStepControl(flowPanel, value.Item2, curStepControl, value.Item1);

                return true;
            };

            UserActionWithSavedValues<Tuple<IATStep, Database.Autotests.Autotest>, Tuple<IATStep, Database.Autotests.Autotest>> userAction = new UserActionWithSavedValues<Tuple<IATStep, Database.Autotests.Autotest>, Tuple<IATStep, Database.Autotests.Autotest>>(
                    new Tuple<IATStep, Database.Autotests.Autotest>(step, focusedAutotest),
                    new Tuple<IATStep, Database.Autotests.Autotest>(step, focusedAutotest),
                    doAction,
                    undoAction);

            userActionManager.Do(userAction);
        }

        /// <summary>
        /// Wraps a step in a StepControl and subscribes the view to its mouse, drag and
        /// command-level events. Step controls built anywhere in this view come from here, so edits
        /// made inside a step are routed through the undo manager.
        /// </summary>
        private StepControl CreateStepControl(IATStep step)
        {
            StepControl newData = new StepControl(step);
            newData.DragOver += new DragEventHandler(newstep_DragOver);
            newData.MouseDown += new MouseEventHandler(newData_MouseDown);
            newData.SpinLookValueChanging += new ChangingEventHandler(OnNewDataSpinLookValueChanging);
            newData.CommandDragDrop += OnNewDataCommandDragDrop;
            newData.CommandUpDownButtonClicked += OnNewDataCommandUpDownButtonClicked;
            newData.CommandDeleteClicked += OnNewDataCommandDeleteClicked;
            newData.CommandPasteBefore += OnNewDataCommandPasteBefore;
            newData.CommandPasteAfter += OnNewDataCommandPasteAfter;
            return newData;
        }

        /// <summary>
        /// Records a spin or lookup value change inside a step as an undoable action. The step is
        /// located by its current position in stepsFlowControl rather than by reference. One
        /// function serves as both redo and undo and writes whichever value it is given; the two
        /// tuples carry the new and the old value.
        /// </summary>
        private void OnNewDataSpinLookValueChanging(object sender, ChangingEventArgs e)
        {
            StepControl stepControl = sender as StepControl;
            if (stepControl == null)
            {
                return;
            }
            int index = stepsFlowControl.Controls.IndexOf(stepControl);
            FlowLayoutPanel flowPanel = this.GetCommandFlowLayout();

            Func<Tuple<object, int, Database.Autotests.Autotest>, bool> action = (value) =>
            {
                if (value.Item3 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item3));
                }

                // A control at the saved position that is not a StepControl makes the action
                // report false.
                StepControl curStepControl = flowPanel.Controls[value.Item2] as StepControl;
                if (curStepControl == null)
                {
                    return false;
                }
                curStepControl.SetSpinLookValue(value.Item1);
                return true;
            };

            IUserAction userAction = new CompletedUserActionWithSavedValues<Tuple<object, int, Database.Autotests.Autotest>>(
                new Tuple<object, int, Database.Autotests.Autotest>(e.NewValue, index, focusedAutotest),
                new Tuple<object, int, Database.Autotests.Autotest>(e.OldValue, index, focusedAutotest),
                action,
                action);

            userActionManager.Do(userAction);
        }

        /// <summary>
        /// Handles a command dropped onto a step. Drops whose data is not a DragDropInfo are
        /// ignored, and so are drops whose dragged control does not sit in the panel named
        /// commandDefinitionflowLayoutPanel, so only palette commands are added here. Redo builds a
        /// new CommandControl from the palette control and inserts it into the step. Undo removes
        /// the matching command control and its command from the step.
        /// </summary>
        private void OnNewDataCommandDragDrop(object sender, DropPosition dropPosition, DragEventArgs e)
        {
            StepControl stepControl = sender as StepControl;
            if (stepControl == null)
            {
                return;
            }
            if (!e.Data.GetDataPresent(typeof(DragDropInfo)))
            {
                return;
            }

            DragDropInfo info = (DragDropInfo)e.Data.GetData(typeof(DragDropInfo));

            Point p1 = PointToClient(new Point(e.X, e.Y));
            Control dest = GetChildAtPoint(p1);
            FlowLayoutPanel _source = (FlowLayoutPanel)info.Control.Parent;
            if (_source.Name != "commandDefinitionflowLayoutPanel")
            {
                return;
            }

            CommandControl inputCommandControl = info.Control as CommandControl;

            IATStep step = stepControl.IStep;

            FlowLayoutPanel flowPanel = this.GetCommandFlowLayout();

            Func<Tuple<CommandControl, Database.Autotests.Autotest>, bool> doAction = (value) =>
            {
                if (value.Item2 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item2));
                }

                // Each redo builds a new control, attaches it to this step and wires it to the
                // step control's own command handlers. The paste handlers use the same wiring.
                CommandControl model = new CommandControl(value.Item1);
                model.Command.ParentStep = stepControl.IStep;
                model.MouseUp += stepControl.commandControl_MouseUp;
                model.DragOver += stepControl.cmd_DragOver;
                model.DragDrop += stepControl.cmd_DragDrop;
                model.UpDownButtonClicked += stepControl.cmd_OnUpDownButtonClicked;
                model.MouseDoubleClick += stepControl.CommandControl_MouseDoubleClick;

                StepControl curStepControl = FindStepControl(flowPanel, step);

                curStepControl.CommandInStepPanel.Controls.Add(model);
                // The default place is second to last. With commands [A, B, C], the new control is
                // appended as the fourth and then moved to index 2, giving [A, B, new, C].
                // DropPosition.Last keeps this place.
                curStepControl.CommandInStepPanel.Controls.SetChildIndex(model, stepControl.CommandInStepPanel.Controls.Count - 2);

                switch (dropPosition)
                {
                    case DropPosition.First:
                        curStepControl.CommandInStepPanel.Controls.SetChildIndex(model, 0);
                        break;

                    case DropPosition.Insert:
                        Control c = null;
                        int toleration = 0;
                        // Probes downward from the drop point in 5-pixel steps until it hits a
                        // RoundedUserControl or passes the bottom of the panel. The new command
                        // then takes that control's index, so a drop into a gap lands just above
                        // the next command below it.
                        while (!(c is RoundedUserControl))
                        {
                            Point p = curStepControl.CommandInStepPanel.PointToClient(new Point(e.X, e.Y + toleration));
                            if (p.Y > curStepControl.CommandInStepPanel.Height)
                            {
                                break;
                            }
                            c = curStepControl.CommandInStepPanel.GetChildAtPoint(p);
                            toleration += 5;
                        }

                        if (c is RoundedUserControl)
                        {
                            int index = curStepControl.CommandInStepPanel.Controls.GetChildIndex(c, false);

                            curStepControl.CommandInStepPanel.Controls.SetChildIndex(model, index);
                        }
                        break;

                    case DropPosition.Last:
                        break;
                }
                // Matches the new control's width to the width of the first command in the step.
                model.Size = new Size(curStepControl.CommandInStepPanel.Controls[0].Width, model.Size.Height);
                curStepControl.CommandInStepPanel.Invalidate();

                _source.Invalidate();
                curStepControl.IStep.IAutotestItem.AutotestTemplate.SetModified();

                return true;
            };

            // Undo looks for the command control showing the command saved in the second tuple,
            // and removes that control and that command from the step.
            Func<Tuple<IATCommand, Database.Autotests.Autotest>, bool> undoAction = (value) =>
            {
                if (value.Item2 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item2));
                }
                StepControl curStepControl = FindStepControl(flowPanel, step);
                if (curStepControl == null)
                {
                    return false;
                }
                CommandControl curCommandControl = FindCommandControl(curStepControl.CommandInStepPanel, value.Item1);
                curStepControl.CommandInStepPanel.Controls.Remove(curCommandControl);
                step.Commands.Remove(value.Item1);

                return true;
            };

            UserActionWithSavedValues<Tuple<CommandControl, Database.Autotests.Autotest>, Tuple<IATCommand, Database.Autotests.Autotest>> userAction = new UserActionWithSavedValues<
                Tuple<CommandControl, Database.Autotests.Autotest>, Tuple<IATCommand, Database.Autotests.Autotest>>(
                new Tuple<CommandControl, Database.Autotests.Autotest>(inputCommandControl, focusedAutotest),
                new Tuple<IATCommand, Database.Autotests.Autotest>(inputCommandControl.Command, focusedAutotest),
                doAction,
                undoAction);

            userActionManager.Do(userAction);
        }

        /// <summary>
        /// Moves a command one place up or down within its step, as an undoable action. Up and down
        /// undo each other, so the Up case records upAction with downAction as its undo, and the
        /// Down case does the reverse. Both moves mark the template modified, even when the command
        /// is already at an end of the list or the move is refused.
        /// </summary>
        private void OnNewDataCommandUpDownButtonClicked(object sender, object myObject, UpDownArgs myArgs)
        {
            StepControl stepControl = sender as StepControl;
            if (stepControl == null)
            {
                return;
            }
            CommandControl commandControl = myObject as CommandControl;
            if (commandControl == null)
            {
                return;
            }

            Action<StepControl, CommandControl> moveUpAction = new Action<StepControl, CommandControl>((sc, cc) =>
            {

                int index = sc.CommandInStepPanel.Controls.IndexOf(cc);
                if (index != 0)
                {
                    var c = sc.CommandInStepPanel.Controls[index - 1] as CommandControl;
                    // Moving up refuses to put a command with id 7 directly above an ATCSingleTest
                    // and shows a hint below the command instead. For example, in [SingleTest,
                    // Cmd7], pressing Up on Cmd7 leaves the order unchanged. A command at index 0
                    // does not move.
                    if (cc.Command.Id == 7 && c.Command is ATCSingleTest)
                    {
                        Point point = new Point(cc.Location.X, cc.Location.Y + cc.Height);
                        sc.ToolTipController1.ShowHint(Messages.CommandCannotBeBeforeMeas, sc.PointToScreen(point));
                    }
                    else
                    {
                        sc.CommandInStepPanel.Controls.SetChildIndex(cc, index - 1);
                    }
                }
                sc.IStep.IAutotestItem.AutotestTemplate.SetModified();
            });

            Action<StepControl, CommandControl> moveDownAction = new Action<StepControl, CommandControl>((sc, cc) =>
            {
                int index = sc.CommandInStepPanel.Controls.IndexOf(cc);
                if (index < sc.CommandInStepPanel.Controls.Count - 1)
                {
                    // The mirror rule: an ATCSingleTest may not move down past a command with id 7
                    // directly below it. The last command does not move, and every child of the
                    // command panel is assumed to be a CommandControl.
                    if ((sc.CommandInStepPanel.Controls[index + 1] as CommandControl).Command.Id == 7 && cc.Command is ATCSingleTest)
                    {
                        Point point = new Point(cc.Location.X, cc.Location.Y + cc.Height);
                        sc.ToolTipController1.ShowHint(Messages.MeasurementCannotbeAfterCommand, sc.PointToScreen(point));
                    }
                    else
                    {
                        sc.CommandInStepPanel.Controls.SetChildIndex(cc, index + 1);
                    }
                }
                sc.IStep.IAutotestItem.AutotestTemplate.SetModified();
            });

            // Only the Up and Down buttons are handled; any other value records nothing.
            UpDownBtn value = myArgs.Button;
            FlowLayoutPanel flowPanel = this.GetCommandFlowLayout();

            switch (value)
            {
                case UpDownBtn.Up:
                    Func<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, bool> upAction = (k) =>
                        {
                            if (k.Item3 != focusedAutotest)
                            {
                                OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(k.Item3));
                            }

                            // The controls are found again by step and command reference, so the
                            // move still applies after the step controls were rebuilt. If either
                            // control is gone, the action reports false.
                            StepControl curStepControl = FindStepControl(flowPanel, k.Item1);
                            if (curStepControl == null)
                            {
                                return false;
                            }
                            CommandControl curCommandControl = FindCommandControl(curStepControl.CommandInStepPanel, k.Item2);
                            if (curCommandControl == null)
                            {
                                return false;
                            }

                            moveUpAction(curStepControl, curCommandControl);
                            return true;
                        };
                    Func<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, bool> downAction = (k) =>
                        {
                            if (k.Item3 != focusedAutotest)
                            {
                                OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(k.Item3));
                            }
                            StepControl curStepControl = FindStepControl(flowPanel, k.Item1);
                            if (curStepControl == null)
                            {
                                return false;
                            }
                            CommandControl curCommandControl = FindCommandControl(curStepControl.CommandInStepPanel, k.Item2);
                            if (curCommandControl == null)
                            {
                                return false;
                            }
                            moveDownAction(curStepControl, curCommandControl);
                            return true;
                        };
                    UserActionWithSavedValues<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, Tuple<IATStep, IATCommand, Database.Autotests.Autotest>> userAction =
                        new UserActionWithSavedValues<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, Tuple<IATStep, IATCommand, Database.Autotests.Autotest>>(
                        new Tuple<IATStep, IATCommand, Database.Autotests.Autotest>(stepControl.IStep, commandControl.Command, focusedAutotest),
                        new Tuple<IATStep, IATCommand, Database.Autotests.Autotest>(stepControl.IStep, commandControl.Command, focusedAutotest),
                        upAction,
                        downAction);

                    userActionManager.Do(userAction);
                    break;

                case UpDownBtn.Down:
                    // Down mirrors Up: redo moves the command down and undo moves it back up.
                    Func<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, bool> doAction = (k) =>
                        {
                            if (k.Item3 != focusedAutotest)
                            {
                                OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(k.Item3));
                            }

                            StepControl curStepControl = FindStepControl(flowPanel, k.Item1);
                            if (curStepControl == null)
                            {
                                return false;
                            }
                            CommandControl curCommandControl = FindCommandControl(curStepControl.CommandInStepPanel, k.Item2);
                            if (curCommandControl == null)
                            {
                                return false;
                            }

                            moveDownAction(curStepControl, curCommandControl);
                            return true;
                        };
                    Func<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, bool> undoAction = (k) =>
                        {
                            if (k.Item3 != focusedAutotest)
                            {
                                OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(k.Item3));
                            }

                            StepControl curStepControl = FindStepControl(flowPanel, k.Item1);
                            if (curStepControl == null)
                            {
                                return false;
                            }
                            CommandControl curCommandControl = FindCommandControl(curStepControl.CommandInStepPanel, k.Item2);
                            if (curCommandControl == null)
                            {
                                return false;
                            }

                            moveUpAction(curStepControl, curCommandControl);
                            return true;
                        };
                    UserActionWithSavedValues<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, Tuple<IATStep, IATCommand, Database.Autotests.Autotest>> userAction1 =
                        new UserActionWithSavedValues<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, Tuple<IATStep, IATCommand, Database.Autotests.Autotest>>(
                        new Tuple<IATStep, IATCommand, Database.Autotests.Autotest>(stepControl.IStep, commandControl.Command, focusedAutotest),
                        new Tuple<IATStep, IATCommand, Database.Autotests.Autotest>(stepControl.IStep, commandControl.Command, focusedAutotest),
                        doAction,
                        undoAction);

                    userActionManager.Do(userAction1);
                    break;
            }
        }

        /// <summary>
        /// Deletes the step's focused command as an undoable action. Redo finds the control by its
        /// command reference and removes the control and the command from the step. Undo puts the
        /// very same CommandControl back at the index taken before the deletion.
        /// </summary>
        private void OnNewDataCommandDeleteClicked(object sender, EventArgs e)
        {
            StepControl stepControl = sender as StepControl;
            if (stepControl == null)
            {
                return;
            }

            FlowLayoutPanel flowPanel = this.GetCommandFlowLayout();

            // The step must have a focused command in its panel when the delete event arrives; its
            // position is read once, here.
            int index = stepControl.CommandInStepPanel.Controls.GetChildIndex(stepControl.FocusedCommandControl);
            Func<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, bool> doAction = (value) =>
            {
                if (value.Item3 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item3));
                }

                StepControl curStepcontrol = FindStepControl(flowPanel, value.Item1);
                if (curStepcontrol == null)
                {
                    return false;
                }
                CommandControl curCommandControl = FindCommandControl(curStepcontrol.CommandInStepPanel, value.Item2);
                if (curCommandControl == null)
                {
                    return false;
                }
                curStepcontrol.CommandInStepPanel.Controls.Remove(curCommandControl);
                value.Item1.Commands.Remove(value.Item2);
                return true;
            };
            Func<Tuple<IATStep, CommandControl, Database.Autotests.Autotest>, bool> undoAction = (value) =>
            {
                if (value.Item3 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item3));
                }

                StepControl curStepControl = FindStepControl(flowPanel, value.Item1);
                if (curStepControl == null)
                {
                    return false;
                }
                // Undo adds back the deleted control itself, not a new one, so it keeps its
                // earlier event wiring and its command object.
                curStepControl.CommandInStepPanel.Controls.Add(value.Item2);
                curStepControl.CommandInStepPanel.Controls.SetChildIndex(value.Item2, index);
                curStepControl.IStep.IAutotestItem.AutotestTemplate.SetModified();

                return true;
            };

            UserActionWithSavedValues<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, Tuple<IATStep, CommandControl, Database.Autotests.Autotest>> userAction = new UserActionWithSavedValues<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, Tuple<IATStep, CommandControl,Database.Autotests.Autotest>>(
                new Tuple<IATStep, IATCommand, Database.Autotests.Autotest>(stepControl.IStep, stepControl.FocusedCommandControl.Command, focusedAutotest),
                new Tuple<IATStep, CommandControl, Database.Autotests.Autotest>(stepControl.IStep, stepControl.FocusedCommandControl, focusedAutotest),
                doAction,
                undoAction);

            userActionManager.Do(userAction);
        }

        /// <summary>
        /// Inserts the result of DeepCopy on the clipboard's command before the step's focused
        /// command, as an undoable action. Nothing happens if there is no focused command or if the
        /// clipboard does not hold a CommandControl. The copy is made once, so redo reinserts the
        /// same command object, and undo can find its control by that reference.
        /// </summary>
        private void OnNewDataCommandPasteBefore(object sender, EventArgs e)
        {
            StepControl stepControl = sender as StepControl;
            if (stepControl == null)
            {
                return;
            }
            if (stepControl.FocusedCommandControl == null)
            {
                return;
            }
            CommandControl copiedCommandControl = AutotestClipboard.ClipboardData as CommandControl;
            if (copiedCommandControl == null)
            {
                return;
            }

            IATCommand inputCommand = copiedCommandControl.Command.DeepCopy();

            FlowLayoutPanel flowPanel = this.GetCommandFlowLayout();

            // Redo builds a new control around the same pasted command and wires it to the sender
            // step control's command handlers.
            Func<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, bool> doAction = (value) =>
            {
                if (value.Item3 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item3));
                }

                CommandControl model = new CommandControl(inputCommand);

                model.Command.ParentStep = value.Item1;
                model.MouseUp += stepControl.commandControl_MouseUp;
                model.DragOver += stepControl.cmd_DragOver;
                model.DragDrop += stepControl.cmd_DragDrop;
                model.UpDownButtonClicked += stepControl.cmd_OnUpDownButtonClicked;
                model.MouseDoubleClick += stepControl.CommandControl_MouseDoubleClick;

                StepControl curStepcontrol = FindStepControl(flowPanel, value.Item1);
                if (curStepcontrol == null)
                {
                    return false;
                }
                // The anchor is found by the command that was focused when the paste was made.
                CommandControl curCommandControl = FindCommandControl(curStepcontrol.CommandInStepPanel, value.Item2);
                if (curCommandControl == null)
                {
                    return false;
                }
                
                curStepcontrol.CommandInStepPanel.Controls.Add(model);

                // Adding appends the new control and leaves the anchor's index unchanged, so
                // moving the new control to that index pushes the anchor down. With [A, B, C] and
                // anchor B at 1, the append gives [A, B, C, M], and index 1 gives [A, M, B, C].
                int index = curStepcontrol.CommandInStepPanel.Controls.GetChildIndex(curCommandControl, false);
                curStepcontrol.CommandInStepPanel.Controls.SetChildIndex(model, index);

                curStepcontrol.CommandInStepPanel.Invalidate();

                return true;
            };
            // Undo removes the pasted control, found by the pasted command, and removes that
            // command from the step.
            Func<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, bool> undoAction = (value) =>
            {
                if (value.Item3!=focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item3));
                }
                StepControl curStepControl= FindStepControl(flowPanel, value.Item1);
                if (curStepControl == null)
                {
                    return false;
                }
                CommandControl curCommandControl = FindCommandControl(curStepControl.CommandInStepPanel, value.Item2);
                if (curCommandControl == null)
                {
                    return false;
                }

                curStepControl.CommandInStepPanel.Controls.Remove(curCommandControl);
                value.Item1.Commands.Remove(value.Item2);

                return true;
            };

            UserActionWithSavedValues<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, Tuple<IATStep, IATCommand, Database.Autotests.Autotest>> userAction = new UserActionWithSavedValues<
                Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, Tuple<IATStep, IATCommand, Database.Autotests.Autotest>>(
                new Tuple<IATStep, IATCommand, Database.Autotests.Autotest>(stepControl.IStep, stepControl.FocusedCommandControl.Command, focusedAutotest),
                new Tuple<IATStep, IATCommand, Database.Autotests.Autotest>(stepControl.IStep, inputCommand, focusedAutotest),
                doAction,
                undoAction);

            userActionManager.Do(userAction);
        }

        /// <summary>
        /// Works like paste before, but the new control goes one place after the anchor.
        /// </summary>
        private void OnNewDataCommandPasteAfter(object sender, EventArgs e)
        {
            StepControl stepControl = sender as StepControl;
            if (stepControl == null)
            {
                return;
            }
            if (stepControl.FocusedCommandControl == null)
            {
                return;
            }
            CommandControl copiedCommandControl = AutotestClipboard.ClipboardData as CommandControl;
            if (copiedCommandControl == null)
            {
                return;
            }

            IATCommand inputCommand = copiedCommandControl.Command.DeepCopy();
            FlowLayoutPanel flowPanel = this.GetCommandFlowLayout();
            Func<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, bool> doAction = (value) =>
            {
                if (value.Item3 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item3));
                }

                CommandControl model = new CommandControl(inputCommand);
                model.Command.ParentStep = value.Item1;
                model.MouseUp += stepControl.commandControl_MouseUp;
                model.DragOver += stepControl.cmd_DragOver;
                model.DragDrop += stepControl.cmd_DragDrop;
                model.UpDownButtonClicked += stepControl.cmd_OnUpDownButtonClicked;
                model.MouseDoubleClick += stepControl.CommandControl_MouseDoubleClick;

                StepControl curStepControl = FindStepControl(flowPanel, value.Item1);
                if (curStepControl == null)
                {
                    return false;
                }
                CommandControl curCommandControl = FindCommandControl(curStepControl.CommandInStepPanel, value.Item2);
                if (curCommandControl == null)
                {
                    return false;
                }
                curStepControl.CommandInStepPanel.Controls.Add(model);

                int index = curStepControl.CommandInStepPanel.Controls.GetChildIndex(curCommandControl, false);
                // With [A, B, C] and anchor B at 1, the append gives [A, B, C, M], and index 2
                // gives [A, B, M, C].
                curStepControl.CommandInStepPanel.Controls.SetChildIndex(model, index + 1);
                curStepControl.CommandInStepPanel.Invalidate();
                return true;
            };
            Func<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, bool> undoAction = (value) =>
            {
                if (value.Item3 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item3));
                }

                StepControl curStepControl = FindStepControl(flowPanel, value.Item1);
                if (curStepControl == null)
                {
                    return false;
                }
                CommandControl curCommandControl = FindCommandControl(curStepControl.CommandInStepPanel, value.Item2);
                if (curCommandControl == null)
                {
                    return false;
                }

                curStepControl.CommandInStepPanel.Controls.Remove(curCommandControl);
                value.Item1.Commands.Remove(value.Item2);
                return true;
            };

            UserActionWithSavedValues<Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, Tuple<IATStep, IATCommand, Database.Autotests.Autotest>> userAction = new UserActionWithSavedValues<
                Tuple<IATStep, IATCommand, Database.Autotests.Autotest>, Tuple<IATStep, IATCommand, Database.Autotests.Autotest>>(
                new Tuple<IATStep, IATCommand, Database.Autotests.Autotest>(stepControl.IStep, stepControl.FocusedCommandControl.Command, focusedAutotest),
                new Tuple<IATStep, IATCommand, Database.Autotests.Autotest>(stepControl.IStep, inputCommand, focusedAutotest),
                doAction,
                undoAction);

            userActionManager.Do(userAction);
        }

        /// <summary>
        /// Handles drops on the steps panel. A TypeNameValuePair dragged from a palette list
        /// becomes a new general step: an inspection item adds an ATCInspection that refers to its
        /// id, and each new step ends with the command with id 7. A DragDropInfo carrying a
        /// StepControl reorders the existing steps. Both cases are recorded as undoable actions.
        /// </summary>
        private void stepsFlowControl_DragDrop(object sender, DragEventArgs e)
        {
            Point p1 = PointToClient(new Point(e.X, e.Y));
            if (e.Data.GetDataPresent(typeof(TypeNameValuePair)))
            {
                TypeNameValuePair data = (TypeNameValuePair)e.Data.GetData(typeof(TypeNameValuePair));
                IATStep step = new GeneralStep(focusedAutotest, true);
                if (data.TYPE.Equals(typeof(InterLayer.Measurements.DataSets.Measurement.Measurement)))
                {

                }
                else if (data.TYPE.Equals(typeof(InterLayer.Measurements.DataSets.Inspections.Inspection)))
                {
                    var atcInspection = new ATCInspection(AutotestDataDisplay.Commands.GetById(10));
                    if (atcInspection == null) throw new NotSupportedException(String.Format("Type {0} is not supported in this context!", atcInspection.GetType()));

                    atcInspection.ComponentId = data.NameValue.Name;
                    step.Commands.Add(atcInspection);
                }
                step.Commands.Add(new ATCFlowCommand(AutotestDataDisplay.Commands.GetById(7)));

                FlowLayoutPanel flowPanel = this.GetCommandFlowLayout();
                Func<Tuple<IATStep, Database.Autotests.Autotest>, bool> doAction = (k) =>
                    {
                        if (k.Item2 != focusedAutotest)
                        {
                            OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(k.Item2));
                        }

                        StepControl newStepControl = CreateStepControl(k.Item1);
                        flowPanel.Controls.Add(newStepControl);
                        // The new step first goes second to last, just above the final control. If
                        // the probe below then hits a RoundedUserControl, the step moves to that
                        // control's index so it sits just above it. With children [H, S1, F] and a
                        // hit on S1, the control goes from [H, S1, new, F] to [H, new, S1, F].
                        flowPanel.Controls.SetChildIndex(newStepControl, flowPanel.Controls.Count - 2);

                        // The first candidate is the view's child at the view-relative drop point.
                        // When that is not a RoundedUserControl, the loop probes the panel 5
                        // pixels lower each time until one is hit or the probe passes the panel's
                        // bottom.
                        Control c = GetChildAtPoint(p1);
                        int toleration = 0;

                        while (!(c is RoundedUserControl))
                        {
                            Point p = flowPanel.PointToClient(new Point(e.X, e.Y + toleration));
                            if (p.Y > flowPanel.Height)
                            {
                                break;
                            }
                            c = flowPanel.GetChildAtPoint(p);
                            toleration += 5;
                        }

                        if (c is RoundedUserControl)
                        {
                            int index = flowPanel.Controls.GetChildIndex(c, false);
                            flowPanel.Controls.SetChildIndex(newStepControl, index);
                        }

                        autotestTemplate.Modified = true;
                        return true;
                    };

                // Undo removes the step control, and removes the step from the autotest saved with
                // the action.
                Func<Tuple<IATStep, Database.Autotests.Autotest>, bool> undoAction = (k) =>
                    {
                        if (k.Item2 != focusedAutotest)
                        {
                            OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(k.Item2));
                        }
                        StepControl curStepControl = FindStepControl(flowPanel, k.Item1);
                        if (curStepControl == null)
                        {
                            return false;
                        }
                        RemoveMeasurementStepControl(flowPanel, k.Item2, curStepControl, k.Item1);
                        return true;
                    };

                UserActionWithSavedValues<Tuple<IATStep, Database.Autotests.Autotest>, Tuple<IATStep, Database.Autotests.Autotest>> userAction = new UserActionWithSavedValues<Tuple<IATStep, Database.Autotests.Autotest>, Tuple<IATStep, Database.Autotests.Autotest>>(
                    new Tuple<IATStep, Database.Autotests.Autotest>(step, focusedAutotest),
                    new Tuple<IATStep, Database.Autotests.Autotest>(step, focusedAutotest),
                    doAction,
                    undoAction);

                userActionManager.Do(userAction);
            }
            else if (e.Data.GetDataPresent(typeof(DragDropInfo)))
            {
                // The dragged step's position is saved before the move so undo can send it back
                // there.
                int sourcePosition = stepsFlowControl.Controls.GetChildIndex((e.Data.GetData(typeof(DragDropInfo)) as DragDropInfo).Control);
                DragDropInfo dragdropInfo = e.Data.GetData(typeof(DragDropInfo)) as DragDropInfo;

                Control dest = GetChildAtPoint(p1);
                // Index 0 is never used as a target, so nothing is moved to the front of the list.
                // An undo back to position 0 leaves the control where it is.
                Action<StepControl, int> moveToIndexAction = new Action<StepControl, int>((sc, index) =>
                {
                    if (index > 0)
                    {
                        stepsFlowControl.Controls.SetChildIndex(sc, index);
                    }
                    sc.IStep.IAutotestItem.AutotestTemplate.SetModified();
                });

                Func<Tuple<IATStep, Database.Autotests.Autotest>, bool> doAction = (value) =>
                    {
                        if (value.Item2 != focusedAutotest)
                        {
                            OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item2));
                        }
                        if (dragdropInfo.Control is StepControl)
                        {
                            int toleration = 0;
                            // Probes downward from the drop point in 5-pixel steps for the step
                            // control under or just below the pointer, and stops once the probe
                            // passes the panel's bottom.
                            while (!(dest is StepControl))
                            {
                                Point p2 = stepsFlowControl.PointToClient(new Point(e.X, e.Y + toleration));
                                if (p2.Y > stepsFlowControl.Height)
                                {
                                    break;
                                }
                                dest = stepsFlowControl.GetChildAtPoint(p2);
                                toleration += 5;
                            }

                            if (dest is StepControl)
                            {
                                int index = stepsFlowControl.Controls.GetChildIndex(dest, false);
                                // A step moved down is taken out from above the target first, so
                                // the target's index drops by one, and the decrement keeps the
                                // dragged step just above the target. Dragging S1 onto S4 in [S0,
                                // S1, S2, S3, S4] gives index 3 and [S0, S2, S3, S1, S4].
                                if (stepsFlowControl.Controls.GetChildIndex(dragdropInfo.Control, false) < index)
                                {
                                    index--;
                                }
                                moveToIndexAction(dragdropInfo.Control as StepControl, index);
                            }
                        }

                        autotestTemplate.Modified = true;
                        return true;
                    };

                // Undo returns the dragged control to its saved position, under the same rule that
                // index 0 is not used.
                Func<Tuple<IATStep, Database.Autotests.Autotest>, bool> undoAction = (value) =>
                    {
                        if (value.Item2 != focusedAutotest)
                        {
                            OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item2));
                        }

                        moveToIndexAction(dragdropInfo.Control as StepControl, sourcePosition);
                        return true;
                    };

                UserActionWithSavedValues<Tuple<IATStep, Database.Autotests.Autotest>, Tuple<IATStep, Database.Autotests.Autotest>> userAction = new UserActionWithSavedValues<Tuple<IATStep, Database.Autotests.Autotest>, Tuple<IATStep, Database.Autotests.Autotest>>(
                    new Tuple<IATStep, Database.Autotests.Autotest>((dragdropInfo.Control as StepControl).IStep, focusedAutotest),
                    new Tuple<IATStep, Database.Autotests.Autotest>((dragdropInfo.Control as StepControl).IStep, focusedAutotest),
                    doAction,
                    undoAction);

                userActionManager.Do(userAction);
            }
        }

        #endregion

        /// <summary>
        /// Replaces all step controls with new ones for the given autotest. The old controls are
        /// detached first and then disposed, and the PropertyChanged subscription moves from the
        /// previous autotest to the new one. The parameter hides the field, so this.focusedAutotest
        /// still means the previous autotest until it is reassigned.
        /// </summary>
        internal void FillStepControls(Database.Autotests.Autotest focusedAutotest)
        {
            try
            {
                // The controls are listed before Clear so they can still be disposed afterwards;
                // Clear alone only detaches them.
                var oldStepControls = stepsFlowControl.Controls.ToList();
                stepsFlowControl.Controls.Clear();
                foreach (var oldStepControl in oldStepControls)
                {
                    oldStepControl.Dispose();
                }

                if (this.focusedAutotest != null)
                {
                    this.focusedAutotest.PropertyChanged -= focusedAutotest_PropertyChanged;
                }

                if (focusedAutotest != null)
                {
                    this.focusedAutotest = focusedAutotest;
                    this.focusedAutotest.PropertyChanged += focusedAutotest_PropertyChanged;

                    ShowControls(false);

                    if (focusedAutotest != null)
                    {
                        Control[] controls = new Control[focusedAutotest.Steps.Count];

                        ShowControls(false);
                        for (int i = 0; i < focusedAutotest.Steps.Count; i++)
                        {
                            StepControl newData = CreateStepControl(focusedAutotest.Steps[i]);
                            // Each step control starts hidden. ShowControls only shows the two
                            // panels, so the steps appear once ShowFlowLayoutControls(true) is
                            // called.
                            newData.Visible = false;
                            controls[i] = newData;
                        }

                        // Adding all controls in one AddRange call lets the panel lay them out
                        // once rather than once per step.
                        stepsFlowControl.Controls.AddRange(controls);
                        ShowControls(true);
                    }
                    else
                    {
                        ShowControls(false);
                    }
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on fill stepControls", ex);
            }
        }

        private void focusedAutotest_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Shows or hides the main panel and the steps panel. When called from another thread, each
        /// change is marshalled to the UI thread with Invoke.
        /// </summary>
        private void ShowControls(bool enable)
        {
            if (mainPanel.InvokeRequired)
            {
                mainPanel.Invoke(new EventHandler(delegate
                {
                    mainPanel.Visible = enable;
                }));
            }
            else
            {
                mainPanel.Visible = enable;
            }

            if (stepsFlowControl.InvokeRequired)
            {
                stepsFlowControl.Invoke(new EventHandler(delegate
                {
                    stepsFlowControl.Visible = enable;
                }));
            }
            else
            {
                stepsFlowControl.Visible = enable;
            }
        }

        /// <summary>
        /// Shows or hides each step control and repaints it, using the same Invoke marshalling.
        /// FillStepControls leaves the step controls hidden for this call to reveal.
        /// </summary>
        public void ShowFlowLayoutControls(bool show)
        {
            foreach (Control control in stepsFlowControl.Controls)
            {
                if (control.InvokeRequired)
                {
                    control.Invoke(new EventHandler(delegate
                    {
                        control.Visible = show;
                        control.Invalidate();
                    }));
                }
                else
                {
                    control.Visible = show;
                    control.Invalidate();
                }
            }
        }

        /// <summary>
        /// Writes the on-screen order back into the autotest. Steps is cleared and refilled from
        /// the step controls in panel order, and each control first updates its step with its
        /// index. A failure partway through is logged and leaves Steps holding only the steps added
        /// before it.
        /// </summary>
        internal void UpdateAutotest()
        {
            if (focusedAutotest != null)
            {
                try
                {
                    focusedAutotest.Steps.Clear();
                    for (int i = 0; i < stepsFlowControl.Controls.Count; i++)
                    {
                        if (stepsFlowControl.Controls[i] is StepControl)
                        {
                            (stepsFlowControl.Controls[i] as StepControl).UpdateStep(i);
                            focusedAutotest.Steps.Add(((StepControl)stepsFlowControl.Controls[i]).IStep);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MLogger.WriteError("Error on Update Autotest", ex);
                }
            }
        }

        /// <summary>
        /// Any mouse press on a step makes it the focused step. A right press enables the menu
        /// items that fit that step and opens the menu at the cursor. Delete is off for the header
        /// and footer steps, and copy works only on general steps. Paste before is off on the
        /// header and paste after is off on the footer; both pastes need a copied step.
        /// </summary>
        private void newData_MouseDown(object sender, MouseEventArgs e)
        {
            focusedStepControl = sender as StepControl;
            if (focusedStepControl != null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    bbiDelete.Enabled = !(focusedStepControl.IStep is HeaderStep) && !(focusedStepControl.IStep is FooterStep);

                    bbiCopy.Enabled = focusedStepControl.IStep is GeneralStep;
                    bbiPastebefore.Enabled = copiedStepControl != null && !(focusedStepControl.IStep is HeaderStep);

                    bbiPasteAfter.Enabled = copiedStepControl != null && !(focusedStepControl.IStep is FooterStep);

                    pmRightClick.ShowPopup(focusedStepControl.PointToScreen(e.Location));
                }
            }
        }

        /// <summary>
        /// Deletes the focused step as an undoable action. Its index is saved so that undo can
        /// build a control for the same step object at that position through
        /// AddMeasurementStepControl, which still keeps it before any footer.
        /// </summary>
        private void bbiDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IATStep step = focusedStepControl.IStep;
            int index = stepsFlowControl.Controls.IndexOf(focusedStepControl);

            FlowLayoutPanel flowPanel = stepsFlowControl;
            Func<Tuple<IATStep, Database.Autotests.Autotest>, bool> doAction = (value) =>
            {
                if (value.Item2 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item2));
                }

                StepControl curStepControl = FindStepControl(flowPanel, value.Item1);
                if (curStepControl == null)
                {
                    return false;
                }
                RemoveMeasurementStepControl(flowPanel, value.Item2, curStepControl, value.Item1);

                return true;
            };
            Func<Tuple<IATStep, Database.Autotests.Autotest, int>, bool> undoAction = (value) =>
            {
                if (value.Item2 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item2));
                }

                StepControl newData = CreateStepControl(value.Item1);
                AddMeasurementStepControl(flowPanel, newData, value.Item3);

                return true;
            };

            UserActionWithSavedValues<Tuple<IATStep, Database.Autotests.Autotest>, Tuple<IATStep, Database.Autotests.Autotest, int>> userAction = new UserActionWithSavedValues<Tuple<IATStep, Database.Autotests.Autotest>, Tuple<IATStep, Database.Autotests.Autotest, int>>(
                    new Tuple<IATStep, Database.Autotests.Autotest>(step, focusedAutotest),
                    new Tuple<IATStep, Database.Autotests.Autotest, int>(step, focusedAutotest, index),
                    doAction,
                    undoAction);

            userActionManager.Do(userAction);
        }

        private void bbiCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (focusedStepControl != null)
            {
                int index = stepsFlowControl.Controls.IndexOf(focusedStepControl);
                // The focused control updates its step with its current index before the reference
                // is kept, so the step matches what is on screen at copy time.
                focusedStepControl.UpdateStep(index);
                copiedStepControl = focusedStepControl;
            }
        }

        /// <summary>
        /// Inserts a control for the step at index, with the panel's width and a fixed height of
        /// 50, and marks the template modified.
        /// </summary>
        private void Paste(FlowLayoutPanel flowPanel, IATStep step, int index)
        {
            StepControl newData = CreateStepControl(step);
            flowPanel.Controls.Add(newData);
            newData.Size = new Size(flowPanel.Width, 50);
            flowPanel.Controls.SetChildIndex(newData, index);
            autotestTemplate.Modified = true;
        }

        /// <summary>
        /// Pastes the step returned by DeepCopy next to the focused step: offset 0 puts it before
        /// and offset 1 puts it after. With the focused step at index 3, paste before inserts at 3
        /// and pushes the focused step to 4, while paste after inserts at 4. The copy is made once,
        /// so redo reinserts the same step object.
        /// </summary>
        private void PasteToPosition(int offset)
        {
            if (focusedStepControl == null)
            {
                return;
            }

            if (copiedStepControl == null)
            {
                return;
            }

            int index = stepsFlowControl.Controls.GetChildIndex(focusedStepControl, false);

            IATStep step = copiedStepControl.IStep.DeepCopy();
            FlowLayoutPanel flowPanel = stepsFlowControl;

            Func<Tuple<int, Database.Autotests.Autotest, IATStep>, bool> doAction = (value) =>
            {
                if (value.Item2 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item2));
                }

                Paste(flowPanel, value.Item3, value.Item1 + offset);
                flowPanel.Invalidate();
                return true;
            };
            Func<Tuple<int, Database.Autotests.Autotest>, bool> undoAction = (value) =>
            {
                if (value.Item2 != focusedAutotest)
                {
                    OnAutotestChangeRequested(new AutotestChangeRequestedEventArgs(value.Item2));
                }

                // Undo finds the pasted step by position (index plus offset), so it relies on the
                // panel order being as it was right after the paste.
                StepControl copyStepControl = (flowPanel.Controls[value.Item1 + offset] as StepControl);
                if (copyStepControl == null)
                {
                    return false;
                }
                RemoveMeasurementStepControl(flowPanel, value.Item2, copyStepControl, copyStepControl.IStep);
                return true;
            };

            UserActionWithSavedValues<Tuple<int, Database.Autotests.Autotest, IATStep>, Tuple<int, Database.Autotests.Autotest>> userAction = new UserActionWithSavedValues<Tuple<int, Database.Autotests.Autotest, IATStep>, Tuple<int, Database.Autotests.Autotest>>(
                new Tuple<int, Database.Autotests.Autotest, IATStep>(index, focusedAutotest, step),
                new Tuple<int, Database.Autotests.Autotest>(index, focusedAutotest),
                doAction,
                undoAction);

            userActionManager.Do(userAction);
        }

        private void bbiPasteBefore_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PasteToPosition(0);
        }

        private void bbiPasteAfter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PasteToPosition(1);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// After the base repaint, fills the header area from the autotest's first HeaderStep,
        /// together with its lock, readonly and shortcut code values. When there is no HeaderStep,
        /// First throws and the error is logged, and the header controls keep their earlier
        /// contents.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            if (focusedAutotest != null)
            {
                try
                {

                    HeaderStep headerStep = focusedAutotest.Steps.First(x => x is HeaderStep) as HeaderStep;

                    if (headerStep.Image != null)
                    {
                        pictureEdit1.Image = headerStep.Image.Image;
                    }
                    else
                    {
                        pictureEdit1.Image = null;
                    }
                    lblDescription.Text = headerStep.Description;
                    lblAutotestName.Text = headerStep.Name;
                    // Setting these check boxes raises their CheckedChanged handlers, which write
                    // the same values back to the autotest.
                    cbLock.Checked = focusedAutotest.Lock;
                    chkReadonly.Checked = focusedAutotest.Readonly;
                    txtAT_Code.Text = focusedAutotest.ShortcutCode;
                }
                catch (Exception ex)
                {
                    MLogger.WriteError("Error on Refesh autotest View", ex);
                }
            }
        }

        private void ATView_Load(object sender, EventArgs e)
        {
            // Skipped in design mode, because the palettes read the template and the data layer.
            // AutotestTemplate must already be set by the time this runs.
            if (!DesignMode)
            {
                // The property panel and the readonly box are shown only when
                // Constants.Nadstandard is set.
                if (!Constants.Nadstandard)
                {
                    propertyPanel.Visible = false;
                }

                FillWithDataDisplay();
                FillInspectionData();

                // The function palette lists the region's measurements for which IsAbsolete is
                // false, sorted by name, in the same TypeNameValuePair shape as the inspections.
                functionListBox.DataSource = InterLayer.InterLayer.IntLayer.Measurements.GetByRegion(AutotestTemplate.Header.DatabaseRegion, !Constants.Nadstandard).Where(x => !x.IsAbsolete()).OrderBy(f => f.Name).Select(y =>
                    new TypeNameValuePair(y.GetType(), new NameValuePair(y.Id.ToString(), y.Caption))).ToList();

                functionListBox.Refresh();

                functionListBox.BackColor = this.BackColor;

                if (!Constants.Nadstandard)
                {
                    chkReadonly.Visible = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds every step control from the focused autotest and then refreshes the header.
        /// </summary>
        public void Reload()
        {
            FillStepControls(focusedAutotest);
            Refresh();
        }

        /// <summary>
        /// Point of the last press in a palette list. List_MouseMove compares against it to tell a
        /// click from the start of a drag.
        /// </summary>
        private int _mX;
        private int _mY;
        private int _DDradius = 1; // a small radius to avoid DragDrop when performing a simple click
        private bool _isDragging = false;

        /// <summary>
        /// Records the press point and clears the dragging flag, so each new press can start at
        /// most one drag.
        /// </summary>
        private void List_MouseDown(object sender, MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
            _mX = e.X;
            _mY = e.Y;
            _isDragging = false;
        }

        /// <summary>
        /// Starts a drag of the selected palette item once the squared distance from the press
        /// point exceeds _DDradius. With radius 1, a move of (1, 0) gives 1 and no drag, while (1,
        /// 1) gives 2 and starts one. DoDragDrop returns only when the drag ends, and the flag then
        /// blocks a second drag until the next press.
        /// </summary>
        private void List_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragging == false && e.Button == MouseButtons.Left && _DDradius > 0)
            {
                int dx = _mX - e.X;
                int dy = _mY - e.Y;
                if (((dx * dx) + (dy * dy)) > _DDradius)
                {
                    TypeNameValuePair data = null;
                    if (sender == functionListBox)
                    {
                        data = (TypeNameValuePair)(functionListBox).SelectedItem;
                    }
                    else if (sender == inspectionsListBoxControl)
                    {
                        data = (TypeNameValuePair)(inspectionsListBoxControl).SelectedItem;
                    }
                    DoDragDrop(data, DragDropEffects.All);
                    _isDragging = true;
                    base.OnMouseMove(e);
                }
            }
        }

        /// <summary>
        /// Double-clicking a function adds its step at the end, before any footer, through the
        /// default index. The null check ignores clicks that resolve to no item.
        /// </summary>
        private void functionListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            object selected_item = ((ListBoxControl)sender).GetItem(((ListBoxControl)sender).IndexFromPoint(e.Location));
            if (selected_item != null)
            {
                functionButtonItem_ItemClick(int.Parse(((TypeNameValuePair)selected_item).NameValue.Name));
            }
        }

        /// <summary>
        /// Adds the steps panel to the flow layout panel or clears the flow layout panel
        /// </summary>
        /// <param name="add"></param>
        internal void FlowLayoutPanel(bool add)
        {
            // Clear only detaches stepsFlowControl and does not dispose it, so a later call with
            // true can put the same panel back. The Contains check keeps it from being added
            // twice.
            if (add)
            {
                //check if flowLayoutPanel Contains stepsFlowControl
                if (!flowLayoutPanel.Controls.Contains(stepsFlowControl))
                {
                    flowLayoutPanel.Controls.Add(stepsFlowControl);
                }
            }
            else
            {
                flowLayoutPanel.Controls.Clear();
            }
        }

        /// <summary>
        /// Must be called before the view loads, because loading and all the edits read the
        /// template.
        /// </summary>
        internal void SetAutotestTemplate(AutotestTemplate autotestTemplate)
        {
            this.autotestTemplate = autotestTemplate;
        }

        #endregion

        #region Events

        /// <summary>
        /// Lets derived views react to the request; the null check skips raising the event when
        /// nobody has subscribed.
        /// </summary>
        protected virtual void OnAutotestChangeRequested(AutotestChangeRequestedEventArgs args)
        {
            if (AutotestChangeRequested != null)
            {
                AutotestChangeRequested(this, args);
            }
        }

        /// <summary>
        /// Carries the autotest that an undo or redo action belongs to.
        /// </summary>
        public class AutotestChangeRequestedEventArgs : EventArgs
        {
            private Database.Autotests.Autotest autotest;

            public Database.Autotests.Autotest RequestedAutotest
            {
                get { return autotest; }
            }

            public AutotestChangeRequestedEventArgs(Database.Autotests.Autotest autotest)
            {
                this.autotest = autotest;
            }
        }

        #endregion

        /// <summary>
        /// Writes the lock flag straight to the focused autotest; the change is not recorded for
        /// undo.
        /// </summary>
        private void cbLock_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit control = sender as CheckEdit;
            focusedAutotest.Lock = control.Checked;
        }

        /// <summary>
        /// Writes the readonly flag straight to the focused autotest, also outside the undo
        /// manager. txtAT_Code_EditValueChanging reads this flag.
        /// </summary>
        private void chkReadonly_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit control = sender as CheckEdit;
            focusedAutotest.Readonly = control.Checked;
        }

        /// <summary>
        /// Rejects every edit of the shortcut code while the autotest is readonly, except while the
        /// autotest is loading.
        /// </summary>
        private void txtAT_Code_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (focusedAutotest.Readonly && !focusedAutotest.IsLoading)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Checks the shortcut code when focus leaves the box, except while loading. A code already
        /// used by another autotest cancels the focus change and shows a message that closes by
        /// itself, and the outcome is copied into Cancel. Only a code that passes the check is
        /// written to the autotest.
        /// </summary>
        private void txtAT_Code_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!focusedAutotest.IsLoading)
            {
                int result = IsShortcutCodeCorrect();
                if (result == 1)
                {
                    e.Cancel = true;
                    Prompt.AutoCloseMessageBox(Messages.ShortcutCodeExists, 1700);
                }
                else if (result == 2)
                {
                    e.Cancel = true;
                }
                this.Cancel = e.Cancel;
                if (result == 0)
                {
                    TextEdit control = sender as TextEdit;
                    focusedAutotest.ShortcutCode = control.Text;
                }
            }
        }

        /// <summary>
        /// Returns 1 when the entered code is not empty and another item of the same template, told
        /// apart by Id, already uses it; otherwise it returns 0, and empty text never conflicts.
        /// The match is exact and case-sensitive, so with "AB12" in use, "AB12" gives 1 and "ab12"
        /// gives 0. The box takes at most four characters.
        /// </summary>
        internal int IsShortcutCodeCorrect()
        {
            int result = 0;
            if (txtAT_Code.Text.Length > 0)
            {
                string code = txtAT_Code.Text;
                bool existCodes = focusedAutotest.AutotestTemplate.AutotestItems.Where(x => x.Id != focusedAutotest.Id).Any(x => x.ShortcutCode.Equals(code));
                if (existCodes)
                {
                    result = 1;
                }
            }
            return result;
        }

        private void txtAT_Code_Validated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Double-clicking an inspection adds a step for it at the end, before any footer. The null
        /// check ignores clicks that resolve to no item.
        /// </summary>
        private void inspectionsListBoxControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            object selected_item = ((ListBoxControl)sender).GetItem(((ListBoxControl)sender).IndexFromPoint(e.Location));
            if (selected_item != null)
            {
                inspectionButtonItem_ItemClick(int.Parse(((TypeNameValuePair)selected_item).NameValue.Name));
            }
        }

        /// <summary>
        /// Clicking empty space in the steps panel moves focus to the panel, away from editors such
        /// as txtAT_Code.
        /// </summary>
        private void stepsFlowControl_Click(object sender, EventArgs e)
        {
            (sender as Control).Focus();
        }
    }
}
