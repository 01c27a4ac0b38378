namespace Manager.Database.Autotests
{
    using System.Collections.Generic;

    /// <summary>
    /// The library of autotest commands: the flow after a step, the inspection, the end of the sequence
    /// </summary>
    public partial class AutotestDataDisplay
    {
        /// <summary>
        /// Parameters of the command that ends the sequence
        /// </summary>
        private static CommandParameters sequenceParameters;

        /// <summary>
        /// Parameters of the command that follows the tests of a step
        /// </summary>
        private static CommandParameters stepParameters;

        /// <summary>
        /// Initializes the parameters of the sequence end
        /// </summary>
        private void InitializeSequenceParameters()
        {
            sequenceParameters = new CommandParameters();

            CommandParameter paramOperationAfterTest = new CommandParameter();
            paramOperationAfterTest.Id = 4;
            paramOperationAfterTest.Name = CommandParameter.CommandPrefix + _GUI_RESOURCES.Resources.OpenAfterTestDescription;
            paramOperationAfterTest.Caption = _GUI_RESOURCES.Resources.OpenAfterTestDescription;
            paramOperationAfterTest.Description = _GUI_RESOURCES.Resources.OpenAfterTestTooltip;
            paramOperationAfterTest.DefaultValue = OperationAfterTestMode.None;
            paramOperationAfterTest.ParameterType = CommandParameterType.DataSource_EnumOperationAfterTestMode;
            paramOperationAfterTest.IsMandatory = true;
            sequenceParameters.Add(paramOperationAfterTest);
        }

        /// <summary>
        /// Initializes the parameters of a step's flow
        /// </summary>
        private void InitializeStepParameters()
        {
            stepParameters = new CommandParameters();

            CommandParameter paramRepeat = new CommandParameter();
            paramRepeat.Id = 5;
            paramRepeat.Name = CommandParameter.CommandPrefix + ResourceDealer.Properties.Resources.RepeatSetting;
            paramRepeat.Caption = ResourceDealer.Properties.Resources.RepeatSetting;
            paramRepeat.Description = ResourceDealer.Properties.Resources.RepeatSetting;
            paramRepeat.DefaultValue = RepeatSetting.rep;
            paramRepeat.ParameterType = CommandParameterType.RepeatMode;
            paramRepeat.IsMandatory = true;
            stepParameters.Add(paramRepeat);
        }

        /// <summary>
        /// Fills the library of commands. Measurement, control and pause commands are not in it.
        /// </summary>
        private void InitializeCommandList()
        {
            ATCFlowCommand flow = new ATCFlowCommand();
            flow.Id = 7;
            flow.Name = "Flow";
            flow.Caption = ResourceDealer.Properties.Resources.FlowSettings;
            flow.Description = ResourceDealer.Properties.Resources.FlowSettings;
            flow.UBasicCode = "gosub \"manual_proceed\"\r\n";
            flow.Regions = new List<int>();
            flow.Parameters = stepParameters;
            commands.Add(flow);

            ATCInspection inspection = new ATCInspection();
            inspection.Id = 10;
            inspection.Name = "Inspection";
            inspection.Caption = "Inspection";
            inspection.Description = "Inspection";
            inspection.Regions = new List<int>();
            inspection.Parameters = new CommandParameters();
            commands.Add(inspection);

            ATCFlowCommand footer = new ATCFlowCommand();
            footer.Id = 2016;
            footer.Name = "Footer";
            footer.Caption = Properties.Resources.Footer;
            footer.Description = Properties.Resources.Footer;
            footer.UBasicCode = UBasicStartFooter + UBasicEndProgram + UBasicManualProceedSubroutine;
            footer.Regions = new List<int>();
            footer.Parameters = sequenceParameters;
            commands.Add(footer);
        }
    }
}
