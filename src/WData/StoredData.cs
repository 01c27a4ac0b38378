/*
 * Keeps the value of one wizard parameter with its object name and editability, raises
 * PropertyChanged on every set of these and the id, and round-trips through XML with id and name
 * as attributes and the value as a child element.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using Manager.Util;

namespace WData
{
    /// <summary>
    /// A value entered or collected for one wizard parameter.
    /// </summary>
    [Serializable]
    public class StoredData : INotifyPropertyChanged
    {
        private int wizardParameterId;
        private string value;
        private string objectName;
        /// <summary>
        /// Entries start editable, and no constructor changes it.
        /// </summary>
        private bool editable = true;

        /// <summary>
        /// Handlers are left out of binary serialization, so serialized copies start with none and
        /// subscribers need not be serializable.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public StoredData()
        {
        }

        /// <summary>
        /// Sets fields directly, so construction raises no PropertyChanged.
        /// </summary>
        public StoredData(int wizardParameterId, string value)
        {
            this.wizardParameterId = wizardParameterId;
            this.value = value;
        }

        public StoredData(XElement x)
            : this()
        {
            if (x == null)
                return;
            int id;
            // A missing or non-numeric id leaves 0.
            if (Int32.TryParse((string)x.Attribute(MStructure.Id.ToLower()), out id))
                this.wizardParameterId = id;
            this.objectName = (string)x.Attribute(MStructure.Name.ToLower());
            XElement valueElement = x.Element(MStructure.Value.ToLower());
            // Without a value child the element's whole text is used.
            this.value = valueElement != null ? valueElement.Value : x.Value;
        }

        public int WizardParameterId
        {
            get { return wizardParameterId; }
            set { wizardParameterId = value; OnPropertyChanged("WizardParameterId"); }
        }

        /// <summary>
        /// Alias whose setter reports the change as WizardParameterId.
        /// </summary>
        public int Id
        {
            get { return WizardParameterId; }
            set { WizardParameterId = value; }
        }

        public string Value
        {
            get { return value; }
            // The setter parameter shadows the field, hence this.value; in the getter value is the
            // field.
            set { this.value = value; OnPropertyChanged("Value"); }
        }

        public string ObjectName
        {
            get { return objectName; }
            set { objectName = value; OnPropertyChanged("ObjectName"); }
        }

        /// <summary>
        /// The value was changed by the user.
        /// </summary>
        public bool IsModified { get; set; }

        public bool Editable
        {
            get { return editable; }
            set { editable = value; OnPropertyChanged("Editable"); }
        }

        /// <summary>
        /// Editable and IsModified are not written, so read-back entries are editable and
        /// unmodified.
        /// </summary>
        public XElement ToXml()
        {
            XElement x = new XElement(MStructure.Wizard_StoredData.ToLower());
            x.SetAttributeValue(MStructure.Id.ToLower(), wizardParameterId);
            if (objectName != null)
                x.SetAttributeValue(MStructure.Name.ToLower(), objectName);
            // A null value is written as an empty element.
            x.SetElementValue(MStructure.Value.ToLower(), value ?? String.Empty);
            return x;
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    public class BindingListStoredData : BindingList<StoredData>
    {
        public StoredData GetById(int wizardParameterId)
        {
            foreach (StoredData item in this)
            {
                // First match wins; an absent id gives null.
                if (item.WizardParameterId == wizardParameterId)
                    return item;
            }
            return null;
        }
    }
}
