/*
 * Represents one report certificate and moves it between XML, a database row and the shared
 * IntLayer registry. FromXML and ToXML mirror each other element by element. FromDataRow builds an
 * instance through the private row constructor and then fills in the region code and file name.
 * Wizard parameters and lookup by id are not stored here; they are fetched from IntLayer on each
 * access.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using SmartHelpers;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using InterLayer.Wizard.WizardParameters;
using WizardParameters = InterLayer.Wizard.WizardParameters.WizardParameters;
using static InterLayer.InterLayer;

namespace InterLayer.Certificates
{
    [Serializable]
    public class Certificate : DataSetsBaseObject<Certificate>
    {
        private const string TAG = "Certificate:DataSetsBaseObject<Certificate>";
        public string RegionCode { get; set; }
        public long MaskValue { get; set; }
        public string FileName { get; set; }

        #region Constructors
        public Certificate(int id, string name) : base(id, name)
        {
        }

        public Certificate(int id, string name, Certificate parrent) : base(id, name, parrent)
        {
        }

        /// <summary>
        /// This constructor is private, so rows go through FromDataRow. The parent is set only
        /// after the base constructor has read the row.
        /// </summary>
        Certificate(DataRow row, Certificate parrent) : base(row)
        {
            Parrent = parrent;
        }
        #endregion

        public override string ToString()
        {
            // Example: Name "Main" and Id 3 give "Main: 3".
            return Name + @": " + Id;
        }

        public override SavableErrors IsSavable()
        {
            // No checks are made here, so the returned error collection is always new and empty.
            return new SavableErrors();
        }

        public WizardParameters WizardParameters
        {
            // Each read repeats the IntLayer lookup, because nothing is cached on the certificate.
            get { return IntLayer.WizardParameters(this); }
        }

        public static Certificate GetById(int id)
        {
            return IntLayer.Certificates.GetById(id);
        }

        public static Certificate FromXML(XElement xElement)
        {
            int id = Convert.ToInt32(xElement.Attribute("Id").Value);
            string name = xElement.Element("Name").Value;
            Certificate instance = new Certificate(id, name);
            instance.Caption = xElement.Element("Caption").Value;
            instance.Description = xElement.Element("Description").Value;
            // This uses a cast rather than .Value, so a missing regionCode element gives null
            // instead of throwing. The other elements read here must exist.
            instance.RegionCode = (string)xElement.Element("regionCode");
            instance.MaskValue = Convert.ToInt64(xElement.Element("maskValue").Value);
            instance.FileName = xElement.Element("fileName").Value;
            //regions
            if (!xElement.Element("InRegions").IsObjNullOrEmpty())
            {
                instance.InRegions = IntLayer.DbRegions.GetRegionsFromXml(xElement.Element("InRegions"));
            }
            // The parent is cleared because ToXML writes no parent link.
            instance.Parrent = null;
            return instance;
        }

        public XElement ToXML(string baseElement)
        {
            var xElement = new XElement(baseElement, new XAttribute("Id", Id));
            xElement.Add(new XElement("Name", Name));

            // A null RegionCode is written as an empty element, so after a round trip through
            // FromXML it comes back as an empty string, not null.
            xElement.Add(new XElement("regionCode", RegionCode ?? string.Empty));
            xElement.Add(new XElement("maskValue", MaskValue));
            xElement.Add(new XElement("fileName", FileName));
            xElement.Add(new XElement("Caption", Caption));
            xElement.Add(new XElement("Description", Description));
            //regions
            if (InRegions.Any())
            {
                xElement.Add(InRegions.ToRegionXml("InRegions"));
            }
            return xElement;
        }

        public static Certificate FromDataRow(DataRow sqlDataRow)
        {
            Certificate certificate = new Certificate(sqlDataRow, null);

            // MaskValue is not read from the row, so it keeps its default of 0.
            certificate.RegionCode = sqlDataRow["RegionCode"].ToString();
            certificate.FileName = sqlDataRow["FileName"].ToString();
            return certificate;
        }
    }
}
