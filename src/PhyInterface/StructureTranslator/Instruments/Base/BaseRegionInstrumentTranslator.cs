/*
 * Loads the instrument-to-region map from an XML resource embedded in this assembly, turning each
 * InstrumetRegionMap element into a BaseInstrumentRegionData with name, code, master region id and
 * child region mask; the file is read again on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;

// ReSharper disable once CheckNamespace
namespace PhyInterface.StructureTranslator.Instruments.Base
{
    public class BaseRegionInstrumentTranslator : IBaseRegionInstrumentTranslator
    {
        #region Implementation of IBaseRegionInstrumentTranslator

        public List<BaseInstrumentRegionData> LoadRegionTranslator()
        {

            var nameSpace = typeof(BaseRegionInstrumentTranslator).Namespace + ".RegionTranslator.";
            var fileStr = "InstrumentRegionTranslated.xml";

            var assembly = System.Reflection.Assembly.GetExecutingAssembly();

            // This check accepts any resource name ending in the file name, but the stream below
            // is opened by the exact namespaced name, so a file embedded under another folder
            // passes here and then makes the method return null at the stream check.
            if (!assembly.GetManifestResourceNames().Any(x => x.EndsWith(fileStr))) return null;

            var result = new List<BaseInstrumentRegionData>();

            using (Stream stream = assembly.GetManifestResourceStream(nameSpace + fileStr))
            {
                if (stream == null) return null;
                // The element name must match the XML spelling exactly; elements with other names
                // are skipped, and a missing child element or non-numeric region value throws.
                var objsTranslatorXml = XElement.Load(stream).Elements("InstrumetRegionMap");
                foreach (
                    var objIdTranslator
                    in
                    objsTranslatorXml
                    )
                {
                    result.Add(new BaseInstrumentRegionData()
                    {
                        Name = objIdTranslator.Element("Name").Value,
                        Code = objIdTranslator.Element("Code").Value,
                        RegionId = Convert.ToInt32(objIdTranslator.Element("MasterRegion").Value),
                        ChildMasValue = Convert.ToInt32(objIdTranslator.Element("ChildRegionMask").Value)
                    });
                }

                stream.Close();

            }


            return result;
        }

        #endregion
    }
}
