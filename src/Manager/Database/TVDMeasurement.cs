/*
 * Represents a measurement node of the project tree and keeps its XML element in step with its
 * properties. Constructors create an empty Measurement element, or copy another node through
 * Update. CreateXMLElement then writes the id, measurement id, comment, status and instrument
 * guid. Later changes to Status, Comment and Id are written through OnPropertyChanged unless the
 * node is loading. AddParameter adds named values under group elements, and Row reads a record of
 * four text fields from the element.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Util;

namespace Manager.Database
{
    /// <summary>
    /// Measurement node of the project tree. Its element (M) holds the measurement id (MID), the
    /// parameters (MPs), results (Rs), limits (Ls) and the guid of the instrument it was made with.
    /// </summary>
    public class TVDMeasurement : TreeViewData
    {
        public TVDMeasurement(string id, string parentId)
          : base(id, parentId)
        {
            // The element must exist before any write below; AddParameter and CreateXMLElement
            // also recreate it if it is null.
            this.CreateEmptyXMLElement();
        }

        public TVDMeasurement()
        {
            this.CreateEmptyXMLElement();
        }

        public TVDMeasurement(TVDMeasurement data)
        {
            // No element is created here; the copy takes what base Update sets, plus the
            // instrument, measurement name and description.
            this.Update(data);
        }

        public override int ObjectOrder
        {
            get { return 1; }
        }

        public override bool IsMeasurementType
        {
            get { return true; }
        }

        /// <summary>
        /// Id of the measurement definition (function).
        /// </summary>
        public int Function
        {
            get { return this.ObjectID; }
            set { this.ObjectID = value; }
        }

        public string MeasurementName { get; set; }

        public string Description { get; set; }

        public string DescriptionKey
        {
            get { return MeasurementName; }
        }

        public int MeasurementType { get; set; }

        public ITreeViewData ParentData
        {
            get { return this.DataOwner; }
            set { this.DataOwner = value; }
        }

        public Instrument Instrument
        {
            get { return this.UsedInstrument; }
            // Raises "Instrument" through OnPropertyChanged, but that override does not write the
            // guid, so RefreshInstrument or CreateXMLElement is needed to store it.
            set
            {
                this.UsedInstrument = value;
                this.OnPropertyChanged("Instrument");
            }
        }

        /// <summary>
        /// Lower-case alias that reads and writes the same value as Instrument, including its
        /// change event.
        /// </summary>
        public Instrument instrument
        {
            get { return Instrument; }
            set { Instrument = value; }
        }

        public void SetInstrument(Instrument value)
        {
            this.Instrument = value;
        }

        public void ResetInstrument()
        {
            this.Instrument = null;
        }

        /// <summary>
        /// Writes the guid of the instrument into the measurement element.
        /// </summary>
        public void RefreshInstrument()
        {
            // With no instrument the InstrumentGuid element is removed, since SetElementValue with
            // null deletes it.
            if (this.Element == null)
                return;
            if (this.Instrument == null)
                this.Element.SetElementValue(MStructure.InstrumentGuid.ToString(), null);
            else
                this.Element.SetElementValue(MStructure.InstrumentGuid.ToString(), this.Instrument.GuId);
        }

        /// <summary>
        /// The contract and calibration record that the results print-out shows, read from the
        /// measurement's element (empty where the element holds none).
        /// </summary>
        public MeasurementRecord Row { get { return new MeasurementRecord(this.Element); } }

        public class MeasurementRecord
        {
            public readonly string contract, calibration, completedate, state;

            public MeasurementRecord(XElement element)
            {
                contract = Read(element, "contract");
                calibration = Read(element, "calibration");
                completedate = Read(element, "completedate");
                state = Read(element, "state");
            }

            private static string Read(XElement element, string name)
            {
                // An attribute wins over a child element of the same name; a null element or a
                // missing field gives an empty string, never null.
                return (string)element?.Attribute(name) ?? (string)element?.Element(name) ?? string.Empty;
            }
        }

        public string GetName()
        {
            return this.Name;
        }

        /// <summary>
        /// Adds (or replaces) a value under the given group element (MPs, Rs...) by its name.
        /// </summary>
        public void AddParameter(string group, string name, object value)
        {
            if (this.Element == null)
                this.CreateEmptyXMLElement();
            XElement groupElement = this.Element.Element(group);
            if (groupElement == null)
            {
                groupElement = new XElement(group);
                this.Element.Add(groupElement);
            }
            // Items are matched by their Name attribute, so a second call with the same name
            // replaces the Value child instead of adding an item; a null value removes that child.
            XElement item = groupElement.Elements().FirstOrDefault(e => (string)e.Attribute(MStructure.Name.ToString()) == name);
            if (item == null)
            {
                // The item element name is the group name without a trailing "s": group "Rs" gives
                // items named "R", and a group not ending in "s" uses its own name.
                item = new XElement(group.EndsWith("s") ? group.Substring(0, group.Length - 1) : group);
                item.SetAttributeValue(MStructure.Name.ToString(), name);
                groupElement.Add(item);
            }
            item.SetElementValue(MStructure.Value.ToString(), value);
        }

        public override void CreateEmptyXMLElement()
        {
            this.Element = new XElement(MStructure.Measurement.ToString());
            // Starts with an empty MeasurementParameters child; any existing element and its
            // contents are replaced by the new one.
            this.Element.SetElementValue(MStructure.MeasurementParameters.ToString(), "");
        }

        public override void CreateXMLElement()
        {
            if (this.Element == null)
                this.CreateEmptyXMLElement();
            this.Element.SetAttributeValue(MStructure.Id.ToString(), this.Id);
            this.Element.SetElementValue(MStructure.MeasurementID.ToString(), this.ObjectID);
            this.Element.SetElementValue(MStructure.Comment.ToString(), this.Comment);
            // A null Status leaves any existing Status element unchanged.
            if (this.Status != null)
                this.Element.SetElementValue(MStructure.Status.ToString(), (int)this.Status.Value);
            this.RefreshInstrument();
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // While loading, or before an element exists, changes are only reported to listeners
            // and not written to the element.
            if (this.Element == null || this.IsLoading)
                return;
            if (propertyName == "Status" && this.Status != null)
                this.Element.SetElementValue(MStructure.Status.ToString(), (int)this.Status.Value);
            else if (propertyName == "Comment")
                this.Element.SetElementValue(MStructure.Comment.ToString(), this.Comment);
            else if (propertyName == "Id")
                this.Element.SetAttributeValue(MStructure.Id.ToString(), this.Id);
        }

        public override string GetDetailsForHoveredNode()
        {
            StringBuilder info = new StringBuilder();
            info.Append(this.Name);
            if (this.Instrument != null)
                info.Append(" - ").Append(this.Instrument.ToString());
            if (!String.IsNullOrEmpty(this.Comment))
                info.Append(" - ").Append(this.Comment);
            return info.ToString();
        }

        public override Instrument GetInstrumentInfo()
        {
            return this.Instrument;
        }

        /// <summary>
        /// A measurement with no instrument counts as made on a virtual instrument.
        /// </summary>
        public override bool CheckIsVirtualInstument()
        {
            return this.Instrument == null;
        }

        public override void Update(ITreeViewData data)
        {
            base.Update(data);
            TVDMeasurement measurement = data as TVDMeasurement;
            if (measurement != null)
            {
                // Assigning through Instrument raises its change event on this copy.
                this.Instrument = measurement.Instrument;
                this.MeasurementName = measurement.MeasurementName;
                this.Description = measurement.Description;
            }
        }
    }
}
