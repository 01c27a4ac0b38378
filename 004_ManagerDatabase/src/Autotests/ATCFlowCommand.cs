using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using Manager.Database.AutotestDef;
using Manager.Util;

namespace Manager.Database.Autotests
{
    /// <summary>
    /// Control
    /// </summary>
    [Serializable]
    public class ATCFlowCommand : ATAbstractCommand, INotifyPropertyChanged
    {
        public ATCFlowCommand()
            : base()
        {
            this.flowPath = new List<Int32>();
            this.loop = false;
            this.repeat = false;
        }

        public ATCFlowCommand(IATCommand iATCommand)
            : this()
        {
            if (this.GetType().Equals(iATCommand.GetType()) == false) throw new InvalidCastException();

            this.iATCommand = iATCommand;
            this.flowPath = iATCommand.Path;
            this.repeat = iATCommand.Repeat;
            this.loop = iATCommand.Loop;
            this.parameters = iATCommand.Parameters;
            this.id = iATCommand.Id;

            this.Description = iATCommand.Description;

            this.Name = iATCommand.Name;

            this.parameterList = new CommandParameters();

            if (iATCommand.ParameterList != null)
            {
                foreach (object item in iATCommand.ParameterList)
                {
                    this.parameterList.Add(new CommandParameter(item as CommandParameter));
                }
            }
        }


        #region IATCommand Members

        public override IATCommand DeepCopy()
        {
            ATCFlowCommand copy = new ATCFlowCommand();

            copy.Index = this.Index;
            copy.Parameters = this.Parameters;
            copy.iATCommand = this.iATCommand;
            copy.Description = this.Description;
            copy.Name = this.Name;
            copy.parameterList = new CommandParameters();
            copy.Id = this.Id;

            if (this.parameterList != null)
            {
                foreach (CommandParameter item in this.parameterList)
                {
                    copy.parameterList.Add(item.Clone());
                }
            }

            return copy;
        }

        public override IEnumerable<object> GetDetails()
        {
            return this.parameterList;
        }

        public override XElement ToXML(int index)
        {
            XElement xParent = new XElement(MStructure.AT_Command.ToString(), new XAttribute(MStructure.AT_CommandType.ToString(), CommandType.control.ToString()));

            xParent.Add(new XElement(MStructure.AT_Index.ToString(), index));

            xParent.Add(new XElement(MStructure.Id.ToString(), this.Id));

            XElement xParameters = new XElement(MStructure.AT_CommandParameters.ToString(), "");
            foreach (CommandParameter item in this.parameterList)
            {
                xParameters.Add(item.ToXML());
            }

            xParent.Add(xParameters);

            return xParent;
        }


        #endregion
    }
}
