/*
 * Defines the control-flow command. Besides the common command data, it keeps flow path, loop and
 * repeat fields. It can be built from another command of the exact same type, deep-copied, and
 * serialized to an XML element tagged with the control command type. ToXML writes only the index,
 * Id and parameters, not the flow fields.
 */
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
        private List<Int32> flowPath;
        private bool loop;
        private bool repeat;
        private IATCommand iATCommand;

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
            // Only an instance of exactly ATCFlowCommand passes; a subclass or any other command
            // type throws InvalidCastException before any field is read.
            if (this.GetType().Equals(iATCommand.GetType()) == false) throw new InvalidCastException();

            this.iATCommand = iATCommand;
            // The flow path list is shared with the source rather than copied, so changes through
            // either command show in both.
            this.flowPath = ((ATCFlowCommand)iATCommand).flowPath;
            this.repeat = ((ATCFlowCommand)iATCommand).repeat;
            this.loop = ((ATCFlowCommand)iATCommand).loop;
            this.Parameters = iATCommand.Parameters;
            this.Id = iATCommand.Id;

            this.Description = iATCommand.Description;
            this.Caption = iATCommand.Caption;
            this.UBasicCode = iATCommand.UBasicCode;

            this.Name = iATCommand.Name;

            // This replaces the Parameters assigned above with a fresh collection holding a new
            // CommandParameter per source item, so the two commands don't share parameter objects.
            this.Parameters = new CommandParameters();

            if (iATCommand.Parameters != null)
            {
                foreach (object item in iATCommand.Parameters)
                {
                    this.Parameters.Add(new CommandParameter(item as CommandParameter));
                }
            }
        }


        #region IATCommand Members

        /// <summary>
        /// Parameters are copied item by item into a new collection, while index, Id, texts and the
        /// source command reference are carried over directly; flowPath, loop and repeat keep the
        /// defaults from the parameterless constructor.
        /// </summary>
        public override IATCommand DeepCopy()
        {
            ATCFlowCommand copy = new ATCFlowCommand();

            copy.Index = this.Index;
            copy.Parameters = this.Parameters;
            copy.iATCommand = this.iATCommand;
            copy.Description = this.Description;
            copy.Caption = this.Caption;
            copy.UBasicCode = this.UBasicCode;
            copy.Name = this.Name;
            copy.Parameters = new CommandParameters();
            copy.Id = this.Id;

            if (this.Parameters != null)
            {
                foreach (CommandParameter item in this.Parameters)
                {
                    copy.Parameters.Add(new CommandParameter(item));
                }
            }

            return copy;
        }

        /// <summary>
        /// Returns the live parameter collection itself, so callers see later changes to it.
        /// </summary>
        public override IEnumerable<object> GetDetails()
        {
            return this.Parameters;
        }

        /// <summary>
        /// The index argument is written rather than the command's own Index, so the caller decides
        /// the position recorded in the output.
        /// </summary>
        public override XElement ToXML(int index)
        {
            XElement xParent = new XElement(MStructure.AT_Command.ToString(), new XAttribute(MStructure.AT_CommandType.ToString(), CommandType.control.ToString()));

            xParent.Add(new XElement(MStructure.AT_Index.ToString(), index));

            xParent.Add(new XElement(MStructure.Id.ToString(), this.Id));

            // Empty string content makes the parameters element serialize with open and close tags
            // rather than self-closing when there are no parameters.
            XElement xParameters = new XElement(MStructure.AT_CommandParameters.ToString(), "");
            foreach (CommandParameter item in this.Parameters)
            {
                xParameters.Add(item.ToXML());
            }

            xParent.Add(xParameters);

            return xParent;
        }


        #endregion
    }
}
