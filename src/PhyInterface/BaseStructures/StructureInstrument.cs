/*
 * Holds the description of one connected instrument and writes it to, and reads it from, an XML
 * file through XmlSerializer. Equals, GetHashCode and the == and != operators all use the same set
 * of fields. ProfileCode, the licences, the extra version strings, InstrumentDbId and
 * IsVirtualInstrument are left out of that set. The profile, the instrument record and the region
 * are fetched through InterLayer.InterLayer.IntLayer, and only the region is cached after a
 * successful lookup. The text encoding comes from InstrumentTextEncodings by matching Language
 * exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using InterLayer;
using InterLayer.BaseClasses.Regions;
using InterLayer.Instruments;

namespace PhyInterface.BaseStructures
{
    [Serializable]
    public class StructureInstrument
    {
        #region Private clses

        [Serializable]
        public class InstLicense
        {
            public int Id { get; set; }
            public string Value { get; set; }
        }

        #endregion

        #region Public properties
        public string GuId
        {
            get { return getGuId(); }
        }

        public string Producer { get; set; }
        public string Name { get; set; }
        public string MiName { get; set; }
        public string InstrumentCode { get; set; }
        public DateTime CalibrationDate { get; set; }
        public string SerialNumber { get; set; }
        public string SwVersion { get; set; }
        public string HwVersion { get; set; }
        public string Language { get; set; }
        public string FirmData { get; set; }
        public string UserData { get; set; }
        public string DocVersion { get; set; }
        public int NumberOfMemoryLevels { get; set; }
        public string StructureGuId { get; set; }
        public string ProfileCode { get; set; }
        public string CommProtocolVersion { get; set; }
        public string DataDisplayVersion { get; set; }
        public string BinaryMemoryLevelSystemVersion { get; set; }
        /// <summary>
        /// Both constructors create this list empty, so code can add to it without a null check.
        /// </summary>
        public List<InstLicense> Licences { get; set; }

        public bool IsOldGenerationInstrument { get; set; }

        public bool IsVirtualInstrument { get; set; }


        public int InstrumentDbId { get; set; }
        #endregion

        #region Instrument property
        /// <summary>
        /// Looked up again on every read, with no caching. It returns null without a ProfileCode,
        /// and otherwise whatever GetByCode returns for that code.
        /// </summary>
        public InstrumentVariant InstrumentProfile
        {
            get
            {
                if (string.IsNullOrEmpty(ProfileCode))
                {
                    return null;
                }
                return InterLayer.InterLayer.IntLayer.InstrumentVariants.GetByCode(ProfileCode);
            }
        }

         /// <summary>
         /// The guard tests ProfileCode but the lookup uses InstrumentDbId. A record with an empty
         /// ProfileCode therefore yields null whatever its database id is.
         /// </summary>
         public Instrument Instrument
        {
            get
            {
                if (string.IsNullOrEmpty(ProfileCode))
                {
                    return null;
                }
                return ( InterLayer.InterLayer.IntLayer.Instruments.GetById(InstrumentDbId));
            }
        }
        #endregion

        #region Public construstor
        /// <summary>
        /// default constructor
        /// </summary>
        public StructureInstrument()
        {
            // XmlSerializer needs this parameterless constructor on Load. A call with no arguments
            // binds here rather than to the optional-parameter overload, so these defaults apply
            // to both loaded and plainly created instances before any XML values are set.
            IsOldGenerationInstrument = true;
            Licences = new List<InstLicense>();
            IsVirtualInstrument = false;
        }

        /// <summary>
        /// Virtual instrument ctor
        /// </summary>
        public StructureInstrument(bool virtualInstrument = false)
        {
            // Sets the same defaults as above except for the virtual flag. The argument must be
            // passed explicitly to reach this overload.
            IsOldGenerationInstrument = true;
            Licences = new List<InstLicense>();
            IsVirtualInstrument = virtualInstrument;
        }
        #endregion


        #region Public methods

        /// <summary>
        /// Checks if instrument is firmware compatible and thus valid for use with interface
        /// </summary>
        public bool IsFirmwareCompatible
        {
            get
            {
                // New-generation instruments always pass. Old-generation ones, which is the
                // default, pass only with a non-empty ProfileCode.
                if (!IsOldGenerationInstrument)
                {
                    return true;
                }
                if (string.IsNullOrEmpty(ProfileCode))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Filled only by ParseInstrumentRegion. It is kept out of binary output here and out of
        /// XML through XmlIgnore on the property, so a loaded instance resolves it again. Equals
        /// and GetHashCode leave it out, since it stays null until InstrumentRegion has been
        /// read successfully.
        /// </summary>
        [NonSerialized]  private DataBaseRegion _instrumentRegion;

        [XmlIgnore]
        public DataBaseRegion InstrumentRegion
        {
            get
            {
                // If the instrument is not firmware compatible, the parse leaves the field null,
                // so every read retries and returns null. A failed profile lookup throws out of
                // this getter.
                if (_instrumentRegion == null)
                {
                    ParseInstrumentRegion();
                }
                return _instrumentRegion;
            }
        }

        #endregion

        #region Private methods

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplies by 397 and XORs in each field, with null strings counting as 0. The
                // unchecked block lets the products wrap instead of throwing. The fields are the
                // same ones Equals compares, so equal instances hash alike.
                int hashCode = CalibrationDate.GetHashCode();
                hashCode = (hashCode*397) ^ (SerialNumber != null ? SerialNumber.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (SwVersion != null ? SwVersion.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (HwVersion != null ? HwVersion.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Language != null ? Language.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (FirmData != null ? FirmData.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (UserData != null ? UserData.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (DocVersion != null ? DocVersion.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ NumberOfMemoryLevels;
                hashCode = (hashCode*397) ^ (StructureGuId != null ? StructureGuId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ IsOldGenerationInstrument.GetHashCode();
                hashCode = (hashCode*397) ^ (Name != null ? Name.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (MiName != null ? MiName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (InstrumentCode != null ? InstrumentCode.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Producer != null ? Producer.GetHashCode() : 0);
                return hashCode;
            }
        }


        public void Save(FileInfo fileInfo)
        {
            // The StreamWriter overwrites any existing file and writes UTF-8. Get-only properties
            // such as GuId, InstrumentProfile and IsFirmwareCompatible are not written, and
            // neither is the XmlIgnore'd region.
            var serializer = new XmlSerializer(typeof (StructureInstrument));
            using (TextWriter textWriter = new StreamWriter(fileInfo.FullName))
            {
                serializer.Serialize(textWriter, this);
            }
        }

        public static StructureInstrument Load(FileInfo fileInfo)
        {
            // A missing file gives null. An unreadable or malformed file makes Deserialize throw
            // instead.
            if (!fileInfo.Exists)
            {
                return null;
            }
            var serializer = new XmlSerializer(typeof (StructureInstrument));
            using (TextReader reader = new StreamReader(fileInfo.FullName))
            {
                return (StructureInstrument) serializer.Deserialize(reader);
            }
        }

        private string getGuId()
        {
            // For example, serial 123, software 1.0 and hardware B give "123-", then the
            // eight-digit calibration day, then "-1.0-B". Null parts become empty text between the
            // dashes.
            return string.Format("{0}-{1}-{2}-{3}", SerialNumber, CalibrationDate.ToString("yyyyMMdd"), SwVersion,
                                 HwVersion);
        }


        public override bool Equals(object obj)
        {
            // The types must match exactly, so a derived instance never equals a base one. The
            // typed overload below does the field comparison.
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((StructureInstrument) obj);
        }

        protected bool Equals(StructureInstrument obj)
        {
            // Strings are compared with the static string.Equals, which is ordinal and treats two
            // nulls as equal. The lazily cached region is not compared.
            if (CalibrationDate.Equals(obj.CalibrationDate) && string.Equals(SerialNumber, obj.SerialNumber) &&
                string.Equals(SwVersion, obj.SwVersion) && string.Equals(HwVersion, obj.HwVersion) &&
                string.Equals(Language, obj.Language) && string.Equals(FirmData, obj.FirmData) &&
                string.Equals(UserData, obj.UserData) && string.Equals(DocVersion, obj.DocVersion) &&
                NumberOfMemoryLevels == obj.NumberOfMemoryLevels && string.Equals(StructureGuId, obj.StructureGuId) &&
                IsOldGenerationInstrument.Equals(obj.IsOldGenerationInstrument) && string.Equals(Name, obj.Name) &&
                string.Equals(MiName, obj.MiName) && string.Equals(InstrumentCode, obj.InstrumentCode) &&
                string.Equals(Producer, obj.Producer))
                return true;
            return false;
        }

        public Encoding GetInstrumentEncoding()
        {
            // Returns null when Language is not one of the table's keys.
            return InstrumentTextEncodings.GetEncodingByLanguage(Language);
        }

        internal void SetVirtual(bool virtualInst)
        {
            IsVirtualInstrument = virtualInst;
        }


        public static bool operator ==(StructureInstrument a, StructureInstrument b)
        {
            // The reference checks come first, so two nulls compare equal and a single null gives
            // false before any member is touched.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(StructureInstrument a, StructureInstrument b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Returns instrumnet serial number + structure gued, eg. CCCCCCCC9f0ed5c891a8fab41e094a374796
        /// </summary>
        public string GetSerAndStGuid()
        {
            // Joined with no separator, and a null part contributes nothing.
            return SerialNumber + StructureGuId;
        }

        private void ParseInstrumentRegion()
        {
            // Returns without setting the cache, instead of throwing, when the instrument is not
            // firmware compatible. For an old-generation instrument that means an empty
            // ProfileCode.
            if (!IsFirmwareCompatible)
            {
                return;
            }
            
            // Both generations resolve the region in the same way. The profile must exist and must
            // list exactly one region, which then becomes the cache. Zero or several regions
            // throw, so no region is ever picked from several.
            if (IsOldGenerationInstrument)
            {
                 var instProfile  = InterLayer.InterLayer.IntLayer.InstrumentVariants.GetByCode(ProfileCode);

                if (instProfile == null)
                {
                    throw new Exception(string.Format("Insrument profile code {0} not found in DataBase!",ProfileCode));
                }

                if (instProfile.InRegions.Count != 1)
                {
                    throw new Exception(string.Format("Insrument profile region count missmatch!"));
                }
                _instrumentRegion = instProfile.InRegions[0];
                return;
            }
            else
            {
                
            var instProfile = InterLayer.InterLayer.IntLayer.InstrumentVariants.GetByCode(ProfileCode);

            if (instProfile == null)
            {
                throw new Exception(string.Format("Insrument profile code {0} not found in DataBase!", ProfileCode));
            }

            if (instProfile.InRegions.Count  != 1)
            {
                throw new Exception(string.Format("Insrument profile region count missmatch!"));
            }
            _instrumentRegion = instProfile.InRegions[0];
            }
        }
        

        #endregion

       
    }
}
