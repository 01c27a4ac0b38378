/*
 * Holds the shared state of a project tree node: its XML element, names and ids, status, comment,
 * attachment and report lists, and the links to the node it hangs under and the structure object
 * it belongs to. The setters of Status, Name, Id, ParentID, ObjectID, Comment, HasAttachments and
 * HasReports raise PropertyChanged with the property's name, so a bound view refreshes. The Set...
 * methods are thin wrappers that go through those setters and so raise the same events. Update
 * copies another node's element and identity into this one, and ToXML hands out the element
 * itself. Derived node kinds override NodeType, IsMeasurementType, ObjectOrder and the XML
 * builders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using InterLayer.Common.Statuses;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Util;

namespace Manager.Database
{
    /// <summary>
    /// Place of a node for the report wizard: the project root, a structure object that holds
    /// other structure objects (a folder of wizards), a structure object without such children (a
    /// report is made for it), or a measurement, inspection or autotest below one of them.
    /// </summary>
    public enum TreeNodeType
    {
        Root,
        WizardFolder,
        Wizard,
        Data
    }

    /// <summary>
    /// Base of the nodes of the project tree (structure objects, measurements, inspections and
    /// autotests). A node keeps its own XML element (Element); Id and ParentID link it into the tree.
    /// </summary>
    public abstract class TreeViewData : ITreeViewData
    {
        /// <summary>
        /// Null means the node has no XML (IsEmpty); ToXML returns this same object, so a caller
        /// that edits the result edits the node's data.
        /// </summary>
        private XElement element;
        /// <summary>
        /// Starts as a fresh GeneralStatus, so Status is not null unless a caller sets it so.
        /// </summary>
        private GeneralStatus status = new GeneralStatus();
        private string name;
        private string id;
        private string parentId;
        /// <summary>
        /// OriginalId and BaseId are plain fields: changing them raises no PropertyChanged, so a
        /// bound view does not see the change by itself.
        /// </summary>
        private string originalId;
        private string baseId;
        private int objectId;
        private string comment;
        private int index;
        /// <summary>
        /// Read through both IsLoading and the protected _IsLoaded; they are one flag.
        /// </summary>
        private bool isLoading;
        private bool isModified;
        /// <summary>
        /// Adding to or removing from these lists does not touch hasAttachments or hasReports; the
        /// flags change only through their own setters, the list setters or SetGetAttachedFiles.
        /// </summary>
        private BindingList<string> attachments = new BindingList<string>();
        private BindingList<string> reports = new BindingList<string>();
        private bool hasAttachments;
        private bool hasReports;
        private byte attachmentImageIndex;
        /// <summary>
        /// Backs both DataOwner and Parent, so setting either one changes the other.
        /// </summary>
        private ITreeViewData dataOwner;
        /// <summary>
        /// Null unless set explicitly; ObjectOwner then falls back to the node itself or to
        /// dataOwner.
        /// </summary>
        private ITreeViewData objectOwner;
        /// <summary>
        /// Child list; nothing in this class adds to it.
        /// </summary>
        private List<ITreeViewData> childreen = new List<ITreeViewData>();
        private Instrument usedInstrument;

        /// <summary>
        /// Raised only by the setters that call OnPropertyChanged; Element, OriginalId, BaseId,
        /// Index, IsLoading, IsModified, AttachmentImageIndex, UsedInstrument and the owner links
        /// change silently.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected TreeViewData()
        {
        }

        /// <summary>
        /// Sets the fields directly, so no PropertyChanged is raised, and ParentID is not tied to
        /// any Parent object.
        /// </summary>
        protected TreeViewData(string id, string parentId)
        {
            this.id = id;
            this.parentId = parentId;
        }

        #region ITreeViewData

        public XElement Element
        {
            get { return element; }
            set { element = value; }
        }

        public GeneralStatus Status
        {
            get { return status; }
            // Raises the event even when the new value equals the old one; every notifying setter
            // in this class behaves the same way.
            set
            {
                status = value;
                OnPropertyChanged("Status");
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Id
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChanged("Id");
            }
        }

        public string ParentID
        {
            get { return parentId; }
            set
            {
                parentId = value;
                OnPropertyChanged("ParentID");
            }
        }

        public string OriginalId
        {
            get { return originalId; }
            set { originalId = value; }
        }

        public string BaseId
        {
            get { return baseId; }
            set { baseId = value; }
        }

        /// <summary>
        /// Id of the definition the node is made from: base object, measurement or inspection id.
        /// </summary>
        public int ObjectID
        {
            get { return objectId; }
            set
            {
                objectId = value;
                OnPropertyChanged("ObjectID");
            }
        }

        public string Comment
        {
            get { return comment; }
            set
            {
                comment = value;
                OnPropertyChanged("Comment");
            }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public bool IsLoading
        {
            get { return isLoading; }
            set { isLoading = value; }
        }

        public bool IsEmpty
        {
            // The base CreateXMLElement and CreateEmptyXMLElement do nothing, so the element is
            // set only through Element, SetXmlData, Update or a derived override.
            get { return element == null; }
        }

        public bool IsModified
        {
            get { return isModified; }
            set { isModified = value; }
        }

        public BindingList<string> Attachments
        {
            get { return attachments; }
            set
            {
                // A null list is accepted and clears HasAttachments, but then GetAttachments
                // returns null and SetGetAttachedFiles, which adds to the list, needs a list set
                // again first.
                attachments = value;
                HasAttachments = attachments != null && attachments.Count > 0;
            }
        }

        public BindingList<string> Reports
        {
            get { return reports; }
            set
            {
                reports = value;
                HasReports = reports != null && reports.Count > 0;
            }
        }

        public bool HasAttachments
        {
            get { return hasAttachments; }
            set
            {
                hasAttachments = value;
                OnPropertyChanged("HasAttachments");
            }
        }

        public bool HasReports
        {
            get { return hasReports; }
            set
            {
                hasReports = value;
                OnPropertyChanged("HasReports");
            }
        }

        public byte AttachmentImageIndex
        {
            get { return attachmentImageIndex; }
            set { attachmentImageIndex = value; }
        }

        /// <summary>
        /// Exporter labels a node "Measurement" when this is true and "StructureObject" otherwise;
        /// the base answer is false.
        /// </summary>
        public virtual bool IsMeasurementType
        {
            get { return false; }
        }

        /// <summary>
        /// The node this one hangs under (a structure object or an autotest).
        /// </summary>
        public ITreeViewData DataOwner
        {
            get { return dataOwner; }
            set { dataOwner = value; }
        }

        /// <summary>
        /// The structure object this node belongs to: a structure object itself, other nodes the node
        /// they hang under unless set.
        /// </summary>
        public ITreeViewData ObjectOwner
        {
            // The explicit owner wins; otherwise a TVDStructureObject is its own owner and any
            // other node uses dataOwner. Example: a measurement under structure object S with no
            // objectOwner returns S; if dataOwner is also null, the result is null.
            get { return objectOwner ?? (this is TVDStructureObject ? this : dataOwner); }
            set { objectOwner = value; }
        }

        public List<ITreeViewData> Childreen
        {
            get { return childreen; }
            set { childreen = value; }
        }

        public abstract int ObjectOrder { get; }

        public virtual TreeNodeType NodeType
        {
            // The base kind is Data; only an override gives another TreeNodeType.
            get { return TreeNodeType.Data; }
        }

        public virtual void CreateXMLElement()
        {
        }

        public virtual void CreateEmptyXMLElement()
        {
        }

        public virtual string GetDetailsForHoveredNode()
        {
            return String.Empty;
        }

        public virtual Instrument GetInstrumentInfo()
        {
            return usedInstrument;
        }

        public virtual bool CheckIsVirtualInstument()
        {
            // True when no instrument was set through UsedInstrument or SetCurrentInstrument.
            return usedInstrument == null;
        }

        public virtual void Update(ITreeViewData data)
        {
            // The element is copied deeply with new XElement, so later edits to either node's XML
            // do not reach the other; a null source element leaves this node empty.
            Element = data.Element == null ? null : new XElement(data.Element);
            // Each assignment goes through its setter and raises PropertyChanged. OriginalId,
            // Index, the flags, the lists and the owner links are not copied.
            Name = data.Name;
            Id = data.Id;
            ParentID = data.ParentID;
            ObjectID = data.ObjectID;
            BaseId = data.BaseId;
            Comment = data.Comment;
            Status = data.Status;
        }

        public virtual XElement ToXML()
        {
            return element;
        }

        #endregion

        #region Members of the nodes

        public string ExternalId { get; set; }

        public bool IsEditable { get; set; }

        public int Depth { get; set; }

        /// <summary>
        /// The instrument the node was measured with.
        /// </summary>
        public Instrument UsedInstrument
        {
            get { return usedInstrument; }
            set { usedInstrument = value; }
        }

        /// <summary>
        /// The parent node; setting it also sets ParentID.
        /// </summary>
        public ITreeViewData Parent
        {
            get { return dataOwner; }
            set
            {
                // A null parent leaves ParentID as it was. A non-null one copies its Id at this
                // moment, so a later change of the parent's Id is not followed.
                dataOwner = value;
                if (value != null)
                    ParentID = value.Id;
            }
        }

        /// <summary>
        /// Base id of the autotest the node belongs to.
        /// </summary>
        public string ATGuid { get; set; }

        protected bool _IsLoaded
        {
            get { return isLoading; }
        }

        public void SetObjectID(string id)
        {
            // Sets Id, the string tree id, not the int ObjectID.
            Id = id;
        }

        public void SetATGUID(string atGuid)
        {
            ATGuid = atGuid;
        }

        public void SetBaseID(string baseId)
        {
            BaseId = baseId;
        }

        public void SetItemName(string itemName)
        {
            Name = itemName;
        }

        public void SetComment(string text)
        {
            Comment = text;
        }

        public void SetXmlData(XElement xmlData)
        {
            Element = xmlData;
        }

        public void SetModified(bool modified)
        {
            IsModified = modified;
        }

        public void SetCurrentInstrument(Instrument instrument)
        {
            UsedInstrument = instrument;
        }

        /// <summary>
        /// Takes the attachment names from the attachment elements of the node.
        /// </summary>
        public void SetGetAttachedFiles(IEnumerable<XElement> files)
        {
            // Appends without clearing, so calling twice with the same elements lists each name
            // twice. Example: three elements on an empty list give Count 3 and HasAttachments
            // true.
            foreach (XElement file in files)
                Attachments.Add(file.Value);
            HasAttachments = Attachments.Count > 0;
        }

        public void SetGenStatus(GenStatus genStatus)
        {
            Status = new GeneralStatus(genStatus);
        }

        /// <summary>
        /// A node read from the file is in sync with it; a changed one is not.
        /// </summary>
        public void UpdateSyncStatus(bool isSynchronized)
        {
            // Passing true clears IsModified; passing false sets it.
            IsModified = !isSynchronized;
        }

        public BindingList<string> GetAttachments()
        {
            return Attachments;
        }

        public BindingList<string> GetReports()
        {
            return Reports;
        }

        public override string ToString()
        {
            // Returns null when no name has been set.
            return Name;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            // Goes through the same raise path as the setters, so an override of OnPropertyChanged
            // applies to both.
            OnPropertyChanged(propertyName);
        }

        #endregion
    }
}
