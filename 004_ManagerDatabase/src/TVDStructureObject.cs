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
            this.CreateEmptyXMLElement();
        }

        public TVDStructureObject(int objectId, string id, string parentId)
          : this(id, parentId)
        {
            this.ObjectID = objectId;
        }

        public TVDStructureObject()
        {
            this.CreateEmptyXMLElement();
        }

        public TVDStructureObject(TVDStructureObject data)
        {
            this.IsEditable = true;
            this.Element = new XElement((XElement)data.Element);
            this.Name = data.Name;
            this.Id = data.Id;
            this.ParentID = data.ParentID;
            this.ObjectID = data.ObjectID;
            this.Comment = data.Comment;
            this.RetestDate = data.RetestDate;
            this.Status = data.Status;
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
                this.OnPropertyChanged(Manager.Util.MStructure.RetestDate.ToString());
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
            if (!this.IsEditable)
            {
                base.OnPropertyChanged(propertyName);
                if (propertyName == Manager.Util.MStructure.Status.ToString())
                {
                    if (this.Element == null)
                        return;
                    try
                    {
                        this.Element.SetElementValue(Manager.Util.MStructure.Status.ToString(), Convert.ToInt32(this.Status));
                    }
                    catch (Exception ex)
                    {
                        Logger.LogTrace(ex.ToString());
                    }
                }
                else if (propertyName == Manager.Util.MStructure.Comment.ToString())
                {
                    if (this.Element == null)
                        return;
                    this.Element.SetElementValue(Manager.Util.MStructure.Comment.ToString(), this.Comment);
                }
                else if (propertyName == Manager.Util.MStructure.ParentID.ToString())
                {
                    if (this.Element == null)
                        return;
                    this.Element.SetElementValue(Manager.Util.MStructure.ParentID.ToString(), this.ParentID);
                }
                else if (propertyName == Manager.Util.MStructure.Id.ToString())
                {
                    if (this.Element == null)
                        return;
                    this.Element.SetElementValue(Manager.Util.MStructure.Id.ToString(), this.Id);
                }
                else if (propertyName == Manager.Util.MStructure.Name.ToString())
                {
                    if (this.Element == null)
                        return;
                    this.Element.SetElementValue(Manager.Util.MStructure.Name.ToString(), this.Name);
                    if (this.ColParameterObject == null)
                        return;
                    DataBaseParameter dataBaseParameter = DataStore.Instance.ColDatabase.FindByColFormId(this.ObjectID).DataBaseParameter;
                    if ((object)dataBaseParameter == null)
                        return;
                    PropertyParameter propertyParameter = Enumerable.FirstOrDefault<PropertyParameter>((IEnumerable<PropertyParameter>)this.ColParameterObject.PropertyParameters, item => item.DataBaseParameter.Id == dataBaseParameter.Id);
                    if (propertyParameter == null)
                        return;
                    propertyParameter.Value = this.Name;
                }
            }
        }

        public void UpdateXElementValue(string parameterId, object value)
        {
            XElement eParameter = (XElement)null;
            if (this.Element.Element(Manager.Util.MStructure.Parameters.ToString()) != null)
            {
                eParameter = Enumerable.FirstOrDefault<XElement>(this.Element.Element(Manager.Util.MStructure.Parameters.ToString()).Elements(Manager.Util.MStructure.Parameter.ToString()), item => item.Element(Manager.Util.MStructure.Id.ToString()).Value == parameterId);
                if (eParameter != null)
                {
                    eParameter.SetElementValue(Manager.Util.MStructure.Value.ToString(), value);
                    return;
                }
                eParameter = new XElement(Manager.Util.MStructure.Parameter.ToString());
                eParameter.SetElementValue(Manager.Util.MStructure.Id.ToString(), parameterId);
                eParameter.SetElementValue(Manager.Util.MStructure.Value.ToString(), value);
                this.Element.Element(Manager.Util.MStructure.Parameters.ToString()).Add(eParameter);
            }
        }

        public override void CreateEmptyXMLElement()
        {
            this.Element = new XElement(Manager.Util.MStructure.Element.ToString());
            this.Element.SetElementValue(Manager.Util.MStructure.Parameters.ToString(), "");
        }

        public override void CreateXMLElement()
        {
            this.Element = this.BuildXMLElement();
        }

        public void CreateXMLElement(XElement parentXML)
        {
        }

        public override string GetDetailsForHoveredNode()
        {
            try
            {
                return string.Concat(new string[5]
                {
          Enumerable.FirstOrDefault<DataBaseBaseObject>((IEnumerable<DataBaseBaseObject>)DataStore.Instance.ColDatabase, item => item.Id == this.ObjectID).ColFormName,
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
            this.IsEditable = data.IsEditable;
            this.Element = new XElement((XElement)data.Element);
            this.Name = data.Name;
            this.Id = data.Id;
            this.ParentID = data.ParentID;
            this.ObjectID = data.ObjectID;
            this.Comment = data.Comment;
            this.RetestDate = data.RetestDate;
            this.Status = data.Status;
            this.IsEditable = data.IsEditable;
        }
    }
}
