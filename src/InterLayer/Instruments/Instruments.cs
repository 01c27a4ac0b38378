/*
 * Keeps the list of instruments and moves it between XML, SQLite and a tree view, following the
 * same pattern as the variant list. Loading from SQLite reads instrument groups first, then the
 * instruments and their instrument-level Kopa data. Each instrument is then linked to its variants
 * through ConnectionsProfilesInstruments, resolving every link with
 * IntLayer.InstrumentVariants.GetById, so the variant list has to be loaded before this one. ToXml
 * writes instruments sorted by Id together with each one's position in the list and in its group,
 * then stamps an MD5 checksum into the header.
 */
using System;
using System.Linq;
using System.Data;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using static InterLayer.InterLayer;
using SmartHelpers;
using System.Drawing;
using InterLayer.Common.Errors;
using System.Collections.Generic;
using InterLayer.AppConfiguration;
using InterLayer.BaseClasses.Regions;
namespace InterLayer.Instruments
{
    /// <summary>
    /// Instruments object List
    /// </summary>
    public class Instruments : DataSetsBaseList<Instrument, Instruments>
    {
        #region variables
        /// <summary>
        /// Serves both as the XML element name and as the SQLite table that instruments are read
        /// from.
        /// </summary>
        private const string root = "Instruments";
        /// <summary>
        /// Instruments base element
        /// </summary>
        private const string baseElementString = "Instrument";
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
            // Groups are loaded first so that the group codes read in the loop can be resolved.
            LoadHeaderAndGroupDataFromXml(element);

            foreach (XElement xe in element.Element(root).Elements(baseElementString))
            {
                var instrument = new Instrument(xe);
                if (!string.IsNullOrEmpty(instrument.groupGuIdCode))
                {
                    var group = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == instrument.groupGuIdCode);
                    this.Add(instrument, group);
                }
                else
                {
                    this.Add(instrument);
                }
            }


        }
        /// <summary>
        /// Load From Sqlite data base
        /// </summary>
        /// <param name="path"></param>
        public override void LoadFromSqLite(string path)
        {
            var dbIsIntegrated = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var sqlInt = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, dbIsIntegrated);


            // Filters groups by the integer value of EntityType.Instruments, so groups of other
            // entity types are left out.
            var groupsTable = sqlInt.GetDataTable(string.Format("SELECT * FROM {0} WHERE GroupTypeId = {1}", "GeneralNamedGroups", (int)EntityType.Instruments));
            
            
            // Runs before the instrument rows are read, because their group codes are resolved
            // against the groups loaded here.
            LoadHeaderAndGroupDataFromSqLite(groupsTable);
            
            var datTable = sqlInt.GetDataTable(string.Format("SELECT * FROM {0}", root));
            var instToInstVariantsTable = sqlInt.GetDataTable(string.Format("SELECT * FROM {0}", "ConnectionsProfilesInstruments"));
            // Rows with a null ProfileId are instrument-level Kopa data and are matched by
            // InstrumentId, the complement of the query used for variants.
            var kopaTable = sqlInt.GetDataTable(string.Format("SELECT * FROM {0} WHERE ProfileId IS NULL", "InstrumentAndProfilesKopaData"));


            foreach (DataRow row in datTable.Rows)
            {
                var newVariant = new Instrument(row);

                var kopaRows = kopaTable.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("InstrumentId") == newVariant.Id);
                // Only a single matching row is applied, so missing or duplicated Kopa rows leave
                // KopaInfoData as constructed.
                if (kopaRows.Count() == 1)
                {
                    KopaData.WriteFromSqlite(newVariant.KopaInfoData, kopaRows.First());
                }

                if (!string.IsNullOrEmpty(newVariant.groupGuIdCode))
                {
                    // GenericGroup is stored on the instrument as well as passed to Add, and it is
                    // null when no group has this GUID.
                    newVariant.GenericGroup = GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, newVariant.groupGuIdCode) == 0);
                    this.Add(newVariant, newVariant.GenericGroup);
                }
                else
                {
                    this.Add(newVariant);
                }

                //fill variants.
                var instToInstVariantsRows = instToInstVariantsTable.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("instrumentId") == newVariant.Id);
                // An instrument with no connection rows keeps an empty Variants collection.
                foreach (var variantRow in instToInstVariantsRows)
                {
                    // ProfileId is converted through its string form into the variant Id to look
                    // up, and the result of GetById is added as returned.
                    var instrumentVariantId = Convert.ToInt32(variantRow["ProfileId"].ToString());
                    newVariant.Variants.Add(IntLayer.InstrumentVariants.GetById(instrumentVariantId));
                }
            }

        }
        /// <summary>
        /// Output method 
        /// </summary>
        /// <returns></returns>
        public override XElement ToXml()
        {
            var retVal = CreateBaseXmlNode(ObjectHeaderDataValues, "InstrumentObjects");
            var baseElement = new XElement(root);

            // Sorting by Id makes the output order independent of insertion order, while IndexOf
            // still records the unsorted position. For a list holding Ids 5 and 2, Id 2 is written
            // first with index 1.
            foreach (var chilObject in this.OrderBy(x => x.Id))
            {
                if (string.IsNullOrEmpty(chilObject.groupGuIdCode))
                {
                    // -1 is the group index for an instrument that belongs to no group.
                    baseElement.Add(chilObject.ToXml(baseElementString, this.IndexOf(chilObject), -1));

                }
                else
                {
                    // Single throws unless exactly one group carries this code, so every grouped
                    // instrument needs a matching loaded group before saving.
                    var gngContainer = GenericNamedGroups.Single(x => x.GroupGuId == chilObject.groupGuIdCode);
                    baseElement.Add(chilObject.ToXml(baseElementString, this.IndexOf(chilObject), gngContainer.IndexOf(chilObject)));
                }
            }
            retVal.Add(baseElement);
            UpdateMd5ChechSumInXmlHeader(retVal, Md5Calculations.CalculateHash(retVal));
            return retVal;
        }
        /// <summary>
        /// Output Tree Structure method.
        /// </summary>
        /// <param name="regions"></param>
        /// <returns></returns>
        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            // A placeholder instrument with Id -1 tags the root node, matching its NodeKey of
            // "-1".
            var rootInstrument = new Instrument(-1, "InstrumentObjects");
            var bigRootNode = new CTreeNode(rootInstrument.Name)
            {
                Tag = rootInstrument,
                NodeKey = "-1",
                ForeColor = Color.DarkGreen
            };

            


            // No regions are passed here, so the region argument falls to the base method's
            // default.
            this.CreateGroupParameterTreeView(bigRootNode, "InstrumentObjectsGroups");

            return bigRootNode;
        }
        /// <summary>
        /// Specific save method. Also include selected directory. 
        /// </summary>
        /// <returns></returns>
        public override SavableErrors SaveList()
        {
            var errorList = IsSavable();

            // Nothing is written while any error exists, and the returned list tells the caller
            // why.
            if (errorList.Count == 0)
            {
                ToXml().Save(AppConfigInstance.XmlAppConfig.Instruments.XMLBaseInstrumentsFilePath);

            }

            return errorList;
        }

        #region ListTypes        

        #endregion //!ListTypes
        #endregion
    }
}
