/*
 * Represents an inspection step of an autotest script, which can be built empty, copied from
 * another single-test command, parsed from an XML command element, or written back to one. The
 * copy constructor and DeepCopy copy the same fields and build a fresh parameter list with a new
 * CommandParameter for each entry. parseXControl reads the index and the component id from a
 * nested Measurements/InspectionTest path, and ToXML writes the index, Id and component id back
 * under that same path with the command type fixed to "Inspection".
 */
using Manager.Database.DataSets;
using Manager.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;

namespace Manager.Database.Autotests
{
    /// <summary>
    /// Inspection item of AT test script
    /// Extend ATCSingleTest witch extend IATCommand
    /// </summary>
    [Serializable]
    public class ATCInspection : ATCSingleTest, INotifyPropertyChanged
    {
        private bool RegexParse;
        private bool HalfRegexparse;

        //Constructor
        public ATCInspection()
            : base()
        {
            // Both flags are taken from MaxLower and MaxUpper as they stand when the base
            // constructor finishes; the copy constructor assigns MaxLower and MaxUpper later, so
            // the copied values do not change these flags.
            RegexParse = (MaxLower == 1) ? true : false;
            HalfRegexparse = (MaxUpper == 1) ? true : false;
        }

        public ATCInspection(IATCommand iATCommand) : this()
        {
            // The `is` test is also false for null, so a null or non-single-test command throws
            // here before any field is copied.
            if (!(iATCommand is ATCSingleTest))
            {
                throw new InvalidCastException();
            }
            this.ComponentId = ((ATCSingleTest)iATCommand).ComponentId;
            this.Id = iATCommand.Id;
            this.Name = iATCommand.Name;
            this.Caption = iATCommand.Caption;
            this.UBasicCode = iATCommand.UBasicCode;
            this.Description = iATCommand.Description;
            this.IO = ((ATCSingleTest)iATCommand).IO;

            //super type
            ATCSingleTest thiscommand = (ATCSingleTest)iATCommand;
            this.IT = thiscommand.IT;
            this.MaxLower = thiscommand.MaxLower;
            this.MaxUpper = thiscommand.MaxUpper;
            //Param list
            this.Parameters = new CommandParameters();
            if (thiscommand.Parameters != null)
            {
                foreach (var item in thiscommand.Parameters)
                {
                    // Each parameter is wrapped in a new CommandParameter, so adding to or
                    // removing from this list leaves the source command's list unchanged.
                    this.Parameters.Add(new CommandParameter(item as CommandParameter));
                }

            }
        }

        /// <summary>
        /// 
        /// Duplikat metode u ATCommand koji ima raw element i listu linkovanih atributa
        /// 
        /// </summary>
        /// <param name="thiscommand">Komanda koja je indikacija za dodavanje novog objekta ATCInspectionAttribute. Objekt se VEŽE na ovu atcSingleTestCommand komandu</param>
        /// <param name="xComm">raw element iz koga se popunjava ovaj parsovan objekat.</param>
        protected internal override void parseXControl(IATCommand thiscommand, XElement xComm)
        {
            
            // A missing AT_Index element gives a NullReferenceException, and non-numeric text
            // makes Convert.ToInt32 throw.
            this.IT = Convert.ToInt32(xComm.Element(MStructure.AT_Index.ToString()).Value);

            int testId;
            // The parsed number only checks that IT_ObjectID is numeric; ComponentId is then taken
            // from the text of the whole InspectionTest element, not from testId.
            if (Int32.TryParse(xComm.Element(MStructure.Measurements.ToString()).Element(MStructure.InspectionTest.ToString()).Element(MStructure.IT_ObjectID.ToString()).Value, out testId))
            {
                this.ComponentId = xComm.Element(MStructure.Measurements.ToString()).Element(MStructure.InspectionTest.ToString()).Value;
            }
            else
            {
                throw new Exception("Unintended application flow: (ATCInspection.parseXControl) Unable to read inspection.");
            }
        }


        /// <summary>
        /// Returns null, so callers must not enumerate the result without a null check.
        /// </summary>
        public override IEnumerable<object> GetDetails()
        {
            return null;
        }

        /// <summary>
        /// Deep Copy. Metoda vraca kopiju trenutnog ATItema
        /// </summary>
        /// <returns>ATCInspection</returns>
        public override IATCommand DeepCopy()
        {
            ATCInspection res = new ATCInspection();
            res.Id = this.Id;
            res.Name = this.Name;
            res.Caption = this.Caption;
            res.UBasicCode = this.UBasicCode;
            res.ComponentId = this.ComponentId;
            res.Description = this.Description;
            res.IO = this.IO;
            res.IT = this.IT;
            res.MaxLower = this.MaxLower;
            res.MaxUpper = this.MaxUpper;
            //Param list
            res.Parameters = new CommandParameters();
            if (this.Parameters != null)
            {
                foreach (var item in this.Parameters)
                {
                    res.Parameters.Add(new CommandParameter(item));
                }

            }
            return res;
        }

        /// <summary>
        /// Serijalizacija u XML objekta.
        /// </summary>
        /// <returns>raw element</returns>
        public override XElement ToXML(int index)
        {
            try
            {
                // The result has the shape AT_Command > AT_CommandType, AT_Index, Id, Measurements
                // > InspectionTest > IT_ObjectID, which is the same path parseXControl reads.
                var xATComm = new XElement(MStructure.AT_Command.ToString(), new XElement(MStructure.AT_CommandType.ToString(), "Inspection"));
                xATComm.SetElementValue(MStructure.AT_Index.ToString(), index);
                xATComm.SetElementValue(MStructure.Id.ToString(), this.Id);


                XElement xATMeasurements = new XElement(MStructure.Measurements.ToString(), new XElement(MStructure.InspectionTest.ToString(), new XElement(MStructure.IT_ObjectID.ToString(), this.ComponentId)));
                xATComm.Add(xATMeasurements);
                return xATComm;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
