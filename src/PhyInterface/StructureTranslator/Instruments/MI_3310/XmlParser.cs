/*
 * Turns instrument XML into translator objects: function data with its parameters and links, unit
 * and quantity lookup entries, and digit tables. ParseFunctionData hands off to
 * ParseFunctionDataSigma. That method reads the function ids, optional name and welding flag, and
 * a required linked id, then builds one FunctObject per Param child with typed links and
 * enum-to-attribute mappings. A Param typed as measurement status is split so the function keeps
 * at most one status object. ParseTableElement maps a function name to a numeric code through a
 * fixed dictionary and collects each digit's parameters and limits.
 */
using System;
using System.Collections.Generic;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using System.Xml.Linq;
using System.Linq;
using PhyInterface.StructureTranslator.Helpers;
using PhyInterface.StructureTranslator.Instruments.Base;


namespace PhyInterface.StructureTranslator.Instruments.MI_3310
{

    /// <summary>
    /// Overrides the function-data entry point of XmlBaseParser and adds parsers for unit, quantity
    /// and digit-table elements.
    /// </summary>
    public class XmlParser : XmlBaseParser
    {
       

        /// <summary>
        /// Any override of ParseFunctionDataSigma in a subclass also changes what this entry point
        /// returns.
        /// </summary>
        public override MeasurementData ParseFunctionData(XElement xElement)
        {
           return ParseFunctionDataSigma(xElement);
        }

        /// <summary>
        /// Delegates unchanged to the base class auto-test parser.
        /// </summary>
        public AutoTestTraslatedData ParseAutoTestTrasnatorData(XElement xElement)
        {
            return base.ParsAutoTestTraslatedData(xElement);
        }

        public PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.UnitElement ParseUnitTable(XElement xElement)
        {
            // The Id attribute must exist and be numeric; XElement.Attribute returns null when it
            // is absent, so .Value then throws, and Convert.ToInt32 throws FormatException on
            // non-numeric text.
            int id = Convert.ToInt32(xElement.Attribute("Id").Value);
            string text;
            // An element judged empty by IsObjNullOrEmpty yields an empty string rather than its
            // Value.
            if (xElement.IsObjNullOrEmpty())
                text = "";
            else
                text = xElement.Value;

            PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.UnitElement  unitElement = new 
                 PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.UnitElement(id, text);

            return unitElement;
        }
        public PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.QuantityElement ParseQuantityTable(XElement xElement)
        {
            // Same shape as ParseUnitTable: a numeric Id plus the element text, or an empty string
            // when the element is judged empty.
            int id = Convert.ToInt32(xElement.Attribute("Id").Value);
            string text;
            if (xElement.IsObjNullOrEmpty())
                text = "";
            else
                text = xElement.Value;

            PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.QuantityElement quantityElement = new
                 PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.QuantityElement(id, text);

            return quantityElement;
        }

        public virtual MeasurementData ParseFunctionDataSigma(XElement xElement)
        {

            // Both ids are mandatory, so the method fails here before creating any
            // MeasurementData.
            if (xElement.Attribute("FunctionId").IsObjNullOrEmpty()  || xElement.Attribute("SubFunctionId").IsObjNullOrEmpty())
                throw new Exception("xElement.Attribute(\"FunctionId\").IsObjNullOrEmpty() || xElement.Attribute(\"SubFunctionId\").IsObjNullOrEmpty()" );

            int functionId = Convert.ToInt32(xElement.Attribute("FunctionId").Value);
            int subfunctionId = Convert.ToInt32(xElement.Attribute("SubFunctionId").Value);
           

            // The subfunction list starts with the single SubFunctionId read from this element.
            MeasurementData measurementData = new MeasurementData(functionId, new List<int> { subfunctionId });

            if (!xElement.Attribute("FunctionName").IsObjNullOrEmpty())
            {
                measurementData.FunctionName = xElement.Attribute("FunctionName").Value;
            }


            // Welding defaults to 0 when absent; a present but non-numeric value makes int.Parse
            // throw.
            if (!xElement.Attribute("Welding").IsObjNullOrEmpty())
            {
                measurementData.Welding = int.Parse( xElement.Attribute("Welding").Value );
            }
            else
                measurementData.Welding = 0;



            // The NewMOLinkedId child element is mandatory, and its text must convert to an
            // integer.
            if (xElement.Element("NewMOLinkedId").IsObjNullOrEmpty())
                throw new Exception("xElement.Attribute(\"NewMOLinkedId\").IsObjNullOrEmpty()");

            measurementData.NewLinkedMeasurementObjectId = Convert.ToInt32( xElement.Element("NewMOLinkedId").Value );






            // Each Param child becomes one FunctObject, added in document order.
            foreach (XElement element in xElement.Elements("Param"))
            {
                if (element.Attribute("index").IsObjNullOrEmpty())
                    throw new Exception("element.Attribute(\"index\").IsObjNullOrEmpty()");

                // Every Param needs an index attribute, and its raw string is passed to the
                // FunctObject constructor.
                FunctObject functObject = new FunctObject(element.Attribute("index").Value);

             


                if (!element.Element("ParamType").IsObjNullOrEmpty())
                {

                    // ParamType text is converted to FunctObjectParamType by EnumHelper.ToEnum;
                    // without the element the FunctObject keeps its constructor default.
                    functObject.ParamType = EnumHelper.ToEnum<FunctObjectParamType>(element.Element("ParamType").Value);
                   
                }

                // The element name is matched exactly as Digitindex, since XML names are
                // case-sensitive.
                if (!element.Element("Digitindex").IsObjNullOrEmpty())
                {
                    functObject.DigitIndex = int.Parse(element.Element("Digitindex").Value);

                }




                // Each link needs a type attribute and integer text. Types other than the four
                // cases below fall through the switch and are dropped silently.
                foreach (XElement obLink in element.Elements("NewLinkedObjectId"))
                {
                    string linkType = obLink.Attribute("type").Value;

                    switch (linkType)
                    {

                        case "parameter":

                            LinkWithTypeAndValue linkParameter = new LinkWithTypeAndValue(int.Parse(obLink.Value), FunctObjectParamType.Parameter);
                            functObject.Links.Add(linkParameter);
                            break;

                        case "limit":
                            LinkWithTypeAndValue linkLimit = new LinkWithTypeAndValue(int.Parse(obLink.Value), FunctObjectParamType.Limit);
                            functObject.Links.Add(linkLimit);
                            break;

                        case "result":
                            LinkWithTypeAndValue linkResult = new LinkWithTypeAndValue(int.Parse(obLink.Value), FunctObjectParamType.Result);
                            functObject.Links.Add(linkResult);
                            break;

                        case "status":
                            LinkWithTypeAndValue linkMeasurementStatus = new LinkWithTypeAndValue(int.Parse(obLink.Value), FunctObjectParamType.MeasurementStatus);
                            functObject.Links.Add(linkMeasurementStatus);
                            break;
                    }

                }

                // Splits a status Param in two. For example, links parameter 5 and status 9 become
                // a clone holding only status 9, stored as MeasurementStatus, while the original
                // keeps parameter 5, is retyped as Result and is still added below.
                // SingleOrDefault throws if a Param has two status links. With no status link,
                // nothing is split and MeasurementStatus stays null.
                if (functObject.ParamType == FunctObjectParamType.MeasurementStatus && measurementData.MeasurementStatus == null)
                {
                    if ( functObject.Links.SingleOrDefault(x=>x.LinkedObjectType == FunctObjectParamType.MeasurementStatus ) != null )
                    {

                        var measurementStatusObject = functObject.CloneRaw();
                        measurementStatusObject.Links.RemoveAll(x => x.LinkedObjectType != FunctObjectParamType.MeasurementStatus);
                        measurementStatusObject.ParamType = FunctObjectParamType.MeasurementStatus;

                        functObject.Links.RemoveAll(x => x.LinkedObjectType == FunctObjectParamType.MeasurementStatus);
                        functObject.ParamType = FunctObjectParamType.Result;




                        measurementData.MeasurementStatus = measurementStatusObject;
                    }
                       
                }
                else if (functObject.ParamType == FunctObjectParamType.MeasurementStatus && measurementData.MeasurementStatus != null)
                {
                    throw new Exception("Multiple MeasurementStatus Error...");
                }




                // The mapping block is optional, but when present its linkingParameterId attribute
                // is required and is copied into every EnumValue entry.
                if (element.Element("MapingAttributeValues") != null)
                {
                    int linkingParameterId = Convert.ToInt32(element.Element("MapingAttributeValues").Attribute("linkingParameterId").Value);
                    foreach (XElement element2 in element.Element("MapingAttributeValues").Elements("EnumValue"))
                    {
                        EnumToAttributeValue enumToAttributeValue = new EnumToAttributeValue();
                        // Each EnumValue maps the instrumentValue string to the integer attribute
                        // id held in the element text.
                        enumToAttributeValue.OldEnumSource = element2.Attribute("instrumentValue").Value;
                        enumToAttributeValue.NewAttributeIdTarget = Convert.ToInt32( element2.Value );
                        enumToAttributeValue.LinkingParameterId = linkingParameterId;

                        functObject.EnumsToAttributes.Add(enumToAttributeValue);
                    }
                }


                // Every Param is added, including one whose status link was split off above.
                measurementData.FunctionObjects.Add(functObject);
            }
            return measurementData;
        }


        /// <summary>
        /// Maps function names to numeric codes for ParseTableElement. Keys are case-sensitive, and
        /// some codes are shared, such as 1 for both VisualInspection and VisualInspectionW.
        /// </summary>
        private Dictionary<string, int> sigmaFunctionCodeTable = new Dictionary<string, int>()
        {
            {  "Insulation", 3},
            {  "EarthBond", 2},
            {  "Leakage",  6},
            {  "SubLeakageProbe",  14},
            {  "VisualInspection",  1},
            {  "VisualInspectionW",  1},
            {  "TouchLeakage",  7},
            {  "PolarityTest", 8},
            {  "FunctionalTest",  15},
            {  "EarthBond1",  11},
            {  "ClampCurrent",  10},
            {  "RCD", 12},
            {  "InsulationProbe", 13},
            {  "SubLeakage", 4},
            {  "ILEAKW",   104},
            {  "IDIFF",  105},
            {  "RISOLNW", 102},
            {  "RISOLNPE", 100},
            {  "RISOLNP", 103},
            {  "ITOUCH", 106},
            {  "ICLAMP", 108},
            {  "NOLOAD", 107},
            {  "RPE", 110},
            {  "FunctionalTestW", 109},
            {  "RISOWPE", 101}
        };


        /// <summary>
        /// Builds one Table from a table element: its digit index, function name and code, then one
        /// Digit per Digit child.
        /// </summary>
        public PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.Table ParseTableElement(XElement tableElement)
        {
            PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.Table table = new  PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.Table();
            // DigitIndex and FunctionName are required attributes; a missing one throws on .Value.
            table.digitIndex = int.Parse( tableElement.Attribute("DigitIndex").Value );
            table.functionName = tableElement.Attribute("FunctionName").Value;

            // Names not in sigmaFunctionCodeTable get functionId 0, so "Insulation" gives 3 and
            // any unknown name gives 0.
            if ( sigmaFunctionCodeTable.ContainsKey( table.functionName ) )
                table.functionId = sigmaFunctionCodeTable[table.functionName];
            else
                table.functionId = 0;


            foreach (XElement digitElement in tableElement.Elements("Digit"))
            {
                // Each Digit requires a char attribute, which is passed to the Digit constructor.
                PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.Digit digit = new  PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.Digit( digitElement.Attribute("char").Value);

                foreach (XElement parameterElement in digitElement.Elements("Parameter"))
                {
                    // Column falls back to 0 when the attribute is absent or judged empty.
                    int column = 0;


                    if (!parameterElement.Attribute("Column").IsObjNullOrEmpty())
                    {
                        column = Convert.ToInt32(parameterElement.Attribute("Column").Value);
                    }


                    // Parameter entries take their name from the required Name attribute and their
                    // value from the element text.
                    PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.ParameterLimit parameter = new PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.ParameterLimit(parameterElement.Attribute("Name").Value, parameterElement.Value, column, PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.ParameterLimit.ParameterLimitType.Parameter);
                    digit.parameterList.Add(parameter);
                }


                // Limits go into the same parameterList after all parameters, so each digit lists
                // every Parameter first and then every Limit, with every limit named "limit".
                foreach (XElement limitElement in digitElement.Elements("Limit"))
                {
                    int column = 0;

                    if (!limitElement.Attribute("Column").IsObjNullOrEmpty())
                    {
                        column = Convert.ToInt32(limitElement.Attribute("Column").Value);
                    }
                    PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.ParameterLimit limit = new PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.ParameterLimit("limit", limitElement.Value, column, PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma.ParameterLimit.ParameterLimitType.Limit);
                    digit.parameterList.Add(limit);
                }


                // Digits are appended in document order.
                table.digitList.Add(digit);

            }


            return table;
        }





    }
}
