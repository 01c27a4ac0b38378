/*
 * Holds every measurement result limit and moves the whole set between its storage forms. XML
 * loading places grouped limits into their named groups in stored position order and then appends
 * the ungrouped ones, while XML saving writes the limits by Id with their positions and signs the
 * result with an MD5 hash. SQLite loading joins each limit row with its value rows and formula
 * rows before building the limit. Translations go to or come from a per-language XML file, or a
 * translation database that is matched to existing groups, limits and values by GUID or Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using InterLayer.LanguageSupport;
using SmartHelpers;
using SqlLitePhyInterface;
using static InterLayer.InterLayer;

namespace InterLayer.Measurements.DataSets.Limits
{
    [Serializable]
    public class MeasurementResultLimits : DataSetsBaseList<MeasurementResultLimit, MeasurementResultLimits>
    {
        #region XML

        private const string root = "MeasurementLimits";
        private const string baseElement = "MeasurementLimit";
        /// <summary>
        /// The list is emptied before and again after LoadHeaderAndGroupDataFromXml, so the list
        /// holds only the limits parsed below, while the groups that call loads are kept for
        /// matching.
        /// </summary>
        public override void LoadFromXml(XElement element)
        {
            Clear();
            var parameters = new List<Tuple<string, Int32, MeasurementResultLimit>>();
            LoadHeaderAndGroupDataFromXml(element);
            Clear();
            foreach (var parameter in element.Element(root).Elements(baseElement))
            {
                var limit = MeasurementResultLimit.FromXml(parameter);
                // A limit counts as grouped only when its GUID exactly matches a loaded group,
                // using case-sensitive ordinal comparison. Its position then comes from the pIndex
                // attribute of its GroupGuId element.
                if (limit.groupGuIdCode != null && GenericNamedGroups.Any(x => string.CompareOrdinal(x.GroupGuId, limit.groupGuIdCode) == 0))
                {
                    var pIndex = -1;
                    if (!StringExtension.IsObjNullOrEmpty(parameter.Element("GroupGuId")) &&
                        !StringExtension.IsObjNullOrEmpty(parameter.Element("GroupGuId").Attribute("pIndex")))
                    {
                        pIndex = Convert.ToInt32(parameter.Element("GroupGuId").Attribute("pIndex").Value);
                    }
                    parameters.Add(new Tuple<string, int, MeasurementResultLimit>(limit.groupGuIdCode, pIndex, limit));
                    limit.GenericGroup = GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, limit.groupGuIdCode) == 0);
                }
                else
                {
                    // Ungrouped limits, including those whose GUID matches no loaded group, are
                    // stored with a null key and take pIndex from the limit element itself,
                    // defaulting to -1.
                    var pIndex = -1;
                    if (!StringExtension.IsObjNullOrEmpty(parameter.Attribute("pIndex")))
                    {
                        pIndex = Convert.ToInt32(parameter.Attribute("pIndex").Value);
                    }
                    parameters.Add(new Tuple<string, int, MeasurementResultLimit>(null, pIndex, limit));
                }
            }
            // Grouped limits are added group by group in ascending pIndex, and the null-keyed
            // limits are appended afterwards, also by pIndex.
            foreach (var group in GenericNamedGroups)
            {
                foreach (var param in parameters.Where(x => x.Item1 == group.GroupGuId).OrderBy(x => x.Item2))
                {
                    Add(param.Item3, group, -1);
                }                
            }
            foreach (var param in parameters.Where(x => x.Item1 == null || x.Item1 == "").OrderBy(x => x.Item2))
            {
                Add(param.Item3, -1);
            }
        }
        /// <summary>
        /// Limits are written in Id order, each with its list position and its position inside its
        /// group. That group position is -1 for ungrouped limits or when the GUID matches no group.
        /// </summary>
        public override XElement ToXml()
        {
            XElement res = CreateBaseXmlNode(ObjectHeaderDataValues, "MeasurementLimitObjects");
            var xEl = new XElement(root);
            foreach (var node in this.OrderBy(x => x.Id))
            {
                if (string.IsNullOrEmpty(node.groupGuIdCode))
                {
                    xEl.Add(node.ToXml(IndexOf(node), -1));
                }
                else
                {
                    var grp = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == node.groupGuIdCode);
                    xEl.Add(node.ToXml(IndexOf(node), grp == null ? -1 : grp.IndexOf(node)));
                }
            }
            res.Add(xEl);
            // The hash is computed over the fully built element, so it must stay the last step
            // before returning.
            UpdateMd5ChechSumInXmlHeader(res, SmartHelpers.Md5Calculations.CalculateHash(res));
            return res;
        }
        /// <summary>
        /// Builds a synthetic root limit with Id -1 and NodeKey "-1" to carry the group tree that
        /// CreateGroupParameterTreeView attaches under it.
        /// </summary>
        public override CTreeNode ToTreeViewStructure(
            DataBaseRegions regions = null,
            Font baseFont = null)
        {
            var functionLimits = new MeasurementResultLimit(-1, "FunctionResultLimits");
            var functionLimitsTreeView = new CTreeNode(functionLimits.Name)
            {
                Tag = functionLimits,
                NodeKey = "-1"
            };
            CreateGroupParameterTreeView(functionLimitsTreeView, "FunctionResultLimitsGroups");
            return functionLimitsTreeView;
        }
        /// <summary>
        /// The file is written only when IsSavable reports no errors, and the error list is
        /// returned in both cases.
        /// </summary>
        public override SavableErrors SaveList()
        {
            var savableErrors = IsSavable();
            if (savableErrors.Count == 0)
            {
                var doc = ToXml();
                doc.Save(InterLayer.AppConfigInstance.XmlAppConfig.Measurements.XMLBaseFunctionLimitsFilePath);
            }
            return savableErrors;
        }

        #endregion

        #region Sql Lite

        public override void LoadFromSqLite(string path)
        {
            // The database is opened encrypted only when password managing is set to Integrated.
            var encryption = (AppConfigInstance.DataBaseAppConfig.PasswordManaging ==
                                 global::InterLayer.AppConfiguration.DataBaseAppConfig.DataBaseSchemaPasswordManaging
                                     .Integrated);
            var sqLiteInterface = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, encryption,
                SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.GeneralDataBase);
            var headerTable = sqLiteInterface.GetDataTable(
                $"SELECT * FROM {"HeaderDatas"} WHERE HeaderType = '{EntityType.MeasurementLimit}'");
            
            LoadHeaderAndGroupDataFromSqLite(null, headerTable);

            var mesLimitsTable = sqLiteInterface.GetDataTable(
                $"SELECT * FROM {root}");

            var mesLimitValuesTable = sqLiteInterface.GetDataTable(
                $"SELECT * FROM {"MeasurementLimitValues"}");

            var customFormulas = sqLiteInterface.GetDataTable(
                $"SELECT * FROM {"CustomFormulasConnections"} WHERE FamilyId = {(int)EntityType.MeasurementLimit}");

            // For each limit row, the value rows are selected by ParentLimitId and the formula
            // rows by EntityId equal to the row's Id, then both are handed to the DataRow
            // constructor. Field<long> requires those columns to hold 64-bit integers.
            foreach (System.Data.DataRow row in mesLimitsTable.Rows)
            {
                var parameterId = Convert.ToInt64(row["Id"]);
                var attachedValues = mesLimitValuesTable.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("ParentLimitId") == parameterId);
                var customFormulasVal = customFormulas.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("EntityId") == parameterId);
                var extraDataHolder = new Dictionary<OnInitFinishedParameterEnum, IEnumerable<System.Data.DataRow>>()
                {
                    {OnInitFinishedParameterEnum.Values, attachedValues},
                    {OnInitFinishedParameterEnum.Formulas, customFormulasVal},
                };
                var limit = new MeasurementResultLimit(row, extraDataHolder);
                Add(limit, -1);
            }
        }

        /// <summary>
        /// Writes "&lt;LanguageCodeForFiles&gt;_MeasurementResultLimits.xml" into the language pack
        /// folder, creating the folder if needed. It returns true without writing a file when
        /// neither groups nor limits have translations, and false when saving throws.
        /// </summary>
        public override bool SaveTranslatedLanguage(Language language)
        {
            var langDir = Path.Combine(InterLayer.AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);
            var langDirInfo = new DirectoryInfo(langDir);
            if (!langDirInfo.Exists)
            {
                langDirInfo.Create();
            }

            var reslimitsTranslationXml = new XElement("MeasurementResultLimitsTranslatedObjects");
            reslimitsTranslationXml.Add(new XElement("DataDisplayVersion", ObjectHeaderDataValues.Version));
            reslimitsTranslationXml.Add(new XElement("TranslateVersion", "1"));
            var groupsTranslated = TranslateGroups(language);
            // The groups element is added only when it has content, while the limits element is
            // always added once anything is written.
            if (groupsTranslated.Elements().Any())
            {
                reslimitsTranslationXml.Add(groupsTranslated);
            }

            var reslimitsTranslated = new XElement("MeasurementResultLimitsTranslated");
            foreach (var reslimit in this)
            {
                var reslimitTranslated = reslimit.TranslateElements(language, "MeasurementResultLimitTranslated");
                if (reslimitTranslated != null)
                {
                    reslimitsTranslated.Add(reslimitTranslated);
                }
            }
            if (!reslimitsTranslated.Elements().Any() && !groupsTranslated.Elements().Any())
            {
                return true;
            }

            reslimitsTranslationXml.Add(reslimitsTranslated);
            try
            {
                var file = Path.Combine(langDir, $"{language.LanguageCodeForFiles}_MeasurementResultLimits.xml");
                reslimitsTranslationXml.Save(file);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the folder or file is missing. Otherwise it loads group translations
        /// if present and applies each limit translation by Id, silently ignoring Ids that are not
        /// in the list. A file without a "MeasurementResultLimitsTranslated" element makes the loop
        /// throw, but files written by SaveTranslatedLanguage always contain one.
        /// </summary>
        public override bool LoadTranslatedLanguage(Language language)
        {
            var langDir = Path.Combine(InterLayer.AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);
            var langDirInfo = new DirectoryInfo(langDir);
            if (!langDirInfo.Exists)
            {
                return false;
            }
            var file = new FileInfo(Path.Combine(langDir, $"{language.LanguageCodeForFiles}_MeasurementResultLimits.xml"));
            if (!file.Exists)
            {
                return false;
            }
            var document = LoadGenericXml(file);
            if (!document.Element("GenericGroups").IsObjNullOrEmpty())
            {
                LoadTranlatedGroups(language, document.Element("GenericGroups"));
            }

            foreach (var el in document.Element("MeasurementResultLimitsTranslated").
                Elements("MeasurementResultLimitTranslated"))
            {
                var id = Convert.ToInt32(el.Attribute("Id").Value);
                var limit = GetById(id);
                limit?.LoadTranslatedElement(language, el);
            }            
            return true;
        }
        /// <summary>
        /// Applies group captions and descriptions by GUID, then limit captions and descriptions by
        /// Id, all filtered to this language and to the MeasurementLimit type. Value translations
        /// are applied only when the limit's data type is marked language-translatable. Rows that
        /// match nothing are skipped, and the method always returns true.
        /// </summary>
        public override bool LoadTranslatedLanguageFromDataBase(Language language, string path)
        {
            var encryption = (AppConfigInstance.DataBaseAppConfig.PasswordManaging ==
                          global::InterLayer.AppConfiguration.DataBaseAppConfig.DataBaseSchemaPasswordManaging
                              .Integrated);
            var sqLiteInterface = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, encryption,
                SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.LanguageTranslationDataBase);            

            var groups = sqLiteInterface.GetDataTable(
                $"SELECT * FROM {"GeneralNamedGroups"} WHERE LangId = {language.Id} AND GroupTypeId = {(int)EntityType.MeasurementLimit}");

            foreach (System.Data.DataRow row in groups.Rows)
            {
                var guid = row["GroupGuId"].ToString();
                var grp = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == guid);
                if (grp != null)
                {
                    grp.SetTranslatedCaption(language, row["Caption"].ToString());
                    grp.SetTranslatedDescription(language, row["Description"].ToString());
                }
            }

            var parameters = sqLiteInterface.GetDataTable(
                $"SELECT * FROM {"Parameters"} WHERE LangId = {language.Id} AND Type = '{EntityType.MeasurementLimit}'");
            var attchedValues = sqLiteInterface.GetDataTable(
                $"SELECT * FROM {"ParametersValues"} WHERE LangId = {language.Id} AND Type = '{EntityType.MeasurementLimit}'");


            foreach (System.Data.DataRow row in parameters.Rows)
            {
                var id = Convert.ToInt32(row["Id"]);
                var selectedParameter = GetById(id);
                // Value rows are matched to a limit through BaseId, then to one of its values by
                // their own Id.
                var attchedVals = attchedValues.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("BaseId") == id);
                if (selectedParameter != null)
                {
                    selectedParameter.SetTranslatedCaption(language, row["Caption"].ToString());
                    selectedParameter.SetTranslatedDescription(language, row["Description"].ToString());
                    if (selectedParameter.ValueDataType.BoolProperties.IsLanguageTranslatable)
                    {
                        foreach (System.Data.DataRow predVal in attchedVals)
                        {
                            var predValId = Convert.ToInt32(predVal["Id"]);
                            var predefinedValue = selectedParameter.Values.GetById(predValId);
                            if (predefinedValue != null)
                            {
                                predefinedValue.SetTranslatedCaption(language, predVal["Caption"].ToString());
                                predefinedValue.SetTranslatedDescription(language, predVal["Description"].ToString());
                            }
                        }
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
