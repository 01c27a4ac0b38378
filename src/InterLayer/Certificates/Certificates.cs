/*
 * Holds the certificate collection and loads it from an XML file or from the ReportCertificates
 * table of a SQLite database. It can also save the collection back to XML and build a tree view of
 * it. The combined MaskValue is the bitwise OR of every certificate's mask and is recomputed on
 * each read. ToXml wraps the certificates in a header node and then stamps an MD5 checksum of that
 * node, so the header must be complete before it is hashed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using InterLayer.AppConfiguration;
using InterLayer.BaseClasses;
using InterLayer.Common.Errors;
using SmartHelpers;
using System.Linq;
using System.Xml.Linq;
using InterLayer.BaseClasses.Regions;
using static InterLayer.InterLayer;

namespace InterLayer.Certificates
{
    public class Certificates : DataSetsBaseList<Certificate, Certificates>, IMaskInterface
    {
        public const string c_root = "Certificates";
        public const string c_element = "Certificate";

        #region Complicited realizations of functions froy IDataSets
        public override SavableErrors SaveList()
        {
            // Validation runs first, and the file is written only when it reports no errors. The
            // error collection is returned in both cases.
            var savableErrors = IsSavable();
            if (savableErrors.Count == 0)
            {
                ToXml().Save(AppConfigInstance.XmlAppConfig.Certificates.XMLBaseCertificatesFilePath);
            }
            return savableErrors;
        }

        public override void LoadFromXml(XElement element)
        {
            LoadHeaderAndGroupDataFromXml(element);
            // Expects the certificates under a Certificates child of the given element, each in
            // its own Certificate element.
            foreach (var certificateElem in element.Element(c_root).Elements(c_element))
            {
                Add(Certificate.FromXML(certificateElem), -1);
            }
        }

        public override XElement ToXml()
        {
            var dataObjectsHeader = CreateBaseXmlNode(ObjectHeaderDataValues,"MeasurementsObjects");
            var xRoot = new XElement(c_root);
            foreach (var cert in this)
            {
                xRoot.Add(cert.ToXML(c_element));
            }
            dataObjectsHeader.Add(xRoot);
            // The hash is computed over the finished header, including all certificate elements,
            // and then written into that same header.
            UpdateMd5ChechSumInXmlHeader(dataObjectsHeader, Md5Calculations.CalculateHash(dataObjectsHeader));
            return dataObjectsHeader;
        }

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, System.Drawing.Font baseFont = null)
        {
            // A placeholder certificate with id -1 tags the root node, so the root carries a
            // Certificate in its Tag like its children do.
            Certificate baseCertificate = new Certificate(-1, c_root);
            var baseNode = new CTreeNode(baseCertificate.Name) { Tag = baseCertificate };
            foreach (var certificate in this)
            {
                // Each certificate node is named by its Id and gets three children: a description
                // line, its file name, and either a wizard parameter count or an error line when
                // WizardParameters is null.
                var certNode = new CTreeNode(string.Format(@"{0}", certificate.Name)){Name = certificate.Id.ToString()};
                // Example: Name "Main", Id 3 and MaskValue 5 give "Main [Id = 3, maskValue = 5]".
                var descr = new CTreeNode(string.Format(@"{1} [Id = {0}, maskValue = {2}]", certificate.Id, certificate.Name, certificate.MaskValue)) { Name = string.Format(@"CerDesc.{0}", certificate.Id), Tag = null };
                certNode.Nodes.Add(descr);
                var fileName = new CTreeNode(string.Format(@"File: [{0}.xml]", certificate.FileName)) { Name = string.Format(@"CerDesc.FileName.{0}", certificate.Id), Tag = null };
                certNode.Nodes.Add(fileName);

                if (certificate.WizardParameters != null)
                {
                    var dataStruture = new CTreeNode(string.Format(@"{1} [Number of WizardParameters:{0}]", (certificate.WizardParameters).Count, certificate.Name)) { Name = string.Format(@"CerDesc.NumDescr.{0}", certificate.Id), Tag = null };
                    certNode.Nodes.Add(dataStruture);
                }
                else
                {
                    var dataStruture = new CTreeNode(string.Format(@"[ERROR! Certificate empty:{0}]", certificate.Name)) { Name = string.Format(@"CerDesc.NumDescr.{0}", certificate.Id), Tag = null };
                    certNode.Nodes.Add(dataStruture);
                }
                certNode.Tag = certificate;
                baseNode.Nodes.Add(certNode);
            }
            return baseNode;
        }

        public Certificate GetByCaption(string Cap)
        {
            // Returns null when no caption matches. SingleOrDefault throws
            // InvalidOperationException if two certificates share the caption.
            return this.SingleOrDefault(x => x.Caption == Cap);
        }

        #endregion
        public long MaskValue
        {
            get
            {
                return CalculateRegionMask();
            }
        }

        /// <summary>
        /// Example: masks 5 (0101) and 3 (0011) give 7 (0111). An empty list gives 0.
        /// </summary>
        public long CalculateRegionMask()
        {
            long mask = 0;
            foreach (var cert in this)
            {
                mask |= cert.MaskValue;
            }
            return mask;
        }

        public List<Certificate> GetEmptyCertificates()
        {
            // A certificate counts as empty when its wizard parameters are null or hold no items.
            return this.Where(x => x.WizardParameters == null || x.WizardParameters.Count == 0).ToList();
        }

        #region working with Sqlite
        public override void LoadFromSqLite(string path)
        {
            // The database is opened with password protection only when the configuration uses
            // integrated password management.
            var passProtected = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated; 
            var db=new SqlLitePhyInterface.SqlLitePhyInterface(path, false, passProtected, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.GeneralDataBase);
            // Every row of ReportCertificates is read, with no filter.
            DataTable table = db.GetDataTable(string.Format("SELECT * FROM {0}", "ReportCertificates"));
            foreach (DataRow row in table.Rows)
            {
                var cert = Certificate.FromDataRow(row);
                Add(cert, -1);
            }
        }

        #endregion
    }
}
