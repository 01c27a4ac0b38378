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
        //Constructor
        public ATCInspection()
            : base()
        {
            RegexParse = (MaxLower == 1) ? true : false;
            HalfRegexparse = (MaxUpper == 1) ? true : false;
        }

        public ATCInspection(IATCommand iATCommand) : this()
        {
            if (!(iATCommand is ATCSingleTest))
            {
                throw new InvalidCastException();
            }
            this.ComponentId = iATCommand.ComponentId;
            this.Description = iATCommand.Description;
            this.IO = iATCommand.IO;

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
        protected override void parseXControl(IATCommand thiscommand, XElement xComm)
        {
            
            this.IT = Convert.ToInt32(xComm.Element(MStructure.AT_Index.ToString()).Value);

            int testId;
            if (Int32.TryParse(xComm.Element(MStructure.Measurements.ToString()).Element(MStructure.InspectionTest.ToString()).Element(MStructure.IT_ObjectID.ToString()).Value, out testId))
            {
                Inspection = Manager.Util.Manager.GetInstance().DataContext.Inspections.GetInspection(testId);

                this.ComponentId = xComm.Element(MStructure.Measurements.ToString()).Element(MStructure.InspectionTest.ToString()).Value;
            }
            else
            {
                throw new Exception("Unintended application flow: (ATCInspection.parseXControl) Unable to read inspection.");
            }
        }


        public InspectionInterlayerObject Inspection { get; set; }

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
            //Inspection
            res.Inspection = new InspectionInterlayerObject(this.Inspection);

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
                var xATComm = new XElement(MStructure.AT_Command.ToString(), new XElement(MStructure.AT_CommandType.ToString(), "Inspection"));
                xATComm.SetElementValue(MStructure.AT_Index.ToString(), index);


                XElement xATMeasurements = new XElement(MStructure.Measurements.ToString(), "");
                XElement xInspectionTest = XNode.ReadFrom(this.Inspection.MappedDataItemFactory.Instance<InspectionOperativeTest>().Serialize()) as XElement;
                if (xInspectionTest == null) throw new Exception("Unintended application flow: Expected IT record in form of XElement but was not created.");

                xATMeasurements.Add(xInspectionTest);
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
