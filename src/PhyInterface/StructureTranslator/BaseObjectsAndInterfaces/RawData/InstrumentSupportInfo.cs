using System.Collections.Generic;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData
{
    /// <summary>
    /// A supported instrument family: its model names and the translation files of the family.
    /// </summary>
    public class InstrumentSupportInfo
    {
        public string InstrumentFamilyName { get; set; }
        public string InstrumentName { get; set; }
        public string InstrumentBaseXml { get; set; }
        public string InstrumentAutoTestXml { get; set; }
        public string InstrumentBaseObjectTranslationXml { get; set; }
        public InstrumentFamilies InstrumentGroupCode { get; set; }
        public bool IsSqliteReady { get; set; }

        /// <summary>
        /// The model names (MWH line 03) of the family.
        /// </summary>
        public List<string> InstrumentVariations { get; private set; }

        public InstrumentSupportInfo()
        {
            InstrumentVariations = new List<string>();
        }
    }
}
