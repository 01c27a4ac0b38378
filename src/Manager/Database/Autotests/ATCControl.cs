/*
 * Builds a control-type autotest command whose only content is its command parameters. An instance
 * is created empty, from another command of exactly the same type (copying its settings and
 * parameters), or by DeepCopy. ToXML writes the index, ID and each parameter under one command
 * element.
 */
using App.Holders;
using Manager.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
namespace Manager.Database.Autotests
{
    [Serializable]
    public class ATCControl : ATAbstractCommand, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts with an empty sub-unit list and parameter set. The two expectation flags come
        /// from embedded integers, where any nonzero value means true.
        /// </summary>
        public ATCControl()
        {
            base.SubUnitIndex = new List<int>();
            this.hasExpectedBool = (EmbeddedDataReader.ReadInt32(3060) != 0);
            this.hasExpectedValue = (EmbeddedDataReader.ReadInt32(3064) != 0);
            base.Parameters = new CommandParameters();
        }
        public ATCControl(IATCommand iATCommand) : this()
        {
            // The check compares exact runtime types, so a subclass of ATCControl is rejected just
            // like an unrelated command.
            if (iATCommand.GetType() != this.GetType())
            {
                throw new InvalidCastException();
            }
            base.parent = iATCommand;
            this.hasExpectedBool = iATCommand.HasExpectedBool();
            this.hasExpectedValue = iATCommand.HasExpectedValue();
            this.Description = iATCommand.Description;
            this.ID = iATCommand.ID;
            this.eAction_WhenTestFails = iATCommand.Action_WhenTestFails;
            this.eAction_WhenTestPass = iATCommand.Action_WhenTestPass;
            // A fresh collection replaces the constructor's one, and each source parameter goes
            // through the CommandParameter constructor to make this command's own entry. A null
            // source collection leaves the set empty.
            base.Parameters = new CommandParameters();
            if (iATCommand.Parameters != null)
            {
                foreach (object current in iATCommand.Parameters)
                {
                    base.Parameters.Add(new CommandParameter(current as CommandParameter));
                }
            }
        }
        public override IEnumerable<object> GetDetails()
        {
            return base.Parameters;
        }
        public override XElement ToXML(int index)
        {
            XElement xElement = new XElement(MStructure.AT_Command.ToStr(), new XElement(MStructure.AT_CommandType.ToStr(), StringTable.ReadString(7180)));
            xElement.SetElementValue(MStructure.AT_Index.ToStr(), index);
            xElement.SetElementValue(MStructure.Id.ToStr(), base.ID);
            // Parameters are nested in one container element in collection order, and an empty set
            // still writes the container.
            XElement xElement2 = new XElement(MStructure.AT_CommandParameters.ToStr(), "");
            foreach (CommandParameter current in base.Parameters)
            {
                xElement2.Add(current.ToXml());
            }
            xElement.Add(xElement2);
            return xElement;
        }
        public override IATCommand DeepCopy()
        {
            // The flags come from the parameterless constructor's embedded values, not from this
            // instance. The parent is shared by reference, while each parameter is duplicated with
            // Copy.
            ATCControl aTCControl = new ATCControl();
            aTCControl.SetSubUnit(base.GetSubUnit());
            aTCControl.ID = base.ID;
            aTCControl.Description = base.Description;
            aTCControl.parent = base.parent;
            aTCControl.eAction_WhenTestFails = this.eAction_WhenTestFails;
            aTCControl.eAction_WhenTestPass = this.eAction_WhenTestPass;
            aTCControl.Parameters = new CommandParameters();
            if (base.Parameters != null)
            {
                foreach (CommandParameter current in base.Parameters)
                {
                    aTCControl.Parameters.Add(current.Copy());
                }
            }
            return aTCControl;
        }
    }
}
