/*
 * Represents an autotest node in a tree view and keeps its XML element in step with its
 * properties. OnPropertyChanged writes Status, Comment and Id into Element, and on a Name change
 * moves Element under the parent's Measurements child. The copy constructor and Update both clone
 * the source Element and copy its scalar fields, and they clear the expand and selection flags.
 * When no Instrument is set, the instrument lookups fall back to a VirtualInstrument, so such a
 * node is reported as virtual.
 */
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

        /// <summary>
        /// Builds the copy from a clone of the source's XElement, so later XML edits on this node
        /// leave the source's tree untouched.
        /// </summary>
        public TVDAutotest(TVDAutotest data) {
            IsExpand = (false);
            Element = new XElement(data.Element);
            Date = (data.Date);
            Description = (data.Description);
            ExternalLOName = (data.ExternalLOName);
            Id = (data.Id);
            Index = (data.Index);
            MeasOperator = (data.MeasOperator);
            MeasRecipe = (data.MeasRecipe);
            Name = (data.Name);
            ParentID = (data.ParentID);
            StatusDescription = (data.StatusDescription);
            // Builds a new GeneralStatus from the source's value, whereas Update assigns the
            // source's Status object itself.
            Status = new GeneralStatus(data.Status.Value);
            IsSelected = (false);
        }

        public bool IsExpand { get; set; }

        public bool IsSelected { get; set; }

        public DateTime? Date { get; set; }

        public string Description { get; set; }

        public string ExternalLOName { get; set; }

        public string MeasOperator { get; set; }

        public string MeasRecipe { get; set; }

        public string StatusDescription { get; set; }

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
            // While _IsLoaded is true, every change is ignored here, including the base
            // notification.
            if (_IsLoaded) { return; }
            base.OnPropertyChanged(propertyName);
            if (propertyName.Equals("Status")) {
                if (Element != null) {
                    try {
                        // Stores the status as its integer value. If this fails, the exception is
                        // only logged and the property change still stands.
                        Element.SetElementValue(MStructure.Status.ToString(), (int)Status.Value);
                    } catch (Exception error) {
                        Logger.LogInfo(error.Message);
                    }
                }
            }
            else if (propertyName.Equals("Comment")) {
                if (Element != null) {
                    Element.SetElementValue(MStructure.Comment.ToString(), Comment);
                }
            }
            else if (propertyName.Equals("Id")) {
                if(Element != null) {
                    // Id is written as an attribute, whereas Status and Comment are written as
                    // child elements.
                    Element.SetAttributeValue(MStructure.Id.ToString(), Id);
                }
            } else if (propertyName.Equals("Name")) {
                if (Element != null) {
                    // Detaching first is needed because adding an element that already has a
                    // parent would otherwise copy it, leaving two nodes.
                    if (Element.Parent != null) {
                        Element.Remove();
                    }

                    try {
                        // The Measurements child is created empty when absent so that the Add
                        // below has a target. A null Parent or Parent.Element ends in the catch,
                        // and Element is left detached.
                        if (Parent.Element.Element(MStructure.Measurements.ToString()) == null) {
                            Parent.Element.SetElementValue(MStructure.Measurements.ToString(), "");
                        }
                        Parent.Element.Element(MStructure.Measurements.ToString()).Add(Element);
                    } catch (Exception error) {
                        NLog.LogManager.GetCurrentClassLogger().Debug(error, "TVDAutotest"); 
                    }

                }
            }
        }

        #region methods
        public override void CreateEmptyXMLElement() {
            // Creates a fresh root named Autotest with an empty Parameters child, replacing any
            // previous Element.
            Element = new XElement(MStructure.Autotest.ToString());
            Element.SetElementValue(MStructure.Parameters.ToString(), "");
        }

        public override void CreateXMLElement() {
        }

        public void CreateXMLElement(XElement parentXML) {
        }

        private Instrument _Instrument;
        public Instrument Instrument {
            get { return _Instrument; }
            // Raises the notification on every set, even when the same instrument is assigned
            // again.
            set { _Instrument = value; NotifyPropertyChanged("Instrument"); }
        }

        /// <summary>
        /// Returns an empty string when there is no Instrument or when building the text throws.
        /// </summary>
        public override string GetDetailsForHoveredNode() {
            try {
                if (Instrument != null) {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("Id: " + this.Instrument.GuId);
                        sb.Append("Name: " + this.Instrument.Name);

                        return sb.ToString();
                    }
            } catch (Exception error) {
                NLog.LogManager.GetCurrentClassLogger().Debug(error, "TVDAutotest"); 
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
            // A node without an instrument counts as virtual, which matches GetInstrumentInfo
            // returning a new VirtualInstrument in that case.
            if(Instrument != null) {
                return (Instrument is VirtualInstrument);
            } else {
                return true;
            }
        }

        public override void Update(ITreeViewData data) {
            // Any other ITreeViewData type is rejected with an InvalidCastException before a field
            // is changed.
            if (!(data is TVDAutotest)) {
                throw new InvalidCastException("TVDAutotest");
            }

            IsExpand = (false);
            // Element is replaced before Name is assigned, so any Name-change handling acts on the
            // new cloned element.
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
