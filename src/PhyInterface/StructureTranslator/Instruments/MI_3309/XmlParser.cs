/*
 * Gives this instrument family a parser that reads function measurement data from an XML element
 * by passing it straight to the base parser's routine.
 */
using System.Xml.Linq;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.Instruments.Base;

namespace PhyInterface.StructureTranslator.Instruments.MI_3309
{
    public class XmlParser : XmlBaseParser
    {
        public MeasurementData ParseFunctionData(XElement xElement)
        {

            return base.ParseFunctionData(xElement);

        }
    }
}
