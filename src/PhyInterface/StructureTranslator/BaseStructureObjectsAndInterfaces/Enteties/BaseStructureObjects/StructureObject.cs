/*
 * Models one node of an object structure built on a database base object: its parameter values,
 * measurements, autotests, identifiers, level position and parent/child links. A node is created
 * with a GUID and only becomes usable after SetBaseObjectId, which loads the base object and
 * creates one parameter object per base-object parameter; Name then reads and writes through the
 * base object's naming parameter. A node can be exported as an XML element, serialized through
 * ISerializable, or turned into a semicolon-separated upload line for an instrument by means of id
 * translators. Small helper types for autotests, names, level indices and upload strings sit
 * alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using InterLayer.DBParameters.DataSets.DataBaseBase;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using static InterLayer.InterLayer;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureMeasurements;
using PhyInterface.BaseStructures;
using System.Reflection;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects
{
    #region StructureObjects

    #region Structure Object
    [Serializable]
    public class StructureObject : BaseParameterStructureObject<DataBaseBaseObject>, ISerializable
    {
        /// <summary>
        /// Keeps the last name assigned, even before the base object exists, so SetBaseObjectId can
        /// replay it into the naming parameter.
        /// </summary>
        private string _internalName;

        public StructureObject(SerializationInfo info, StreamingContext context)
        {
            // Init runs first so the collections exist, because the property filter below compares
            // against their runtime types.
            this.Init();
            Int32 baseObjId = (Int32)info.GetValue("BaseObject.Id", typeof(Int32));
            // GuIds is rebuilt from the separately stored GUID entries rather than through the
            // property loop, which is why its type is filtered out below.
            this.GuIds = new GuIdHolder((string)info.GetValue("GuId", typeof(string))) { OriginalGuId = (string)info.GetValue("OriginalGuId", typeof(string)) };
            this.BaseObject = IntLayer.DbBaseObjects.GetById(baseObjId);

            // deserialize other properties
            List<PropertyInfo> publicProperties = new List<PropertyInfo>(this.GetType().GetProperties());
            foreach (PropertyInfo property in publicProperties)
            {
                // Properties typed as the base object, measurement collection, autotest list,
                // GuIdHolder or TextDataRepresentation are not read back; they keep the values set
                // above or the fresh empty ones from Init. Every other public property must have a
                // matching entry written by GetObjectData.
                if (property.PropertyType != this.BaseObject.GetType() && property.PropertyType != this.MeasurementObjects.GetType() && property.PropertyType != this.Autotests.GetType() && property.PropertyType != this.GuIds.GetType() && property.PropertyType != this.TxtDataRepresentation.GetType())
                {
                    property.SetValue(this, info.GetValue(property.Name, typeof(object)), null);
                }
            }
        }

        /// <summary>
        /// The base object stays unset here; call SetBaseObjectId before ToXml or
        /// PrepareOldInstrumentsUploadData, which read BaseObject.
        /// </summary>
        public StructureObject(string guid)
        {
            this.GuIds = new GuIdHolder(guid);
            this.Init();
        }

        private void Init()
        {
            this.TxtDataRepresentation = new TextDataRepresentation();
            this.MeasurementObjects = new MeasurementStructureObjects();
            this.ChildList = new List<StructureObject>();
            this.ParameterStructureObjects = new ParameterStructureObjects();
            this.IndexLevelsAndTypes= new List<LevelIndexAndType>();
            this.UploadIndexLevelsAndTypes = new List<LevelIndexAndType>();
            this.Autotests = new List<AutoTestStructureObjects>();
        }

        #region Public Properties
        public Int32 TemporaryInternalId { get; set; }
        /// <summary>
        /// Position within its level; GetNumberingIndex derives the displayed number from it.
        /// </summary>
        public Int32 Possition { get; set; }
        public string Name
        {
            get
            {
                // Matches the parameter object for the base object's naming parameter, and more
                // than one match makes SingleOrDefault throw. Before SetBaseObjectId the list is
                // empty, so the getter returns an empty string.
                ParameterStructureObject nameParameter = this.ParameterStructureObjects.SingleOrDefault(x => x.BaseObject.Id == this.BaseObject.ObjectNamingParameter.Id);
                if (nameParameter != null && nameParameter.DataValues.Any())
                {
                    // DataValues acts as a history, so the newest value is the current name.
                    return nameParameter.DataValues.Last().Value;
                }
                return string.Empty;
            }
            set
            {
                // Without a base object or naming parameter, the value is kept only in
                // _internalName.
                if (this.BaseObject != null && this.BaseObject.ObjectNamingParameter != null)
                {
                    ParameterStructureObject nameParameter = this.ParameterStructureObjects.SingleOrDefault(x => x.BaseObject.Id == this.BaseObject.ObjectNamingParameter.Id);
                    if (nameParameter != null)
                    {
                        // Appends rather than replaces, so each assignment adds one DataValue and
                        // the getter returns the latest.
                        nameParameter.DataValues.Add(new DataValue(value,false));
                    }
                }
                this._internalName = value;
            }
        }
        public Int32 IndexOfLevel { get; private set; }
        /// <summary>
        /// Set through SetLevel; level 2 marks a subgroup for numbering.
        /// </summary>
        public Int32 Level { get; private set; }
        public GuIdHolder GuIds { get; private set; }
        public TextDataRepresentation TxtDataRepresentation { get; set; }
        public List<LevelIndexAndType> IndexLevelsAndTypes { get; set; }
        public List<LevelIndexAndType> UploadIndexLevelsAndTypes { get; set; }

        public ParameterStructureObjects ParameterStructureObjects { get; private set; }
        public MeasurementStructureObjects MeasurementObjects { get; private set; }
        public List<AutoTestStructureObjects> Autotests { get; private set; }

        /// <summary>
        /// Used by ToXml to write the parent GUID, or "-1" when there is no parent.
        /// </summary>
        public StructureObject Parrent { get; set; }
        public List<StructureObject> ChildList { get; set; }
        #endregion

        /// <summary>
        /// Attaches the base object exactly once, and a second call throws. One parameter object is
        /// built per base-object parameter before BaseObject is assigned, and a naming parameter is
        /// required afterwards.
        /// </summary>
        public void SetBaseObjectId(Int32 baseObjectId)
        {
            if (this.BaseObject != null)
            {
                throw new Exception("StructureObject - Structure object allready null!");
            }

            DataBaseBaseObject dataBaseObject = IntLayer.DbBaseObjects.GetById(baseObjectId);
            if(dataBaseObject == null)
            {
                throw new Exception("DataDisplay Exception: DbBaseObjectsNotFound");
            }

            foreach(DataBaseBaseObjectParameter obParam in dataBaseObject.Parameters)
            {
                this.ParameterStructureObjects.Add(new ParameterStructureObject(obParam.Parameter));
            }

            this.BaseObject = dataBaseObject;
            // This check runs after BaseObject and the parameters are assigned, so after the
            // exception the node keeps them and any further call throws the already-set error.
            if (this.BaseObject.ObjectNamingParameter == null)
            {
                throw new Exception(string.Format("DataDisplay Exception: BaseObject with Id: {0} has no naming parameter set!", baseObjectId));
            }

            // Replays a name assigned before the base object existed; the setter now finds the
            // naming parameter and appends the name as a value.
            if (!string.IsNullOrEmpty(this._internalName))
            {
                this.Name = this._internalName;
            }
        }

        #region ISerializable Members
        public XElement ToXml()
        {
            // Created empty and passed to every measurement's ToXml; it is not returned.
            List<StructureInstrument> instruments = new List<StructureInstrument>();

            XElement structureObjectElement = new XElement(PadfXml.PadfXmlElemts.BASE_ELEMENT);
            structureObjectElement.Add(new XAttribute(PadfXml.PadfXmlElemts.GENERAL_ID, this.GuIds.GuId));
            structureObjectElement.Add(new XElement(PadfXml.PadfXmlElemts.BASE_OBJ_ID, this.BaseObject.Id));
            structureObjectElement.Add(new XElement(PadfXml.PadfXmlElemts.GENERAL_NAME,this.Name));
            structureObjectElement.Add(new XElement(PadfXml.PadfXmlElemts.BASE_PARENT_ID, this.Parrent == null ? "-1" : this.Parrent.GuIds.GuId));

            // parameters
            XElement parametersElement = new XElement(PadfXml.PadfXmlElemts.BASE_ELEMENT_PARAMETERS);
            structureObjectElement.Add(parametersElement);
            foreach(ParameterStructureObject paramSetting in this.ParameterStructureObjects)
            {
                // Only parameters marked as set are exported; an unset parameter leaves no
                // element.
                if (paramSetting.IsSet)
                {
                    parametersElement.Add(paramSetting.ToXml());
                }
            }

            // measurements
            XElement measurements = new XElement(PadfXml.PadfXmlElemts.BASE_ELEMENT_MEASUREMENT_MEASUREMENTS);
            structureObjectElement.Add(measurements);
            foreach(MeasurementStructureObject measurement in this.MeasurementObjects)
            {
                measurements.Add(measurement.ToXml(instruments));
            }
            return structureObjectElement;
        }

        public Int32 CountChildItems()
        {
            Int32 childCount = 0;
            return childCount;
        }

        public string GetNumberingIndex()
        {
            // Outside subgroups the position is used as is. In a subgroup, positions below 9 yield
            // an empty string and higher ones are shifted down by 8: position 5 gives "" and
            // position 12 gives "4".
            if (this.Level!=2) // this is not subGroup
            {
                return this.Possition.ToString();
            }
            // this is subgroup
            if (this.Possition < 9)
            {
                return string.Empty;
            }
            return (this.Possition - 8).ToString();
        }

        public string GetNumberingIndexWithFormat(string strFormat)
        {
            // Same rule as GetNumberingIndex, but formatted: with "D3", level 1 position 7 gives
            // "007" and level 2 position 12 gives "004".
            if (this.Level != 2) // this is not subGroup
            {
                return this.Possition.ToString(strFormat);
            }
            // this is subgroup
            if (this.Possition < 9)
            {
                return string.Empty;
            }
            return (this.Possition - 8).ToString(strFormat);
        }

        /// <summary>
        /// Builds one line of "MAS;", four level fields, the instrument object id, the name, the
        /// GUID in hex and a final "\r", and returns NoError. When no translator fits, it returns
        /// TranslatingGeneralObjectError and uploadString stays empty.
        /// </summary>
        public GeneralDownloadUploadErrors PrepareOldInstrumentsUploadData(StructureInstrument instrument, List<BaseObjectIdTranslator> baseObjectIdTranslators, out string uploadString)
        {
            uploadString = string.Empty;

            BaseObjectIdTranslator translator = null;

            if (instrument.InstrumentRegion != null)
            {
                // Among the translators for this base object, a region-specific match (same master
                // region, mask covering the instrument's child regions) is chosen, and a later
                // specific match replaces an earlier choice. A general uploadable translator, one
                // with no region settings or another master region, is taken only while nothing is
                // chosen yet.
                foreach (BaseObjectIdTranslator trans in baseObjectIdTranslators.Where(x => x.TranslatedObjectId == this.BaseObject.Id).ToList())
                {
                    if (trans.RegionSettings != null && trans.RegionSettings.MasterRegion == instrument.InstrumentRegion.Id)
                    {
                        // specific member
                        // offset is supported?
                        if ((trans.RegionSettings.ChildRegionMask & instrument.InstrumentRegion.ChildRegions.MaskValue) == instrument.InstrumentRegion.ChildRegions.MaskValue)
                        {
                            // Reached only when every bit of the instrument's child-region mask is
                            // set in the translator's mask. Instrument 0101 with translator 0111
                            // gives 0101 and matches; translator 0100 gives 0100 and fails, and
                            // such a failed region match is not taken as a general one either.
                            translator = trans;
                        }
                    }
                    else if (translator == null && trans.IsUploadable)
                    {
                        // general member
                        translator = trans;
                    }
                }
            }
            else
            {
                // Without an instrument region, the translator must be unique for this base
                // object; more than one match throws from SingleOrDefault.
                translator = baseObjectIdTranslators.SingleOrDefault(x => x.TranslatedObjectId == this.BaseObject.Id);
            }
            if (translator == null)
            {
                return GeneralDownloadUploadErrors.TranslatingGeneralObjectError;
            }
            string uploadTypestring = translator.InstrumentObjectId.ToString();
            uploadString = "MAS;";
                       
            //levels
            uploadString += "L1;L2;L3;L4;";
            // Each level entry replaces its placeholder L{Level+1}, so Level is zero-based:
            // entries (0,3) and (1,5) turn the fields into 3;5;L3;L4;.
            foreach (LevelIndexAndType indexAndType in this.UploadIndexLevelsAndTypes)
            {
                string replaceString = string.Format("L{0}",indexAndType.Level+1);
                uploadString = uploadString.Replace(replaceString, indexAndType.LevelIndex.ToString());
            }
            // Unfilled levels 2 to 4 default to 0, giving MAS;3;5;0;0; in the example; L1 has no
            // default.
            uploadString = uploadString.Replace("L2","0").Replace("L3","0").Replace("L4","0");

            // type
            uploadString += string.IsNullOrEmpty(uploadTypestring)?"1;": uploadTypestring + ";";

            //name
            if (this.BaseObject.ObjectNamingParameter != null)
            {                                
                DataBaseParameter namingParameter = this.BaseObject.ObjectNamingParameter;
                // Throws unless exactly one parameter object matches the naming parameter.
                ParameterStructureObject namingParameterObject = (from p in this.ParameterStructureObjects where p.BaseObject.Id == namingParameter.Id select p).Single();

                if (namingParameterObject.DataValues.Any())
                {
                    uploadString += namingParameterObject.DataValues.Last().Value + ";";
                }
                else
                {
                    // With no stored name, falls back to the caption plus the formatted index:
                    // caption Group at level 1, position 7 gives "Group 007;".
                    string objName = this.BaseObject.Caption + " " + this.GetNumberingIndexWithFormat("D3");
                    uploadString += objName + ";";
                }
                
            }
            else if (this.BaseObject != null)
            {
                string objName = this.BaseObject.Caption + " " + this.GetNumberingIndexWithFormat("D3");
                uploadString += objName+ ";";
            }
            else
            {
                uploadString += "OBJ_N;";
            }
            // The original GUID takes precedence. Each character is written as its code in
            // uppercase hex with no separator, so "a-1" becomes 612D31, and characters above 0xFF
            // take more than two digits.
            if (!string.IsNullOrEmpty(this.GuIds.OriginalGuId))
            {
                uploadString += string.Join("", from c in this.GuIds.OriginalGuId select ((int)c).ToString("X2"));
            }
            else
            {
                uploadString += string.Join("", from c in this.GuIds.GuId select ((int)c).ToString("X2"));
            }
            // The line ends with a carriage return and has no semicolon after the GUID.
            uploadString += "\r";

            return GeneralDownloadUploadErrors.NoError;
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            List<PropertyInfo> publicProperties = new List<PropertyInfo>(this.GetType().GetProperties());
            foreach (PropertyInfo property in publicProperties)
            {
                // Base object, measurements and autotests are left out, and the base object is
                // written as its id below. GuIds and TxtDataRepresentation are still written as
                // properties, though the deserialization constructor skips them.
                if (property.PropertyType != this.BaseObject.GetType() && property.PropertyType != this.MeasurementObjects.GetType() && property.PropertyType != this.Autotests.GetType())
                {
                    Object value = property.GetValue(this, null);
                    info.AddValue(property.Name, value);
                }
            }

            // The GUIDs are stored under fixed names, which the deserialization constructor reads
            // to rebuild GuIds.
            info.AddValue("BaseObject.Id", this.BaseObject.Id);
            info.AddValue("GuId", this.GuIds.GuId);
            info.AddValue("OriginalGuId", this.GuIds.OriginalGuId);
        }

        #endregion

        #endregion

        public void SetIndexOfLevel(Int32 indexOfLevel)
        {
            this.IndexOfLevel = indexOfLevel;
        }

        public void SetLevel(Int32 level)
        {
            this.Level = level;
        }

        #region Helper Classes
        [Serializable]
        public class TextDataRepresentation
        {
            public string OriginalStringLine { get; set; }
            public string OriginalStringChunk { get; set; }
        }

        [Serializable]
        public class GuIdHolder
        {
            /// <summary>
            /// After construction, GuId can be changed only by the holder or its subclasses;
            /// OriginalGuId, when present, is the identifier the upload line uses.
            /// </summary>
            public GuIdHolder(string guid)
            {
                this.GuId = guid;
            }
            public string GuId { get; protected set; }
            public string OriginalGuId { get ; set; }
            public string PossitionGuId { get; set; }
        }
        #endregion
    }

    #endregion

    public class AutoTestStructureObjects
    {
        #region Construnctors

        public AutoTestStructureObjects(string id)
        {
            this.AutotestId = id;
            // Each autotest keeps its own measurement collection, which starts empty.
            this.MeasurementObjects = new MeasurementStructureObjects();
        }

        #endregion

        #region Public Properties

        public string AutotestId { get; set; }
        public MeasurementStructureObjects MeasurementObjects { get; private set; }

        #endregion
    }
    #endregion

    #region Helper Objects

    #region  Structure Object Name
    public class StructureObjectName
    {
        public StructureObjectName()
        {
            this.IndexLevelsAndTypes = new List<LevelIndexAndType>();
        }

        public string Name { get; set; }
        public string OriginalId { get; set; }
        public Int32 Type { get; set; }
        public string OriginalStringLine { get; set; }
        public List<LevelIndexAndType> IndexLevelsAndTypes { get; set; }


    }
    #endregion

    [Serializable]
    public class LevelIndexAndType
    {
        /// <summary>
        /// Zero-based: the upload line writes level 0 into its first level field.
        /// </summary>
        public Int32 Level { get; set; }

        public Int32 LevelIndex { get; set; }

        public Int32 LevelType { get; set; }
    }

    /// <summary>
    /// Pairs a structure object with an upload line.
    /// </summary>
    public class StructureObjectWithUploadString
    {
        public StructureObjectWithUploadString()
        {
        }
        public StructureObjectWithUploadString(StructureObject structureObject, string uploadString)
        {
            this.StructureObject = structureObject;
            this.UploadString = uploadString;
        }

        public StructureObject StructureObject { get; set; }
        public string UploadString { get; set; }
    }
    #endregion
}
