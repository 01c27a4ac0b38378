using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using InterLayer.LanguageSupport;
using InterLayer.Measurements;
using InterLayer.Measurements.DataSets.Measurement;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SmartHelpers;

namespace InterLayer.AreaGroups
{
    /// <summary>
    /// Area group list implemenatio, implements <see cref="DataSetsBaseList{T, T1}"/>
    /// </summary>
    [Serializable]
    public class AreaGroups : DataSetsBaseList<AreaGroup, AreaGroups>
    {
        /// <summary>
        /// Common  name in XML file of the lists main element. 
        /// </summary>
        public const string XElementRootName = "AreaGroups";

        /// <summary>
        /// Loads all <see cref="AreaGroups"/> acroding their <see cref="XElement"/> repareseations
        /// </summary>
        /// <param name="element">XElement to load elements from</param>
        public override void LoadFromXml(XElement element)
        {
            this.LoadHeaderAndGroupDataFromXml(element);
            foreach (var areaGroupElement in element.Element(XElementRootName).Elements(AreaGroup.XElementRootName))
            {
                AreaGroup areaGroup = new AreaGroup(areaGroupElement);
                if (!string.IsNullOrEmpty(areaGroup.groupGuIdCode))
                    this.Add(areaGroup, this.GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == areaGroup.groupGuIdCode));
                else
                    this.Add(areaGroup);
            }
        }

        /// <summary>
        /// Tranform <see cref="AreaGroups"/> into its corps <see cref="XElement"/> representation
        /// </summary>
        /// <returns><see cref="XElement"/> representation of this entity list</returns>
        public override XElement ToXml()
        {
            XElement returningValue = this.CreateBaseXmlNode(this.ObjectHeaderDataValues, "AreaGroupsObjects");
            XElement xelement = new XElement(XElementRootName);
            foreach (var areaGroup in this.OrderBy(x => x.Id))
            {
                if (string.IsNullOrEmpty(areaGroup.groupGuIdCode))
                    xelement.Add(areaGroup.ToXml(this.IndexOf(areaGroup)));
                else
                {
                    var group = this.GenericNamedGroups.Single(x => x.GroupGuId == areaGroup.groupGuIdCode);
                    xelement.Add(areaGroup.ToXml(this.IndexOf(areaGroup), group.IndexOf(areaGroup)));
                }
                    
            }
            returningValue.Add(xelement);
            return returningValue;
        }

        /// <summary>
        /// Tranform <see cref="AreaGroups"/> into its corps <see cref="CTreeNode"/>  strucutre representation
        /// </summary>
        /// <returns><see cref="CTreeNode"/>  strucutre representation of this entity list</returns>
        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            AreaGroup topLayer = new AreaGroup(-1, XElementRootName);

            CTreeNode parentNode = new CTreeNode(topLayer.Name) { Tag = topLayer };

            this.CreateGroupAreaGroupsTreeView(parentNode);

            return parentNode;
        }

        private void CreateGroupAreaGroupsTreeView(CTreeNode parentNode)
        {
            List<AreaGroup> addedAreGroups = new List<AreaGroup>();
            addedAreGroups.AddRange(this);

            foreach(var area in this.GenericNamedGroups)
            {
                var areaGroupNode = area.ToTreeViewStructure("AreaGroupGroups");
                foreach(var areaGroup in area)
                {
                    areaGroupNode.Nodes.Add(areaGroup.ToTreeViewNodes(null, null, coloring: true));
                    addedAreGroups.Remove(areaGroup);
                }
                parentNode.Nodes.Add(areaGroupNode);
            }
            foreach(var notAddedGroup in addedAreGroups)
            {
                parentNode.Nodes.Add(notAddedGroup.ToTreeViewNodes(null, null, coloring: true));
            }

        }

        /// <summary>
        /// Loads entire default area group list from its corps sqllite interface
        /// </summary>
        /// <param name="path">Path to sqllite source</param>
        public override void LoadFromSqLite(string path)
        {
            bool encrypt = InterLayer.AppConfigInstance.DataBaseAppConfig.PasswordManaging ==
                    AppConfiguration.DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;

            SqlLitePhyInterface.SqlLitePhyInterface sqLiteInterface = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, encrypt);
            string selectQuery = string.Format("SELECT * FROM {0}", XElementRootName);
            DataTable table = sqLiteInterface.GetDataTable(selectQuery);

            foreach (DataRow row in table.Rows)
            {
                AreaGroup areaGroup = AreaGroup.FromDataRow(row);
                this.Add(areaGroup);
            }
        }

        /// <summary>
        /// Tryies to save entire list in to its corps file. 
        /// </summary>
        /// <returns><see cref="SavableErrors"/> that have been detected</returns>
        public override SavableErrors SaveList()
        {
            var errros = this.IsSavable();
            if (errros.Count == 0)
            {
                XElement xelement = ToXml();
                xelement.Save(InterLayer.AppConfigInstance.XmlAppConfig.SupportStructures.XMLAreaGroupsFilePath);
            }
            return errros;
        }

        /// <summary>
        /// Saves all translated entities into its corps xml representation.
        /// </summary>
        /// <param name="language">Language wits witch ot use</param>
        /// <returns>True if success, false otherwise</returns>
        public override bool SaveTranslatedLanguage(Language language)
        {
            string path = Path.Combine(InterLayer.AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);
            DirectoryInfo dInfo = new DirectoryInfo(path);
            if (!dInfo.Exists)
                dInfo.Create();

            XElement root = new XElement("AreaGroupsTranslatedObjects");
            root.Add(new XElement("DataDisplayVersion", ObjectHeaderDataValues.Version));
            root.Add(new XElement("TranslateVersion", "1"));

            XElement genericNameGrops = this.TranslateGroups(language);
            if (genericNameGrops.Elements().Any())
                root.Add(genericNameGrops);

            XElement xElementsGroup = new XElement("AreaGroupsTranslated");
            foreach (AreaGroup group in this)
            {
                XElement result = group.TranslateElement(language, "AreaGroupTranslated");
                if (result != null)
                    xElementsGroup.Add(result);
            }
            if (!xElementsGroup.Elements().Any() && !genericNameGrops.Elements().Any())
                return true;

            root.Add(xElementsGroup);

            try
            {
                string savePath = Path.Combine(path, language.LanguageCodeForFiles + "_AreaGroups.xml");
                root.Save(savePath);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads xml with translation and interpretes its values for base lisrt nessesities. 
        /// </summary>
        /// <param name="language">Language to load</param>
        public override bool LoadTranslatedLanguage(Language language)
        {
            string path = Path.Combine(InterLayer.AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);

            if (!new DirectoryInfo(path).Exists)
                return false;

            FileInfo fileInfo = new FileInfo(Path.Combine(path, language.LanguageCodeForFiles + "_AreaGroups.xml"));
            if (!fileInfo.Exists)
                return false;

            XElement element = LoadGenericXml(fileInfo);

            this.LoadTranlatedGroups(language, element.Element("GenericGroups"));

            var elements = element.Element("AreaGroupsTranslated").Elements("AreaGroupTranslated");

            foreach (XElement elementNode in elements)
            {
                int id = Convert.ToInt32(elementNode.Attribute("Id").Value);
                AreaGroup group = this.GetById(id);
                if (group != null)
                    group.LoadTranslatedElement(language, elementNode);
            }
            return true;
        }

        /// <summary>
        /// Removes area group FROM <see cref="AreaGroups"/> if possible
        /// </summary>
        /// <param name="areaGroup">Apply group to be deletet</param>
        /// <returns>True if operation succesfull, false otherwise</returns>
        public bool RemoveAreaGroup(AreaGroup areaGroup)
        {
            if (!IsSaveToDelete(areaGroup))
                return false;

            RemoveAll(x => x.Id == areaGroup.Id);
            return true;
        }

        /// <summary>
        /// Chech if group can be removed, if measurement has any applications of the specific <see cref="AreaGroup"/>
        /// </summary>
        /// <param name="areaGroup">Group to check</param>
        /// <returns>True if group can be deleted, false otherwise</returns>
        public bool IsSaveToDelete(AreaGroup areaGroup)
        {
            return !InterLayer.IntLayer.Measurements.Any(x => x.AreaGroups.Any(y => y.Id == areaGroup.Id));
        }

        /// <summary>
        /// Loads translated arguments from sqllite data base.
        /// </summary>
        /// <param name="language">Language to translate</param>
        /// <param name="path">Path to sqllite</param>
        public override bool LoadTranslatedLanguageFromDataBase(Language language, string path)
        {
            bool encrypt = InterLayer.AppConfigInstance.DataBaseAppConfig.PasswordManaging ==
                    AppConfiguration.DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;

            SqlLitePhyInterface.SqlLitePhyInterface sqLiteInterface = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, encrypt, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.LanguageTranslationDataBase);
            string dataSelect = string.Format("SELECT * FROM {0} WHERE LangId = {1} AND GroupTypeId = {2}",
                "GeneralNamedGroups", language.Id, (int)EntityType.AreaGroups);
            DataTable groupsTable = sqLiteInterface.GetDataTable(dataSelect);

            foreach (DataRow row in groupsTable.Rows)
            {
                string groupGuid = row["GroupGuId"].ToString();
                var results = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == groupGuid);
                if (results != null)
                {
                    results.SetTranslatedCaption(language, row["Caption"].ToString());
                    results.SetTranslatedDescription(language, row["Description"].ToString());
                }
            }

            string allMeasuremntsSelect = string.Format("SELECT * FROM {0} WHERE LangId = {1}", "TableAreaGroups", language.Id);
            DataTable areaGroupsTable = sqLiteInterface.GetDataTable(allMeasuremntsSelect);

            foreach (DataRow row in areaGroupsTable.Rows)
            {
                int areaGroupId = Convert.ToInt32(row["Id"]);
                AreaGroup areaGroup = this.GetById(areaGroupId);
                if (areaGroup != null)
                {
                    areaGroup.SetTranslatedCaption(language, row["Caption"].ToString());
                    areaGroup.SetTranslatedDescription(language, row["Description"].ToString());
                }
            }

            return true;
        }

    }
}
