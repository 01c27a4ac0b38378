/*
 * Defines autotest command data classes and the binding lists that hold them for data-bound UI. A
 * single-test command is copied from another command of the same type, and each of its parameters
 * is copied through the CommandParameter copy constructor so edits stay off the source.
 * CommandParameter writes itself to XML as its Id plus an optional Value. AutotestCollection works
 * out the next free shortcut code for a shortcut type from the codes already in the list, and
 * GeneralStep wraps an Autotest as a step, either directly or from an XML element.
 */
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
        private List<int> dependence;
        private bool parameterize;
        private bool enabled;

        public string Shortcut { get; set; }

        public bool ParameterizeValue { get; set; }

        /// <summary>
        /// The test item: its index, its component id and limits.
        /// </summary>
        public int IT { get; set; }
        public string ComponentId { get; set; }
        public string IO { get; set; }
        public int MaxLower { get; set; }
        public int MaxUpper { get; set; }

        /// <summary>
        /// Single test
        /// </summary>
        public ATCSingleTest()
        {
            dependence = new List<int>();
            // The field starts as false (0 != 0) and dependence starts empty, so the list is never
            // null for later code.
            parameterize = 0 != 0;
            enabled = true;
        }

        /// <summary>
        /// Copies a command definition, which must be exactly an ATCSingleTest at runtime; a
        /// subclass or other type throws InvalidCastException. CommandDefinition keeps a reference
        /// to the source, while Parameters gets new CommandParameter objects.
        /// </summary>
        public ATCSingleTest(IATCommand iATCommand)
            : this()
        {
            if (iATCommand.GetType() != this.GetType())
                throw new InvalidCastException();
            this.CommandDefinition = iATCommand;
            this.Id = (iATCommand.Id);
            this.Shortcut = (((ATCSingleTest)iATCommand).Shortcut);
            this.ParameterizeValue = (((ATCSingleTest)iATCommand).ParameterizeValue);
            parameterize = 0 != 0;
            this.Name = (iATCommand.Name);
            this.Parameters = new CommandParameters();
            // A null parameter list on the source leaves this copy with an empty CommandParameters
            // rather than null.
            if (iATCommand.Parameters != null)
            {
                foreach (object item in iATCommand.Parameters)
                {
                    Parameters.Add(new CommandParameter(item as CommandParameter));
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

    /// <summary>
    /// Allowed range of an integer setting.
    /// </summary>
    [Serializable]
    public class IntegerRange
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; }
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
        /// <summary>
        /// The argument must be non-null. Options, IsMandatory, IntegerValueRange and Values are
        /// not copied here; DeepCopy fills the first three.
        /// </summary>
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

        /// <summary>
        /// Put before the names of the common settings.
        /// </summary>
        public const string CommandPrefix = "";

        private CommandParameter parameterDefinition;
        public int Id { get; set; }
        /// <summary>
        /// Alias for TypeId; both read and write the same value.
        /// </summary>
        public CommandParameterType ParameterType
        {
            get { return TypeId; }
            set { TypeId = value; }
        }
        public List<object> Options { get; set; }
        public bool IsMandatory { get; set; }
        public IntegerRange IntegerValueRange { get; set; }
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

        /// <summary>
        /// Options gets a new list holding the same elements, while IntegerValueRange is shared by
        /// reference with the original, so changing its Minimum or Maximum affects both.
        /// </summary>
        public CommandParameter DeepCopy()
        {
            CommandParameter copy = new CommandParameter(this);
            copy.Options = this.Options == null ? null : new List<object>(this.Options);
            copy.IsMandatory = this.IsMandatory;
            copy.IntegerValueRange = this.IntegerValueRange;
            return copy;
        }

        /// <summary>
        /// Takes the value as stored in the autotest file.
        /// </summary>
        public void ParseXValue(string value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Builds an AT_CommandParameter element with an Id attribute; the Value child is added
        /// only when Value is non-null, so a null value writes just the Id.
        /// </summary>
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
            // Skips raising when nothing is subscribed.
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

        /// <summary>
        /// Returns the first parameter with a matching Id, or null when none matches.
        /// </summary>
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

        /// <summary>
        /// Adds items one by one, so a ListChanged event is raised for each item.
        /// </summary>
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

        /// <summary>
        /// Keeps only items that are Autotest instances; any other tree list items are skipped
        /// without error.
        /// </summary>
        public void AddRange(IEnumerable<IAutotestTreeListItem> list)
        {
            foreach (IAutotestTreeListItem item in list)
            {
                if (item is Autotest)
                    Add(item as Autotest);
            }
        }

        /// <summary>
        /// Looks at codes starting with the type name, takes the text after the first two
        /// characters, and adds one to the largest. For example, with codes ending in 0007 and
        /// 0012, the suffix 0012 gives 13, formatted with Constants.D4.
        /// </summary>
        public string FindNextAvailableSchortcutNumber(ShortcutCodeType shortcutCodeType)
        {
            IEnumerable<Autotest> _Autotests = from a in this
                                       where !String.IsNullOrEmpty(a.ShortcutCode) &&
                                       a.ShortcutCode.StartsWith(shortcutCodeType.ToString())
                                       select a;
            // With no code for this type, or none longer than two characters, the fallback below
            // returns the type name followed by 1.
            if (_Autotests.Count() > 0)
            {
                    IEnumerable<Autotest> autotests = from a in _Autotests
                                          where a.ShortcutCode.Length > 2
                                          select a;
                if (autotests.Count() > 0)
                {
                    IEnumerable<string> enumerable = from m in autotests
                                         select m.ShortcutCode.Substring(2);
                    if (enumerable.Count() > 0)
                    {
                        // Suffixes are sorted as strings, so the largest is found by text order,
                        // which matches numeric order only when all suffixes have the same length.
                        // A suffix that is not an integer makes Convert.ToInt32 throw
                        // FormatException.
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
        /// <summary>
        /// Passes false to the base constructor, then stores the autotest and whether the step can
        /// be dragged.
        /// </summary>
        public GeneralStep(Autotest item, bool allowdrag = true)
            : base((0 != 0))
        {
            this.AllowDrag = allowdrag;
            this.iAutotestItem = item;
        }

        /// <summary>
        /// Leaves all setup from the XML element and autotest to the base constructor.
        /// </summary>
        public GeneralStep(XElement xElement, Autotest item) : base (item, xElement)
        {
            
        }
    }

}
