/*
 * Manages the profile parameter list together with its named groups. It loads from XML or from a
 * general SQLite database, writes back to XML, builds a tree view, and loads or saves translations
 * for each language. Group membership is held both in each parameter's GUID code and in the
 * GenericNamedGroups collections; the Add and Remove overloads change the list and the groups
 * together. Groups are read before parameters, so each parameter can be matched to a group by
 * GUID. Translations only update parameters already loaded, matched by Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using InterLayer.AppConfiguration;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using InterLayer.LanguageSupport;
using SmartHelpers;
using SqlLitePhyInterface;
using static InterLayer.InterLayer;

namespace InterLayer.DBParameters.DataSets.ProfileParameters
{
    [Serializable]
    public class ProfileParameters : DataSetsBaseList<ProfileParameter, ProfileParameters>
    {
        #region Overrides of DataSetsBaseList<ProfileParameter>

        /// <summary>
        /// Loading takes two passes. First every element is parsed and kept with its group GUID and
        /// index. Then parameters are added group by group and the ungrouped ones last, so order
        /// follows the stored indices rather than the file order.
        /// </summary>
        public override void LoadFromXml(XElement element)
        {
            LoadHeaderAndGroupDataFromXml(element);
            // Each tuple holds the group GUID code (null for ungrouped parameters), the stored
            // position index and the parsed parameter.
            var tuplesDictionary = new List<Tuple<string, int, ProfileParameter>>(); //Define helper structure 
            foreach (var parmElement in element.Element("ProfileParameters").Elements("ProfileParameter"))
            {
                var parameter = ProfileParameter.FromXML(parmElement);
                if (parameter.groupGuIdCode != null)
                {
                    // A grouped parameter takes its index from the pIndex attribute of its
                    // GroupGuId child. Without that attribute the index is -1, which sorts ahead
                    // of indexed parameters.
                    var parmgGuidIndex = -1;
                    if (!parmElement.Element("GroupGuId").IsObjNullOrEmpty() &&
                        !parmElement.Element("GroupGuId").Attribute("pIndex").IsObjNullOrEmpty())
                    {
                        parmgGuidIndex = Convert.ToInt32(parmElement.Element("GroupGuId").Attribute("pIndex").Value);
                    }

                    tuplesDictionary.Add(new Tuple<string, int, ProfileParameter>(parameter.groupGuIdCode,
                        parmgGuidIndex, parameter));
                    // The ordinal comparison matches GUID codes exactly. SingleOrDefault leaves
                    // GenericGroup null when no group matches and throws when two groups share the
                    // code.
                    parameter.GenericGroup =
                        GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, parameter.groupGuIdCode) == 0);
                    
                }
                else
                {
                    // An ungrouped parameter reads pIndex from the parameter element itself.
                    var parmgIndex = -1;
                    if (!parmElement.Attribute("pIndex").IsObjNullOrEmpty())
                    {
                        parmgIndex = Convert.ToInt32(parmElement.Attribute("pIndex").Value);
                    }

                    tuplesDictionary.Add(new Tuple<string, int, ProfileParameter>(null, parmgIndex, parameter));
                }
            }

            // Groups are walked in the order GenericNamedGroups holds them, so every grouped
            // parameter is added before any ungrouped one.
            foreach (var genericNamedGroup in GenericNamedGroups)
            {
                // OrderBy is stable, so parameters with equal indices keep their file order.
                // Example: indices 2, -1 and 0 are added as -1, 0, 2.
                foreach (var param in tuplesDictionary.Where(x => x.Item1 == genericNamedGroup.GroupGuId).OrderBy(x => x.Item2))
                {
                    Add(param.Item3, genericNamedGroup);
                }
            }

            // A parameter whose non-empty GUID code matches no group is added by neither pass. A
            // parameter with an empty code lands here with the ungrouped ones.
            foreach (var param in tuplesDictionary.Where(x => string.IsNullOrEmpty(x.Item1)).OrderBy(x => x.Item2))
            {
                Add(param.Item3);
            }
        }

        public override void LoadFromSqLite(string path)
        {
            var passProtected = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var db = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, passProtected, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.GeneralDataBase);
            var tuplesDictionary = new List<Tuple<long, int>>();
            //GeneralNamedGroups
            var generalProfileGroupsTable = db.GetDataTable(string.Format("SELECT * FROM {0} WHERE GroupTypeId = {1}",
                "GeneralNamedGroups", (int)EntityType.ProfileParameters));
            // Groups are loaded before the parameter loop because that loop looks each parameter's
            // group up by GUID in GenericNamedGroups.
            LoadHeaderAndGroupDataFromSqLite(generalProfileGroupsTable);
            
            var parametersTable = db.GetDataTable(string.Format("SELECT * FROM {0} WHERE ParameterFamily = {1}",
                "Parameters", (int)ParameterFamilies.ProfileParameter));
            // All value rows of the family are read in one query and then filtered for each
            // parameter in memory.
            var parametersValuesTable = db.GetDataTable(string.Format("SELECT * FROM {0} WHERE ParameterFamilyId = {1}",
                "ParametersValues", (int)ParameterFamilies.ProfileParameter));

            foreach (DataRow parmRow in parametersTable.Rows)
            {
                var id = Convert.ToInt64(parmRow["Id"]);
                // Value rows are matched to this parameter through ParentParameterId, read as a
                // long to compare with the Id converted above.
                var selectedRows = parametersValuesTable.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("ParentParameterId") == id);
                var parameter = ProfileParameter.FromDataRow(parmRow, selectedRows);

                if (!string.IsNullOrEmpty(parmRow["ParameterPointerToParameter"].ToString()))
                {
                    var paramPointerTo = Convert.ToInt32(parmRow["ParameterPointerToParameter"].ToString());
                    tuplesDictionary.Add(new Tuple<long, int>(id, paramPointerTo));
                }

                // Unlike LoadFromXml, this treats an empty GUID code as ungrouped. Parameters are
                // added in table row order, with no sorting by index.
                if (!string.IsNullOrEmpty(parameter.groupGuIdCode))
                {
                    parameter.GenericGroup =
                        GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, parameter.groupGuIdCode) == 0);
                    Add(parameter, parameter.GenericGroup);
                }
                else
                {
                    Add(parameter);
                }
            }
        }

        public override XElement ToXml()
        {
            var dataObjectsHeader = CreateBaseXmlNode(ObjectHeaderDataValues, "ProfileParametersObjects");
            var xRoot = new XElement("ProfileParameters");
            // The output is sorted by Id. Each parameter is passed its list position from IndexOf
            // and, when grouped, its position inside its group.
            foreach (var parameter in this.OrderBy(x => x.Id))
            {
                if (string.IsNullOrEmpty(parameter.groupGuIdCode))
                {
                    xRoot.Add(parameter.ToXML(IndexOf(parameter), -1));
                }
                else
                {
                    //found the group
                    var genericNamedGroup = GenericNamedGroups.Single(x => x.GroupGuId == parameter.groupGuIdCode);
                    // Single throws when no group, or more than one, carries the parameter's GUID
                    // code.
                    xRoot.Add(parameter.ToXML(IndexOf(parameter), genericNamedGroup.IndexOf(parameter)));
                }
            }

            dataObjectsHeader.Add(xRoot);
            return dataObjectsHeader;
        }

        public override SavableErrors SaveList()
        {
            // The file is written only when validation reports no errors. The error collection is
            // returned in both cases.
            var savableErrors = IsSavable();
            if (savableErrors.Count == 0)
            {
                ToXml().Save(AppConfigInstance.XmlAppConfig.BaseStructures.XMLProfileParametersFilePath);
            }
            return savableErrors;
        }

        #region Implementation of ITreeviewable

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, System.Drawing.Font baseFont = null)
        {
            // A placeholder parameter with id -1 tags the root node.
            ProfileParameter baseParameter = new ProfileParameter(-1, "ProfileParameters");
            var baseNode = new CTreeNode(baseParameter.Name) { Tag = baseParameter };
            CreateGroupParameterTreeView(baseNode);
            return baseNode;
        }

        private void CreateGroupParameterTreeView(CTreeNode parentNode)
        {
            // Starts from every parameter and removes each one found in a group. Whatever remains
            // is shown directly under the root, after the group nodes.
            var ungroupedParameters = new List<ProfileParameter>();
            ungroupedParameters.AddRange(this);
            //define default group
            foreach (var genericNamedGroup in GenericNamedGroups)
            {
                // A group node is added even when the group holds no parameters.
                var newNodeGroup = genericNamedGroup.ToTreeViewStructure("ProfileParametersGroups");
                foreach (var parameter in genericNamedGroup)
                {
                    newNodeGroup.Nodes.Add(parameter.ToTreeViewNodes());
                    ungroupedParameters.Remove(parameter);
                }
                //And add newly created node to parent node
                parentNode.Nodes.Add(newNodeGroup);
            }
            foreach (var parameter in ungroupedParameters)
            {
                parentNode.Nodes.Add(parameter.ToTreeViewNodes());
            }
        }
        
        #endregion

        /// <summary>
        /// Parameters are keyed by Id. Adding one whose Id is already present does nothing, so the
        /// first copy wins and its group membership is left unchanged.
        /// </summary>
        public void Add(ProfileParameter parameter)
        {
            if (this.Any(x => x.Id == parameter.Id)) return;
            Add(parameter, -1);
        }

        public void Add(ProfileParameter parameter, string groupName)
        {
            if (this.Any(x => x.Id == parameter.Id)) return;
            Add(parameter, -1);
            // The parameter goes into the main list first and then into the group with the given
            // GUID.
            AddNodeToGroupByGui(parameter, groupName);
        }

        public void Add(ProfileParameter parameter, GenericNamedGroup<ProfileParameter> genericNamedGroup)
        {
            if (this.Any(x => x.Id == parameter.Id)) return;
            Add(parameter, -1);
            AddNodeToGroupByGui(parameter, genericNamedGroup.GroupGuId);
        }

        /// <summary>
        /// Always returns null. When no parameter has this Id, nothing is done. Otherwise the
        /// parameter is removed from every group holding that Id and then from the main list.
        /// </summary>
        public List<object> Remove(ProfileParameter parameter)
        {
            if (this.All(x => x.Id != parameter.Id)) return null;
            //Remove from generic category;
            var genericGroupsToCleanup = new List<string>();
            foreach (var genericNamedGroup in GenericNamedGroups)
            {
                if (genericNamedGroup.Any(x => x.Id == parameter.Id))
                {
                    genericNamedGroup.Remove(genericNamedGroup.Single(x => x.Id == parameter.Id));
                }
                // Every group that is left empty is marked for removal, including groups that were
                // already empty before this call.
                if (genericNamedGroup.Count < 1)
                {
                    genericGroupsToCleanup.Add(genericNamedGroup.GroupName);
                }
            }

            // Groups are removed in a second loop, so GenericNamedGroups is not changed while the
            // loop above is enumerating it.
            foreach (var removeGroupCandidate in genericGroupsToCleanup)
            {
                // Groups are matched by GroupName here, not by GUID. SingleOrDefault throws if two
                // groups share a name.
                GenericNamedGroups.Remove(GenericNamedGroups.SingleOrDefault(x => x.GroupName == removeGroupCandidate));
            }
            //and remove basic item
            base.Remove(parameter);
            return null;
        }
        #endregion

        #region Working with languages

        /// <summary>
        /// Writes this language's translations to LanguageCodeForFiles + "_ProfileParameters.xml"
        /// in the language pack folder, creating the folder if needed. For example, code "de" gives
        /// de_ProfileParameters.xml.
        /// </summary>
        public override bool SaveTranslatedLanguage(Language language)
        {
            var dirPath = Path.Combine(AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport",
                                        language.LanguagePackFolder);
            var dirInfo = new DirectoryInfo(dirPath);
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }

            var dataObjectsHeader = new XElement("DataBaseProfileParametersTranslatedObjects");
            dataObjectsHeader.Add(new XElement("DataDisplayVersion", ObjectHeaderDataValues.Version));
            dataObjectsHeader.Add(new XElement("TranslateVersion", "1"));

            var sGroups = TranslateGroups(language);
            // The groups element is included only when TranslateGroups produced child elements.
            if (sGroups.Elements().Any())
            {
                dataObjectsHeader.Add(sGroups);
            }

            var baseRootElement = new XElement("DataBaseProfileParametersTranslated");
            foreach (var records in this)
            {
                var element = records.TranslateElements(language, "DataBaseProfileParameterTranslated");
                // A null result from TranslateElements is left out of the file.
                if (element != null)
                {
                    baseRootElement.Add(element);
                }
            }

            // When there are neither group nor parameter entries, nothing is written and true is
            // returned, so any existing file for this language stays as it was.
            if (!baseRootElement.Elements().Any() && !sGroups.Elements().Any())
            {
                return true;
            }

            // The records element is added even when it is empty, so every file this method writes
            // contains it.
            dataObjectsHeader.Add(baseRootElement);

            try
            {
                var xmlPath = Path.Combine(dirPath, language.LanguageCodeForFiles + "_ProfileParameters.xml");
                dataObjectsHeader.Save(xmlPath);
            }
            catch (Exception)
            {
                // Any failure while saving is returned as false instead of being thrown.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false when the folder or the file is missing. Otherwise it applies group
        /// translations if present and then each parameter entry, matched by Id.
        /// </summary>
        public override bool LoadTranslatedLanguage(Language language)
        {
            var dirPath = Path.Combine(AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport",
                                        language.LanguagePackFolder);
            var dirInfo = new DirectoryInfo(dirPath);
            if (!dirInfo.Exists)
            {
                return false;
            }

            var xmlPath = Path.Combine(dirPath, language.LanguageCodeForFiles + "_ProfileParameters.xml");
            var xmlInfo = new FileInfo(xmlPath);
            if (!xmlInfo.Exists)
            {
                return false;
            }

            XElement xRootElement = LoadGenericXml(xmlInfo);
            if (!xRootElement.Element("GenericGroups").IsObjNullOrEmpty())
            {
                LoadTranlatedGroups(language, xRootElement.Element("GenericGroups"));
            }

            var dataObjectsHeader = xRootElement.Element("DataBaseProfileParametersTranslated");
            // The records element must be present, unlike GenericGroups. SaveTranslatedLanguage
            // always writes it.
            foreach (var xElement in dataObjectsHeader.Elements("DataBaseProfileParameterTranslated"))
            {
                var ident = Convert.ToInt32(xElement.Attribute("Id").Value);
                var parameter = GetById(ident);
                // Entries whose Ids are not in the list are skipped.
                parameter?.LoadTranslatedElement(language, xElement);
            }
            return true;
        }

        /// <summary>
        /// Reads one language's translations from a translation database. Group captions and
        /// descriptions are matched by GroupGuId, parameter captions and descriptions by Id, and
        /// value captions are read only for translatable value types. Rows without a matching
        /// loaded object are skipped, and the method always returns true.
        /// </summary>
        public override bool LoadTranslatedLanguageFromDataBase(Language language, string path)
        {
            var passProtected = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var db = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, passProtected, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.LanguageTranslationDataBase);
            //Data
            //GeneralNamedGroups
            var generalProfileGroupsTable = db.GetDataTable(string.Format("SELECT * FROM {0} WHERE LangId = {1} AND GroupTypeId = {2}",
                "GeneralNamedGroups", language.Id, (int)EntityType.ProfileParameters));
            foreach (DataRow dataRow in generalProfileGroupsTable.Rows)
            {
                var guid = dataRow["GroupGuId"].ToString();
                var gGroup = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == guid);
                if (gGroup == null) continue;

                gGroup.SetTranslatedCaption(language, dataRow["Caption"].ToString());
                gGroup.SetTranslatedDescription(language, dataRow["Description"].ToString());
            }

            // These tables filter on Type as the enum member's name in quotes, whereas the general
            // database is filtered by numeric ids.
            var parametersTable = db.GetDataTable(string.Format("SELECT * FROM {0} WHERE LangId = {1} AND Type = '{2}'",
                "Parameters", language.Id, EntityType.ProfileParameters));
            var parametersValuesTable = db.GetDataTable(string.Format("SELECT * FROM {0} WHERE LangId = {1} AND Type = '{2}'",
                "ParametersValues", language.Id, EntityType.ProfileParameters));

            foreach (DataRow parmRow in parametersTable.Rows)
            {
                var id = Convert.ToInt32(parmRow["Id"]);
                var parameter = GetById(id);
                // The query is lazy, so value rows are filtered only when the loop below runs for
                // a translatable type.
                var selectedRows = parametersValuesTable.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("BaseId") == id);

                if (parameter == null) continue;

                parameter.SetTranslatedCaption(language, parmRow["Caption"].ToString());
                parameter.SetTranslatedDescription(language, parmRow["Description"].ToString());

                
                // Value captions and descriptions are applied only when the parameter's data type
                // is flagged as translatable.
                if (parameter.ValueDataType.BoolProperties.IsLanguageTranslatable)
                {
                    foreach (var dataRow in selectedRows)
                    {
                        var idr = Convert.ToInt32(dataRow["Id"]);
                        var value = parameter.Values.GetById(idr);
                        if (value == null) continue;
                        value.SetTranslatedCaption(language, dataRow["Caption"].ToString());
                        value.SetTranslatedDescription(language, dataRow["Description"].ToString());
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
