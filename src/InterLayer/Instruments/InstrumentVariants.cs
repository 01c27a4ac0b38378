/*
 * Keeps the list of instrument variants and moves it between an XML document, an SQLite database
 * and a tree view. XML loading reads the header and group data first, then attaches each variant
 * element to the group whose GUID matches its group code. SQLite loading builds one variant per
 * row of InstrumentProfiles and fills its Kopa data from the matching row in
 * InstrumentAndProfilesKopaData. ToXml writes the header and every variant, then stamps an MD5 of
 * the result into the header. Both save methods write that output only when IsSavable reports no
 * errors, and GetByCode finds a variant by its profile code.
 */
using System;
using System.Linq;
using System.Data;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Drawing;
using InterLayer.BaseClasses;
using static InterLayer.InterLayer;
using SmartHelpers;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using InterLayer.AppConfiguration;
namespace InterLayer.Instruments
{
    /// <summary>
    /// Instrument variants object List
    /// </summary>
    public class InstrumentVariants : DataSetsBaseList<InstrumentVariant, InstrumentVariants>
    {
        #region variables
        /// <summary>
        /// string of root level childs.
        /// </summary>
        private const string root = "InstrumentVariants";
        /// <summary>
        /// Element name of each variant child under the InstrumentVariants element.
        /// </summary>
        private const string baseElementString = "InstrumentVariant";
        /// <summary>
        /// Name handed to CreateBaseXmlNode for the outermost element of the saved document.
        /// </summary>
        private const string overallrootObject = "InstrumentVariantObjects";
        #endregion //!variables

        #region Constructors

        #endregion //!Constructors

        #region Methods
        /// <summary>
        /// Xml input method.
        /// </summary>
        /// <param name="element"></param>
        public override void LoadFromXml(XElement element)
        {
            // Must run before the loop, because variants that carry a group code are matched
            // against GenericNamedGroups, which this call fills.
            LoadHeaderAndGroupDataFromXml(element);

            // Reads only InstrumentVariant children of the InstrumentVariants element, and
            // children with other names are ignored.
            foreach (XElement xe in element.Element(root).Elements(baseElementString))
            {
                var variant = new InstrumentVariant(xe);

                if (!string.IsNullOrEmpty(variant.groupGuIdCode))
                {
                    // SingleOrDefault gives null when no group has this GUID and throws when more
                    // than one does, so group GUIDs must be unique.
                    var group = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == variant.groupGuIdCode);
                    this.Add(variant, group);
                }
                else
                {
                    this.Add(variant);
                }
            }
        }
        /// <summary>
        /// Load From Sqlite data base
        /// </summary>
        /// <param name="path"></param>
        public override void LoadFromSqLite(string path)
        {
            // Whether the database uses integrated password handling is taken from configuration
            // and passed as the connection's third argument.
            var dbIsIntegrated = AppConfigInstance.DataBaseAppConfig.PasswordManaging == AppConfiguration.DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var sqlInt = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, dbIsIntegrated);

            // Only Kopa rows with a ProfileId belong to variants, while rows with a null ProfileId
            // hold instrument-level data read by Instruments.LoadFromSqLite.
            var kopaTable = sqlInt.GetDataTable(string.Format("SELECT * FROM {0} WHERE ProfileId IS NOT NULL", "InstrumentAndProfilesKopaData"));
            var datTable = sqlInt.GetDataTable(string.Format("SELECT * FROM {0}", "InstrumentProfiles"));

            foreach (DataRow row in datTable.Rows)
            {
                var newVariant = new InstrumentVariant(row);
                // The Code column becomes ProfileCode, the key that GetByCode searches.
                newVariant.ProfileCode = row["Code"].ToString();
                // Field<long> needs ProfileId stored as a 64-bit integer, and the whole Kopa table
                // is scanned once for each profile row.
                var kopaRows = kopaTable.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("ProfileId") == newVariant.Id);
                // Kopa data is applied only when exactly one row matches, so zero or duplicate
                // rows leave KopaInfoData as constructed.
                if (kopaRows.Count() == 1)
                {
                    KopaData.WriteFromSqlite(newVariant.KopaInfoData, kopaRows.First());
                }
                // Variants loaded from SQLite are added without a group, since no group table is
                // read here.
                this.Add(newVariant);
            }

        }
        /// <summary>
        /// Output method 
        /// </summary>
        /// <returns></returns>
        public override XElement ToXml()
        {
            var retVal = CreateBaseXmlNode(ObjectHeaderDataValues, overallrootObject);
            var baseElement = new XElement(root);

            // Variants are written in list order, with no sorting.
            foreach (var chilObject in this)
            {
                baseElement.Add(chilObject.ToXml(baseElementString));
            }
            retVal.Add(baseElement);
            // The hash is computed over the finished element, header included, before the checksum
            // is written into that header.
            UpdateMd5ChechSumInXmlHeader(retVal, Md5Calculations.CalculateHash(retVal));
            return retVal;
        }
        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            // The Id of -1 and the NodeKey "-1" mark the root as a placeholder rather than a
            // stored variant.
            var rootElement = new InstrumentVariant(-1, root);
            var treeViewRoot = new CTreeNode(rootElement.Name) { Tag = rootElement, NodeKey = "-1" };
            // Falls back to the shared IntLayer.DbRegions when the caller passes no regions.
            CreateGroupParameterTreeView(treeViewRoot, "InstrumentVariantsGroups", regions ?? IntLayer.DbRegions);
            return treeViewRoot;
        }

        /// <summary>
        /// Specific save method. Also include selected directory. 
        /// </summary>
        /// <returns></returns>
        public override SavableErrors SaveList()
        {
            var errorList = IsSavable();

            // With any error nothing is written, and the caller must inspect the returned list to
            // learn why.
            if (errorList.Count == 0)
            {
                ToXml().Save(AppConfigInstance.XmlAppConfig.Instruments.XmlInstrumentVariantsFilePath);

            }

            return errorList;
        }

        /// <summary>
        /// Save Partial list.
        /// </summary>
        /// <param name="filePathExtention"></param>
        /// <returns></returns>
        public SavableErrors SavePartialList(string filePathExtention)
        {
            var errorList = IsSavable();

            if (errorList.Count == 0)
            {
                // Same validation as SaveList, but the target file is supplied by the caller
                // instead of configuration.
                ToXml().Save(filePathExtention);

            }

            return errorList;
        }
        /// <summary>
        /// Get by code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public InstrumentVariant GetByCode(string code)
        {
            // The match is ordinal and ignores case, so codes "AB" and "ab" are the same code.
            // SingleOrDefault returns null when none matches and throws when two variants share
            // such a code.
            return this.SingleOrDefault(x => string.Compare(x.ProfileCode, code, StringComparison.OrdinalIgnoreCase) == 0);
        }

        #region ListTypes        

        #endregion //!ListTypes
        #endregion
    }
}
