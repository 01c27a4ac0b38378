/*
 * Builds one process-wide set of autotest settings and holds the UBasic text fragments from which
 * autotest scripts are assembled. The first constructor call finds the static parameter collection
 * null and fills it. It then runs the sequence, step and command-list initializers in that order.
 * Later instances reuse the same static collection and command set. Both statics are exposed
 * through settable properties, so any caller can replace them for every instance. The string
 * constants share the variables a, i and s and the AT_Footer label, so the fragments depend on one
 * another once concatenated into one script.
 */
namespace Manager.Database.Autotests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Структура данных для отображения списка настроек
    /// </summary>
    public partial class AutotestDataDisplay
    {
        /// <summary>
        /// UBasic constants
        /// </summary>
        public const string UBasicStartLines = "\r\na = 0\r\ni = 0\r\ns = 0";
        /// <summary>
        /// Header label of the script; set_step -1 gives it a negative step number, apart from the
        /// positive numbers the step template writes.
        /// </summary>
        public const string UBasicStartHeader = ":AT_Header" + "\r\nset_step -1";
        /// <summary>
        /// The AT_Footer label here is the target of the goto in UBasicManualProceedSubroutine, and
        /// set_step -2 gives the footer its own negative step number.
        /// </summary>
        public const string UBasicStartFooter = ":AT_Footer" + "\r\nset_step -2\r\n";
        /// <summary>
        /// Format template where {0} is the step number and {1} the loop count, e.g. string.Format
        /// with 3 and 5 yields "for i = 1 to 5", then the label step_start_3, then "set_step 3",
        /// each on its own line.
        /// </summary>
        public const string UBasicStartStep = "for i = 1 to {1} \r\n:step_start_{0}\r\nset_step {0} \r\n";
        /// <summary>
        /// Closes the for loop opened by UBasicStartStep and then resets i to 1 after the loop.
        /// </summary>
        public const string UBasicEndStep = "next i\r\ni = 1";
        /// <summary>
        /// The quit label followed by end, appended after the footer.
        /// </summary>
        public const string UBasicEndProgram = ":quit" + "\r\nend\r\n";
        /// <summary>
        /// Reads the decision into a and branches on it: 0 and 1 copy the value into s, 2 jumps to
        /// the AT_Footer label, and 3 assigns 1000 to i, the same counter the step loop uses; other
        /// values fall through to return.
        /// </summary>
        public const string UBasicManualProceedSubroutine = ":manual_proceed" + "\r\na = " + "get_proceed_decision_st" + "\r\n" +
																"    select a\r\n" + 
																"        case 0; s = 0 \r\n" +
																"        case 1; s = 1 \r\n" +
																"        case 2; goto \"" + "AT_Footer" + "\"\r\n" +
																"        case 3; i = 1000\r\n" +
																"    end_select\r\n" +
																"return\r\n";  //returns from routine

        /// <summary>
        /// Common command parameters
        /// </summary>
        private static CommandParameters commandParameters;

        /// <summary>
        /// Available UBasic Commands
        /// </summary>
        private static ATCommands commands = ATCommands.Instance;

        /// <summary>
        /// Constructor
        /// </summary>
        public AutotestDataDisplay()
        {
            // The check is on a static field, so the initializers run only while the shared
            // collection is null, normally on the first construction in the process or after the
            // property is set to null.
            if (commandParameters == null)
            {
                // This call assigns the new collection before adding anything, so even if it fails
                // part way the field is non-null and the block is not run again.
                this.InitializeComandParameters();
                this.InitializeSequenceParameters();
                this.InitializeStepParameters();
                this.InitializeCommandList();
            }
        }

        /// <summary>
        /// Gets common command parameters
        /// </summary>
        public static CommandParameters CommandParameters
        {
            // Static, so every instance reads the same collection.
            get
            {
                return commandParameters;
            }

            // Replacing the value affects all instances; assigning null makes the next constructor
            // rebuild everything.
            set
            {
                commandParameters = value;
            }
        }

        /// <summary>
        /// Gets all UBasic commands
        /// </summary>
        public static ATCommands Commands
        {
            // Defaults to ATCommands.Instance through the static field initializer.
            get
            {
                return commands;
            }
              
            // Static setter; the replacement is seen by every instance.
            set
            {
                commands = value;
            }
        }

        /// <summary>
        /// Initializes common command parameters
        /// </summary>
        private void InitializeComandParameters()
        {
            // Any earlier collection is discarded here, outside the try, so a failure below leaves
            // a partly filled list rather than the old one.
            commandParameters = new CommandParameters();
            
            // One try covers every parameter, so an exception in any of them skips all parameters
            // after it.
            try
            {
                CommandParameter paramUpdate = new CommandParameter();
                // Each name is CommandPrefix plus a localized resource string, so the names depend
                // on the resource language in use.
                paramUpdate.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.AutotestSeqLimitSettingDescription;
                paramUpdate.Description = _GUI_RESOURCES.Resources.AutotestSeqLimitSettingTooltip;
                // Default is the string "0", while the range below spans the full Int32 bounds.
                paramUpdate.DefaultValue = "0";
                paramUpdate.ParameterType = CommandParameterType.IntegerPosRange;
                paramUpdate.IntegerValueRange = new IntegerRange();
                paramUpdate.IntegerValueRange.Minimum = (int)Int32.MinValue;
                paramUpdate.IntegerValueRange.Maximum = (int)Int32.MaxValue;
                // The options mix plain strings with a KeyValuePair, and the first option is the
                // literal "1000" rather than a resource.
                paramUpdate.Options = new List<object>();
                paramUpdate.Options.Add("1000");
                paramUpdate.Options.Add(_GUI_RESOURCES.Resources.OneThousand);
                paramUpdate.Options.Add(_GUI_RESOURCES.Resources.TenMillion);
                paramUpdate.Options.Add(_GUI_RESOURCES.Resources.OneHundredMillion);
                paramUpdate.Options.Add(_GUI_RESOURCES.Resources.Billion);
                paramUpdate.Options.Add(_GUI_RESOURCES.Resources.TenBillion);
                paramUpdate.Options.Add(_GUI_RESOURCES.Resources.OneHundredBillion);
                // Code reading Options for this parameter has to handle both string and
                // KeyValuePair<int, string> elements.
                paramUpdate.Options.Add(new KeyValuePair<int, string>(6, _GUI_RESOURCES.Resources.Off));
                // This is the only parameter here that is not mandatory.
                paramUpdate.IsMandatory = false;
                commandParameters.Add(paramUpdate);

                CommandParameter paramFlowStateMode = new CommandParameter();
                paramFlowStateMode.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.StepStateSettingDescription;
                paramFlowStateMode.Description = _GUI_RESOURCES.Resources.StepStateSettingTooltip;
                // The default is stored as the enum name string while the options hold enum
                // values, so matching the default against an option needs ToString on the option.
                paramFlowStateMode.DefaultValue = AutotestParameterStateMode.off.ToString();
                paramFlowStateMode.ParameterType = CommandParameterType.List;
                paramFlowStateMode.Options = new List<object>();
                paramFlowStateMode.Options.Add(AutotestParameterStateMode.off);
                paramFlowStateMode.Options.Add(AutotestParameterStateMode.on);
                // The user-input, never-stop, continue-on-fail, auto-login and delete-history
                // parameters below follow the same off/on list pattern with off as the default.
                paramFlowStateMode.IsMandatory = true;
                commandParameters.Add(paramFlowStateMode);

                CommandParameter paramManual = new CommandParameter();
                paramManual.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.AutotestUserInputSettingDescription;
                paramManual.Description = _GUI_RESOURCES.Resources.AutotestUserInputSettingTooltip;
                paramManual.DefaultValue = AutotestParameterStateMode.off.ToString();
                paramManual.ParameterType = CommandParameterType.List;
                paramManual.Options = new List<object>();
                paramManual.Options.Add(AutotestParameterStateMode.off);
                paramManual.Options.Add(AutotestParameterStateMode.on);
                paramManual.IsMandatory = true;
                commandParameters.Add(paramManual);
                //never stop
                CommandParameter paramNeverStopMode = new CommandParameter();
                paramNeverStopMode.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.NeverStopSettingDescription;
                paramNeverStopMode.Description = _GUI_RESOURCES.Resources.NeverStopSettingTooltip;
                paramNeverStopMode.DefaultValue = AutotestParameterStateMode.off.ToString();
                paramNeverStopMode.ParameterType = CommandParameterType.List;
                paramNeverStopMode.Options = new List<object>();
                paramNeverStopMode.Options.Add(AutotestParameterStateMode.off);
                paramNeverStopMode.Options.Add(AutotestParameterStateMode.on);
                paramNeverStopMode.IsMandatory = true;
                commandParameters.Add(paramNeverStopMode);
                //Continue on fail
                CommandParameter paramContinueOnFail = new CommandParameter();
                paramContinueOnFail.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.ContinueOnFailDescription;
                paramContinueOnFail.Description = _GUI_RESOURCES.Resources.ContinueOnFailTooltip;
                paramContinueOnFail.DefaultValue = AutotestParameterStateMode.off.ToString();
                paramContinueOnFail.ParameterType = CommandParameterType.List;
                paramContinueOnFail.Options = new List<object>();
                paramContinueOnFail.Options.Add(AutotestParameterStateMode.off);
                paramContinueOnFail.Options.Add(AutotestParameterStateMode.on);
                paramContinueOnFail.IsMandatory = true;
                commandParameters.Add(paramContinueOnFail);
                //Pause Between Test(ms)
                CommandParameter paramPauseBetweenTestMs = new CommandParameter();
                paramPauseBetweenTestMs.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.PauseBetween;
                paramPauseBetweenTestMs.Description = _GUI_RESOURCES.Resources.PauseBetweenTooltip;
                paramPauseBetweenTestMs.DefaultValue = "0";
                // Range 0 to 10,000,000, with an empty options list, so the value is typed rather
                // than picked.
                paramPauseBetweenTestMs.IntegerValueRange = new IntegerRange();
                paramPauseBetweenTestMs.IntegerValueRange.Minimum = 0;
                paramPauseBetweenTestMs.IntegerValueRange.Maximum = 10000000;
                paramPauseBetweenTestMs.ParameterType = CommandParameterType.IntegerPosRange;
                paramPauseBetweenTestMs.Options = new List<object>();
                paramPauseBetweenTestMs.IsMandatory = true;
                commandParameters.Add(paramPauseBetweenTestMs);

                // Open file after operation
                CommandParameter paramOpenFileAfterOperation = new CommandParameter();
                paramOpenFileAfterOperation.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.OpenAfterTestDescription;
                paramOpenFileAfterOperation.Description = _GUI_RESOURCES.Resources.OpenAfterTestTooltip;
                // Default is OperationAfterTestMode.None given as its name string.
                paramOpenFileAfterOperation.DefaultValue = OperationAfterTestMode.None.ToString();
                paramOpenFileAfterOperation.ParameterType = CommandParameterType.List;
                paramOpenFileAfterOperation.Options = new List<object>();
                paramOpenFileAfterOperation.Options.Add(OperationAfterTestMode.None);
                // Each post-test operation parameter offers only None and its own single mode.
                paramOpenFileAfterOperation.Options.Add(OperationAfterTestMode.OpenLogFile);
                paramOpenFileAfterOperation.IsMandatory = true;
                commandParameters.Add(paramOpenFileAfterOperation);

                // Copy autotest file after operation
                CommandParameter paramCopyHistoryAfterOperation = new CommandParameter();
                paramCopyHistoryAfterOperation.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.CopyHistoryTitle;
                paramCopyHistoryAfterOperation.Description = _GUI_RESOURCES.Resources.CopyHistoryAfterTestTooltip;
                paramCopyHistoryAfterOperation.DefaultValue = OperationAfterTestMode.None.ToString();
                paramCopyHistoryAfterOperation.ParameterType = CommandParameterType.List;
                paramCopyHistoryAfterOperation.Options = new List<object>();
                paramCopyHistoryAfterOperation.Options.Add(OperationAfterTestMode.None);
                // Same None-or-one-mode shape, here with CopyHistory as the only alternative.
                paramCopyHistoryAfterOperation.Options.Add(OperationAfterTestMode.CopyHistory);
                paramCopyHistoryAfterOperation.IsMandatory = true;
                commandParameters.Add(paramCopyHistoryAfterOperation);

                // Login after operation
                CommandParameter paramLoginAfterOperation = new CommandParameter();
                paramLoginAfterOperation.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.LogInAuto;
                paramLoginAfterOperation.Description = _GUI_RESOURCES.Resources.LogInAutoTooltip;
                paramLoginAfterOperation.DefaultValue = AutotestParameterStateMode.off.ToString();
                paramLoginAfterOperation.ParameterType = CommandParameterType.List;
                paramLoginAfterOperation.Options = new List<object>();
                paramLoginAfterOperation.Options.Add(AutotestParameterStateMode.off);
                paramLoginAfterOperation.Options.Add(AutotestParameterStateMode.on);
                paramLoginAfterOperation.IsMandatory = true;
                commandParameters.Add(paramLoginAfterOperation);

                //Delete pass/fail history after operation
                CommandParameter paramDeleteHistoryAfterOperation = new CommandParameter();
                // The name comes from PassFailHistory while the description uses
                // DeleteHistoryTitle.
                paramDeleteHistoryAfterOperation.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.PassFailHistory;
                paramDeleteHistoryAfterOperation.Description = _GUI_RESOURCES.Resources.DeleteHistoryTitle;
                paramDeleteHistoryAfterOperation.DefaultValue = AutotestParameterStateMode.off.ToString();
                paramDeleteHistoryAfterOperation.ParameterType = CommandParameterType.List;
                paramDeleteHistoryAfterOperation.Options = new List<object>();
                paramDeleteHistoryAfterOperation.Options.Add(AutotestParameterStateMode.off);
                paramDeleteHistoryAfterOperation.Options.Add(AutotestParameterStateMode.on);
                paramDeleteHistoryAfterOperation.IsMandatory = true;
                commandParameters.Add(paramDeleteHistoryAfterOperation);

                // The character for name separation
                CommandParameter paramTestNameSeparator = new CommandParameter();
                paramTestNameSeparator.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.SeparateHistory;
                paramTestNameSeparator.Description = _GUI_RESOURCES.Resources.SeparateHistoryTooltip;
                // Free-text string parameter defaulting to an underscore; the empty options list
                // means no predefined choices.
                paramTestNameSeparator.DefaultValue = "_";
                paramTestNameSeparator.ParameterType = CommandParameterType.String;
                paramTestNameSeparator.Options = new List<object>();
                paramTestNameSeparator.IsMandatory = true;
                commandParameters.Add(paramTestNameSeparator);

                // The folder for saving log files
                CommandParameter paramLogsFolder = new CommandParameter();
                paramLogsFolder.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.HistoryFolder;
                paramLogsFolder.Description = _GUI_RESOURCES.Resources.HistoryFolderTooltip;
                // Defaults to a drive root; stored as a plain string with no path check here.
                paramLogsFolder.DefaultValue = "C:\\";
                paramLogsFolder.ParameterType = CommandParameterType.String;
                paramLogsFolder.Options = new List<object>();
                paramLogsFolder.IsMandatory = true;
                commandParameters.Add(paramLogsFolder);
            }
            catch
            {
                // The exception is only written to the console and not rethrown, so the
                // constructor goes on to the sequence, step and command initializers with whatever
                // parameters were added before the failure.
                Console.WriteLine("An error has come up while trying to applay commmand options!");
            }
        }
    }
}
