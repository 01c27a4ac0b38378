/*
 * Wraps one measurement, by its definition id, together with its displayed values, a status, a
 * pending status and the tree node it belongs to. An editor can work on a Copy, whose value list
 * is rebuilt item by item, and then call UpdateValues(copy) to move the edited or pending values
 * and status back into the original. That call also marks the tree node modified. ToXML and
 * FromXML hold only the measurement id and status; values are not saved by them. Change
 * notifications are held back while IsLoading is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using InterLayer.Common.Statuses;
using Manager.Database.Interfaces;
using Manager.Util;
using MeasurementDefinition = InterLayer.Measurements.DataSets.Measurement.Measurement;

namespace Manager.Database.GUIDataHelper
{
    /// <summary>
    /// View model of one measurement ("function"): its definition, the tree node it belongs to and
    /// the values (parameters, results, limits) shown and edited for it.
    /// </summary>
    public class ObjectFunctionViewData : IEnumerable<IMeasurementViewValue>, INotifyPropertyChanged
    {
        public enum ObjectFunctionViewDataType
        {
            Measurement,
            Template
        }

        private int fid;
        private MvvCollection values = new MvvCollection();
        /// <summary>
        /// A new instance starts with status Nothing and no pending status.
        /// </summary>
        private GeneralStatus status = new GeneralStatus(GenStatus.Nothing);
        private GeneralStatus tempStatus;
        private ITreeViewData treeViewDataInfo;
        private bool isLoading;
        private bool isNew;

        public event PropertyChangedEventHandler PropertyChanged;

        public ObjectFunctionViewData(int id)
        {
            this.fid = id;
        }

        /// <summary>
        /// Only the definition's Id is kept; the definition itself is looked up again on each
        /// access to FunctionDefinition.
        /// </summary>
        public ObjectFunctionViewData(MeasurementDefinition function, bool isNew)
            : this(function.Id)
        {
            this.isNew = isNew;
        }

        /// <summary>
        /// Values are rebuilt as new MvvResult items, so edits to the copy do not reach the
        /// original's values. Status, pending status and the tree node are the same objects as in
        /// the original, and IsLoading is not copied.
        /// </summary>
        public ObjectFunctionViewData(ObjectFunctionViewData data)
        {
            this.fid = data.fid;
            this.values = new MvvCollection(data.values);
            this.status = data.status;
            this.tempStatus = data.tempStatus;
            this.treeViewDataInfo = data.treeViewDataInfo;
            this.isNew = data.isNew;
        }

        /// <summary>
        /// Id of the measurement definition.
        /// </summary>
        public int FID
        {
            get { return fid; }
        }

        public MeasurementDefinition FunctionDefinition
        {
            get { return InterLayer.InterLayer.IntLayer.Measurements.GetById(fid); }
        }

        public MvvCollection Values
        {
            get { return values; }
            set { values = value; OnPropertyChanged("Values"); }
        }

        public MvvCollection ViewValues
        {
            get { return Values; }
        }

        public ITreeViewData TreeVieeDataInfo
        {
            get { return treeViewDataInfo; }
            set { treeViewDataInfo = value; }
        }

        public GeneralStatus Status
        {
            get { return status; }
            set { status = value; OnPropertyChanged("Status"); }
        }

        /// <summary>
        /// Status worked out while editing, before it is taken over.
        /// </summary>
        public GeneralStatus TempStatus
        {
            get { return tempStatus; }
            set { tempStatus = value; OnPropertyChanged("TempStatus"); }
        }

        public bool IsLoading
        {
            get { return isLoading; }
            set { isLoading = value; }
        }

        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        /// <summary>
        /// Makes the view show the current values again.
        /// </summary>
        public void RefreshAllValues()
        {
            // ResetBindings makes bound controls read every item again, and a Values change is
            // raised as well, unless loading is in progress.
            values.ResetBindings();
            OnPropertyChanged("Values");
        }

        /// <summary>
        /// Takes the edited values and status over into the tree node.
        /// </summary>
        public void UpdateValues()
        {
            // A value without a pending value keeps its current one. Only non-null pending values
            // are taken over.
            foreach (IMeasurementViewValue value in values)
            {
                object temp = value.GetTempValue();
                if (temp != null)
                    value.Value = temp;
            }
            if (tempStatus != null)
                Status = tempStatus;
            if (treeViewDataInfo != null)
            {
                treeViewDataInfo.Status = Status;
                treeViewDataInfo.IsModified = true;
            }
        }

        /// <summary>
        /// Takes the values and status edited in a copy of this view data (see Copy) over into this
        /// one and its tree node; the copy holds its values in the same order.
        /// </summary>
        public void UpdateValues(ObjectFunctionViewData data)
        {
            // Values are paired by position up to the shorter list, for example 5 here and 3 in
            // data updates only the first 3. A pending value wins, otherwise the copy's current
            // value is used.
            for (int i = 0; i < values.Count && i < data.values.Count; i++)
            {
                object temp = data.values[i].GetTempValue();
                values[i].Value = temp ?? data.values[i].Value;
            }
            // The copy's pending status wins over its current status; the setter raises a Status
            // change.
            Status = data.tempStatus ?? data.status;
            if (treeViewDataInfo != null)
            {
                treeViewDataInfo.Status = Status;
                treeViewDataInfo.IsModified = true;
            }
        }

        public ObjectFunctionViewData Copy()
        {
            return new ObjectFunctionViewData(this);
        }

        public XElement ToXML(ObjectFunctionViewDataType type)
        {
            XElement element = new XElement(MStructure.Measurement.ToString());
            element.SetElementValue(MStructure.MeasurementID.ToString(), fid);
            // The Status element is written only for the Measurement type and only when a status
            // is set; a Template gets just the measurement id.
            if (type == ObjectFunctionViewDataType.Measurement && status != null)
                element.SetElementValue(MStructure.Status.ToString(), (int)status.Value);
            return element;
        }

        /// <summary>
        /// The element of a new measurement node with the given id, made with the program's virtual instrument.
        /// </summary>
        public XElement createXMLElement(string id)
        {
            XElement element = ToXML(ObjectFunctionViewDataType.Measurement);
            element.SetAttributeValue(MStructure.Id.ToString(), id);
            element.SetElementValue(MStructure.MeasurementParameters.ToString(), "");
            element.SetElementValue(MStructure.InstrumentGuid.ToString(), Instrument.GetVirtualInstrument().GuId);
            return element;
        }

        public static ObjectFunctionViewData FromXML(XElement element)
        {
            // A missing MeasurementID element yields id 0, because Convert.ToInt32 returns 0 for a
            // null string; a non-numeric value throws. A missing or non-numeric Status leaves the
            // default status Nothing.
            ObjectFunctionViewData data = new ObjectFunctionViewData(Convert.ToInt32((string)element.Element(MStructure.MeasurementID.ToString())));
            int status;
            if (Int32.TryParse((string)element.Element(MStructure.Status.ToString()), out status))
                data.status = new GeneralStatus(status);
            return data;
        }

        public IEnumerator<IMeasurementViewValue> GetEnumerator()
        {
            return values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Notifications are dropped while isLoading is true, so filling the object does not
            // trigger view updates.
            if (!isLoading && PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
