/*
 * Reads translation tables from XML resources embedded in a given assembly. Object-id mappings are
 * parsed again on every call. Enum value mappings are parsed once per schema file name and kept in
 * a static cache shared by all instances. Both readers walk top-level elements with LINQ to XML
 * and convert values with Convert, so a missing required element or a malformed number throws
 * rather than skipping the entry.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using PhyInterface.StructureTranslator.Helpers;



namespace PhyInterface.StructureTranslator.Instruments.Base
{
    public class BaseObjectTranslatorRepository : IObjectIdTranslatorRepository
    {
        /// <summary>
        /// Cache of parsed enum tables keyed by schema file name; being static it outlives any one
        /// repository, and repeat calls return the same list instance, so changes made to a
        /// returned list are seen by later callers.
        /// </summary>
        private static Dictionary<string, List<BaseEnumTranslatorObject>> _baseEnumData = new Dictionary<string, List<BaseEnumTranslatorObject>>();

        #region Implementation of IObjectIdTranslatorRepository

        public List<BaseObjectIdTranslator> GetData(Assembly assembly, string baseObjectsTranslatorXmlFile, IntRegionRep intReg = null)
        {
            // Matches by suffix so callers can pass a bare file name; SingleOrDefault throws if
            // several resource names end with it, and no match makes the method return null rather
            // than an empty list.
            var srcFile = assembly.GetManifestResourceNames().SingleOrDefault(x => x.EndsWith(baseObjectsTranslatorXmlFile));
            if (string.IsNullOrEmpty(srcFile)) return null;

            var result = new List<BaseObjectIdTranslator>();

            using (Stream stream = assembly.GetManifestResourceStream(srcFile))
            {
                if (stream == null) return null;
                var objsTranslatorXml = XElement.Load(stream).Elements("ObjectIdTranslator");
                foreach (
                    var objIdTranslator
                    in
                    objsTranslatorXml
                    )
                {
                    // Name, OriginalId and TranslatedId are required: a missing element makes
                    // .Value dereference null, and a non-numeric id makes Convert.ToInt32 throw.
                    var baseObjectIdTranslator = new BaseObjectIdTranslator()
                    {
                        Name = objIdTranslator.Element("Name").Value,
                        InstrumentObjectId = System.Convert.ToInt32(objIdTranslator.Element("OriginalId").Value),
                        TranslatedObjectId = System.Convert.ToInt32(objIdTranslator.Element("TranslatedId").Value)
                    };

                    if (!objIdTranslator.Element("IsUploadable").IsObjNullOrEmpty())
                    {
                        baseObjectIdTranslator.IsUploadable = System.Convert.ToBoolean(objIdTranslator.Element("IsUploadable").Value);
                    }

                    if (!objIdTranslator.Element("RegionCondition").IsObjNullOrEmpty())
                    {
                        // The regionId attribute holds master region and child mask separated by a
                        // colon, e.g. "3:12" gives MasterRegion 3 and ChildRegionMask 12; a value
                        // without a colon throws when masValue[1] is read.
                        var masValue = objIdTranslator.Element("RegionCondition").Attribute("regionId").Value.Split(':');
                        baseObjectIdTranslator.RegionSettings = new IntRegionRep()
                        {
                           MasterRegion = System.Convert.ToInt32(masValue[0]),
                           ChildRegionMask = System.Convert.ToInt32(masValue[1])

                        };
                    }

                    if (!objIdTranslator.Element("UploadTranslatedId").IsObjNullOrEmpty())
                    {
                        baseObjectIdTranslator.UploadTranslatedId = System.Convert.ToInt32(objIdTranslator.Element("UploadTranslatedId").Value);
                    }

                    result.Add(baseObjectIdTranslator);
                }

                stream.Close();
            }


            return result;


        }

        public List<BaseEnumTranslatorObject> GetEnumTranslatedData(Assembly asm, string schemafileName)
        {
            if (_baseEnumData.ContainsKey(schemafileName))
                return _baseEnumData[schemafileName];

            // Construct the translator resource name
            var extrSchemafile = "ENUMTR_" + schemafileName;
            // The resource name comes from the assembly's simple name, so for an assembly named
            // Phy.Instr and schema file a.xml the stream opened is Phy.Instr.Data.ENUMTR_a.xml.
            var translatorNamespace = asm.FullName.Split(',')[0].Trim() + ".Data" + ".";

            var enumTranlators = new List<BaseEnumTranslatorObject>();

            using (Stream stream = asm.GetManifestResourceStream(translatorNamespace + extrSchemafile))
            // Get the translated data
            {
                // A missing resource yields an empty list that is not cached, so each later call
                // for this name looks for the resource again.
                if (stream == null) return enumTranlators;
                var objsTranslatorXml = XElement.Load(stream).Elements("EnumTranslator");
                foreach (var objTranslatorXml in objsTranslatorXml)
                {
                    var baseEnumTranslator = new BaseEnumTranslatorObject()
                    {
                        EnumType = (BaseEnumTranslatorObjectType)System.Convert.ToInt32(objTranslatorXml.Attribute("type").Value),
                        ObjectId = System.Convert.ToInt32(objTranslatorXml.Attribute("id").Value)

                    };

                    foreach (
                        var enumValue
                        in
                        objTranslatorXml.Elements("EnumValue")
                        )
                    {
                        baseEnumTranslator.EnumDictionary.Add(enumValue.Attribute("key").Value, enumValue.Value);
                    }

                    enumTranlators.Add(baseEnumTranslator);
                }
                // Only a fully parsed table reaches the cache; an exception while parsing leaves
                // no entry for this name.
                _baseEnumData.Add(schemafileName, enumTranlators);
            }

            return enumTranlators;

        }


        #endregion
    }
}
