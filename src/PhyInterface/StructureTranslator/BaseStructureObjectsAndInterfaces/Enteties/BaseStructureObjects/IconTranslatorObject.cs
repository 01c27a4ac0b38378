/*
 * Plain data holders for translating between instrument and database object ids and enum values.
 * StructureObject.PrepareOldInstrumentsUploadData picks a BaseObjectIdTranslator whose
 * TranslatedObjectId equals the base object id. It prefers one whose RegionSettings match the
 * instrument's region, and writes that translator's InstrumentObjectId into the upload line.
 */
using System;
using System.Collections.Generic;
using PhyInterface.BaseStructures;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects
{
    public class BaseObjectIdTranslator
    {
        public BaseObjectIdTranslator()
        {
            // New translators count as uploadable; during translator selection the flag only gates
            // general fallback candidates, never region-specific matches.
            IsUploadable = true;
        }

        public IntRegionRep RegionSettings { get; set; }

        public string Name { get; set; }

        public int InstrumentObjectId { get; set; }

        public int TranslatedObjectId { get; set; }

        public int? UploadTranslatedId { get; set; }

        public bool IsUploadable { get; set; }

    }

    public class BaseEnumTranslatorObject
    {
        public BaseEnumTranslatorObject()
        {
            EnumDictionary = new Dictionary<string, string>();
        }

        public BaseEnumTranslatorObjectType EnumType { get; set; }
        public Int32 ObjectId { get; set; }
        public Dictionary<string, string> EnumDictionary { get; set; }
    }

    public class IntRegionRep
    {
        public IntRegionRep()
        {
        }

        public Int32 MasterRegion { get; set; }
        /// <summary>
        /// Bit mask of child regions; a region-specific translator fits an instrument only when
        /// this mask contains every bit of the instrument's child-region mask.
        /// </summary>
        public Int32 ChildRegionMask { get; set; }
    }   
}
