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
            this.isMyOption = data.isMyOption;
            this.Element = new XElement(data.Element);
            this.suppParams = data.suppParams;
            this.composedSensor = data.composedSensor;
            this.measurementType = data.measurementType;
            this.calibCurve = data.calibCurve;
            this.calibGain = data.calibGain;
            this.pathToXML = data.pathToXML;
            this.Status = data.Status;
            this.ProcedureApplicable = data.ProcedureApplicable;
        }

        public override int ObjectOrder
        {
            get
            {
                return Manager.Util.Node.Inspection;
            }
        }

        public override bool IsMeasurementType
        {
            get
            {
                return GlobalVariables.isMeasurementType(this);
            }
        }
        private Manager.Database.GUIDataHelper.Instrument instrument;

        private Manager.Database.GUIDataHelper.UserData user;

        protected override void OnPropertyChanged(string propertyName)
        {
            if (!isInsideXmlUpdate)
            {
                updateMe(propertyName);
                if (propertyName == Manager.Util.MStructure.GeneralSettings && this.Element != null)
                {
                    try
                    {
                        this.Element.SetAttributeValue(Manager.Util.MStructure.Status, (int)this.Status);
                    }
                    catch (Exception exc)
                    {
                        Logger.LogMessage(exc.Message);
                    }
                }
                else if (propertyName == Manager.Util.MStructure.Status && this.Element != null)
                    this.Element.SetAttributeValue(Manager.Util.MStructure.Comment, this.Comment);
                else if (propertyName == Manager.Util.MStructure.Name && this.Element != null)
                    this.Element.SetElementValue(Manager.Util.MStructure.Id, this.composedSensor);
                else if (propertyName == Manager.Util.MStructure.ComposedSensor && this.Element != null)
                {
                    if (this.Element.Parent != null)
                        this.Element.Remove();
                    try
                    {
                        if (this.Parent.GeneralSettings.Element(Manager.Util.MStructure.Measurements) == null)
                            this.Parent.GeneralSettings.SetElementValue(Manager.Util.MStructure.Measurements, "");
                        this.Parent.GeneralSettings.Element(Manager.Util.MStructure.Measurements).Add(this.Element);
                    }
                    catch (Exception exc)
                    {
                        Logger.LogMessage("Error while getting Measurements.Value node: ", exc);
                    }
                }
            }
        }

        public override void CreateEmptyXMLElement()
        {
            this.Element = new XElement(Manager.Util.MStructure.Measurement);
            this.Element.SetAttributeValue(Manager.Util.MStructure.Parameters, "");
        }

        public override void CreateXMLElement() { }

        public void CreateXMLElement(XElement parentXML) { }

        public Manager.Database.GUIDataHelper.Instrument Instrument
        {
            get
            {
                return instrument;
            }
            set
            {
                instrument = value;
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
                if (this.Instrument != null)
                {
                    StringBuilder info = new StringBuilder();
                    info.Append(GlobalVariables.getStringBasedOnCurrentLanguage(Manager.Util.TranslationConstants.Instrument, ": ",
                                                                                this.Instrument.ToString()));
                    info.Append(GlobalVariables.getStringBasedOnCurrentLanguage(Manager.Util.TranslationConstants.Type, ": ",
                                                                                this.Instrument.Type));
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
            if (this.Instrument != null)
                return this.Instrument;
            else
                return new Instrument();
        }

        public override bool CheckIsVirtualInstument()
        {
            if (this.Instrument != null)
                return GlobalVariables.isVirtualInstrument(this.Instrument);
            else
                return this.isMyOption != 0;
        }

        public override void Update(ITreeViewData data)
        {
            if (data is TVDAutotest)
            {
                this.isMyOption = data.IsMyOption;
                this.Element = new XElement(((TVDAutotest)data).Element);
                this.suppParams = ((TVDAutotest)data).SuppParams;
                this.composedSensor = ((TVDAutotest)data).ComposedSensor;
                this.measurementType = ((TVDAutotest)data).MeasurementType;
                this.User = ((TVDAutotest)data).User;
                this.calibCurve = ((TVDAutotest)data).CalibCurve;
                this.calibGain = ((TVDAutotest)data).CalibGain;
                this.pathToXML = ((TVDAutotest)data).PathToXML;
                this.Status = ((TVDAutotest)data).Status;
                this.ProcedureApplicable = ((TVDAutotest)data).ProcedureApplicable;
            }
            else
                throw new Exception("Error while updating node: " + this.Name + " type: " + this.ObjectOrder);
            this.isMyOption = data.IsMyOption;
            this.Element = new XElement(data.Element);
            this.suppParams = data.SuppParams;
            this.composedSensor = data.ComposedSensor;
            this.measurementType = data.MeasurementType;
            this.calibCurve = data.CalibCurve;
            this.calibGain = data.CalibGain;
            this.pathToXML = data.PathToXML;
            this.Status = data.Status;
            this.ProcedureApplicable = data.ProcedureApplicable;
        }
    }
}
