/*
 * Turns XML configuration elements into translator objects. ParseFunctionData builds one
 * MeasurementData from a function element and its Param and SubFunct children, and
 * ParsAutoTestTraslatedData builds one AutoTestTraslatedData from an auto-test element and its
 * Measurement children. Each method checks its required attributes first and throws a plain
 * Exception if one is absent or empty. It then walks the child elements in document order and
 * fills optional settings only where the matching sub-element or attribute exists. Numbers and
 * booleans go through Convert or int.Parse, so malformed text raises a format exception rather
 * than falling back to a default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.Helpers;
using System.Xml.Linq;

namespace PhyInterface.StructureTranslator.Instruments.Base
{
    

    /// <summary>
    /// Abstract and without fields, so it is used only through derived parsers, and each call
    /// depends only on the element passed to it.
    /// </summary>
    public abstract class XmlBaseParser
    {
        /// <summary>
        /// Reads FunctionId, SubFunctionId and the NewMOLinkedId child, which are all required, and
        /// then turns each Param or SubFunct child into a FunctObject. A MeasurementStatus
        /// parameter is split so that its status link ends up in MeasurementData.MeasurementStatus.
        /// </summary>
        public virtual MeasurementData ParseFunctionData(XElement xElement)
        {
            // Both identifier attributes are checked before any of their values are read or
            // converted, so a missing one fails with this message instead of failing later inside
            // a conversion.
            if (xElement.Attribute("FunctionId").IsObjNullOrEmpty() ||
               xElement.Attribute("SubFunctionId").IsObjNullOrEmpty())
                throw new Exception("xElement.Attribute(\"FunctionId\").IsObjNullOrEmpty() || xElement.Attribute(\"SubFunctionId\").IsObjNullOrEmpty()");

            var functionId = Convert.ToInt32(xElement.Attribute("FunctionId").Value);
            var subfunctionId = xElement.Attribute("SubFunctionId").Value;
            var subFunctionsIds = new List<int>();

            // SubFunctionId may hold a comma list: "3,5,7" gives [3,5,7] and "4" gives [4].
            // int.Parse accepts surrounding spaces, so "3, 5" works, but an empty item such as
            // "3,,5" throws FormatException.
            if (subfunctionId.Contains(","))
            {
                int[] integers = Array.ConvertAll(subfunctionId.Split(','), int.Parse);
                subFunctionsIds.AddRange(integers);
            }
            else
            {
                subFunctionsIds.Add(Convert.ToInt32(subfunctionId));
            }

            var measurementData = new MeasurementData(functionId, subFunctionsIds);

            // FunctionName is optional; when it is absent, the property keeps whatever
            // MeasurementData sets by default.
            if (!xElement.Attribute("FunctionName").IsObjNullOrEmpty())
                measurementData.FunctionName = xElement.Attribute("FunctionName").Value;

            // NewMOLinkedId is read from a child element, not an attribute, and the function
            // cannot be parsed without it.
            if (xElement.Element("NewMOLinkedId").IsObjNullOrEmpty())
                throw new Exception("xElement.Attribute(\"NewMOLinkedId\").IsObjNullOrEmpty()");
            measurementData.NewLinkedMeasurementObjectId = Convert.ToInt32(xElement.Element("NewMOLinkedId").Value);

            measurementData.NewLinkedMeasurementObjectId = Convert.ToInt32(xElement.Element("NewMOLinkedId").Value);


            // Only direct children are visited, in document order, and any child that is neither
            // Param nor SubFunct is skipped without error.
            foreach (XElement element in xElement.Elements())
            {
                if (!element.IsObjNullOrEmpty())
                {
                    if (element.Name == "Param" || element.Name == "SubFunct")
                    {
                        // Only Param needs an index. SubFunct elements get the index "-1", so
                        // every SubFunct FunctObject shares that index.
                        if (element.Attribute("index").IsObjNullOrEmpty() && element.Name == "Param")
                            throw new Exception("element.Attribute(\"index\").IsObjNullOrEmpty()");

                        string index = "-1";
                        if (element.Name == "Param")
                            index = element.Attribute("index").Value;
                        var funcObject = new FunctObject(index);

                        if (!element.Element("ParamType").IsObjNullOrEmpty())
                            funcObject.ParamType = element.Element("ParamType").Value.ToEnum<FunctObjectParamType>();

                        if (!element.Element("ParamCapture").IsObjNullOrEmpty())
                            funcObject.ParameterCapture = element.Element("ParamCapture").Value;

                        if (!element.Element("ParamUnit").IsObjNullOrEmpty())
                            funcObject.ParameterUnit = element.Element("ParamUnit").Value;

                        if (!element.Element("ParamQuantity").IsObjNullOrEmpty())
                            funcObject.ParamQuantity = element.Element("ParamQuantity").Value;

                        // Element returns only the first Condition child, so extra Condition
                        // elements are ignored. The Id, type and conditionSign attributes are read
                        // with no check, and a missing one throws NullReferenceException.
                        if (!element.Element("Condition").IsObjNullOrEmpty())
                        {
                            int id = Convert.ToInt32(element.Element("Condition").Attribute("Id").Value);
                            string val = element.Element("Condition").Value;
                            string val_Type = element.Element("Condition").Attribute("type").Value;
                            string condition_Type = element.Element("Condition").Attribute("conditionSign").Value;

                            // Short type names get the System namespace added: "Int32" becomes
                            // "System.Int32", while "System.Double" is left as it is. Type.GetType
                            // returns null for a name it cannot resolve, which leaves
                            // ConditionValueType null.
                            if (!val_Type.StartsWith("System."))
                                val_Type = "System." + val_Type;
                                
                            var condition = new Condition()
                            {
                                ConditionValue = val, 
                                TargetId = id, 
                                ConditionValueType = Type.GetType(val_Type),
                                ConditionSign = condition_Type
                            };

                            // SubId is the only optional part of a condition; when it is absent,
                            // SubTargetId keeps its default.
                            if (!element.Element("Condition").Attribute("SubId").IsObjNullOrEmpty())
                                condition.SubTargetId = Convert.ToInt32(element.Element("Condition").Attribute("SubId").Value);

                            funcObject.Conditions.Add(condition);
                        }

                        if (!element.Element("RegionCondition").IsObjNullOrEmpty())
                        {
                            // regionId has the form "master:mask": "2:5" gives MasterRegion 2 and
                            // ChildRegionMask 5. Parts after the second are ignored, and a value
                            // with no colon throws IndexOutOfRangeException at split[1].
                            var regValue = element.Element("RegionCondition").Attribute("regionId").Value;
                            string[] split = regValue.Split(':');
                            var cond = new IntRegion()
                            {
                                MasterRegion = Convert.ToInt32(split[0]),
                                ChildRegionMask = Convert.ToInt32(split[1])
                            };

                            funcObject.ConditionRegions.Add(cond);
                        }

                        if (!element.Element("PatternExtractCondition").IsObjNullOrEmpty())
                        {
                            // "a;b;c" gives three patterns held together in one
                            // PatternExtractCondition, not three separate conditions.
                            string[] patterns = element.Element("PatternExtractCondition").Value.Split(';');
                           
                            funcObject.PatternExtractConditions.Add(new PatternExtractCondition(patterns));
                        }

                        if (!element.Element("ConditionSplitData").IsObjNullOrEmpty())
                        {
                            // splitSign, trim and keepSplitingSign are required attributes, and
                            // the element's own text is the array position to take after
                            // splitting. For example, text "1" selects the second part.
                            var spliter = new SplittingCondition
                            {
                                SplittingString = element.Element("ConditionSplitData").Attribute("splitSign").Value,
                                TrimData = Convert.ToBoolean(element.Element("ConditionSplitData").Attribute("trim").Value),
                                KeepSplittingString = Convert.ToBoolean(element.Element("ConditionSplitData").Attribute("keepSplitingSign").Value),
                                ArrayPossitionValue = Convert.ToInt32(element.Element("ConditionSplitData").Value)
                            };

                            // Each character-limit attribute is set only when present, so the
                            // absent ones keep the SplittingCondition defaults.
                            if (element.Element("ConditionSplitData").Attribute("useLChars") != null)
                            {
                                spliter.UseOnlyLeftChars = Convert.ToInt32(element.Element("ConditionSplitData").Attribute("useLChars").Value);
                            }

                            if (element.Element("ConditionSplitData").Attribute("useRChars") != null)
                            {
                                spliter.UseOnlyRightChars = Convert.ToInt32(element.Element("ConditionSplitData").Attribute("useRChars").Value);
                            }

                            if (element.Element("ConditionSplitData").Attribute("removeLChars") != null)
                            {
                                spliter.RemoveLeftChars = Convert.ToInt32(element.Element("ConditionSplitData").Attribute("removeLChars").Value);
                            }

                            if (element.Element("ConditionSplitData").Attribute("removeRChars") != null)
                            {
                                spliter.RemoveRightChars = Convert.ToInt32(element.Element("ConditionSplitData").Attribute("removeRChars").Value);
                            }

                            funcObject.SplittingConditions.Add(spliter);
                        }

                        // Each NewLinkedObjectId child yields one link. translateValue is false
                        // unless the attribute exists and is true, while decodeValueWithUnit is
                        // true unless the attribute exists and is false.
                        foreach (XElement linkedValue in element.Elements("NewLinkedObjectId"))
                        {
                            
                            var valueNeedsToBeTranslated = (linkedValue.Attribute("translateValue") != null) && Convert.ToBoolean(linkedValue.Attribute("translateValue").Value);
                            var decodeValueWithUnit = linkedValue.Attribute("decodeValueWithUnit") == null || Convert.ToBoolean(linkedValue.Attribute("decodeValueWithUnit").Value);
                            int? trimEndNo = null;
                            string trimString = null;
                            // The trim attributes stay null when absent or empty, so a null
                            // TrimOnEnd value on the link means no trimming was configured.
                            if (!linkedValue.Attribute("trimOnEndNoOfChars").IsObjNullOrEmpty())
                                trimEndNo= Convert.ToInt32(linkedValue.Attribute("trimOnEndNoOfChars").Value);

                            if (!linkedValue.Attribute("trimOnEndString").IsObjNullOrEmpty())
                                trimString = linkedValue.Attribute("trimOnEndString").Value;

                            LinkWithTypeAndValue link = null;

                            // The type attribute is required and matched case-sensitively against
                            // lowercase keywords, several of which map to differently named
                            // members: "status" maps to MeasurementStatus, "holder" to
                            // StructureShema and "valuesPointer" to Values.
                            switch (linkedValue.Attribute("type").Value)
                            {
                                case "parameter":
                                    link = new LinkWithTypeAndValue(int.Parse(linkedValue.Value), FunctObjectParamType.Parameter);
                                    funcObject.Links.Add(link);
                                break;
                                case "limit":
                                    link = new LinkWithTypeAndValue(int.Parse(linkedValue.Value), FunctObjectParamType.Limit);
                                    funcObject.Links.Add(link);
                                    break;
                                case "result":
                                    link = new LinkWithTypeAndValue(int.Parse(linkedValue.Value), FunctObjectParamType.Result);
                                    funcObject.Links.Add(link);
                                    break;
                                case "status":
                                    link = new LinkWithTypeAndValue(int.Parse(linkedValue.Value), FunctObjectParamType.MeasurementStatus);
                                    funcObject.Links.Add(link);
                                    break;
                                case "holder":
                                    link = new LinkWithTypeAndValue(int.Parse(linkedValue.Value), FunctObjectParamType.StructureShema);
                                    funcObject.Links.Add(link);
                                    break;
                                case "pointerReference":
                                    link = new LinkWithTypeAndValue(int.Parse(linkedValue.Value), FunctObjectParamType.PointerReference);
                                    funcObject.Links.Add(link);
                                    break;
                                case "valuesPointer":
                                    link = new LinkWithTypeAndValue(int.Parse(linkedValue.Value), FunctObjectParamType.Values);
                                    funcObject.Links.Add(link);
                                    break;
                                    case "graph":
                                    link = new LinkWithTypeAndValue(int.Parse(linkedValue.Value), FunctObjectParamType.Graph);
                                    funcObject.Links.Add(link);
                                    break;
                            }

                            // An unknown or differently cased type skips every case and leaves
                            // link null, so the whole parse stops here.
                            if (link == null)
                            {
                                throw new Exception("type in public virtual MeasurementData ParseFunctionData(XElement xElement) not defined!");
                            }
                            // The link was already added to funcObject.Links, but it is the same
                            // object, so setting its flags here still changes the stored link.
                            link.RawValueNeedsToBeTranslated = valueNeedsToBeTranslated;
                            link.RawValueDecodingValueWithUnit = decodeValueWithUnit;

                            link.TrimOnEndNumberOfChars = trimEndNo;
                            link.TrimOnEndString = trimString;

                            if (linkedValue.Attribute("prefixEnding") != null)
                            {
                                link.PrefixEnding = linkedValue.Attribute("prefixEnding").Value;
                            }

                            if (linkedValue.Attribute("unitEnding") != null)
                            {
                                link.UnitEnding = linkedValue.Attribute("unitEnding").Value;
                            }

                            // holderReference and holderReferenceLeftOffset must be integers when
                            // present; structureShemaHolder is kept as raw text.
                            if (linkedValue.Attribute("holderReference") != null)
                            {
                                link.HolderReference = Convert.ToInt32(linkedValue.Attribute("holderReference").Value);
                            }

                            if (linkedValue.Attribute("structureShemaHolder") != null)
                            {
                                link.StructureShemaHolder = linkedValue.Attribute("structureShemaHolder").Value;
                            }

                            if (linkedValue.Attribute("holderReferenceLeftOffset") != null)
                            {
                                link.HolderReferenceLeftOffset = Convert.ToInt32(linkedValue.Attribute("holderReferenceLeftOffset").Value);
                            }

                            if (linkedValue.Attribute("subLinkType") != null)
                            {
                                link.SubLinkedObjectType = linkedValue.Attribute("subLinkType").Value.ToEnum<FunctObjectParamType>();
                            }
                        }

                        // The first status parameter is split in two. A copy keeping only its
                        // MeasurementStatus links becomes MeasurementData.MeasurementStatus, and
                        // the original loses those links and is retyped as Result, so it is still
                        // added below. SingleOrDefault throws if the element carries more than one
                        // status link. If it carries none, nothing is extracted and
                        // MeasurementStatus stays null, so a later status element can still claim
                        // the slot.
                        if (funcObject.ParamType == FunctObjectParamType.MeasurementStatus && measurementData.MeasurementStatus == null)
                        {
                            var tmpLinked = funcObject.Links.SingleOrDefault(x => x.LinkedObjectType == FunctObjectParamType.MeasurementStatus);

                            if (tmpLinked != null)
                            {
                                var newFunctObject = funcObject.CloneRaw();
                                newFunctObject.Links.RemoveAll(x => x.LinkedObjectType != FunctObjectParamType.MeasurementStatus);
                                newFunctObject.ParamType = FunctObjectParamType.MeasurementStatus;

                                funcObject.Links.RemoveAll(x => x.LinkedObjectType == FunctObjectParamType.MeasurementStatus);
                                funcObject.ParamType = FunctObjectParamType.Result;

                                measurementData.MeasurementStatus = newFunctObject;
                            }
                        }
                        else if (funcObject.ParamType == FunctObjectParamType.MeasurementStatus && measurementData.MeasurementStatus != null)
                        {
                            throw new Exception("Multiple MeasurementStatus Error...");
                        }

                        // linkingParameterId is required once the mapping block exists. Each
                        // EnumValue maps instrument text to an attribute id: an EnumValue with
                        // instrumentValue "ON" and text 12 gives OldEnumSource "ON" and
                        // NewAttributeIdTarget 12, and every entry shares the same
                        // LinkingParameterId.
                        if (element.Element("MapingAttributeValues") != null)
                        {
                            var linkingParamId = Convert.ToInt32(element.Element("MapingAttributeValues").Attribute("linkingParameterId").Value);
                            foreach (var mapValue in element.Element("MapingAttributeValues").Elements("EnumValue"))
                            {
                                var newMappingValue = new EnumToAttributeValue();

                                newMappingValue.OldEnumSource = mapValue.Attribute("instrumentValue").Value;
                                newMappingValue.NewAttributeIdTarget = Convert.ToInt32(mapValue.Value);
                                newMappingValue.LinkingParameterId = linkingParamId;

                                funcObject.EnumsToAttributes.Add(newMappingValue);
                            }
                        }

                        // Param and SubFunct results go into separate lists, each keeping document
                        // order.
                        if (element.Name == "Param")
                            measurementData.FunctionObjects.Add(funcObject);
                        else if (element.Name == "SubFunct")
                            measurementData.SubFunctionsLinkingObjects.Add(funcObject);
                    }
                }
            }

            return measurementData;
        }

        /// <summary>
        /// Reads an auto-test header with three required attributes and, for every Measurement
        /// child, a linker whose LinkedObject children map old entity ids to new ones under a
        /// FunctObjectParamType.
        /// </summary>
        public virtual AutoTestTraslatedData ParsAutoTestTraslatedData(XElement xElement)
        {
            if (xElement.Attribute("AutoTestType").IsObjNullOrEmpty() ||
                xElement.Attribute("NewMeasurementId").IsObjNullOrEmpty() ||
                xElement.Attribute("AutoTestIdNumber").IsObjNullOrEmpty())
                throw new Exception("xElement.Attribute(\"AutoTestType\").IsObjNullOrEmpty() || xElement.Attribute(\"NewMeasurementId\").IsObjNullOrEmpty() || xElement.Attribute(\"AutoTestIdNumber\").IsObjNullOrEmpty()");

            var trasTest = new AutoTestTraslatedData
            {
                Type = xElement.Attribute("AutoTestType").Value,
                AutoTestIdNumber = Convert.ToInt32(xElement.Attribute("AutoTestIdNumber").Value),
                NewLinkingMeasurementId = Convert.ToInt32(xElement.Attribute("NewMeasurementId").Value)
            };

            // Every Measurement needs an integer Id attribute. IsOptional is read only when
            // present and non-empty, so otherwise the linker keeps its default.
            foreach (var xMeasLink in xElement.Elements("Measurement"))
            {
                var measLinler = new AutoTestMeasurementLinker
                {
                    LinkingMeasurementId = Convert.ToInt32(xMeasLink.Attribute("Id").Value)
                };

                if (!xMeasLink.Attribute("IsOptional").IsObjNullOrEmpty())
                {
                    measLinler.IsOptional = Convert.ToBoolean(xMeasLink.Attribute("IsOptional").Value);
                }

                foreach (var xObject in xMeasLink.Elements("LinkedObject"))
                {
                    // Unlike the lowercase keywords in ParseFunctionData, the type here must be an
                    // exact FunctObjectParamType member name, such as "MeasurementStatus", because
                    // Enum.Parse is case-sensitive in this overload. oldId gives the source id and
                    // the element text gives the target id.
                    var trasTestEntity = new AutoTestMeasurementTranslatorEntity
                    {
                        LinkingType = (FunctObjectParamType)Enum.Parse(typeof(FunctObjectParamType), xObject.Attribute("type").Value),
                        SourceEntityId = Convert.ToInt32(xObject.Attribute("oldId").Value),
                        TargetEntityId = Convert.ToInt32(xObject.Value)
                    };

                    measLinler.TranslatorEntities.Add(trasTestEntity);
                }

                trasTest.MeasurementLinkers.Add(measLinler);
            }

            return trasTest;

        }
    }
}
