using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Manager.Util;
using System.Xml.Linq;
using Manager.AppUtility;

namespace Manager.Database.Autotests
{
    [Serializable]
    public class ATCSingleTest : ATAbstractCommand, INotifyPropertyChanged
    {
        /// <summary>
        /// Single test
        /// </summary>
        public ATCSingleTest()
        {
            dependence = new List<int>();
            parameterize = 0 != 0;
            enabled = true;
        }

        public ATCSingleTest(IATCommand iATCommand)
            : this()
        {
            if (iATCommand.GetType() != this.GetType())
                throw new InvalidCastException();
            _IATCommand = iATCommand;
            this.objId = (iATCommand.Id);
            this.Shortcut = (iATCommand.Shortcut);
            this.ParameterizeValue = (iATCommand.ParameterizeValue);
            parameterize = 0 != 0;
            this.Name = (iATCommand.Name);
            this.parameterDefinition = new CommandParameters();
            if (iATCommand.ParameterDefinitions != null)
            {
                foreach (object item in iATCommand.ParameterDefinitions)
                {
                    parameterDefinition.Add(new CommandParameter(item as CommandParameter));
                }
            }
        }

        public override System.Collections.Generic.IEnumerable<object> GetDetails()
        {
            return null;
        }


        public override XElement ToXML(int index)
        {
            throw new NotSupportedException();
        }
    }

    public class CommandParameterDefinition
    {
        public CommandParameterDefinition()
        {
        }
    }

    [Serializable]
    public class CommandParameter : INotifyPropertyChanged
    {
        public CommandParameter(CommandParameter commandParameterDefinition)
        {
            parameterDefinition = commandParameterDefinition;
            this.Id = parameterDefinition.Id;
            Caption = parameterDefinition.Caption;
            Description = parameterDefinition.Description;
            Name = parameterDefinition.Name;
            TypeId = parameterDefinition.TypeId;
            Value = parameterDefinition.Value;
            DefaultValue = parameterDefinition.DefaultValue;
            UBasicCode = parameterDefinition.UBasicCode;
            HiddenDependsOn = parameterDefinition.HiddenDependsOn;
        }

        public CommandParameter()
        {
        }


        public CommandParameter(XElement parameter):this()
        {
            this.parameter = parameter;
        }

        private CommandParameter parameterDefinition;
        public int Id { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public CommandParameterType TypeId { get; set; }
        public List<object> Values { get; set; }
        public object DefaultValue { get; set; }
        public string UBasicCode { get; set; }
        public string Value { get; set; }
        public KeyValuePair<int, string> HiddenDependsOn { get; set; }

        public CommandParameter ParameterDefinition
        {
            get { return parameterDefinition; }
            set { parameterDefinition = value; }
        }

        private XElement parameter;

        public XElement ToXML()
        {
            XElement elementAt_CommandParameter = new XElement(MStructure.AT_CommandParameter.ToString(), new XAttribute(MStructure.Id.ToString(), this.Id));
            if (this.Value != null)
            {
                elementAt_CommandParameter.SetElementValue(MStructure.Value.ToString(), this.Value);
            }

            return elementAt_CommandParameter;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if ((PropertyChanged != null))
                PropertyChanged(this, e);
        }
    }

    [Serializable]
    public class CommandParameters : BindingList<CommandParameter>
    {
        public CommandParameters()
        {
        }

        internal CommandParameter FindById(int id)
        {
            return this.FirstOrDefault(iTem => (iTem.Id == id));
        }
    }


    public class IAutotestTreeListItemCollection : BindingList<IAutotestTreeListItem>, INotifyPropertyChanged
    {
        public IAutotestTreeListItemCollection()
        {
        }

        public void AddRange(IEnumerable<IAutotestTreeListItem> list)
        {
            foreach (var item in list)
            {
                base.Add(item);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if ((PropertyChanged != null))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    public class AutotestCollection : BindingList<Autotest>
    {
        public AutotestCollection()
        {

        }

        public void AddRange(IEnumerable<IAutotestTreeListItem> list)
        {
            foreach (IAutotestTreeListItem item in list)
            {
                if (item is Autotest)
                    Add(item as Autotest);
            }
        }

        public string FindNextAvailableSchortcutNumber(ShortcutCodeType shortcutCodeType)
        {
            IEnumerable<Autotest> _Autotests = from a in this
                                       where !String.IsNullOrEmpty(a.Shortcut) &&
                                       a.Shortcut.StartsWith(shortcutCodeType.ToString())
                                       select a;
            if (_Autotests.Count() > 0)
            {
                    IEnumerable<Autotest> autotests = from a in _Autotests
                                          where a.Shortcut.Length > 2
                                          select a;
                if (autotests.Count() > 0)
                {
                    IEnumerable<string> enumerable = from m in autotests
                                         select m.Shortcut.Substring(2);
                    if (enumerable.Count() > 0)
                    {
                        int number = Convert.ToInt32(enumerable.OrderBy(p => p).Last()) + 1;
                        return shortcutCodeType.ToString() + number.ToString(Constants.D4);
                    }
                }
            }
            return shortcutCodeType.ToString() + 1.ToString(Constants.D4);
        }
    }

    [Serializable]
    public class GeneralStep : Step
    {
        public GeneralStep(Autotest item, bool allowdrag = true)
            : base((0 != 0))
        {
            this.allowDrag = allowdrag;
            this.iAutotestItem = item;
        }

        public GeneralStep(XElement xElement, Autotest item) : base (item, xElement)
        {
            
        }
    }

}
