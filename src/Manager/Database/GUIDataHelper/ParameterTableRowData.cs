/*
 * Table row for a MeasurementParameter: ValueType is the id of the definition's value data type,
 * or 0 when it has none, and Values are the definition's value nodes.
 * GetEnumerationValueObjectPair turns a stored text value into a caption and object pair, parsing
 * it for the three date kinds and otherwise looking it up among value nodes by id.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Manager.Util;
using InterLayer.Measurements.DataSets.Parameter;
using PhyInterface.BaseStructures;
using InterLayer.Common.CommonSimpleNodes;

namespace Manager.Database.GUIDataHelper
{
    public class ParameterTableRowData : TableRowData<MeasurementParameter>
    {
        private const string DateTimeFormat = "";
        private const string DateFormat = "";
        private const string TimeFormat = "";

        public ParameterTableRowData()
            : base()
        {
        }

        public override int ValueType
        {
            get
            {
                return Definition.ValueDataType == null ? 0 : Definition.ValueDataType.Id;
            }
        }

        /// <summary>
        /// The case comes from the rowData argument's ValueType, not from this row. For each date
        /// kind, a name that DateTime.TryParse accepts becomes the date formatted with that kind's
        /// format constant, paired with the DateTime; an unparsable name is returned as both
        /// caption and object.
        /// </summary>
        CaptionObjectPair GetEnumerationValueObjectPair(string name, ITableRowData rowData)
        {
            DateTime dt;
            switch (rowData.ValueType)
            {
                case (int)Manager.AppUtility.WellKnownDataType.DateTimeAndFormat:
                    if (DateTime.TryParse(name, out dt))
                        return new CaptionObjectPair(dt.ToString(DateTimeFormat), dt);
                    return new CaptionObjectPair(name, name);
                case (int)Manager.AppUtility.WellKnownDataType.DateTimeFormat:
                    if (DateTime.TryParse(name, out dt))
                        return new CaptionObjectPair(dt.ToString(DateFormat), dt);
                    return new CaptionObjectPair(name, name);
                case (int)Manager.AppUtility.WellKnownDataType.NetTimeAndFormat:
                    if (DateTime.TryParse(name, out dt))
                        return new CaptionObjectPair(dt.ToString(TimeFormat), dt);
                    return new CaptionObjectPair(name, name);
                default:
                    // Returns null whenever this row's own Value is null. Otherwise the first node
                    // whose Id text equals name wins: name "3" and a node with Id 3 named "High"
                    // give ("High", node); no match or an empty node list gives (name, name).
                    if (Value == null)
                        return null;
                    if (rowData.Values.Count != 0)
                    {
                        SimpleNode enumerationValue = rowData.Values.FirstOrDefault((node) =>
                            {
                                return node.Id.ToString() == name;
                            });
                        if (enumerationValue != null)
                        {
                            return new CaptionObjectPair(enumerationValue.Name, enumerationValue);
                        }
                    }
                    return new CaptionObjectPair(name, name);
            }
        }

        public override SimpleNodes Values
        {
            get
            {
                return Definition.Values;
            }
        }

        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Each handler is added to both the base event and the local delegate, so the base class
        /// and OnPropertyChanged reach the same subscribers; removal detaches from both.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            add { base.PropertyChanged += value; propertyChanged += value; }
            remove { base.PropertyChanged -= value; propertyChanged -= value; }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
