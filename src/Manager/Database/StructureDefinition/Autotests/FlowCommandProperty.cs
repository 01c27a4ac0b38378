using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Manager.Database.StructureDefinition.Autotests
{
    /// <summary>
    /// One property of a flow command (warning, comment, picture, duration...) with its values.
    /// </summary>
    public class FlowCommandProperty
    {
        private List<string> propertyValues = new List<string>();

        public FlowCommandPropertyName PropertyName { get; set; }

        public List<string> PropertyValues
        {
            get { return propertyValues; }
            set { propertyValues = value ?? new List<string>(); }
        }

        /// <summary>
        /// The first value; setting it replaces all values.
        /// </summary>
        public string Value
        {
            get { return propertyValues.FirstOrDefault(); }
            set { propertyValues = value == null ? new List<string>() : new List<string> { value }; }
        }

        public FlowCommandPropertyName BindingName
        {
            get { return PropertyName; }
        }

        public FlowCommandProperty Clone()
        {
            return new FlowCommandProperty { PropertyName = PropertyName, PropertyValues = new List<string>(propertyValues) };
        }
    }

    public class FlowCommandProperties : ObservableCollection<FlowCommandProperty>
    {
    }
}
