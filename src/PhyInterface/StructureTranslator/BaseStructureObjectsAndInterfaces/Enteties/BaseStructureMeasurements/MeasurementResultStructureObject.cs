/*
 * Wraps one MeasurementResult with a single value, a status and the limits linked to it, and
 * writes it as an R element. Both constructors go through Init, which rejects a missing result and
 * starts with an empty limit list and Normal status. LinkedLimits is filled from outside by
 * MeasurementStructureObject.AddLimit, and ToXml does not write it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using InterLayer;
using InterLayer.Common.Statuses;
using InterLayer.Measurements.DataSets.Result;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureMeasurements
{
    public class MeasurementResultStructureObject : StructureBaseCommon<MeasurementResult>
    {
        public DataValue DataValue { get; protected set; }
        public GeneralStatus Status { get; set; }
        public List<MeasurementLimitStructureObject> LinkedLimits { get; protected set; }
        public MeasurementResultStructureObject(int baseObjectId)
        {
            var baseObject =  InterLayer.InterLayer.IntLayer.MeasurementResults.GetById(baseObjectId);
            BaseObject = baseObject;
            Init();
        }

        public MeasurementResultStructureObject(MeasurementResult result)
        {
            BaseObject = result;
            Init();
        }

        void Init()
        {
            if (BaseObject == null)
                throw new Exception("Implementation Exception: result NotFound");

            LinkedLimits = new List<MeasurementLimitStructureObject>();
            Status = new GeneralStatus(GenStatus.Normal);
        }

        public void addValue(DataValue value)
        {
            // A result holds only one value, so a second call replaces the first.
            DataValue = value;
        }
        public XElement ToXml()
        {
            // Returning null lets callers add the output without a check, since LINQ to XML
            // ignores null content; results without a value are therefore left out of the
            // document.
            if (DataValue == null)
                return null;

            var resultXml = new XElement("R");
            resultXml.Add(new XAttribute("Id", BaseObject.Id));


            string valueToWrite;
            valueToWrite = DataValue.DataValueWithUnit != null ? DataValue.DataValueWithUnit.GetCombinedToString().Trim() : DataValue.Value;
            if (valueToWrite.Length > 0)
                resultXml.Add(new XElement("V", valueToWrite));
            // The status is written as its integer enum value.
            resultXml.Add(new XElement("S", ((int) Status.Value).ToString()));
            return resultXml;
        }

    }


    public class MeasurementResultStructureObjects : List<MeasurementResultStructureObject>
    {
        public MeasurementResultStructureObjects()
            : base()
        {
        }
    }
}
