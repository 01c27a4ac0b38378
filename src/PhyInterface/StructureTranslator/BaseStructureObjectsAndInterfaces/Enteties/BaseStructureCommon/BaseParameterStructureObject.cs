/*
 * Collects the values read for one parameter of a wrapped base object and writes them out as an
 * XML element. addValue and addValues append to DataValues and mark the parameter as set. ToXml
 * writes an element whose name the caller chooses, with the base object's Id as an attribute and
 * one V child for each stored value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using InterLayer.BaseClasses;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon
{
    public class BaseParameterStructureObject<T> : StructureBaseCommon<T> where T:DataSetsBaseObject<T>
    {
        public bool IsSet { get; protected set; }
        public List<DataValue> DataValues { get; protected set; }
        public string RawInstrumentString { get; set; }
        public BaseParameterStructureObject()
        {
            DataValues = new List<DataValue>();
        }

        public void addValue(DataValue value)
        {
            IsSet = true;
            DataValues.Add(value);
        }

        public void addValues(IEnumerable<DataValue> values)
        {
            // The input is turned into an array once, so the emptiness check and AddRange do not
            // enumerate it twice; an empty sequence returns early and leaves IsSet unchanged.
            var dataValues = values as DataValue[] ?? values.ToArray();
            if (!dataValues.Any()) 
                return;
            IsSet = true;
            DataValues.AddRange(dataValues);
        }
        
        public XElement ToXml(string baseObjectString)
        {
            var xml = new XElement(baseObjectString);
            xml.Add(new XAttribute("Id", BaseObject.Id));
            foreach (var value in DataValues)
            {
                // A unit-decoded value is written in its combined form, such as "12.5 mV", and any
                // other value as its trimmed raw text; a value that trims to nothing gets no V
                // element.
                var targetValue = "";
                if (value.DataValueWithUnit == null)
                    targetValue = value.Value.Trim();
                else
                {
                    targetValue = value.DataValueWithUnit.GetCombinedToString().Trim();
                }

                if (targetValue.Length > 0)
                    xml.Add(new XElement("V", targetValue.Trim()));
            }
            return xml;
        }
    }
}
