/*
 * Keeps the list of measurement results. It loads the list from XML or an SQLite database, writes
 * it back to XML with an MD5 checksum in the header, and reads or writes per-language captions and
 * descriptions. LoadFromXml loads the header and group data before any result, so each result's
 * group code can be matched against GenericNamedGroups. Grouped results are then added group by
 * group in their stored order, followed by the ungrouped ones. ToXml passes each result's list
 * position and its position within its group to MeasurementResult.ToXml. A save writes a file only
 * when the list's own validation finds no errors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using InterLayer.AppConfiguration;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common;
using InterLayer.Common.Errors;
using InterLayer.LanguageSupport;
using InterLayer.Measurements.DataSets.Result;

using SmartHelpers;

using SqlLitePhyInterface;
using static InterLayer.InterLayer;

namespace InterLayer.DataSets.Result
{
    [Serializable]
    public class MeasurementResults : DataSetsBaseList<MeasurementResult, MeasurementResults>
    {
        #region Instance Load/Create/Save
        /// <summary>
        /// Validates the whole list first. The results file at the configured path is written only
        /// when IsSavable returns an empty collection. The errors are returned in every case, so
        /// the caller sees why nothing was written.
        /// </summary>
        public override SavableErrors SaveList()
        {
            #region Check
            var result = IsSavable();
            #endregion

            if (result.Count == 0)
            {
                var xRoot = ToXml();
                xRoot.Save(AppConfigInstance.XmlAppConfig.Measurements.XMLFunctionsResultsFilePath);
            }
            return result;
        }

        public override void LoadFromXml(XElement element)
        {
            // Results are gathered as (group GUID, stored position, result) triples. They are
            // added only after all XML has been read, so each group can be filled in position
            // order rather than document order.
            var elementCollection = new List<Tuple<string, int, MeasurementResult>>();
            // Groups must exist before the loop, because each result's group code is looked up in
            // GenericNamedGroups.
            LoadHeaderAndGroupDataFromXml(element);
            foreach (var xMeasurementsResult in element.Element("MeasurementResults").Elements("MeasurementResult"))
            {
                var func = MeasurementResult.FromXml(xMeasurementsResult);
                // A result counts as grouped only when its code is non-null and equals a loaded
                // group GUID by ordinal comparison. A code naming an unknown group drops to the
                // ungrouped branch.
                if (func.groupGuIdCode != null && GenericNamedGroups.Any(x => string.CompareOrdinal(x.GroupGuId, func.groupGuIdCode) == 0))
                {
                    int index = -1;
                    // A grouped result takes its position from the pIndex attribute of its
                    // GroupGuId child. When that attribute is absent the position stays -1, which
                    // sorts ahead of every stored position.
                    if (!xMeasurementsResult.Element("GroupGuId").IsObjNullOrEmpty() && !xMeasurementsResult.Element("GroupGuId").Attribute("pIndex").IsObjNullOrEmpty())
                    {
                        index = Convert.ToInt32(xMeasurementsResult.Element("GroupGuId").Attribute("pIndex").Value);
                    }
                    elementCollection.Add(new Tuple<string, int, MeasurementResult>(func.groupGuIdCode, index, func));
                    // SingleOrDefault throws if two loaded groups share the same GUID.
                    func.GenericGroup = GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, func.groupGuIdCode) == 0);
                }
                else
                {
                    int index = -1;
                    // An ungrouped result reads pIndex from the result element itself.
                    // Convert.ToInt32 throws on a non-numeric value.
                    if (!xMeasurementsResult.Attribute("pIndex").IsObjNullOrEmpty())
                    {
                        index = Convert.ToInt32(xMeasurementsResult.Attribute("pIndex").Value);
                    }
                    // The null key is what the last loop selects, so results with an unknown group
                    // code are still added, just without a group.
                    elementCollection.Add(new Tuple<string, int, MeasurementResult>(null, index, func));
                }
            }
            
            foreach (var result in GenericNamedGroups)
            {
                // Example: results of group G stored with pIndex 2, 0 and -1 are added in the
                // order -1, 0, 2. OrderBy is stable, so equal positions keep their XML order.
                foreach (var mResult in elementCollection.Where(x => x.Item1 == result.GroupGuId).OrderBy(x => x.Item2))
                {
                    Add(mResult.Item3, result);
                }
            }
            //results without a group
            foreach (var mResult in elementCollection.Where(x => String.IsNullOrEmpty(x.Item1)).OrderBy(x => x.Item2))
            { 
                Add(mResult.Item3);
            }
        }

        public override XElement ToXml()
        {
            // The root element carries the header values. The MD5 checksum is placed into this
            // header once the tree is complete.
            var xRoot = CreateBaseXmlNode(this.ObjectHeaderDataValues, "MeasurementResultObjects");
            var xResultElements = new XElement("MeasurementResults");
            // Results are written in Id order, but the positions passed are their indices in this
            // list. The stored order therefore survives whatever order the elements appear in.
            foreach (MeasurementResult result in this.OrderBy(x => x.Id))
            {
                if (string.IsNullOrEmpty(result.groupGuIdCode))
                {
                    xResultElements.Add(result.ToXml(IndexOf(result), -1));
                }
                else
                {
                    // If the code matches no loaded group, a group position of -1 is written, the
                    // same as for an ungrouped result.
                    var gr = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == (result.groupGuIdCode));
                    xResultElements.Add(result.ToXml(IndexOf(result), gr == null ? -1 : gr.IndexOf(result)));
                }
            }
            xRoot.Add(xResultElements);
            //calculate the MD5 sum
            var md5Data = Md5Calculations.CalculateHash(xRoot);
            // The hash covers the tree as built so far, so this step has to come after every
            // result element is added.
            UpdateMd5ChechSumInXmlHeader(xRoot, md5Data);
            return xRoot;
        }

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            // The root node carries a placeholder result with Id -1 as its Tag and uses "-1" as
            // its key. Its children come from the group structure built under the given caption.
            var rootElement = new MeasurementResult(-1, "FunctionResults");
            var treeViewRoot = new CTreeNode(rootElement.Name);
            treeViewRoot.Tag = rootElement;
            treeViewRoot.NodeKey = -1 + "";
            CreateGroupParameterTreeView(treeViewRoot, "FunctionResultsGroups");
            return treeViewRoot;
        }

        public override void LoadFromSqLite(string path)
        {
            // The database is opened in encoded mode only when password managing is set to
            // Integrated.
            bool encoded = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var sqLite = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, encoded);
            // Three tables are read up front: the header rows for this entity type, every
            // measurement result row, and the formula links for this entity family.
            var dbHeaderResult = sqLite.GetDataTable(string.Format("SELECT * FROM {0} WHERE HeaderType = '{1}'", "HeaderDatas", EntityType.MeasurementResult));
            var dbMeasResult = sqLite.GetDataTable(string.Format("SELECT * FROM {0}", "MeasurementResults"));
            var dbFormulaLinkResult = sqLite.GetDataTable(string.Format("SELECT * FROM {0} WHERE FamilyId = {1}", "CustomFormulasConnections", (int)EntityType.MeasurementResult));
            LoadHeaderAndGroupDataFromSqLite(null, dbHeaderResult);
            foreach (DataRow measurementRawData in dbMeasResult.Rows)
            {
                var measurementId = Convert.ToInt64(measurementRawData["Id"]);
                // This Where is deferred, so the link table is scanned each time a result's
                // sequence is enumerated, not here.
                var relatedFormulas = dbFormulaLinkResult.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("EntityId") == measurementId);
                var initializerData = new Dictionary<OnInitFinishedParameterEnum, IEnumerable<DataRow>> { { OnInitFinishedParameterEnum.Formulas, relatedFormulas } };
                // Each result is built from its row together with its formula links, keyed under
                // Formulas. This method does not clear the list, so the rows are appended.
                var resultHolder = new MeasurementResult(measurementRawData, initializerData);
                Add(resultHolder);
            }
        }

        /// <summary>
        /// Creates the language pack folder if needed and builds the translated groups and results.
        /// It returns true without writing a file when neither produced anything. It returns false
        /// only when saving the file throws.
        /// </summary>
        public override bool SaveTranslatedLanguage(Language language)
        {
            string folderPath = Path.Combine(AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);
            var directoryInfo = new DirectoryInfo(folderPath);
            if (!directoryInfo.Exists)
                directoryInfo.Create();

            var xRoot = new XElement("MeasurementResultTranslatedObjects");
            xRoot.Add(new XElement("DataDisplayVersion", ObjectHeaderDataValues.Version));
            xRoot.Add(new XElement("TranslateVersion", "1"));
            XElement xGenericGroups = TranslateGroups(language);
            if (xGenericGroups.Elements().Any())
                xRoot.Add(xGenericGroups);

            XElement xMeasurementResults = new XElement("MeasurementResultsTranslated");

            foreach (MeasurementResult result in this)
            {
                XElement xResult = result.TranslateElement(language, "MeasurementResultTranslated");
                // Results whose TranslateElement returns null are left out of the file.
                if (xResult != null) xMeasurementResults.Add(xResult);
            }
            // The folder may already have been created even when no file follows.
            if (!xMeasurementResults.Elements().Any() && !xGenericGroups.Elements().Any()) return true;

            xRoot.Add(xMeasurementResults);

            try
            {
                string path = Path.Combine(folderPath, language.LanguageCodeForFiles + "_MeasurementsResults.xml");
                xRoot.Save(path);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public override bool LoadTranslatedLanguage(Language language)
        {
            string folderPath = Path.Combine(AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);
            var directoryInfo = new DirectoryInfo(folderPath);
            // Returns false when the folder or the file is missing, leaving the current
            // translations unchanged.
            if (!directoryInfo.Exists) return false;
            string path = Path.Combine(folderPath, language.LanguageCodeForFiles + "_MeasurementsResults.xml");
            var measureResultTransFile = new FileInfo(path);
            if (!measureResultTransFile.Exists) return false;
            XElement xRoot = LoadGenericXml(measureResultTransFile);

            //load translated generic groups.
            LoadTranlatedGroups(language, xRoot.Element("GenericGroups"));

            foreach (var xMeasureResult in xRoot.Element("MeasurementResultsTranslated").Elements("MeasurementResultTranslated"))
            {
                int id = Convert.ToInt32(xMeasureResult.Attribute("Id").Value);
                // Translated entries whose Id matches no result in this list are skipped.
                MeasurementResult result = GetById(id);
                if (result != null) result.LoadTranslatedElement(language, xMeasureResult);
            }
            return true;
        }

        /// <summary>
        /// Reads translations from a translation database. Groups are matched by GUID and results
        /// by Id, and rows that match nothing are skipped. This method returns true in every case
        /// that does not throw.
        /// </summary>
        public override bool LoadTranslatedLanguageFromDataBase(Language language, string path)
        {
            bool encoded = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var sqLite = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, encoded, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.LanguageTranslationDataBase);
            var dbGroups = sqLite.GetDataTable(String.Format("SELECT * FROM {0} WHERE LangId = {1} AND GroupTypeId = {2}", "GeneralNamedGroups", language.Id, (int)EntityType.MeasurementResult));
            foreach (DataRow rowGroup in dbGroups.Rows)
            {
                string guId = rowGroup["GroupGuId"].ToString();
                GenericNamedGroup<MeasurementResult> resultGroup = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == guId);
                if (resultGroup == null) continue;
                resultGroup.SetTranslatedCaption(language, rowGroup["Caption"].ToString());
                resultGroup.SetTranslatedDescription(language, rowGroup["Description"].ToString());
            }

            // Result rows are selected by language Id and by the entity type written as text. The
            // group query above uses the type's integer value instead.
            var dbResult = sqLite.GetDataTable(String.Format("SELECT * FROM {0} WHERE LangId = {1} AND Type = '{2}'", "BaseObjects", language.Id, EntityType.MeasurementResult));
            foreach (DataRow rowResult in dbResult.Rows)
            {
                int id = Convert.ToInt32(rowResult["Id"]);
                MeasurementResult measResult = GetById(id);
                if (measResult == null) continue;
                measResult.SetTranslatedCaption(language, rowResult["Caption"].ToString());
                measResult.SetTranslatedDescription(language, rowResult["Description"].ToString());
            }
            return true;
        }
        #endregion
    }
}
