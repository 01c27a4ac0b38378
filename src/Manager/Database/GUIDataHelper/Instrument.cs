/*
 * Holds the identity and data of a measuring instrument for display and storage. An instance is
 * read from an instrument XML element, copied from a StructureInstrument, or made as the virtual
 * instrument; ToXML writes the same attributes back. All values are set only at construction and
 * exposed read-only. The attributes on the properties hide internal ids from a property grid and
 * give the shown ones localized captions. The extension at the end turns a missing attribute into
 * null, so absent data become null fields.
 */
namespace Manager.Database.GUIDataHelper
{
    using Manager.Util;
    using PhyInterface.BaseStructures;
    using ResourceDealer.Properties;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Xml.Linq;

    public class Instrument
    {
        /// <summary>
        /// The element the instance was read from; it stays null when the instance is built from a
        /// StructureInstrument or turns out virtual.
        /// </summary>
        private XElement _thisElement;
        private string _GuId;
        private string _Code;
        private string _Name;
        private string _MIName;
        private string _FWVersion;
        private string _HWVersion;
        private string _Serial;
        private string _Manufacturer;
        private string _User;
        private DateTime? _CalibrationDate;
        private string _ProfilCode;
        private string _KopaCode;

        public Instrument()
        {
        }

        public Instrument(XElement elt)
        {
            this._thisElement = elt;
            // Keeps the element first; FromXElement clears it again when the element has no guid.
            this.FromXElement(elt);
        }

        public Instrument(StructureInstrument instrument)
        {
            // The calibration date is always set here, while a null GuId is replaced by the empty
            // Guid in braces.
            this._CalibrationDate = new DateTime?(instrument.CalibrationDate);
            this._GuId = instrument.GuId != null ? instrument.GuId : "{" + Guid.Empty + "}";
            this._Code = instrument.InstrumentCode;
            this._MIName = instrument.MiName;
            this._FWVersion = instrument.SwVersion;
            this._HWVersion = instrument.HwVersion;
            this._Name = instrument.Name;
            this._ProfilCode = instrument.ProfileCode;
            this._Serial = instrument.SerialNumber;
            this._User = instrument.UserData;
            this._Manufacturer = instrument.Producer;
        }

        private void FromXElement(XElement inXElt)
        {
            this._GuId = inXElt.Attribute(MStructure.InstrumentGuid.ToAttributteString()).ToStringAttributeForInstruments();
            // An element without a guid attribute is taken as the virtual instrument: it gets the
            // virtual name and an empty guid, and every other field stays null.
            if (this._GuId == null)
            {
                Instrument virtualInstrument = GetVirtualInstrument();
                this._MIName = virtualInstrument._MIName;
                this._GuId = virtualInstrument._GuId;
                this._thisElement = null;
            }
            else
            {
                this._Code = inXElt.Attribute(MStructure.InstrumentCode.ToAttributteString()).ToStringAttributeForInstruments();
                this._MIName = inXElt.Attribute(MStructure.InstrumentMIName.ToAttributteString()).ToStringAttributeForInstruments();
                this._FWVersion = inXElt.Attribute(MStructure.InstrumentSW.ToAttributteString()).ToStringAttributeForInstruments();
                this._HWVersion = inXElt.Attribute(MStructure.InstrumentHW.ToAttributteString()).ToStringAttributeForInstruments();
                this._Serial = inXElt.Attribute(MStructure.InstrumentsSerial.ToAttributteString()).ToStringAttributeForInstruments();
                this._User = inXElt.Attribute(MStructure.InstrumentUserName.ToAttributteString()).ToStringAttributeForInstruments();
                this._ProfilCode = inXElt.Attribute(MStructure.InstrumentProfilCode.ToAttributteString()).ToStringAttributeForInstruments();
                this._Manufacturer = inXElt.Attribute(MStructure.InstrumentManufacturer.ToAttributteString()).ToStringAttributeForInstruments();
                this._Name = inXElt.Attribute(MStructure.InstrumentName.ToAttributteString()).ToStringAttributeForInstruments();
                // Without the attribute, the date keeps its default of null; when the attribute is
                // present, text DateTime.TryParse rejects also gives null rather than an
                // exception.
                if (inXElt.Attribute(MStructure.InstrumentsCalDate.ToAttributteString()) != null)
                {
                    DateTime result = new DateTime();
                    if (DateTime.TryParse(inXElt.Attribute(MStructure.InstrumentsCalDate.ToAttributteString()).Value, out result))
                    {
                        this._CalibrationDate = new DateTime?(result);
                    }
                    else
                    {
                        this._CalibrationDate = null;
                    }
                }
            }
        }

        public static Instrument GetVirtualInstrument()
        {
            // Only guid and MI name are set; serial, code and the other fields remain null.
            return new Instrument { _GuId = "", _MIName = AppInfos.kVIPDAName };
        }

        /// <summary>
        /// Writes every field as an attribute. SetAttributeValue adds no attribute for a null
        /// value, so null fields and a missing calibration date leave no trace in the element.
        /// </summary>
        public XElement ToXML()
        {
            XElement element = new XElement(MStructure.Instrument.ToAttributteString());
            element.SetAttributeValue(MStructure.InstrumentCode.ToAttributteString(), this.Code);
            element.SetAttributeValue(MStructure.InstrumentGuid.ToAttributteString(), this.GuId);
            element.SetAttributeValue(MStructure.InstrumentHW.ToAttributteString(), this.HWVersion);
            element.SetAttributeValue(MStructure.InstrumentName.ToAttributteString(), this.Name);
            element.SetAttributeValue(MStructure.InstrumentMIName.ToAttributteString(), this.MIName);
            element.SetAttributeValue(MStructure.InstrumentSW.ToAttributteString(), this.FWVersion);
            element.SetAttributeValue(MStructure.InstrumentUserName.ToAttributteString(), this.User);
            element.SetAttributeValue(MStructure.InstrumentsSerial.ToAttributteString(), this.Serial);
            element.SetAttributeValue(MStructure.InstrumentsCalDate.ToAttributteString(), this.CalibrationDate);
            element.SetAttributeValue(MStructure.InstrumentProfilCode.ToAttributteString(), this.ProfilCode);
            element.SetAttributeValue(MStructure.InstrumentManufacturer.ToAttributteString(), this.Manufacturer);
            return element;
        }

        [Browsable(false)]
        public XElement XmlElement
        {
            get
            {
                return this._thisElement;
            }
        }

        [Browsable(false)]
        public string GuId
        {
            get
            {
                return this._GuId;
            }
        }

        [Browsable(false)]
        public string Code
        {
            get
            {
                return this._Code;
            }
        }

        [LocalizedDisplayName(typeof(Resources), "Name")]
        public string Name
        {
            get
            {
                return this._Name;
            }
        }

        [LocalizedDisplayName(typeof(Resources), "MIName")]
        public string MIName
        {
            get
            {
                return this._MIName;
            }
        }

        /// <summary>
        /// Shows the firmware version only if it can be read as a version after mapping 'a' to '0'
        /// and 'r' and ':' to '.'. For example "1.2r3" becomes "1.2.3", which parses, and "1.2r3"
        /// is shown. Text that does not parse, and a null version through the caught exception,
        /// show as an empty string.
        /// </summary>
        [LocalizedDisplayName(typeof(Resources), "FWVersion")]
        public string FWVersionForDisplay
        {
            get
            {
                try
                {
                    Version.Parse(this._FWVersion.Replace('a', '0').Replace('r', '.').Replace(':', '.'));
                }
                catch
                {
                    return "";
                }
                return this._FWVersion;
            }
        }

        [Browsable(false)]
        public string FWVersion
        {
            get
            {
                return this._FWVersion;
            }
        }

        [LocalizedDisplayName(typeof(Resources), "HWVersion")]
        public string HWVersion
        {
            get
            {
                return this._HWVersion;
            }
        }

        [LocalizedDisplayName(typeof(Resources), "Serial")]
        public string Serial
        {
            get
            {
                return this._Serial;
            }
        }

        [LocalizedDisplayName(typeof(Resources), "Manufacturer")]
        public string Manufacturer
        {
            get
            {
                return this._Manufacturer;
            }
        }

        [LocalizedDisplayName(typeof(Resources), "User")]
        public string User
        {
            get
            {
                return this._User;
            }
        }

        [LocalizedDisplayName(typeof(Resources), "CalibrationDate")]
        public DateTime? CalibrationDate
        {
            get
            {
                return this._CalibrationDate;
            }
        }

        [LocalizedDisplayName(typeof(Resources), "ProfilCode")]
        public string ProfilCode
        {
            get
            {
                return this._ProfilCode;
            }
        }

        [Browsable(false)]
        public string KopaCode
        {
            get
            {
                return this._KopaCode;
            }
        }

        [Browsable(false)]
        public bool IsVirtual
        {
            // Decided only by the serial number equal to the VIPDA marker, not by guid or name.
            get
            {
                return (PhyICreationDescription.VIPDA == this._Serial);
            }
        }
    }
}

namespace Manager.Database.GUIDataHelper
{
    internal static class InstrumentAttributeExtensions
    {
        /// <summary>
        /// The text of an attribute of an instrument element, or null when it is missing.
        /// </summary>
        public static string ToStringAttributeForInstruments(this System.Xml.Linq.XAttribute attribute)
        {
            // Lets the reads in FromXElement chain on attributes that may be missing without a
            // null check each time.
            return attribute == null ? null : attribute.Value;
        }
    }

    /// <summary>
    /// Name and serial number of the program's own (virtual) instrument.
    /// </summary>
    internal static class AppInfos
    {
        public const string kVIPDAName = "Virtual instrument";
    }

    internal static class PhyICreationDescription
    {
        public const string VIPDA = "VIPDA";
    }

    /// <summary>
    /// The instrument of nodes made in the program rather than measured by an instrument.
    /// </summary>
    public class VirtualInstrument : Instrument
    {
        public VirtualInstrument()
        {
        }
    }
}
