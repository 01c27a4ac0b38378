/*
 * Wraps another autotest command as a pause step in a test flow. The parameterless constructor
 * reads default associative-click and report-overwrite flags from embedded data. The wrapping
 * constructor overwrites those flags and copies flow, case, timeout and parameters from the
 * source, storing the source's ID as ParentID. DeepCopy builds a copy with new parameter objects,
 * and ToXML serializes the command with its index, ID and parameters.
 */
namespace Manager.Database.Autotests
{
    using App.Holders;
    using Manager.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Linq;

    [Serializable]
    public class ATCPauseCommand : ATCFlowCommand, INotifyPropertyChanged
    {
        public ATCPauseCommand()
        {
            // A nonzero stored value means true.
            base.IsAllowAssociativeClick = EmbeddedDataReader.ReadInt32(3080) != 0;
            base.OverWriteReportContent = EmbeddedDataReader.ReadInt32(3084) != 0;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the embedded defaults are set and then
        /// replaced by the source's flags.
        /// </summary>
        public ATCPauseCommand(IATCommand paramSourceCommand) : this()
        {
            // Rejects a source whose runtime type equals this instance's, so a pause command
            // cannot wrap another of the same type.
            if (paramSourceCommand.GetType() == this.GetType()) throw new InvalidCastException();
            this.Command = paramSourceCommand;
            base.OverWriteReportContent = paramSourceCommand.OverWriteReportContent;
            base.IsAllowAssociativeClick = paramSourceCommand.IsAllowAssociativeClick;
            this.ParentID = paramSourceCommand.ID;
            this.TestFlowGUID = paramSourceCommand.TestFlowGUID;
            this.TestCaseGUID = paramSourceCommand.TestCaseGUID;
            this.Timeout = paramSourceCommand.Timeout;
            // Builds a new list of newly constructed parameters, so adding or removing parameters
            // here leaves the source's list unchanged.
            this.CommandParameters = new CommandParameters();
            if (paramSourceCommand.CommandParameters != null)
            {
                foreach (object parameter in paramSourceCommand.CommandParameters)
                {
                    this.CommandParameters.Add(new CommandParameter(parameter as CommandParameter));
                }
            }
        }

        public override IATCommand DeepCopy()
        {
            ATCPauseCommand item = new ATCPauseCommand();
            // The wrapped command reference is shared, not copied.
            item.Command = this.Command;
            item.TestFlowGUID = this.TestFlowGUID;
            item.TestCaseGUID = this.TestCaseGUID;
            item.ParentID = this.ParentID;
            item.OverWriteReportContent = this.OverWriteReportContent;
            item.IsAllowAssociativeClick = this.IsAllowAssociativeClick;
            item.WindowName = this.WindowName;
            item.Timeout = this.Timeout;
            // A list is always created, so copying a command whose parameters are null yields an
            // empty list.
            item.CommandParameters = new CommandParameters();
            if (this.CommandParameters != null)
            {
                foreach (CommandParameter parameter in this.CommandParameters)
                {
                    item.CommandParameters.Add(new CommandParameter(parameter));
                }
            }
            return item;
        }

        public override IEnumerable<object> GetDetails()
        {
            return this.CommandParameters;
        }

        public override XElement ToXML(int index)
        {
            // The command-type attribute value comes from the string table rather than from the
            // class name.
            XElement element = new XElement(MStructure.AT_Command.ToString(), new XAttribute(MStructure.AT_CommandType.ToString(), StringTable.ReadString(7165)));
            element.SetAttributeValue(MStructure.AT_Index.ToString(), index);
            element.SetAttributeValue(MStructure.Id.ToString(), this.ID);
            // Parameters are nested in one container element, which is added even when there are
            // no parameters.
            XElement content = new XElement(MStructure.AT_CommandParameters.ToString(), "");
            foreach (CommandParameter parameter in this.CommandParameters)
            {
                content.Add(parameter.ToXML());
            }
            element.Add(content);
            return element;
        }
    }
}
