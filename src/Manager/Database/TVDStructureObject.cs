/*
 * Represents one structure object in a tree view and keeps an XElement in step with its
 * properties. Constructors either build a fresh element (a StructureObject node with an empty
 * Parameters child) or take a deep copy of another node's element. Property changes pass through
 * the overridden OnPropertyChanged, which writes Status, Comment, ParentID, Id and Name into the
 * element. UpdateXElementValue adds or overwrites Parameter entries under Parameters. Copying and
 * Update set properties while IsEditable is on, which keeps OnPropertyChanged from notifying or
 * writing.
 */
using InterLayer.DBParameters.DataSets.DataBaseBase;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using Manager.Database.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Manager.Database
{
    public class TVDStructureObject : TreeViewData
    {
        private DateTime? _retestDate;
        private string _retestDateParameterId;

        public TVDStructureObject(string id, string parentId)
          : base(id, parentId)
        {
            // The element must exist before any property change, because OnPropertyChanged returns
            // early when Element is null.
            this.CreateEmptyXMLElement();
        }

        public TVDStructureObject(int objectId, string id, string parentId)
          : this(id, parentId)
        {
            // Runs after the base constructor and after the empty element has been created.
            this.ObjectID = objectId;
        }

        public TVDStructureObject()
        {
            this.CreateEmptyXMLElement();
        }

        public TVDStructureObject(TVDStructureObject data)
        {
            // While IsEditable is true, the overridden OnPropertyChanged neither raises events nor
            // writes XML. The assignments below therefore copy values without rewriting the
            // element that was just copied.
            this.IsEditable = true;
            // Uses the XElement copy constructor, so later edits to this node's element leave the
            // source node's element unchanged.
            this.Element = new XElement((XElement)data.Element);
            this.Name = data.Name;
            this.Id = data.Id;
            this.ParentID = data.ParentID;
            this.ObjectID = data.ObjectID;
            this.Comment = data.Comment;
            this.RetestDate = data.RetestDate;
            this.Status = data.Status;
            // From here on, property changes notify listeners and are written into the element
            // again.
            this.IsEditable = false;
        }

        public string RetestDateParameterId
        {
            get
            {
                return this._retestDateParameterId;
            }
            set
            {
                this._retestDateParameterId = value;
            }
        }

        public DateTime? RetestDate
        {
            get
            {
                return this._retestDate;
            }
            set
            {
                this._retestDate = value;
                this.OnPropertyChanged("RetestDate");
            }
        }

        public bool IsProject { get; set; }

        /// <summary>
        /// The parameters shown in the property grid for this object.
        /// </summary>
        public SelectedObject ParameterCollection { get; set; }

        /// <summary>
        /// The root is the project object or the object whose parent is the root marker; an object
        /// is a wizard folder while structure objects hang below it.
        /// </summary>
        public override TreeNodeType NodeType
        {
            get
            {
                // Root is chosen before children are checked. For example, a node with an empty
                // ParentID is Root even if it has TVDStructureObject children.
                if (IsProject || string.IsNullOrEmpty(ParentID) || ParentID == Manager.Util.MStructure.ROOT_DIRECTORY || ParentID == Guid.Empty.ToString())
                    return TreeNodeType.Root;
                // A node with at least one structure-object child is a WizardFolder; a node with
                // only other child types, or none, is a Wizard.
                if (Childreen != null && Childreen.Any(c => c is TVDStructureObject))
                    return TreeNodeType.WizardFolder;
                return TreeNodeType.Wizard;
            }
        }

        public override int ObjectOrder
        {
            get
            {
                return 0;
            }
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            // When IsEditable is true, this method raises nothing and writes nothing.
            if (!this.IsEditable)
            {
                base.OnPropertyChanged(propertyName);
                if (propertyName == "Status")
                {
                    if (this.Element == null)
                        return;
                    try
                    {
                        // The Status value is stored as an int. If the conversion throws, the
                        // exception is only logged and the element keeps its previous Status.
                        this.Element.SetElementValue(Manager.Util.MStructure.Status.ToString(), Convert.ToInt32(this.Status.Value));
                    }
                    catch (Exception ex)
                    {
                        Logger.LogTrace(ex.ToString());
                    }
                }
                else if (propertyName == "Comment")
                {
                    if (this.Element == null)
                        return;
                    this.Element.SetElementValue(Manager.Util.MStructure.Comment.ToString(), this.Comment);
                }
                else if (propertyName == "ParentID")
                {
                    if (this.Element == null)
                        return;
                    this.Element.SetElementValue(Manager.Util.MStructure.ParentID.ToString(), this.ParentID);
                }
                else if (propertyName == "Id")
                {
                    if (this.Element == null)
                        return;
                    // Id is written as an attribute, while the other properties are written as
                    // child elements.
                    this.Element.SetAttributeValue(Manager.Util.MStructure.Id.ToString(), this.Id);
                }
                else if (propertyName == "Name")
                {
                    if (this.Element == null)
                        return;
                    this.Element.SetElementValue(Manager.Util.MStructure.Name.ToString(), this.Name);
                    // After the name is written, the base object is looked up by ObjectID. If it
                    // defines a naming parameter, the name is also pushed into that parameter
                    // through the mask helper.
                    DataBaseBaseObject baseObject = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(this.ObjectID);
                    if (baseObject == null || (object)baseObject.ObjectNamingParameter == null)
                        return;
                    GUIDataHelper.TreeViewDataMask.SetNamingParameterValue(this, baseObject.ObjectNamingParameter.Id);
                }
            }
        }

        public void UpdateXElementValue(string parameterId, object value)
        {
            XElement eParameter = (XElement)null;
            // If the Parameters child is missing, the method does nothing and the value is not
            // stored. CreateEmptyXMLElement always adds this child.
            if (this.Element.Element(Manager.Util.MStructure.Parameters.ToString()) != null)
            {
                // Takes the first Parameter whose Id attribute equals parameterId. A match has its
                // Value overwritten in place, so a repeated id never produces a second entry.
                eParameter = Enumerable.FirstOrDefault<XElement>(this.Element.Element(Manager.Util.MStructure.Parameters.ToString()).Elements(Manager.Util.MStructure.Parameter.ToString()), item => (string)item.Attribute(Manager.Util.MStructure.Id.ToString()) == parameterId);
                if (eParameter != null)
                {
                    eParameter.SetAttributeValue(Manager.Util.MStructure.Value.ToString(), value);
                    return;
                }
                // With no match, a new Parameter carrying Id and Value attributes is appended to
                // the end of Parameters.
                eParameter = new XElement(Manager.Util.MStructure.Parameter.ToString());
                eParameter.SetAttributeValue(Manager.Util.MStructure.Id.ToString(), parameterId);
                eParameter.SetAttributeValue(Manager.Util.MStructure.Value.ToString(), value);
                this.Element.Element(Manager.Util.MStructure.Parameters.ToString()).Add(eParameter);
            }
        }

        public override void CreateEmptyXMLElement()
        {
            this.Element = new XElement(Manager.Util.MStructure.StructureObject.ToString());
            // Setting the value to an empty string creates an empty Parameters child, which
            // UpdateXElementValue needs.
            this.Element.SetElementValue(Manager.Util.MStructure.Parameters.ToString(), "");
        }

        public override void CreateXMLElement()
        {
            // Replaces the whole element with the helper's output, so any earlier Parameter
            // entries are discarded unless the helper rebuilds them.
            this.Element = GUIDataHelper.TreeViewDataMask.CreateXMLStructureObject(this);
        }

        public void CreateXMLElement(XElement parentXML)
        {
        }

        public override string GetDetailsForHoveredNode()
        {
            try
            {
                // Joins the base object's text, Name and Comment with hyphens, for example
                // "Obj-Name-Comment". If GetById returns null, the resulting exception is caught
                // and an empty string is returned.
                return string.Concat(new string[5]
                {
          InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(this.ObjectID).ToString(),
          "-",
          this.Name,
          "-",
          this.Comment
                });
            }
            catch (Exception ex)
            {
                Logger.LogTrace("GetDetailsForHoveredNode没", ex);
            }
            return "";
        }

        public override void Update(ITreeViewData data)
        {
            // The source's IsEditable flag is copied first. Whether the assignments below notify
            // and write XML therefore follows the source node's flag.
            this.IsEditable = ((TreeViewData)data).IsEditable;
            this.Element = new XElement((XElement)data.Element);
            this.Name = data.Name;
            this.Id = data.Id;
            this.ParentID = data.ParentID;
            this.ObjectID = data.ObjectID;
            this.Comment = data.Comment;
            // The cast throws if data is not a TVDStructureObject.
            this.RetestDate = ((TVDStructureObject)data).RetestDate;
            this.Status = data.Status;
            this.IsEditable = ((TreeViewData)data).IsEditable;
        }
    }
}
