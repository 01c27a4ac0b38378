/*
 * Holds the list of measurement parameters and moves it between an XML file, a SQLite database and
 * per-language translation files. Both loaders first read header and named-group data, then add
 * each parameter either to its generic group or to the plain list. Pointers between parameters
 * loaded from SQLite are resolved only after every row is in the list. ToXml writes parameters
 * sorted by Id with their list and group positions, and LoadFromXml restores order from pIndex
 * attributes. Add(parameter) and Add(parameter, groupName) ignore a parameter whose Id is already
 * present.
 */
#region Using Directives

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
using InterLayer.GuiRelated;
using InterLayer.LanguageSupport;
using SmartHelpers;
using SqlLitePhyInterface;
using TraceAndConsoleHelper;
using static InterLayer.InterLayer;

#endregion

namespace InterLayer.Measurements.DataSets.Parameter
{
    [Serializable]
    public class MeasurementParameters : DataSetsBaseList<MeasurementParameter, MeasurementParameters>
    {
        #region Save, Load's

        /// <summary>
        /// Saves Functions With Parameters Xml File
        /// </summary>
        public override SavableErrors SaveList()
        {
            // The file is written only when IsSavable reports no errors. The error list is
            // returned either way, so an empty result means the save ran.
            var errorMessagess = IsSavable();
            if (errorMessagess.Count == 0)
            {
                ToXml().Save(AppConfigInstance.XmlAppConfig.Measurements.XMLFunctionsParametersFilePath);
            }
        
            return errorMessagess;
        }

        /// <summary>
        /// Fill Lists With Data From Xml File Node that Contains Data In xml File
        /// </summary>
        public override void LoadFromXml(XElement element)
        {
            // Header and group data are loaded before the list is cleared and refilled, because
            // each parameter's group is looked up in GenericNamedGroups below.
            LoadHeaderAndGroupDataFromXml(element);

            Clear();
            var parameterHolder = new List<Tuple<string, int, MeasurementParameter>>();

            #region Load Functions Parameters
            
            foreach (
                var xElement in
                    element.Element("FunctionParameters").Elements("FunctionParameter"))
            {
                var measurementParameter = MeasurementParameter.FromXmlNode(xElement);
               
                // A parameter whose group GUID matches a known group takes its position from the
                // pIndex attribute of its GroupGuId element. One with no GUID or an unknown GUID
                // takes its own element's pIndex and is queued as ungrouped. A missing attribute
                // leaves the position at -1.
                if (measurementParameter.groupGuIdCode != null && GenericNamedGroups.Any(x => string.CompareOrdinal(x.GroupGuId, measurementParameter.groupGuIdCode) == 0))
                {
                    int indexOfElement = -1;
                    if (!xElement.Element("GroupGuId").IsObjNullOrEmpty() &&
                        !xElement.Element("GroupGuId").Attribute("pIndex").IsObjNullOrEmpty())
                    {
                        indexOfElement = Convert.ToInt32(xElement.Element("GroupGuId").Attribute("pIndex").Value);
                    }

                    parameterHolder.Add(new Tuple<string, int, MeasurementParameter>(measurementParameter.groupGuIdCode, indexOfElement,
                                                                                    measurementParameter));

                    // SingleOrDefault throws if two groups share the GUID.
                    measurementParameter.GenericGroup = GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, measurementParameter.groupGuIdCode) == 0);
                }
                else
                {
                    int indexOfElement = -1;
                    if (!xElement.Attribute("pIndex").IsObjNullOrEmpty())
                    {
                        indexOfElement = Convert.ToInt32(xElement.Attribute("pIndex").Value);
                    }
                    //if a parameter does not hold group information, has been added to the list before creation of groups.
                    //So, if possible, try to assign it back to the group
                    parameterHolder.Add(new Tuple<string, int, MeasurementParameter>(null, indexOfElement, measurementParameter));
                }
            }

            // Groups are filled one after another in GenericNamedGroups order, with each group's
            // parameters sorted by position. Ungrouped parameters follow. For example, positions
            // 2, -1, 0 give the order -1, 0, 2, so a parameter with no stored position comes
            // first.
            foreach (var genericNamedGroup in GenericNamedGroups)
            {

                foreach (var funParameter in parameterHolder.Where(x => x.Item1 == genericNamedGroup.GroupGuId).OrderBy(x=>x.Item2))
                {
                    Add(funParameter.Item3, genericNamedGroup, -1);
                }
            }

            foreach (var funParameter in parameterHolder.Where(x => string.IsNullOrEmpty(x.Item1)).OrderBy(x=>x.Item2))
            {
                Add(funParameter.Item3);
            }
            #endregion
        }

        #endregion Load & Save Methods

        #region Auxiliary Methods

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            // The root wraps a placeholder parameter with Id -1 that is never added to the list.
            // CreateGroupParameterTreeView builds the rest under it with the given label.
            var fpNode = new MeasurementParameter(-1, "FunctionPrameters");

            var temNode = new CTreeNode(fpNode.Name)
            {
                Tag = fpNode,
                NodeKey = (-1).ToString()
            };

            CreateGroupParameterTreeView(temNode, "FunctionParametersGroups");

            return temNode;
        }
       
        #endregion

        #region ToXMl,GetSchema 

        public override XElement ToXml()
        {
            // Each parameter is written with its index in this list and its index inside its
            // group. The group index is -1 when the parameter has no group GUID or the GUID
            // matches no group. For example, the list [Id 9, Id 3] writes Id 3 first with list
            // index 1.
            var rootNode = CreateBaseXmlNode(ObjectHeaderDataValues,"MeasurementParametersObjects");

            var functionParametersNode = new XElement("FunctionParameters");

            foreach (var parameter in this.OrderBy(x => x.Id))
            {
                if (string.IsNullOrEmpty(parameter.groupGuIdCode))
                {
                    functionParametersNode.Add(parameter.ToXml(IndexOf(parameter),-1));
                }
                else
                {
                    var genericGroup = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == parameter.groupGuIdCode);
                    functionParametersNode.Add(parameter.ToXml(IndexOf(parameter), genericGroup == null ? -1 : genericGroup.IndexOf(parameter)));
                }
            }

            rootNode.Add(functionParametersNode);

            return rootNode;
        }
        #endregion

        public void Add(MeasurementParameter parameter)
        {
            // A second parameter with an existing Id is dropped without notice, so the first one
            // added for an Id is kept.
            if (this.Any(x => x.Id == parameter.Id))
            {
                //Handle Duplicate adding
                return;
            }

            Add(parameter,-1);
        }

        public void Add(MeasurementParameter parameter, string groupName)
        {
            // The parameter is placed in the list before AddNodeToGroupByGui assigns its group.
            if (this.Any(x => x.Id == parameter.Id))
            {
                return;
            }
           
            Add(parameter, -1);
            AddNodeToGroupByGui(parameter, groupName);
        }
        
        public override void LoadFromSqLite(string path)
        {
            // The database is opened with a password only when password managing is configured as
            // Integrated.
            bool usePassword = (AppConfigInstance.DataBaseAppConfig.PasswordManaging ==
                          DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated);
            var sqLiteDataBaseFacade = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, usePassword, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.GeneralDataBase);
            var tupleHolder = new List<Tuple<long, int>>();
            #region Header table
            // Header and group rows are loaded first so that GenericNamedGroups is ready when
            // parameters are matched to groups below.
            DataTable headerTable = sqLiteDataBaseFacade.GetDataTable(
                        String.Format("SELECT * FROM {0} WHERE HeaderType = '{1}'",
                        "HeaderDatas", EntityType.MeasurementParameter.ToString()));
            DataTable namedGroupDataTable = sqLiteDataBaseFacade.GetDataTable(
                   String.Format("SELECT * FROM {0} WHERE GroupTypeId = {1}",
                   "GeneralNamedGroups", (int)EntityType.MeasurementParameters));

            LoadHeaderAndGroupDataFromSqLite(namedGroupDataTable, headerTable);
            #endregion

            // Parameters, their values and their formula connections are each read once for the
            // whole family and then split per parameter in memory.
            var parametersTable = sqLiteDataBaseFacade.GetDataTable(
                        String.Format("SELECT * FROM {0} WHERE ParameterFamily = {1}",
                        "Parameters", (int)ParameterFamilies.MeasurementParameter));

            var parameterValuesTable = sqLiteDataBaseFacade.GetDataTable(
                String.Format("SELECT * FROM {0} WHERE ParameterFamilyId = {1}",
                "ParametersValues", (int)ParameterFamilies.MeasurementParameter));

            var formulatableconnections = sqLiteDataBaseFacade.GetDataTable(String.Format("SELECT * FROM {0} WHERE FamilyId = {1}",
                  "CustomFormulasConnections", (int)EntityType.MeasurementParameter));

            //Load Functions with parameters from SqLite database
            foreach (DataRow selectedParameterRow in parametersTable.Rows)
            {
                var parameterId = Convert.ToInt64(selectedParameterRow["Id"]);

                // These Where filters are deferred LINQ queries over the loaded tables. Each
                // parameter receives only its own value rows (by ParentParameterId) and formula
                // rows (by EntityId) through the choices dictionary.
                var selectedParValues = parameterValuesTable.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("ParentParameterId") == parameterId);

                var selectedConnFormulas = formulatableconnections.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("EntityId") == parameterId);

                var choices = new Dictionary
                    <OnInitFinishedParameterEnum, IEnumerable<DataRow>>()
                              {
                                    {OnInitFinishedParameterEnum.Values,selectedParValues},
                                    {OnInitFinishedParameterEnum.Formulas,selectedConnFormulas}
                              };

                var dbParam = new MeasurementParameter(selectedParameterRow, choices);
                

                // A non-empty ParameterPointerToParameter column is recorded as a pair of this Id
                // and the target Id. Resolution waits until all rows are loaded, because the
                // target may appear later in the table.
                if (!string.IsNullOrEmpty(selectedParameterRow["ParameterPointerToParameter"].ToString()))
                {
                    var sameParameter = Convert.ToInt32(selectedParameterRow["ParameterPointerToParameter"].ToString());
                    tupleHolder.Add(new Tuple<long, int>(parameterId, sameParameter));
                }

                //assign after creation all functions to all lists that contains them
                if (!string.IsNullOrEmpty(dbParam.groupGuIdCode))
                {
                    // The group is found by ordinal GUID match and the parameter goes through the
                    // group-aware Add. Parameters without a GUID go through Add(parameter), which
                    // skips duplicate Ids.
                    dbParam.GenericGroup =
                        GenericNamedGroups.SingleOrDefault(
                            x => string.CompareOrdinal(x.GroupGuId, dbParam.groupGuIdCode) == 0);

                    Add(dbParam, dbParam.GenericGroup, -1);
                }
                else
                {
                    Add(dbParam);
                }
            }
            //Process after creation to avoid front-pointers
            foreach (var tuple in tupleHolder)
            {
                // Both ends of each pointer are looked up by Id in the now complete list; the long
                // source Id is cast to int for the lookup.
                GetById((int)tuple.Item1).ParameterPointer = GetById(tuple.Item2);
            }
        }
        public override bool SaveTranslatedLanguage(Language language)
        {
            // Files live under BaseStructuresFolder/LanguageSupport/<LanguagePackFolder>. The
            // folder is created if missing, even when no file ends up written.
            var dir = Path.Combine(AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);
            DirectoryInfo languageFolder = new DirectoryInfo(dir);
            if (!languageFolder.Exists)
            {
                languageFolder.Create();
            }

            XElement rootNode = new XElement("MeasurementParametersTranslatedObjects");
            rootNode.Add(new XElement("DataDisplayVersion", ObjectHeaderDataValues.Version));
            rootNode.Add(new XElement("TranslateVersion", "1"));//Initial version of transaltor
            var groupElement = TranslateGroups(language);
           // The translated groups element is attached only when it has children.
           if(groupElement.Elements().Any())
            {
                rootNode.Add(groupElement);
            }
            XElement objectsElement = new XElement("MeasurementParametersTranslated");

            foreach (MeasurementParameter MeasurementParameter in this)
            {
                // Parameters whose TranslateElements returns null contribute nothing.
                XElement objectElement = MeasurementParameter.TranslateElements(language, "MeasurementParameterTranslated");
                if (objectElement != null)
                    objectsElement.Add(objectElement);
            }

            // With neither translated groups nor translated parameters no file is written, and the
            // call still returns success.
            if (!objectsElement.Elements().Any() && !groupElement.Elements().Any())
            {
                return true;
            }

            rootNode.Add(objectsElement);

            try
            {
                // The file name starts with the language's file code, so code "de" gives
                // "de_MeasurementParameters.xml". Any save exception is caught and reported only
                // as false.
                string filePath = Path.Combine(dir, language.LanguageCodeForFiles + "_MeasurementParameters.xml");
                rootNode.Save(filePath);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public override bool LoadTranslatedLanguage(Language language)
        {
            string dir = Path.Combine(AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);
            // Returns false without changes when the language folder or its file is missing.
            if (!new DirectoryInfo(dir).Exists)
            {
                return false;
            }

            FileInfo headerDataObjectFile = new FileInfo(Path.Combine(dir, language.LanguageCodeForFiles + "_MeasurementParameters.xml"));
            if (!headerDataObjectFile.Exists)
            {
                return false;
            }
            
            var element = LoadGenericXml(headerDataObjectFile);

            // Group translations are optional. Parameter entries are matched by their Id
            // attribute, and Ids not in the list are skipped.
            if (!element.Element("GenericGroups").IsObjNullOrEmpty())
                LoadTranlatedGroups(language, element.Element("GenericGroups"));

            foreach (var el in element.Element("MeasurementParametersTranslated").Elements("MeasurementParameterTranslated"))
            {
                var id = Convert.ToInt32(el.Attribute("Id").Value);

                var parameter = GetById(id);
                if (parameter != null)
                {
                    parameter.LoadTranslatedElement(language, el);
                }
            }


            return true;
        }

        public override bool LoadTranslatedLanguageFromDataBase(Language language, string path)
        {

            bool usePassword = (AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated);
            // The database is opened as the translation type rather than the general one, with the
            // same password rule as LoadFromSqLite.
            var sqLiteDataBaseFacade = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, usePassword, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.LanguageTranslationDataBase);
            #region Group table
            DataTable namedGroupDataTable = sqLiteDataBaseFacade.GetDataTable(
                  String.Format("SELECT * FROM {0} WHERE LangId = {1} AND GroupTypeId = {2}",
                  "GeneralNamedGroups", language.Id, (int)EntityType.MeasurementParameters));
            // Group captions and descriptions for this language go to groups found by GUID; rows
            // with unknown GUIDs are ignored.
            foreach (DataRow dr in namedGroupDataTable.Rows)
            {
                var guid = dr["GroupGuId"].ToString();
                var g = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == guid);
                if (g != null)
                {
                    g.SetTranslatedCaption(language, dr["Caption"].ToString());
                    g.SetTranslatedDescription(language, dr["Description"].ToString());
                }
            }
            #endregion

            // Rows are selected by LangId and by a Type column holding the entity type name, not
            // by the numeric family used in LoadFromSqLite.
            var parametersTable = sqLiteDataBaseFacade.GetDataTable(
                String.Format("SELECT * FROM {0} WHERE LangId = {1} AND Type = '{2}'",
                "Parameters", language.Id, EntityType.MeasurementParameter));

            var parameterValuesTable = sqLiteDataBaseFacade.GetDataTable(
                String.Format("SELECT * FROM {0} WHERE LangId = {1} AND Type = '{2}'",
                "ParametersValues", language.Id, EntityType.MeasurementParameter));

           

            //Load parameters from SqLite database
            foreach (DataRow selectedParameterRow in parametersTable.Rows)
            {
                var parameterId = Convert.ToInt32(selectedParameterRow["Id"]);

                var param = GetById(parameterId);

                // Value rows belong to a parameter through BaseId.
                var selectedParValues = parameterValuesTable.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("BaseId") == parameterId);
                if (param != null)
                {
                    param.SetTranslatedCaption(language, selectedParameterRow["Caption"].ToString());
                    param.SetTranslatedDescription(language, selectedParameterRow["Description"].ToString());

                    // Value captions are translated only when the parameter's value data type is
                    // marked language-translatable. Values are matched by Id within the
                    // parameter's Values, and unknown Ids are skipped.
                    if (param.ValueDataType.BoolProperties.IsLanguageTranslatable)
                    {
                        foreach (var selectedParValue in selectedParValues)
                        {
                            var optionvalueId = Convert.ToInt32(selectedParValue["Id"]);
                            var optionVal = param.Values.GetById(optionvalueId);
                            if (optionVal != null)
                            {
                                optionVal.SetTranslatedCaption(language, selectedParValue["Caption"].ToString());
                                optionVal.SetTranslatedDescription(language, selectedParValue["Description"].ToString());
                            }
                        }
                    }
                }
            }
            // Returns true once the tables are read, whether or not any row matched.
            return true;
        }
    }
}
