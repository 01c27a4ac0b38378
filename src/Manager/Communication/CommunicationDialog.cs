/*
 * Runs a step sequence in a dialog. The constructor subscribes to the sequence's events and builds
 * one control per step, and loading the dialog puts a fresh port selector into the step panel.
 * Start saves the chosen port into the aggregator settings, turns itself into a Stop button and
 * queues Execute on the UI thread, and the completion handler runs after Execute returns. State
 * changes show messages or a merge prompt and then swap the step's control into the panel. Error,
 * invalid-credential or cancel states reset the buttons and bring back the port selector.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Manager.Util;
using Manager.Main.ApplicationStructureTranslator;

namespace Manager.Communication
{
    public partial class CommunicationDialog : DevExpress.XtraEditors.XtraForm
    {
        private bool autoStart = false;
        private NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public Controls.Browser.BaseBrowser CurrentBrowser { get; set; }
        public bool AutoStart
        {
            set
            {
                this.autoStart = value;
            }
            get
            {
                return this.autoStart;
            }
        }
        /// <summary>
        /// True from enableStartButtons(false) until enableStartButtons(true); startButton_Click
        /// reads it to decide between cancelling and starting.
        /// </summary>
        bool inProgress;

        /// <summary>
        /// Filled once by addStep in the constructor; a step whose control could not be created, or
        /// whose ControlType has no case, has no entry.
        /// </summary>
        Dictionary<Main.Communication.IStep, Control> stepControlDictionary;
        private string eventName = "";
        Main.Communication.IStepSequence stepSequence;        
        /// <summary>
        /// Steps get their controls in the order the sequence enumerates them, and the header label
        /// shows the sequence name.
        /// </summary>
        public CommunicationDialog(Main.Communication.IStepSequence stepSequence)
        {
            this.stepSequence = stepSequence;

            this.InitializeComponent();
            stepSequence.StateChanged += stepSequence_StateChanged;
            stepSequence.Progress += stepSequence_Progress;
            stepSequence.OutputData += stepSequence_OutputData;
            
            stepControlDictionary = new Dictionary<Main.Communication.IStep, Control>();

            foreach (Main.Communication.IStep step in this.stepSequence.Steps)
            {
                addStep(step);
            }
            this.lblComunication.Text = stepSequence.SequenceName;
        }

        /// <summary>
        /// Replaces the panel content with a new ComPortSelection that has no step, so
        /// startSequence finds a selector at Controls[0] and can run again. Invoke needs the
        /// panel's handle to exist, which holds when called from Load or later. Adding the selector
        /// triggers its Load, which reloads and preselects the port.
        /// </summary>
        private void InitializeComponent2()
        {
            ComPortSelection comPortSelector = new ComPortSelection(null);
            this.pnlStepControl.Invoke(new EventHandler(delegate(object o, EventArgs e)
            {
                pnlStepControl.Controls.Clear();
                pnlStepControl.Controls.Add(comPortSelector);              
            }));
        }

        void stepSequence_OutputData(object sender, Main.Communication.OutputEventArgs args)
        {
            ProjectListControl localSequence = getStepControl(args.Step) as ProjectListControl;
        }

        /// <summary>
        /// May run on whichever thread raises the event, so each message box is marshalled through
        /// Invoke. While CancelPending is true no message or merge prompt appears, but the panel is
        /// still updated below.
        /// </summary>
        void stepSequence_StateChanged(object sender, Main.Communication.StateChangedEventArgs args)
        {

            if (stepSequence.CancelPending == false)
                switch (args.Step.StepState)
                {
                    case Main.Communication.StepState.InvalidCredentialsReceived:
                        {
                            this.Invoke(new Action(() =>
                            {
                                Manager.WindowsComponents.Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.NotEnoughPrivileges);
                            }));

                        } break;
                    case Main.Communication.StepState.ErrorOccured:
                        {
                            this.Invoke(new Action(() =>
                            {
                                Manager.WindowsComponents.Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.ErrorOccured);
                            }));
                        } break;
                    case Main.Communication.StepState.NoOpenedProjects:
                        {
                            this.Invoke(new Action(() => {

                                Manager.WindowsComponents.Prompt.ShowMessageBoxInfo(ResourceDealer.Properties.Messages.NoOpenedProjects);
                            }));
                        } break;
                    case Main.Communication.StepState.InstrumentNotSupported:
                        {
                            this.Invoke(new Action(() =>
                                {
                                    Manager.WindowsComponents.Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.NotSupportedInstrument);
                                }));
                        }break;
                    case Main.Communication.StepState.OldFirmware:
                        {
                            this.Invoke(new Action(() =>
                                 {
                                     Manager.WindowsComponents.Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.OldFirmware);
                                 }));
                        }break;

                    // The text comes from a fixed GeneralDownloadUploadErrors value, not from the
                    // step, so every such failure shows the same message.
                    case Main.Communication.StepState.GeneralUploadDownloadError:
                        {
                            this.Invoke(new Action(() =>
                            {
                                Manager.WindowsComponents.Prompt.ShowMessageBoxError(
                                    ((PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors)3
                                    ).ToFormatedString());
                            }));
                        }break;

                    case Main.Communication.StepState.NoResultsForDownload:
                        {
                            this.Invoke(new Action(() =>
                                {
                                    Manager.WindowsComponents.Prompt.ShowMessageBoxInfo(ResourceDealer.Properties.Messages.NoResultsToDownload);
                                }));
                        }break;

                    case Main.Communication.StepState.WrongInstrumentRegion:
                        {
                            this.Invoke(new Action(() =>
                                {
                                    Manager.WindowsComponents.Prompt.ShowMessageBoxInfo(ResourceDealer.Properties.Messages.WrongInstrumentRegion);
                                }));
                        } break;

                    case Main.Communication.StepState.LatestFirmwareAlreadyInstalled:
                        {
                            this.Invoke(new Action(() =>
                                {
                                    Manager.WindowsComponents.Prompt.ShowMessageBoxInfo(ResourceDealer.Properties.Messages.LatestFirmwareAlreadyInstalled);
                                }));
                        } break;

                    // When InstrumentData is set, the message names the instrument as Name plus a
                    // space plus ProfileCode; otherwise the generic error message is shown.
                    case Main.Communication.StepState.NoFirmwarePackages:
                        {
                            this.Invoke(new Action(() =>
                                {
                                    if (stepSequence.InstrumentData != null)
                                    {
                                        Manager.WindowsComponents.Prompt.ShowMessageBoxInfo(string.Format(ResourceDealer.Properties.Messages.FwNotExists
                                            , stepSequence.InstrumentData.Name + " " + stepSequence.InstrumentData.ProfileCode));
                                    }
                                    else
                                        Manager.WindowsComponents.Prompt.ShowMessageBoxInfo(string.Format(ResourceDealer.Properties.Messages.ErrorOccured));
                                })
                                );
                        } break;

                    // Only when IsNewData is false, a three-button dialog asks how duplicates are
                    // merged. This dialog is shown on the calling thread without Invoke.
                    // Cancelling sets the step to Cancel and returns before
                    // panelStepControlUpdate. Otherwise the step is set to Finish whatever
                    // ButtonPressed was.
                    case Main.Communication.StepState.CounterProjectsLoaded:
                        {
                            if (stepSequence.IsNewData == false)
                            {
                                using (Manager.WindowsComponents.TripleButtonDialog dialog = new Manager.WindowsComponents.TripleButtonDialog(
                                        ResourceDealer.Properties.Resources.Merge
                                        , ResourceDealer.Properties.Messages.MergeDuplicatesUsingInstrument
                                        , ResourceDealer.Properties.Messages.MergeDuplicatesUsingDest
                                        , ResourceDealer.Properties.Messages.DoNotMerge
                                        ))
                                {
                                    if (dialog.ShowDialog() == DialogResult.Cancel)
                                    {
                                        args.Step.StepState = Main.Communication.StepState.Cancel;
                                        return;
                                    }
                                    // Button index 0 maps to UseInstrumentData, 1 to
                                    // UseCurrentData and 2 to LeaveDuplicates. For example,
                                    // pressing the second button gives index 1, which sets
                                    // MergeType to UseCurrentData. Any other value leaves
                                    // MergeType unchanged.
                                    switch (dialog.ButtonPressed)
                                    {
                                        case 0:
                                            {
                                                stepSequence.MergeType = Main.Communication.MergeType.UseInstrumentData;
                                            } break;
                                        case 1:
                                            {
                                                stepSequence.MergeType = Main.Communication.MergeType.UseCurrentData;
                                            } break;
                                        case 2:
                                            {
                                                stepSequence.MergeType = Main.Communication.MergeType.LeaveDuplicates;
                                            } break;
                                    }
                                }
                                args.Step.StepState = Main.Communication.StepState.Finish;
                            }
                        }break;
                }

            // Reached for every state except the merge-cancel path, so the panel shows the current
            // step's control.
            panelStepControlUpdate(args.Step);
        }

        /// <summary>
        /// Progress may come from another thread; Invoke runs the control update on the UI thread
        /// and blocks until it finishes.
        /// </summary>
        void stepSequence_Progress(object sender, Main.Communication.ProgressEventArgs args)
        {
            this.Invoke(new Action(() =>
            {
                stepControlUpdate(args);
            }));
        }

        /// <summary>
        /// getStepControl calls FillStepData before UpdateCounter, so every progress event also
        /// refills the step's data. Null steps and steps with ControlType None are skipped.
        /// </summary>
        private void stepControlUpdate(Main.Communication.ProgressEventArgs args)
        {
            Control stepControl = getStepControl(args.Step);
            if (stepControl != null)
            {
                (stepControl as IStepControl).UpdateCounter(args.Counter, args.Total, args.ProgressName);
                stepControl.Refresh();
            }
        }

        private void stopControlAnimation(Main.Communication.ProgressEventArgs args)
        {
            Control stepControl = getStepControl(args.Step);
            if (stepControl != null)
            {
                (stepControl as IStepControl).StopControlAnimation();
                stepControl.Refresh();
            }
        }

        /// <summary>
        /// Swaps the step's control into the panel, going through Invoke when called off the UI
        /// thread; only the direct path calls Refresh. Afterwards, if the whole sequence is in
        /// InvalidCredentialsReceived, ErrorOccured or Cancel, Start is restored and the port
        /// selector replaces the control just shown.
        /// </summary>
        private void panelStepControlUpdate(Main.Communication.IStep step)
        {
            Control stepControl = getStepControl(step);
            if (stepControl != null)
            {
                if (pnlStepControl.InvokeRequired)
                {
                    pnlStepControl.Invoke(new EventHandler(delegate(object o, EventArgs e)
                    {
                        pnlStepControl.Controls.Clear();
                        pnlStepControl.Controls.Add(stepControl);
                    }));
                }
                else
                {
                    pnlStepControl.Controls.Clear();
                    pnlStepControl.Controls.Add(stepControl);
                    pnlStepControl.Refresh();
                }
            }
            if (stepSequence.SequenceState == 
                Main.Communication.StepState.InvalidCredentialsReceived ||
                stepSequence.SequenceState == Main.Communication.StepState.ErrorOccured ||
                stepSequence.SequenceState == Main.Communication.StepState.Cancel
                )
            {
                enableStartButtons(true);
                InitializeComponent2();
            }
        }

        /// <summary>
        /// Returns null for a null step or ControlType None. For any other step the dictionary
        /// indexer throws KeyNotFoundException when addStep created no entry. FillStepData runs on
        /// each lookup.
        /// </summary>
        private Control getStepControl(Main.Communication.IStep step)
        {
            if (step == null || step.ControlType == Main.Communication.StepControlType.None)
                return null;
            
            IStepControl stepControl = stepControlDictionary[step] as IStepControl;
            stepControl.FillStepData();
            return stepControl as Control;
        }

        /// <summary>
        /// Creates the control that matches the step's ControlType. A type without a case, such as
        /// None, adds nothing. A creation failure, or an ArgumentException from adding the same
        /// step twice, is logged and leaves the step without a control.
        /// </summary>
        private void addStep(Main.Communication.IStep step)
        {
            try
            {
                switch (step.ControlType)
                {
                    case Main.Communication.StepControlType.Description:
                        {
                            DescriptionLabelControl control = new DescriptionLabelControl(step);
                            stepControlDictionary.Add(step, control);
                        } break;
                    case Main.Communication.StepControlType.DescriptionProgress:
                        {
                            DescriptionLabelWithProgressControl control = new DescriptionLabelWithProgressControl(step);
                            stepControlDictionary.Add(step, control);
                        } break;
                    
                    case Main.Communication.StepControlType.SelectVersion:
                        {
                            ProjectListControl control = new ProjectListControl(step);
                            stepControlDictionary.Add(step, control);
                        } break;

                    case Main.Communication.StepControlType.SelectComPort:
                        {
                            ComPortSelection control = new ComPortSelection(step);
                            stepControlDictionary.Add(step, control);
                        } break;

                    case Main.Communication.StepControlType.ContinualProgress:
                        {
                            DescriptionLabelWithContProgressControl control = new DescriptionLabelWithContProgressControl(step);
                            stepControlDictionary.Add(step, control);
                        } break;
                }
            }
            catch 
            {
                MLogger.WriteError("Cn not create gui for step " + step.Description);
            }
        }

        /// <summary>
        /// The port selector is shown first, so the user picks a port before starting.
        /// </summary>
        private void CommunicationDialog_Load(object sender, EventArgs e)
        {
            InitializeComponent2();            
        }
        /// <summary>
        /// While a run is in progress the button acts as Stop: it requests cancellation and
        /// disables itself until enableStartButtons re-enables it.
        /// </summary>
        private void startButton_Click(object sender, EventArgs e)
        {
            if (inProgress)
            {
                stepSequence.Cancel();
                startButton.Enabled = false;
                return;
            }
            startSequence();
        }

        /// <summary>
        /// Proceeds only when the panel's first control is a ComPortSelection, which holds after
        /// Load or after a reset by panelStepControlUpdate; otherwise the click does nothing. The
        /// selected name, which may be null, is saved together with the current port speed before
        /// the run starts.
        /// </summary>
        private void startSequence()
        {
            if(this.stepSequence!=null)
            {
                if(pnlStepControl.Controls[0] is ComPortSelection)
                {
                    string portName = (pnlStepControl.Controls[0] as ComPortSelection).GetSelectedComPort();
                    using (PhyInterface.Aggregator.AggregatorInterface si = new PhyInterface.Aggregator.AggregatorInterface())
                    {
                        si.AggregatorSettings.SavedSerialPortName = portName;
                        si.AggregatorSettings.SavedBlueToothLag = 1000;
                        si.ChangeSerialPortValues(si.AggregatorSettings.SavedSerialPortName, si.AggregatorSettings.SavedSerialPortSpeed,true);
                        si.AggregatorSettings.Serialize(si.SerialPort);
                        si.SaveAggregatorSettings();
                    }

                    // Marks the run as in progress, turns Start into Stop and disables Close
                    // before Execute is queued.
                    enableStartButtons(false);
                    // BeginInvoke posts the run to the UI message queue so the click handler
                    // returns first; worker_RunWorkerCompleted runs only once Execute has
                    // returned.
                    this.BeginInvoke(new Action(()=>
                        {
                            this.stepSequence.Execute();
                            worker_RunWorkerCompleted();                   
                        })
                    );
                }

            }
        }

        /// <summary>
        /// Re-enables Close. For Cancel it shows a message that closes itself after 800 ms. For
        /// Finish it blocks the current thread for one second and then closes the form. Other
        /// states leave the dialog open.
        /// </summary>
        private void worker_RunWorkerCompleted()
        {
            enableCloseButtons(true);

            switch (this.stepSequence.SequenceState)
            {
                case Main.Communication.StepState.Cancel:
                    {
                        this.Invoke(new Action(() =>
                        {
                            Manager.WindowsComponents.Prompt.AutoCloseMessageBox(ResourceDealer.Properties.Resources.OperationCanceledByUser, 800);
                        }));
                    } break;
                case Main.Communication.StepState.Finish:
                    {
                        System.Threading.Thread.Sleep(1000);
                        closeButton_Click(null, null);
                    } break;
            }
        }

        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.stepSequence.Execute();

        }

        private void FinishComunicate()
        {
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// inProgress is set on the calling thread before the UI update. With enable false the text
        /// becomes Stop and Close is disabled; with true it becomes Start and Close is enabled. In
        /// both cases Start ends up enabled again, undoing the disable from a Stop click.
        /// </summary>
        private void enableStartButtons(bool enable)
        {
            inProgress = !enable;
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(delegate(object o, EventArgs e)
                {
                    startButton.Text = enable ? ResourceDealer.Properties.Resources.Start : ResourceDealer.Properties.Resources.Stop;
                    startButton.Enabled = true;
                    closeButton.Enabled = enable;
                }));
            }
            else
            {
                startButton.Text = enable ? ResourceDealer.Properties.Resources.Start : ResourceDealer.Properties.Resources.Stop;
                startButton.Enabled = true;
                closeButton.Enabled = enable;
            }
        }

        /// <summary>
        /// Marshals to the button's thread when needed; used after a run so the dialog can be
        /// closed whatever state it ended in.
        /// </summary>
        private void enableCloseButtons(bool enable)
        {
            if (this.closeButton.InvokeRequired)
            {
                this.closeButton.Invoke(new EventHandler(delegate(object o, EventArgs e)
                {
                    closeButton.Enabled = enable;
                }));
            }
            else
            {
                this.closeButton.Enabled = enable;
            }
        }

        /// <summary>
        /// Also called directly with null arguments from worker_RunWorkerCompleted after a finished
        /// sequence.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            UIHelper.CloseFormSmooth(this);
        }

        private void translator_DownloadStepExecutedHandler(object sender, EventArgs e)
        {
        }

        private void CommunicationDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
