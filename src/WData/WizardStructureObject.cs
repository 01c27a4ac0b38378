/*
 * Models a wizard object and its data. WizardObjectDataClass holds one object's stored values and
 * tables, and WizardStructureObject adds the tree ids and name of a structure object; each writes
 * and reads nested XML, the object element holding a data element that holds a stored-data group
 * and a tables element. The data class copy constructor rebuilds every stored entry and table, and
 * WizardObject picks a copy constructor by run-time type.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Manager.Util;
using WData.Interfaces;

namespace WData
{
    /// <summary>
    /// WizardStructureObject.ObjectType always returns Structure.
    /// </summary>
    public enum WizardObjectType
    {
        Structure,
        PAT
    }

    /// <summary>
    /// Stored values and tables of one wizard object.
    /// </summary>
    [Serializable]
    public class WizardObjectDataClass : IWizardObjectDataClass
    {
        /// <summary>
        /// Lists start empty, not null, so early returns on null input still leave usable lists and
        /// ToXml writes empty groups.
        /// </summary>
        private BindingListStoredData wizardStoredData = new BindingListStoredData();
        private WizardTableList wizardTables = new WizardTableList();

        public WizardObjectDataClass()
        {
        }

        public WizardObjectDataClass(IWizardObjectDataClass data)
        {
            if (data == null)
                return;
            // Each entry is rebuilt with id, value, object name and Editable; IsModified and event
            // handlers are not carried over.
            foreach (StoredData item in data.WizardStoredData)
                wizardStoredData.Add(new StoredData(item.WizardParameterId, item.Value) { ObjectName = item.ObjectName, Editable = item.Editable });
            // New WizardTable instances with the same TableId, each holding Table.Copy() of the
            // source table.
            foreach (WizardTable table in data.WizardTables)
                wizardTables.Add(new WizardTable(table.TableId) { Table = table.Table.Copy() });
        }

        public WizardObjectDataClass(XElement x)
        {
            if (x == null)
                return;
            // A missing stored-data group or tables element leaves that list empty instead of
            // failing.
            XElement stored = x.Element(MStructure.Wizard_StoredDataGroup.ToLower());
            if (stored != null)
            {
                foreach (XElement item in stored.Elements(MStructure.Wizard_StoredData.ToLower()))
                    wizardStoredData.Add(new StoredData(item));
            }
            XElement tables = x.Element(WizardXml.Tables);
            if (tables != null)
                wizardTables.AddRange(tables.Elements(WizardXml.Table).Select(t => new WizardTable(t)));
        }

        public XElement ToXml()
        {
            // Both child elements are always written, even when empty, and read back as empty
            // lists.
            return new XElement(MStructure.Wizard_ObjectData.ToLower(),
                new XElement(MStructure.Wizard_StoredDataGroup.ToLower(), wizardStoredData.Select(d => d.ToXml())),
                new XElement(WizardXml.Tables, wizardTables.Select(t => t.ToXml())));
        }

        public BindingListStoredData WizardStoredData
        {
            get { return wizardStoredData; }
            set { wizardStoredData = value; }
        }

        public WizardTableList WizardTables
        {
            get { return wizardTables; }
            set { wizardTables = value; }
        }

        /// <summary>
        /// Read-only alias returning the same list instance as WizardStoredData, as Tables does for
        /// WizardTables.
        /// </summary>
        public BindingListStoredData StructuredDatas
        {
            get { return WizardStoredData; }
        }

        public WizardTableList Tables
        {
            get { return WizardTables; }
        }
    }

    /// <summary>
    /// Data class of a Project/Admin/Topics object.
    /// </summary>
    [Serializable]
    public class WizardObjectDataClassPAT : WizardObjectDataClass
    {
        public WizardObjectDataClassPAT()
        {
        }

        public WizardObjectDataClassPAT(string topic)
        {
            Topic = topic;
        }

        public WizardObjectDataClassPAT(IWizardObjectDataClass data)
            : base(data)
        {
            // Topic is copied only when the source is itself a PAT data class; otherwise it stays
            // null.
            WizardObjectDataClassPAT pat = data as WizardObjectDataClassPAT;
            if (pat != null)
                Topic = pat.Topic;
        }

        public string Topic { get; set; }
    }

    /// <summary>
    /// Wizard object made for one structure object of the project tree: its id, name and the values
    /// and tables the report fills.
    /// </summary>
    [Serializable]
    public class WizardStructureObject : IWizardObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts non-null, so a new object or one built from a null element still has data.
        /// </summary>
        private IWizardObjectDataClass wizardObjectData = new WizardObjectDataClass();
        private bool modified;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public WizardStructureObject()
        {
        }

        public WizardStructureObject(XElement x)
            : this()
        {
            if (x == null)
                return;
            int objectId;
            Id = (string)x.Attribute(MStructure.Id.ToLower());
            ParentId = (string)x.Attribute(MStructure.ParentID.ToLower());
            // A missing or non-numeric object id leaves 0; absent string attributes give null.
            if (Int32.TryParse((string)x.Attribute(MStructure.ObjectID.ToLower()), out objectId))
                ObjectID = objectId;
            MainWizardStructureObjectId = (string)x.Attribute(MStructure.MainWizardStructureObjectId.ToLower());
            Name = (string)x.Attribute(MStructure.Name.ToLower());
            // A missing data element gives empty lists, since the data class constructor returns
            // early on null.
            wizardObjectData = new WizardObjectDataClass(x.Element(MStructure.Wizard_ObjectData.ToLower()));
        }

        public WizardStructureObject(WizardStructureObject wo)
        {
            ObjectID = wo.ObjectID;
            Id = wo.Id;
            ParentId = wo.ParentId;
            MainWizardStructureObjectId = wo.MainWizardStructureObjectId;
            Name = wo.Name;
            ParentObject = wo.ParentObject;
            // Always rebuilt as the base WizardObjectDataClass, so a Topic held by PAT data is not
            // carried; ParentObject is shared, not copied, and Modified starts false.
            wizardObjectData = new WizardObjectDataClass(wo.WizardObjectData);
        }

        public int ObjectID { get; set; }

        public string Name { get; set; }

        public string Id { get; set; }

        public string ParentId { get; set; }

        public string MainWizardStructureObjectId { get; set; }

        public IWizardObject ParentObject { get; set; }

        public WizardObjectType ObjectType
        {
            get { return WizardObjectType.Structure; }
        }

        /// <summary>
        /// The object as read by the XElement constructor.
        /// </summary>
        public XElement ToXml()
        {
            XElement x = new XElement(MStructure.StructureObject.ToLower());
            // SetAttributeValue with null omits the attribute, so null string properties read back
            // as null.
            x.SetAttributeValue(MStructure.Id.ToLower(), Id);
            x.SetAttributeValue(MStructure.ParentID.ToLower(), ParentId);
            x.SetAttributeValue(MStructure.ObjectID.ToLower(), ObjectID);
            x.SetAttributeValue(MStructure.MainWizardStructureObjectId.ToLower(), MainWizardStructureObjectId);
            x.SetAttributeValue(MStructure.Name.ToLower(), Name);
            // Data of another IWizardObjectDataClass type, or null, is first copied into a
            // WizardObjectDataClass so it can be written; PAT data passes the cast but its Topic
            // is not written.
            WizardObjectDataClass data = wizardObjectData as WizardObjectDataClass ?? new WizardObjectDataClass(wizardObjectData);
            x.Add(data.ToXml());
            return x;
        }

        public IWizardObjectDataClass WizardObjectData
        {
            get { return wizardObjectData; }
            set
            {
                wizardObjectData = value;
                // The change is announced under MStructure.Wizard_ObjectData's text, not a literal
                // property name.
                OnPropertyChanged(MStructure.Wizard_ObjectData.ToString());
            }
        }

        /// <summary>
        /// The stored values and tables of this object.
        /// </summary>
        public WizardObjectDataClass Structure
        {
            // Null when the data is some other IWizardObjectDataClass type.
            get { return wizardObjectData as WizardObjectDataClass; }
        }

        public bool Modified
        {
            get { return modified; }
            set
            {
                modified = value;
                // Raised on every set, even when the value is unchanged.
                OnPropertyChanged("Modified");
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Makes an independent copy of a wizard object of any kind.
    /// </summary>
    public class WizardObject
    {
        private readonly IWizardObject source;

        public WizardObject(IWizardObject source)
        {
            this.source = source;
        }

        public IWizardObject Clone()
        {
            // Structure and PAT objects go through their copy constructors; any other
            // IWizardObject, or null, comes back as the same reference.
            if (source is WizardStructureObject)
                return new WizardStructureObject((WizardStructureObject)source);
            if (source is WizardPATObject)
                return new WizardPATObject((WizardPATObject)source);
            return source;
        }
    }

    /// <summary>
    /// Element and attribute names of the wizard XML that MStructure does not hold.
    /// </summary>
    public static class WizardXml
    {
        public const string attrKey = "key";
        /// <summary>
        /// Element names the data class uses for its table list; stored data uses MStructure names
        /// instead.
        /// </summary>
        public const string Tables = "tables";
        public const string Table = "table";
        public const string ReportName = "reportname";
        public const string QuestionTypeCode = "questiontypecode";
        public const string ReportTypeCode = "reporttypecode";
        public const string CertificateDescription = "certificatedescription";
    }
}
