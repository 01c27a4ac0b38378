/*
 * Models autotest flow commands built from XML elements, and holds them in an observable
 * collection keyed by the integer read from each element's "guid" child. The FlowCommand
 * constructor reads the guid, name, caption, description and content children, and calling .Value
 * on any that is missing throws. It also turns each child of flowCommandProperties into one
 * property entry. FlowCommands.AddFlowCommand builds a command only when its Id is new, then sets
 * the status, the raw XML and the property values. UpdateFlowCommand does the same to an existing
 * command and ignores unknown ids.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
namespace Manager.Database.StructureDefinition.Autotests
{
    public class FlowCommand : INotifyPropertyChanged, System.Collections.Specialized.INotifyCollectionChanged
    {
        public FlowCommand(XElement flowCommand)
        {
            Id = int.Parse(flowCommand.Element("guid").Value);
            Name = flowCommand.Element("name").Value;
            Caption = flowCommand.Element("caption").Value;
            Description = flowCommand.Element("description").Value;

            var attribute = flowCommand.Element("flowCommandProperties");

            // If the content text matches no FlowCommandType name, TryParse leaves _CommandType at
            // the enum's zero value instead of failing.
            System.Enum.TryParse(flowCommand.Element("content").Value, out _CommandType);

            // When flowCommandProperties is absent, attribute is null and ParseProperty returns an
            // empty list.
            Properties = ParseProperty(attribute);
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public FlowCommandStatus Status { get; set; }
        public System.Xml.Linq.XElement XmlFlowCommandData { get; set; }

        FlowCommandType _CommandType;
        public FlowCommandType CommandType
        {
            get { return _CommandType; }
            set { _CommandType = value; }
        }

        FlowCommandProperties _Properties;
        public FlowCommandProperties Properties
        {
            // Lazily creates an empty list, so the getter never returns null; this creation raises
            // no PropertyChanged, only the setter does.
            get
            {
                if (_Properties == null)
                    _Properties = new FlowCommandProperties();
                return _Properties;
            }
            set
            {
                _Properties = value;
                OnPropertyChanged("Properties");
            }
        }

        /// <summary>
        /// Every child element adds exactly one entry. A child whose local name is not a
        /// FlowCommandPropertyName, such as an unknown element, is still added, but neither
        /// PropertyName nor PropertyValues is set on it.
        /// </summary>
        FlowCommandProperties ParseProperty(System.Xml.Linq.XElement attr)
        {
            var props = new FlowCommandProperties();

            if (attr != null)
            {                
                foreach (var xe in attr.Elements())
                {
                    var prop = new FlowCommandProperty();

                    FlowCommandPropertyName propName;

                    if (Enum.TryParse(xe.Name.LocalName, out propName))
                    {
                        prop.PropertyName = propName;
                        // Values are assigned only when at least one propertyValues child exists;
                        // otherwise the property keeps whatever FlowCommandProperty starts with.
                        if (xe.Elements("propertyValues").Count() != 0)
                        {
                            prop.PropertyValues = xe.Elements("propertyValues").Select(pv => pv.Value).ToList();
                        }
                    }

                    props.Add(prop);
                }
            }
            return props;
        }

        /// <summary>
        /// Обновление свойства
        /// </summary>
        public void UpdateProperty(XElement prop)
        {
            // Matches by comparing the enum name as text with the element's local name, so only
            // the first entry with that name is updated and unknown names are ignored. Unlike
            // ParseProperty, this assigns an empty list when there are no propertyValues children.
            var prop2update = Properties.FirstOrDefault(pp => pp.PropertyName.ToString() == prop.Name.LocalName);
            if(prop2update != null)
            {
                prop2update.PropertyValues = prop.Elements("propertyValues").Select(pv => pv.Value).ToList();
            }
        }

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the same Properties list, XML element and
        /// event handler delegates.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();            
        }

        /// <summary>
        /// Создает полную копию текущего объекта
        /// </summary>
        public FlowCommand DeepCopy()
        {
            // The clone carries the original's PropertyChanged handlers, so setting fc.Properties
            // below raises the event on the copy to those same subscribers.
            var fc = (FlowCommand)this.MemberwiseClone();            
            
            var properties = new FlowCommandProperties();

            foreach (var prop in this.Properties)
            {
                // The copy gets a new list made of each property's Clone() result, so adding or
                // removing entries does not affect the original.
                properties.Add(prop.Clone());
            }

            fc.Properties = properties;
            return fc;
        }

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged;

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        private void OnCollectionChanged()
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add));
            }
        }

        #endregion Implementation of INotifyPropertyChanged
    }

    public class FlowCommands : ObservableCollection<FlowCommand>
    {
        public FlowCommands() { }

        /// <summary>
        /// Обновление команды
        /// </summary>
        public void UpdateFlowCommand(XElement flowCommand)
        {
            // A guid that is not an integer throws FormatException. An id not in the collection
            // leaves everything unchanged.
            var fc = this.FirstOrDefault(d => d.Id == int.Parse(flowCommand.Element("guid").Value));
            if (fc != null)
            {
                FlowCommandStatus fs;
                // On a parse failure the previous Status is kept.
                if (Enum.TryParse(flowCommand.Element("status").Value, out fs)) fc.Status = fs;
                fc.XmlFlowCommandData = flowCommand;
                                
                if (flowCommand.Element("flowCommandProperties") != null)
                {
                    foreach (var prop in flowCommand.Element("flowCommandProperties").Elements())
                    {
                        fc.UpdateProperty(prop);
                    }
                }
            }
        }

        /// <summary>
        /// Добавление команды
        /// </summary>
        public void AddFlowCommand(XElement flowCommand)
        {
            var fc = this.FirstOrDefault(d => d.Id == int.Parse(flowCommand.Element("guid").Value));
            if (fc == null)
            {
                fc = new FlowCommand(flowCommand);
                FlowCommandStatus fs;
                // Unlike the update path, a failed parse still assigns fs, which then holds the
                // enum's zero value.
                bool st = Enum.TryParse(flowCommand.Element("status").Value, out fs);
                fc.Status = fs;
                fc.XmlFlowCommandData = flowCommand;
                                
                // The constructor has already parsed these properties, so this pass replaces their
                // values again. A property without propertyValues children ends up with an empty
                // list here.
                if (flowCommand.Element("flowCommandProperties") != null)
                {
                    foreach (var prop in flowCommand.Element("flowCommandProperties").Elements())
                    {
                        fc.UpdateProperty(prop);
                    }
                }
                // ObservableCollection.Add raises CollectionChanged. An element whose Id is
                // already present is skipped.
                Add(fc);
            }
        }

        /// <summary>
        /// Adds items one at a time, raising one notification each, and does not check for
        /// duplicate Ids.
        /// </summary>
        public void AddRange(List<FlowCommand> list)
        {
            foreach (var fc in list)
                Add(fc);
        }
    }
}
