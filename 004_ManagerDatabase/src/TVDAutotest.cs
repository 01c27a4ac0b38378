using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Util;
using InterLayer.Common.Statuses;

namespace Manager.Database {
    public class TVDAutotest : TreeViewData {

        public TVDAutotest(String id, String parentId) : base(id, parentId) {

        }

        public TVDAutotest() {

        }

        public TVDAutotest(TVDAutotest data) {
            IsExpand = (false);
            Data = new XElement(MUtils.CloneXElement(data.Element));
            Date = (data.Date);
            Description = (data.Description);
            ExternalLOName = (data.ExternalLOName);
            Id = (data.Id);
            Index = (data.Index);
            MeasOperator = (data.MeasOperator);
            MeasRecipe = (data.MeasRecipe);
            Name = (data.Name);
            ParentId = (data.ParentID);
            StatusDescription = (data.StatusDescription);
            Status = new GeneralStatus((Int16)data.Status);
            IsSelected = (false);
        }

        public override int ObjectOrder {
            get {
                return 4;
            }
        }

        public override bool IsMeasurementType {
            get {
                return false;
            }
        }

        protected override void OnPropertyChanged(string propertyName) {
            if (_IsLoaded) { return; }
            base.OnPropertyChanged(propertyName);
            if (propertyName.Equals("Status")) {
                if (Data != null) {
                    try {
                        Data.AddElement(MStructure.Status, (int)(Int16)Status);
                    } catch (Exception error) {
                        Logger.LogInfo(error.Message);
                    }
                }
            }
            else if (propertyName.Equals("Comment")) {
                if (Data != null) {
                    Data.AddElement(MStructure.Comment, Comment);
                }
            }
            else if (propertyName.Equals("Id")) {
                if(Data != null) {
                    Data.SetElementValue(MStructure.Id, Id);
                }
            } else if (propertyName.Equals("Name")) {
                if (Data != null) {
                    if (Data.Parent != null) {
                        Data.Remove();
                    }

                    try {
                        if (Parent.Data.GetChildElement(MStructure.Measurements) == null) {
                            Parent.Data.AddElement(MStructure.Measurements, "");
                        }
                        Parent.Data.GetChildElement(MStructure.Measurements).Add(Data);
                    } catch (Exception error) {
                        NLog.LogManager.GetCurrentClassLogger().Debug(MStructure.ElementName, error); 
                    }

                }
            }
        }

        #region methods
        public override void CreateEmptyXMLElement() {
            Data = new XElement(MStructure.Measurement);
            Data.AddElement(MStructure.Parameters, "");
        }

        public override void CreateXMLElement() {
        }

        public void CreateXMLElement(XElement parentXML) {
        }

        private Instrument _Instrument;
        public Instrument Instrument {
            get { return _Instrument; }
            set { _Instrument = value; NotifyPropertyChanged("Instrument"); }
        }

        public override string GetDetailsForHoveredNode() {
            try {
                if (Instrument != null) {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(MToolTipTexts.Id + this.Instrument.Id);
                        sb.Append(MToolTipTexts.Name + this.Instrument.Name);

                        return sb.ToString();
                    }
            } catch (Exception error) {
                NLog.LogManager.GetCurrentClassLogger().Debug(MStructure.ElementName, error); 
            }
            return "";
        }

        public override Instrument GetInstrumentInfo() {
            if (Instrument != null) {
                return Instrument;
            } else {
                return new VirtualInstrument();
            }
        }

        public override bool CheckIsVirtualInstument() {
            if(Instrument != null) {
                return (Instrument is VirtualInstrument);
            } else {
                return (IsExpand == true);
            }
        }

        public override void Update(ITreeViewData data) {
            if (!(data is TVDAutotest)) {
                throw new InvalidCastException(MStructure.ElementName);
            }

            IsExpand = (false);
            this.Element = new XElement(((TVDAutotest)data).Element);
            this.Date = (((TVDAutotest)data).Date);
            this.Description = (((TVDAutotest)data).Description);
            this.ExternalLOName = (((TVDAutotest)data).ExternalLOName);
            this.Id = (((TVDAutotest)data).Id);
            this.Index = (((TVDAutotest)data).Index);
            this.MeasOperator = (((TVDAutotest)data).MeasOperator);
            this.MeasRecipe = (((TVDAutotest)data).MeasRecipe);
            this.Name = (data as TVDAutotest).Name;
            this.ParentID = (((TVDAutotest)data).ParentID);
            this.StatusDescription = (((TVDAutotest)data).StatusDescription);
            this.Status = (((TVDAutotest)data).Status);
            IsSelected = (false);
        }
        #endregion
    }
}
