/*
 * Four enums name the properties, kinds, on/off status and action commands of autotest flow
 * commands.
 */
namespace Manager.Database.StructureDefinition.Autotests
{
    public enum FlowCommandPropertyName
    {
        /// <summary>
        /// Counting starts at an explicit zero and each later member adds one, so Command is 10,
        /// and inserting a member renumbers those after it.
        /// </summary>
        Warning = 0,
        Comment,
        Picture,
        Duration,
        Output,
        OnPass,
        OnFail,
        OnEndWithoutStatus,
        WasAborted,
        PINNumber,
        Command
    }

    public enum FlowCommandType
    {
        Action = 0,
        General,
        BeforeStep,
        BeforeSingleTest,
        AfterSingleTest,
        AfterStep
    }

    public enum FlowCommandStatus
    {
        Off = 0,
        On
    }

    public enum AutotestActionCommandName
    {
        PIN = 0,
        Comment,
        Warning,
        Picture,
        Info,
        Ext_Command
    }
}
