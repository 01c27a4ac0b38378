/*
 * Carries a graph value for display through IMeasurementViewValue, with a name, category,
 * visibility flag, category index and a status. Each property reads and writes its own field with
 * no change notification. Only the status has a default, a WARN GeneralStatus, and HasStatus
 * always reports true. SetTempValue ignores its argument and GetTempValue returns null, so no
 * temporary value is held between calls.
 */
using System;
using System.ComponentModel;
using InterLayer.Common.Statuses;
using Manager.Database.Interfaces;
using Manager.Util;
using InterLayer.Measurements.DataSets.Graphs;

namespace Manager.Database.GUIDataHelper
{
    public class MvvGraph : IMeasurementViewValue, INotifyPropertyChanged
    {
        private object _value;
        private string _name;
        private string _category;
        private bool _visible;
        private DataHelper.CategoryIndex _categoryIndex;
        private GeneralStatus _status = new GeneralStatus(GenStatus.WARN);

        public MvvGraph()
        {
        }

        public GeneralStatus Status { get { return _status; } set { _status = value; } }
        public object Value { get { return _value; } set { _value = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string Category { get { return _category; } set { _category = value; } }
        public bool Visible { get { return _visible; } set { _visible = value; } }
        public DataHelper.CategoryIndex CategoryIndex { get { return _categoryIndex; } set { _categoryIndex = value; } }



        public bool HasStatus { get { return true; } }
        public void SetTempValue(object temp) { }
        public object GetTempValue() { return null; }
        /// <summary>
        /// Callers must not route temporary statuses here: every call throws NotSupportedException.
        /// </summary>
        public void SetTempStatus(GeneralStatus status)
        {
            throw new NotSupportedException();
        }
        public void SetAttributeVisible(string itemName, bool visible) { }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
