/*
 * Reads machine sequences and their steps from XML into objects a view can bind to. AutoSequence
 * reads the Header fields of a Sequence element and builds one SequenceStep for each Sequencestep
 * child, in file order. Each step rebuilds its FlowCommand children into the element shape that
 * the FlowCommand constructor reads, and keeps its Flowactions element as raw XML. Actions start
 * empty and are filled only through the Actions property. Missing elements or attributes leave
 * defaults (0, null, false, empty lists) instead of throwing; only a cast of text it cannot
 * convert throws.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Manager.Database.StructureDefinition.Autotests;

namespace Manager.Database.AutotestDef
{
    public enum FlowActionType
    {
        PrepareSystemStatus,
        SendCommand,
        Measurement
    }

    /// <summary>
    /// One action of a sequence step: a flow command or a measurement (ObjectFunctionViewData).
    /// </summary>
    public class FlowAction
    {
        public FlowAction()
        {
        }

        public FlowAction(object command, string actionType)
        {
            Command = command;
            ActionType = actionType;
        }

        public object Command { get; set; }

        /// <summary>
        /// Same storage as Command under a second name: setting either one changes what both
        /// return.
        /// </summary>
        public object FlowObject
        {
            get { return Command; }
            set { Command = value; }
        }

        public string ActionType { get; set; }
    }

    /// <summary>
    /// A step of a machine sequence: its flow commands and actions.
    /// </summary>
    public class SequenceStep : INotifyPropertyChanged
    {
        private string name;
        private string description;
        /// <summary>
        /// Both collections start empty, so a step read from an element without Flowcommands still
        /// has a usable, non-null list.
        /// </summary>
        private FlowCommands flowCommands = new FlowCommands();
        private ObservableCollection<FlowAction> actions = new ObservableCollection<FlowAction>();

        public event PropertyChangedEventHandler PropertyChanged;

        public SequenceStep()
        {
        }

        /// <summary>
        /// Reads a "Sequencestep" element as written by Collections.Save.
        /// </summary>
        public SequenceStep(XElement element)
        {
            int index;
            // A missing or non-numeric Index attribute leaves the index at 0 rather than throwing.
            Int32.TryParse((string)element.Attribute("Index"), out index);
            Index = index;
            name = (string)element.Attribute("Name");
            description = (string)element.Attribute("Description");
            // The bool? cast gives false when the attribute is missing, but throws FormatException
            // for text that is not an XML boolean, such as "yes".
            K_IsLinkCalc = (bool?)element.Attribute("LinkIsCalculation") ?? false;
            IsLinkAbsolute = (bool?)element.Attribute("Link-Absolute") ?? false;
            XElement commands = element.Element("Flowcommands");
            if (commands != null)
            {
                foreach (XElement command in commands.Elements("FlowCommand"))
                    flowCommands.Add(ReadFlowCommand(command));
            }
            // Kept unparsed; nothing here turns it into entries of Actions.
            FlowActionsXml = element.Element("Flowactions");
        }

        /// <summary>
        /// Turns a file FlowCommand into the element the FlowCommand constructor takes. The ID
        /// attribute becomes guid, and name, caption and description stay empty. Each child of
        /// Properties becomes an element of the same name wrapping its text in propertyValues, e.g.
        /// &lt;Speed&gt;5&lt;/Speed&gt; becomes
        /// &lt;Speed&gt;&lt;propertyValues&gt;5&lt;/propertyValues&gt;&lt;/Speed&gt;.
        /// </summary>
        private static FlowCommand ReadFlowCommand(XElement command)
        {
            XElement properties = new XElement("flowCommandProperties");
            XElement values = command.Element("Properties");
            if (values != null)
            {
                foreach (XElement value in values.Elements())
                    properties.Add(new XElement(value.Name, new XElement("propertyValues", value.Value)));
            }
            return new FlowCommand(new XElement("FlowCommand",
                new XElement("guid", (string)command.Attribute("ID")),
                new XElement("name", String.Empty),
                new XElement("caption", String.Empty),
                new XElement("description", String.Empty),
                new XElement("content", ((FlowCommandType)((int?)command.Element("ActionType") ?? 0)).ToString()),
                properties));
        }

        /// <summary>
        /// Unlike Name, Description, FlowCommands and Actions, Index and the two link flags raise
        /// no PropertyChanged when set.
        /// </summary>
        public int Index { get; set; }

        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged("Name"); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; OnPropertyChanged("Description"); }
        }

        public bool K_IsLinkCalc { get; set; }

        public bool IsLinkAbsolute { get; set; }

        public FlowCommands FlowCommands
        {
            get { return flowCommands; }
            set { flowCommands = value; OnPropertyChanged("FlowCommands"); }
        }

        public ObservableCollection<FlowAction> Actions
        {
            get { return actions; }
            set { actions = value; OnPropertyChanged("Actions"); }
        }

        /// <summary>
        /// The "Flowactions" element as read from the file.
        /// </summary>
        public XElement FlowActionsXml { get; set; }

        /// <summary>
        /// The handler is read and called without a local copy, so handlers run on the calling
        /// thread in subscription order.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A machine sequence (autotest of the MachineManager file): header data and its steps.
    /// </summary>
    public class AutoSequence
    {
        private ObservableCollection<SequenceStep> sequencesteps = new ObservableCollection<SequenceStep>();

        public AutoSequence()
        {
        }

        /// <summary>
        /// Reads a "Sequence" element; a package path is stored relative to the data folder.
        /// </summary>
        public AutoSequence(XElement element, string dataFolder)
        {
            ID = (string)element.Attribute("ID");
            XElement header = element.Element("Header");
            if (header != null)
            {
                int userMode;
                // The Header's ID element holds the user mode; when it is missing or not an
                // integer, UserMode keeps 0.
                if (Int32.TryParse((string)header.Element("ID"), out userMode))
                    UserMode = userMode;
                Name = (string)header.Element("Name");
                Description = (string)header.Element("Description");
                string package = (string)header.Element("PackageName");
                // A null or empty name is kept as is; otherwise dataFolder is joined by plain
                // concatenation, so it must end with a separator, e.g. "data\\" + "p1.pkg" gives
                // "data\\p1.pkg".
                PackageName = String.IsNullOrEmpty(package) ? package : dataFolder + package;
                bool isGlobal;
                // Boolean.TryParse accepts "true" or "false" in any case; any other text or a
                // missing element gives false.
                IsGlobal = Boolean.TryParse((string)header.Element("Global"), out isGlobal) && isGlobal;
            }
            XElement steps = element.Element("Sequencesteps");
            if (steps != null)
            {
                // Steps are added in document order; their Index attributes do not reorder them.
                foreach (XElement step in steps.Elements("Sequencestep"))
                    sequencesteps.Add(new SequenceStep(step));
            }
        }

        public string ID { get; set; }

        public int UserMode { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string PackageName { get; set; }

        public bool IsGlobal { get; set; }

        public ObservableCollection<SequenceStep> Sequencesteps
        {
            get { return sequencesteps; }
            // Replacing the collection raises no notification, and Steps then returns the new one.
            set { sequencesteps = value; }
        }

        public ObservableCollection<SequenceStep> Steps
        {
            get { return Sequencesteps; }
        }
    }
}
