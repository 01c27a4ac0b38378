/*
 * A rounded user control that shows one autotest step: its title, a loop-count spinner and a flow
 * panel with one CommandControl per command. Building it from a step sets the spinner and fills
 * the panel. UpdateStep later writes the panel order and the spinner value back into the step.
 * Drops, up/down clicks and context-menu actions are not applied here. They are forwarded as
 * events for the owner to act on, and the owner uses FocusedCommandControl to know which command
 * was right-clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Manager.Helpers;
using Manager.Database.Autotests;
using Manager.Database;
using Manager.DevHelper;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using Manager.Util;

namespace Manager.Autotests
{
    public class StepControl: RoundedUserControl
    {
        #region fields

        /// <summary>
        /// Set on every mouse-up over a command control, not only on right-clicks, and set to null
        /// when the sender is not a CommandControl. Copy reads it, and owners read it through
        /// FocusedCommandControl when they handle delete and paste.
        /// </summary>
        private CommandControl focusedCommandControl;
        private IATStep iStep;

        private IContainer components;
        private FlowLayoutPanel commandInStepPanel;
        private Panel panel1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private PopupMenu pmRightClick;
        private BarButtonItem bbiDelete;
        private BarButtonItem bbiCopy;
        private BarButtonItem bbiPasteBefore;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private Panel panel2;
        private DevExpress.XtraEditors.LabelControl lblLoop;
        private DevExpress.XtraEditors.SpinEdit spinLoop;
        private BarButtonItem bbiPasteAfter;

        #endregion
        #region properites

        /// <summary>
        /// Setting the step also copies its AllowDrag flag onto the control, so a null step throws
        /// here.
        /// </summary>
        public IATStep IStep
        {
            get { return iStep; }
            private set
            {
                iStep = value;
                AllowDrag = value.AllowDrag;
            }
        }

        #endregion

        /// <summary>
        /// Wires the three drop zones: panel1 maps to DropPosition.First, panel2 to Last and the
        /// command panel to Insert. The rounded Region is built from the designer size here and
        /// rebuilt on every resize. Any failure is logged and rethrown.
        /// </summary>
        public StepControl()
        {
            try
            {
                InitializeComponent();
                panel1.DragDrop += (sender, e) => OnCommandDragDrop(DropPosition.First, e);
                panel2.DragDrop += (sender, e) => OnCommandDragDrop(DropPosition.Last, e);
                commandInStepPanel.DragDrop += (sender, e) => OnCommandDragDrop(DropPosition.Insert, e);
                DefaultColor = BackColor;
                Region = GraphicsExtension.GetRoundedRegion(Width, Height);
                spinLoop.EditValueChanging += OnSpinLoopEditValueChanging;
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on create Step Control", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Numbers commands by their order among CommandControls only. For example, controls
        /// [command, other, command] get indexes 0 and 1, because a non-command control does not
        /// use up an index.
        /// </summary>
        private void repairIndexes(ControlCollection controlCollection)
        {
            var i = 0;
            foreach (var control in controlCollection)
                if (control is CommandControl)
                    (control as CommandControl).Command.Index = i++;
        }

        /// <summary>
        /// Header and footer steps have no loop count, so the spinner and its label are hidden.
        /// Otherwise the spinner shows IStep.Count, and if setting it fails, the error is logged
        /// and construction continues.
        /// </summary>
        public StepControl(IATStep istep)
            : this()
        {
            //init other properties
            IStep = istep;

            if (IStep is HeaderStep || IStep is FooterStep)
            {
                lblLoop.Visible = false;
                spinLoop.Visible = false;
            }
            else
            {
                try
                {
                    spinLoop.EditValue = IStep.Count;
                }
                catch (Exception ex)
                {
                    MLogger.WriteError("Error creating loop command", ex);
                }
            }

            FillWithCommands();
        }

        /// <summary>
        /// Appends a control for each command to the panel without clearing it first, so a second
        /// call adds duplicate controls. Commands with Id 8 or 9 get no control. Each control gets
        /// the step as its ParentStep and has its mouse, drag and up/down events routed back into
        /// this control. An exception is logged and ends the loop, leaving the controls added so
        /// far in place; the panel is repainted in either case.
        /// </summary>
        public void FillWithCommands()
        {
            try
            {
                foreach (IATCommand command in IStep.Commands)
                {
                    switch (command.Id)
                    {
                        case 8:
                        case 9:
                            continue;
                    }
                    var commandControl = new CommandControl(command);
                    //make sure all commands know which step they belong to
                    commandControl.Command.ParentStep = IStep;
                    commandControl.MouseUp += commandControl_MouseUp;
                    commandControl.DragOver += cmd_DragOver;
                    commandControl.MouseDoubleClick += CommandControl_MouseDoubleClick;
                    commandControl.DragDrop += cmd_DragDrop;
                    commandControl.UpDownButtonClicked += cmd_OnUpDownButtonClicked;
                    //add the control to the step
                    commandInStepPanel.Controls.Add(commandControl);
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on fill Commands " + ex.Message);
            }
            commandInStepPanel.Invalidate();
        }

        #region drgadnd
        public void cmd_DragDrop(object sender, DragEventArgs e)
        {
            OnCommandDragDrop(DropPosition.Insert, e);
        }
        public void cmd_OnUpDownButtonClicked(object sender, UpDownArgs e)
        {
            OnCommandUpDownButtonClicked(sender, e);
        }
        /// <summary>
        /// Over a command control, a drag is accepted as Move only when it carries a DragDropInfo
        /// whose control is a CommandControl from outside this panel, so dropping onto a command
        /// within the same step is refused. Without a DragDropInfo the effect is left unchanged. If
        /// reading the data throws, the error is logged and the effect stays Move.
        /// </summary>
        public void cmd_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof (DragDropInfo)))
            {
                e.Effect = DragDropEffects.Move;
                var objData = (DragDropInfo) e.Data.GetData(typeof (DragDropInfo));
                try
                {
                    if (objData.Control.Parent == commandInStepPanel)
                    {
                        //cannot copy within the panel
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                    if (objData.Control is CommandControl)
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                catch (Exception ex)
                {
                    MLogger.WriteError("Error on command drag over" + ex.Message);
                }
            }
        }
        #endregion

        #region helpers
        /// <summary>
        /// Returns the panel position of the first control whose command is exactly the given type
        /// (subclasses do not match) and has the given Id, or -1 if none does. Every control in the
        /// panel is cast to CommandControl.
        /// </summary>
        private int getCommandById(int id, Type type)
        {
            foreach (CommandControl c in commandInStepPanel.Controls)
            {
                if (c.Command.GetType().Equals(type))
                {
                    int ID = c.Command.Id;
                    if (ID.Equals(id))
                    {
                        return commandInStepPanel.Controls.IndexOf(c);
                    }
                }
            }
            return -1;
        }

        private void panel1_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }
        /// <summary>
        /// Header steps show a resource title instead of their name. The text is drawn at offset
        /// (7,3) in the default DevExpress font.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            if (IStep is HeaderStep)
            {
                g.DrawString(ResourceDealer.Properties.Resources.FirstStep, DevExpress.Utils.AppearanceObject.DefaultFont, Brushes.Black, 7, 3);
            }
            else
            {
                g.DrawString(IStep.Name, DevExpress.Utils.AppearanceObject.DefaultFont, Brushes.Black, 7, 3);
            }
        }

        /// <summary>
        /// Clears the step's command list and rebuilds it from the panel in display order, setting
        /// each Index to its panel position. Commands that have no control, such as those with Id 8
        /// or 9 skipped by FillWithCommands, are therefore no longer in the list afterwards. The
        /// spinner value is parsed as an integer into Count. A non-command control in the panel
        /// throws, and any error is wrapped as "Error on updateStep", leaving the list only partly
        /// rebuilt.
        /// </summary>
        internal void UpdateStep(int index)
        {
            try
            {
                var isFirstOrLast = IStep is HeaderStep || IStep is FooterStep;
                IStep.Commands.Clear();
                IStep.Count = int.Parse(spinLoop.EditValue.ToString());
                for (var i = 0; i < commandInStepPanel.Controls.Count; i++)
                {
                    if (commandInStepPanel.Controls[i] is CommandControl)
                    {
                        var c = (commandInStepPanel.Controls[i] as CommandControl).Command;
                        c.Index = i;
                        IStep.Commands.Add(c);
                    }
                    else throw new Exception("step error");
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error on updateStep", ex);
            }
        }

        /// <summary>
        /// The rounded Region depends on the control's size, so it is rebuilt after each resize.
        /// </summary>
        private void StepControl_Resize(object sender, EventArgs e)
        {
            Invalidate();
            Region = GraphicsExtension.GetRoundedRegion(Width, Height);
        }
        #endregion

        private void panel1_MouseLeave(object sender, EventArgs e)
        {
            toolTipController1.HideHint();
        }

        /// <summary>
        /// On right-click, the menu is set up for the clicked command. Flow commands with Id 7 or
        /// 12 hide Delete and Copy and disable Paste After. Both paste items are enabled only when
        /// the clipboard holds a CommandControl. The popup opens at the mouse position converted to
        /// screen coordinates.
        /// </summary>
        public void commandControl_MouseUp(object sender, MouseEventArgs e)
        {
            focusedCommandControl = sender as CommandControl;
            if (focusedCommandControl != null && e.Button == MouseButtons.Right)
            {
                var flowCreate = focusedCommandControl.Command as ATCFlowCommand;
                var isFlowCreate = flowCreate != null && (flowCreate.Id == 7 || flowCreate.Id == 12);
                bbiDelete.Visibility = XtraHelper.GetVisibility(focusedCommandControl != null && !isFlowCreate);
                bbiCopy.Visibility = XtraHelper.GetVisibility(focusedCommandControl != null && !isFlowCreate);
                bbiPasteBefore.Enabled = AutotestClipboard.ClipboardData is CommandControl;
                bbiPasteAfter.Enabled = AutotestClipboard.ClipboardData is CommandControl && !isFlowCreate;
                pmRightClick.ShowPopup(focusedCommandControl.PointToScreen(e.Location));
            }
        }
        #region edit command onDoubleClick
        /// <summary>
        /// Opens the detail dialog only when the command's runtime type is exactly ATCFlowCommand
        /// or ATCControl, matched by full type name. A locked autotest opens the dialog with
        /// EditNone; otherwise parameters and limits are editable. Only an OK result commits the
        /// values and marks the template as modified.
        /// </summary>
        public void CommandControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var cc = sender as CommandControl;
            var mode = FunctionControlEditMode.EditParametersAndLimits;
            if ((IStep.IAutotestItem as Autotest).Lock)
            {
                mode = FunctionControlEditMode.EditNone;
            }
            switch (cc.Command.GetType().ToString())
            {
                case "Manager.Database.Autotests.ATCFlowCommand":
                case "Manager.Database.Autotests.ATCControl":
                {
                    using (AutotestCommandDetailForm detailForm = new AutotestCommandDetailForm(this.IStep.IAutotestItem.AutotestTemplate, cc.Command, mode))
                    {
                        if (detailForm.ShowDialog() == DialogResult.OK)
                        {
                            detailForm.CommitValues();
                            IStep.IAutotestItem.AutotestTemplate.Modified = true;
                        }
                    }
                }
                    break;
            }
        }
        #endregion

        #region ContextmenuClick

        private void bbiDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnCommandDeleteClicked(EventArgs.Empty);
        }

        private void bbiCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Stores a reference to the control itself, not a copy of its command.
            AutotestClipboard.ClipboardData = focusedCommandControl;
        }

        private void bbiPastebefore_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnCommandPasteBefore(e);
        }

        private void bbiPasteafter_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnCommandPasteAfter(e);
        }
        #endregion

        /// <summary>
        /// Shared by panel1 and panel2. Only controls dragged from a parent named
        /// "commandDefinitionflowLayoutPanel" are accepted, as Move; anything else gets None.
        /// </summary>
        private void panel1_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.Data.GetDataPresent(typeof(DragDropInfo)))
            {
                if (((DragDropInfo)e.Data.GetData(typeof(DragDropInfo))).Control.Parent.Name == "commandDefinitionflowLayoutPanel")
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        private void spinLoop_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike cmd_DragOver, the empty area of the command panel accepts any CommandControl,
        /// including one already in this panel.
        /// </summary>
        private void commandInStepPanel_DragOver(object sender, DragEventArgs e)
        {
            var objData = e.Data.GetData(typeof(DragDropInfo));
            if (objData != null && (objData as DragDropInfo).Control is CommandControl)
            {
                e.Effect = DragDropEffects.Move;
            }
            else e.Effect = DragDropEffects.None;
        }

        private void lblLoop_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        protected virtual void OnSpinLookValueChanging(ChangingEventArgs args)
        {
            if (SpinLookValueChanging != null) SpinLookValueChanging(this, args);
        }

        private void OnSpinLoopEditValueChanging(object sender, ChangingEventArgs e)
        {
            OnSpinLookValueChanging(e);
        }

        /// <summary>
        /// Detaches the changing handler while the value is set, so a programmatic update does not
        /// raise SpinLookValueChanging, and reattaches it at the end. After validation the caret is
        /// moved to the end of the text.
        /// </summary>
        public void SetSpinLookValue(object value)
        {
            spinLoop.EditValueChanging -= OnSpinLoopEditValueChanging;
            spinLoop.Focus();
            spinLoop.EditValue = value;
            spinLoop.DoValidate();
            var te = this.spinLoop;
            if (this.spinLoop != null)
            {
                te.SelectionStart = te.Text.Length;
                te.SelectionLength = 0;
                te.ScrollToCaret();
            }
            spinLoop.EditValueChanging += OnSpinLoopEditValueChanging;
        }

        /// <summary>
        /// The sender is this step control, and the DropPosition tells the owner which zone
        /// received the drop.
        /// </summary>
        public delegate void CommandDragEventHandler(object sender, DropPosition dropPosition, DragEventArgs e);
        public event CommandDragEventHandler CommandDragDrop;
        public delegate void CommandUpDownBtnHandler(object sender, object myObject, UpDownArgs myArgs);
        public event ChangingEventHandler SpinLookValueChanging;
        protected void OnCommandDragDrop(DropPosition dropPosition, DragEventArgs e)
        {
            if (CommandDragDrop != null) CommandDragDrop(this, dropPosition, e);
        }

        public FlowLayoutPanel CommandInStepPanel
        {
            get { return commandInStepPanel; }
        }

        /// <summary>
        /// Forwards the click with this control as sender and the clicked command control as
        /// myObject.
        /// </summary>
        protected virtual void OnCommandUpDownButtonClicked(object myObject, UpDownArgs e)
        {
            if (CommandUpDownButtonClicked != null) CommandUpDownButtonClicked(this, myObject, e);
        }

        public DevExpress.Utils.ToolTipController ToolTipController1
        {
            get { return toolTipController1; }
        }

        public CommandControl FocusedCommandControl
        {
            get { return focusedCommandControl; }
        }
        
        protected virtual void OnCommandDeleteClicked(EventArgs e)
        {
            if (CommandDeleteClicked != null) CommandDeleteClicked(this, e);
        }
        protected virtual void OnCommandPasteBefore(EventArgs e)
        {
            if (CommandPasteBefore != null) CommandPasteBefore(this, e);
        }
        protected virtual void OnCommandPasteAfter(EventArgs e)
        {
            if (CommandPasteAfter != null) CommandPasteAfter(this, e);
        }

        public event CommandUpDownBtnHandler CommandUpDownButtonClicked;
        public event EventHandler CommandDeleteClicked;
        public event EventHandler CommandPasteBefore;
        public event EventHandler CommandPasteAfter;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the spinner accepts integers from 1 to 20, and the context menu lists
        /// Copy, Paste Before, Paste After and Delete in that order. Sizes, texts and positions
        /// come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StepControl));
            this.commandInStepPanel = new FlowLayoutPanel();
            this.panel1 = new Panel();
            this.spinLoop = new DevExpress.XtraEditors.SpinEdit();
            this.barManager1 = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.bbiDelete = new BarButtonItem();
            this.bbiCopy = new BarButtonItem();
            this.bbiPasteBefore = new BarButtonItem();
            this.bbiPasteAfter = new BarButtonItem();
            this.lblLoop = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.pmRightClick = new PopupMenu(this.components);
            this.panel2 = new Panel();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.spinLoop.Properties)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.pmRightClick)).BeginInit();
            this.SuspendLayout();
            // 
            // commandInStepPanel
            // 
            this.commandInStepPanel.AllowDrop = true;
            resources.ApplyResources(this.commandInStepPanel, "commandInStepPanel");
            this.commandInStepPanel.BackColor = Color.Transparent;
            this.commandInStepPanel.Name = "commandInStepPanel";
            this.commandInStepPanel.DragOver += new DragEventHandler(this.commandInStepPanel_DragOver);
            // 
            // panel1
            // 
            this.panel1.AllowDrop = true;
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add(this.spinLoop);
            this.panel1.Controls.Add(this.lblLoop);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Click += new EventHandler(this.panel1_Click);
            this.panel1.DragOver += new DragEventHandler(this.panel1_DragOver);
            this.panel1.MouseDown += new MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseLeave += new EventHandler(this.panel1_MouseLeave);
            this.panel1.MouseMove += new MouseEventHandler(this.panel1_MouseMove);
            this.panel1.MouseUp += new MouseEventHandler(this.panel1_MouseUp);
            // 
            // spinLoop
            // 
            resources.ApplyResources(this.spinLoop, "spinLoop");
            this.spinLoop.MenuManager = this.barManager1;
            this.spinLoop.Name = "spinLoop";
            this.spinLoop.Properties.Appearance.BackColor = ((Color)(resources.GetObject("spinLoop.Properties.Appearance.BackColor")));
            this.spinLoop.Properties.Appearance.Options.UseBackColor = true;
            this.spinLoop.Properties.BorderStyle = BorderStyles.NoBorder;
            this.spinLoop.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(((ButtonPredefines)(resources.GetObject("spinLoop.Properties.Buttons"))))});
            this.spinLoop.Properties.IsFloatValue = false;
            this.spinLoop.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.spinLoop.Properties.Mask.EditMask = resources.GetString("spinLoop.Properties.Mask.EditMask");
            this.spinLoop.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinLoop.Properties.Mask.ShowPlaceHolders")));
            this.spinLoop.Properties.MaxValue = new decimal(new int[] {
                20,
                0,
                0,
                0});
            this.spinLoop.Properties.MinValue = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.spinLoop.EditValueChanged += new EventHandler(this.spinLoop_EditValueChanged);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] {
                this.bbiDelete,
                this.bbiCopy,
                this.bbiPasteBefore,
                this.bbiPasteAfter});
            this.barManager1.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // bbiDelete
            // 
            resources.ApplyResources(this.bbiDelete, "bbiDelete");
            this.bbiDelete.Id = 0;
            this.bbiDelete.Name = "bbiDelete";
            this.bbiDelete.ItemClick += new ItemClickEventHandler(this.bbiDelete_ItemClick);
            // 
            // bbiCopy
            // 
            resources.ApplyResources(this.bbiCopy, "bbiCopy");
            this.bbiCopy.Id = 1;
            this.bbiCopy.Name = "bbiCopy";
            this.bbiCopy.ItemClick += new ItemClickEventHandler(this.bbiCopy_ItemClick);
            // 
            // bbiPasteBefore
            // 
            resources.ApplyResources(this.bbiPasteBefore, "bbiPasteBefore");
            this.bbiPasteBefore.Id = 2;
            this.bbiPasteBefore.Name = "bbiPasteBefore";
            this.bbiPasteBefore.ItemClick += new ItemClickEventHandler(this.bbiPastebefore_ItemClick);
            // 
            // bbiPasteAfter
            // 
            resources.ApplyResources(this.bbiPasteAfter, "bbiPasteAfter");
            this.bbiPasteAfter.Id = 3;
            this.bbiPasteAfter.Name = "bbiPasteAfter";
            this.bbiPasteAfter.ItemClick += new ItemClickEventHandler(this.bbiPasteafter_ItemClick);
            // 
            // lblLoop
            // 
            resources.ApplyResources(this.lblLoop, "lblLoop");
            this.lblLoop.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblLoop.Name = "lblLoop";
            this.lblLoop.MouseDown += new MouseEventHandler(this.lblLoop_MouseDown);
            // 
            // toolTipController1
            // 
            this.toolTipController1.AutoPopDelay = 3000;
            this.toolTipController1.InitialDelay = 1000;
            // 
            // pmRightClick
            // 
            this.pmRightClick.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.bbiCopy),
                new LinkPersistInfo(this.bbiPasteBefore),
                new LinkPersistInfo(this.bbiPasteAfter),
                new LinkPersistInfo(this.bbiDelete)});
            this.pmRightClick.Manager = this.barManager1;
            this.pmRightClick.Name = "pmRightClick";
            // 
            // panel2
            // 
            this.panel2.AllowDrop = true;
            this.panel2.BackColor = Color.Transparent;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.DragOver += new DragEventHandler(this.panel1_DragOver);
            // 
            // StepControl
            // 
            this.AllowDrop = true;
            this.Appearance.BackColor = ((Color)(resources.GetObject("StepControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.commandInStepPanel);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.MinimumSize = new Size(100, 60);
            this.Name = "StepControl";
            this.Resize += new EventHandler(this.StepControl_Resize);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.spinLoop.Properties)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.pmRightClick)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    /// <summary>
    /// Names the zone that received a dropped command. First is panel1, which holds the loop
    /// spinner; Last is panel2; Insert is the command panel or a command inside it. This control
    /// never raises None.
    /// </summary>
    public enum DropPosition
    {
        None,
        First,
        Insert,
        Last
    }

    public enum UpDownBtn
        {
            Up,
            Down
        }
}
