/*
 * Represents an inspection test as a tree node that keeps its XML element in step with property
 * changes and carries the instrument and user tied to it. Changes to Status, Comment and Id are
 * written into the element unless there is no element or the node is loading; Instrument and User
 * changes only raise notifications. Copying from another node goes through Update, which accepts
 * only another TVDInspection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using NLog;
using Manager.Database.GUIDataHelper;

namespace Manager.Database
{
    public class TVDInspection : TreeViewData
    {
        public TVDInspection(string id, string parentId) : base(id, parentId) { }
        public TVDInspection() : base() { }
        public TVDInspection(TVDInspection data)
            : base()
        {
            // A null source fails the type check in Update and throws.
            this.Update(data);
        }

        public override int ObjectOrder
        {
            get
            {
                return 2;
            }
        }

        public override bool IsMeasurementType
        {
            get
            {
                return true;
            }
        }
        private Manager.Database.GUIDataHelper.UserData user;

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Skipping while loading stops the element from being rewritten as the node is filled
            // from stored data.
            if (this.Element == null || this.IsLoading)
                return;
            try
            {
                // A null Status leaves the element unchanged; otherwise the value is stored as its
                // integer.
                if (propertyName == "Status" && this.Status != null)
                    this.Element.SetElementValue(Manager.Util.MStructure.Status.ToString(), (int)this.Status.Value);
                else if (propertyName == "Comment")
                    this.Element.SetElementValue(Manager.Util.MStructure.Comment.ToString(), this.Comment);
                else if (propertyName == "Id")
                    this.Element.SetAttributeValue(Manager.Util.MStructure.Id.ToString(), this.Id);
            }
            catch (Exception exc)
            {
                // Errors are logged and swallowed, so setting a property never throws from here.
                Logger.LogMessage(exc.Message);
            }
        }

        public override void CreateEmptyXMLElement()
        {
            // Replaces any existing element with a new empty one.
            this.Element = new XElement(Manager.Util.MStructure.InspectionTest.ToString());
        }

        public override void CreateXMLElement() { }

        public void CreateXMLElement(XElement parentXML) { }

        public Manager.Database.GUIDataHelper.Instrument Instrument
        {
            get
            {
                return this.UsedInstrument;
            }
            set
            {
                this.UsedInstrument = value;
                this.OnPropertyChanged("Instrument");
            }
        }

        public Manager.Database.GUIDataHelper.UserData User
        {
            get
            {
                return user;
            }
            set
            {
                user = value;
                this.OnPropertyChanged("User");
            }
        }

        public override string GetDetailsForHoveredNode()
        {
            try
            {
                // With no instrument the tooltip is an empty string; a node named A with an
                // instrument whose text is B gives "A - B".
                if (this.Instrument != null)
                {
                    StringBuilder info = new StringBuilder();
                    info.Append(this.Name).Append(" - ").Append(this.Instrument.ToString());
                    return info.ToString();
                }
            }
            catch (Exception e)
            {
                Logger.LogMessage("Error while building hover tooltip: ", e);
            }
            return "";
        }

        public override Instrument GetInstrumentInfo()
        {
            // Callers always get a non-null instrument, a new default one when none is set.
            if (this.Instrument != null)
                return this.Instrument;
            else
                return new Instrument();
        }

        public override bool CheckIsVirtualInstument()
        {
            // A node with no instrument counts as virtual.
            if (this.Instrument != null)
                return this.Instrument is VirtualInstrument;
            else
                return true;
        }

        public override void Update(ITreeViewData data)
        {
            if (!(data is TVDInspection))
                throw new Exception("Error while updating node: " + this.Name + " type: " + this.ObjectOrder);
            base.Update(data);
            // Assigning through the properties raises change notifications for Instrument and
            // User.
            this.Instrument = ((TVDInspection)data).Instrument;
            this.User = ((TVDInspection)data).User;
        }
    }
}
