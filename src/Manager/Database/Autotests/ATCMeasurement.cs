/*
 * Builds a single-test autotest command whose content is one measurement view object rather than a
 * parameter list. It can be built empty, from any ATCSingleTest-derived command, or from XML. In
 * the XML case the template is the first registered command whose type is exactly ATCSingleTest,
 * and parseXControl then fills in the sub-unit and the measurement. ToXML writes only the index
 * and the measurement, and DeepCopy copies both the parameters and the measurement.
 */
using App.Holders;
using Manager.Database.GUIDataHelper;
using Manager.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
namespace Manager.Database.Autotests
{
    [Serializable]
    public class ATCMeasurement : ATCSingleTest, INotifyPropertyChanged
    {
        public ObjectFunctionViewData Measurement
        {
            get;
            set;
        }
        public ATCMeasurement()
        {
            this.hasExpectedBool = (EmbeddedDataReader.ReadInt32(3068) != 0);
            this.hasExpectedValue = (EmbeddedDataReader.ReadInt32(3072) != 0);
        }
        public ATCMeasurement(IATCommand iATCommand) : this()
        {
            if (!(iATCommand is ATCSingleTest))
            {
                throw new InvalidCastException();
            }
            base.parent = iATCommand;
            this.Description = iATCommand.Description;
            this.ID = iATCommand.ID;
            this.eAction_WhenTestFails = iATCommand.Action_WhenTestFails;
            this.eAction_WhenTestPass = iATCommand.Action_WhenTestPass;
            // Only hasExpectedBool is replaced here, from a different embedded value.
            // hasExpectedValue keeps what the parameterless constructor read.
            this.hasExpectedBool = (EmbeddedDataReader.ReadInt32(3076) != 0);
            base.Parameters = new CommandParameters();
            if (iATCommand.Parameters != null)
            {
                foreach (object current in iATCommand.Parameters)
                {
                    base.Parameters.Add(new CommandParameter(current as CommandParameter));
                }
            }
        }
        /// <summary>
        /// If no registered command has the exact ATCSingleTest type, FirstOrDefault yields null
        /// and the chained constructor's type check throws InvalidCastException before any XML is
        /// read.
        /// </summary>
        public ATCMeasurement(XElement xComm) : this(MSysCtrl.AT_Commands.Where((IATCommand it) => it.GetType() == typeof(ATCSingleTest)).FirstOrDefault<IATCommand>())
        {
            this.parseXControl(this, xComm);
        }
        protected override void parseXControl(IATCommand thiscommand, XElement xComm)
        {
            // The index written by ToXML is read back as the sub-unit. A missing element throws
            // NullReferenceException on Value, and non-numeric text makes int.Parse throw
            // FormatException.
            this.SetSubUnit(int.Parse(xComm.Element(MStructure.AT_Index.ToStr()).Value));
            int iD;
            // Only the MeasurementID under Measurements/Measurement decides success. For example,
            // the text "12" creates a measurement with ID 12, and FromXML then fills its other
            // fields from the same element. Non-numeric text ends in an exception carrying a
            // string-table message.
            if (int.TryParse(xComm.Element(MStructure.Measurements.ToStr()).Element(MStructure.Measurement.ToStr()).Element(MStructure.MeasurementID.ToStr()).Value, out iD))
            {
                this.setMeasurement(new ObjectFunctionViewData(iD));
                this.Measurement.FromXML(xComm.Element(MStructure.Measurements.ToStr()).Element(MStructure.Measurement.ToStr()));
                return;
            }
            throw new Exception(StringTable.ReadString(7195));
        }
        public override IEnumerable<object> GetDetails()
        {
            // Returns null rather than an empty sequence, so callers must handle the absence of
            // details.
            return null;
        }
        public override IATCommand DeepCopy()
        {
            ATCMeasurement aTCMeasurement = new ATCMeasurement
            {
                ID = this.ID, 
                parent = this.parent, 
                Description = this.Description, 
                eAction_WhenTestFails = this.eAction_WhenTestFails, 
                eAction_WhenTestPass = this.eAction_WhenTestPass, 
                Parameters = new CommandParameters()
            };
            aTCMeasurement.SetSubUnit(base.GetSubUnit());
            if (base.Parameters != null)
            {
                foreach (CommandParameter current in base.Parameters)
                {
                    aTCMeasurement.Parameters.Add(current.Copy());
                }
            }
            // Measurement must be set before copying, because Copy is called on it without a null
            // check.
            aTCMeasurement.setMeasurement(this.Measurement.Copy());
            return aTCMeasurement;
        }
        public override XElement ToXML(int index)
        {
            XElement result;
            try
            {
                // No Id or parameter elements are written here, so only the index and the
                // measurement come back through parseXControl.
                XElement xElement = new XElement(MStructure.AT_Command.ToStr(), new XElement(MStructure.AT_CommandType.ToStr(), StringTable.ReadString(5407)));
                xElement.SetElementValue(MStructure.AT_Index.ToStr(), index);
                XElement xElement2 = new XElement(MStructure.Measurements.ToStr(), "");
                XElement content = this.Measurement.ToXML(ObjectFunctionViewData.ObjectFunctionViewDataType.Measurement);
                xElement2.Add(content);
                xElement.Add(xElement2);
                result = xElement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
    }
}
