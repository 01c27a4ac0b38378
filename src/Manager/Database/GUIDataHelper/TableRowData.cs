/*
 * Wraps a definition of type T as a row for a GUI table, passing its name, caption and id through
 * read-only properties next to settable status, value, category and formula data. Only Visible
 * raises PropertyChanged, so bindings refresh for that property alone. ValueType, Values and
 * SetChildViewValue throw unless a subclass overrides them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Common.Statuses;
using Manager.Database.Interfaces;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    public class TableRowData<T> : ITableRowData, INotifyPropertyChanged where T : RawDataSetsBaseObject
    {
        /// <summary>
        /// Each row starts hidden, with an empty presenter string, a VirtualCreated status, a new
        /// value pair and an empty formula list, while Definition stays null.
        /// </summary>
        public TableRowData()
        {
            ObjectPresenter = "";
            Status = new GeneralStatus(GenStatus.VirtualCreated);
            Value = new CaptionObjectPair();
            _visible = false;
            _formulas = new List<string>();
        }

        public IBaseObject BaseObject { get; set; }
        public XElement Xml { get; set; }
        public T Definition { get; set; }
        /// <summary>
        /// Name, Caption and ObjectId read straight from Definition, so it must be assigned before
        /// any of them is read.
        /// </summary>
        public string Name
        {
            get { return Definition.Name; }
        }

        public string Caption
        {
            get { return Definition.Caption; }
        }

        public int ObjectId
        {
            get { return Definition.Id; }
        }

        public string ObjectPresenter { get; set; }

        public string Category
        {
            // Gives the enum member's name, or its number when the value matches no named member.
            get { return CategoryIndex.ToString(); }
        }

        public DataHelper.CategoryIndex CategoryIndex { get; set; }
        public ITableRowData ChildViewValue { get; set; }
        public bool HasReference { get; set; }
        public GeneralStatus Status { get; set; }
        public CaptionObjectPair Value { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                OnPropertyChanged("Visible");
            }
        }

        public virtual int ValueType
        {
            get { throw new System.NotImplementedException("ValueType"); }
        }

        public virtual void SetChildViewValue(IEnumerable<XElement> enumerable)
        {
            throw new System.NotImplementedException("SetChildViewValue");
        }

        public virtual SimpleNodes Values
        {
            get { throw new System.NotImplementedException("Values"); }
        }

        public List<string> Formulas
        {
            get { return _formulas; }
            set { _formulas = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private bool _visible;
        private List<string> _formulas;

        // Create the OnPropertyChanged method to raise the event
        private void OnPropertyChanged(string name)
        {
            // The local copy keeps the null check and the call on the same handler list, even if a
            // subscriber detaches in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
