/*
 * Keeps the database parameters as one list, part of it split into named groups, and moves that
 * list between an XML file, a SQLite database, a tree view and per-language translation files.
 * Both loaders read header and group data first, because each parameter is then matched to a group
 * by its group GUID before it is added. Every Add overload ignores a parameter whose Id is already
 * present. Remove refuses to drop a parameter that base objects, other parameters or wizard
 * parameters still reference, and deletes groups left empty. The translation methods match stored
 * captions and descriptions to parameters by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SmartHelpers;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using InterLayer.LanguageSupport;
using InterLayer.DBParameters.DataSets.DataBaseBase;
using InterLayer.Wizard.WizardParameters;
using System.Xml.Linq;
using System.IO;   
using SqlLitePhyInterface;
using System.Data;
using InterLayer.AppConfiguration;
using static InterLayer.InterLayer;

namespace InterLayer.DBParameters.DataSets.DataBaseParameters
{
    /// <summary>
    /// Parameter list that also carries GenericNamedGroups and header data, which the list's own
    /// loaders and writers fill and read.
    /// </summary>
    public class DataBaseParameters : DataSetsBaseList<DataBaseParameter, DataBaseParameters>
    {
        /// <summary>
        /// The file is written only when IsSavable reports no errors, and those errors are returned
        /// either way, so an empty collection means the save happened.
        /// </summary>
        public override SavableErrors SaveList()
        {                     
            var errors = IsSavable();
            if (errors.Count == 0)
            {
                ToXml().Save(AppConfigInstance.XmlAppConfig.BaseStructures.XMLDataBaseParametersFilePath);
            }
            return errors;
        }                                                                                               
                                                                                                         
        /// <summary>
        /// Groups must be loaded before the loop, since each parameter's group is found among
        /// GenericNamedGroups; parameters are gathered first and added afterwards, sorted by stored
        /// position.
        /// </summary>
        public override void LoadFromXml(XElement element)
        {                                          
            LoadHeaderAndGroupDataFromXml(element);
            var parameterList = new List<Tuple<string, int, DataBaseParameter>>();
            foreach (var i in element.Element("DataBaseParameters").Elements("DataBaseParameter"))
            {
                var dbParam = DataBaseParameter.FromXML(i);   
                // A parameter whose group GUID matches no loaded group is handled as ungrouped,
                // and its position is then read from the parameter element's own pIndex instead of
                // from GroupGuId.
                if (dbParam.groupGuIdCode != null && GenericNamedGroups.Any(x => string.CompareOrdinal(x.GroupGuId, dbParam.groupGuIdCode) == 0))
                {
                    // A missing pIndex becomes -1, so it sorts ahead of indexed entries: stored
                    // indexes 2, -1 and 0 are added in the order -1, 0, 2.
                    int index = -1;
                    if (!i.Element("GroupGuId").IsObjNullOrEmpty() && !i.Element("GroupGuId").Attribute("pIndex").IsObjNullOrEmpty())
                    {
                        index = Convert.ToInt32(i.Element("GroupGuId").Attribute("pIndex").Value);
                    }
                    parameterList.Add(new Tuple<string, int, DataBaseParameter>(dbParam.groupGuIdCode, index, dbParam));
                    // Only sets the back-reference; the parameter joins the group later through
                    // Add(parameter, group).
                    dbParam.GenericGroup = GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, dbParam.groupGuIdCode) == 0);
                }
                else
                {
                    int index = -1;
                    if (!i.Attribute("pIndex").IsObjNullOrEmpty())
                    {
                        index = Convert.ToInt32(i.Attribute("pIndex").Value);
                    }
                    parameterList.Add(new Tuple<string, int, DataBaseParameter>(null, index, dbParam));
                }
            }
            // Groups are filled in GenericNamedGroups order and before any ungrouped parameter, so
            // they decide the list order; with a repeated Id, only the first one reached here is
            // kept.
            foreach (var g in GenericNamedGroups)
            {                                                  
                foreach (var p in parameterList.Where(x=> x.Item1 == g.GroupGuId).OrderBy(x=> x.Item2))
                {  
                    Add(p.Item3, g);
                }
            }
            // Ungrouped tuples carry a null group GUID, so this picks them alone.
            foreach (var l in parameterList.Where(x => string.IsNullOrEmpty(x.Item1)).OrderBy(x=> x.Item2))
            {
                Add(l.Item3);
            }                                                                                    
        }

        /// <summary>
        /// True when any parameter here has a value whose child is a DataBaseParameter with this
        /// Id, meaning another parameter points at it.
        /// </summary>
        internal bool IsParameterConnected(int paraId)
        {
            foreach (var p in this)
            {
                if (p.Values.Any(x => x.DataParameterChild is DataBaseParameter 
                                        && (x.DataParameterChild as DataBaseParameter).Id == paraId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same test as IsParameterConnected, but returns every referencing parameter, or an empty
        /// list; Remove uses it to block deletion.
        /// </summary>
        public List<DataBaseParameter> GetReferenceByParameterId(int Id)
        {
            return this.Where(x => x.Values.Any(y => y.DataParameterChild is DataBaseParameter 
                                                    && (y.DataParameterChild as DataBaseParameter).Id == Id)).ToList();
        }                                         
           
        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, System.Drawing.Font baseFont = null)
        {
            // Placeholder with Id -1 that only tags the root node.
            var p = new DataBaseParameter(-1, "DataBaseParameters");
            var basefolder = new CTreeNode(p.Name) { Tag = p };
            CreateGroupParameterTreeView(basefolder);
            return basefolder;            
        }

        /// <summary>
        /// Works on a copy so grouped parameters can be struck off it; what is left is appended
        /// after the group nodes, at the root level.
        /// </summary>
        private void CreateGroupParameterTreeView(CTreeNode parentNode)
        {
            var dParameterList = new List<DataBaseParameter>();
            dParameterList.AddRange(this);
            foreach( var g in GenericNamedGroups )
            {
                var gNode = g.ToTreeViewStructure("DataBaseParametersGroups");
                foreach( var p in g)
                {
                    gNode.Nodes.Add( p.ToTreeViewNodes());
                    dParameterList.Remove(p);
                }
                parentNode.Nodes.Add(gNode);
            }    
            foreach( var p in dParameterList)
            {
                parentNode.Nodes.Add(p.ToTreeViewNodes());
            }
        }       

        /// <summary>
        /// Parameters are written sorted by Id, but each one also carries its list position and its
        /// group position, so LoadFromXml can put the original order back.
        /// </summary>
        public override XElement ToXml()
        {
            var headerData = CreateBaseXmlNode(ObjectHeaderDataValues, "DataBaseParametersObjects");
            var dbElement = new XElement("DataBaseParameters");
            foreach(var p in this.OrderBy(x=> x.Id))
            {
                if (string.IsNullOrEmpty(p.groupGuIdCode))
                {
                    dbElement.Add(p.ToXml(IndexOf(p), -1));
                }
                else
                {
                    var group = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == p.groupGuIdCode);
                    // A group GUID that matches no group is written with group position -1.
                    dbElement.Add(p.ToXml(IndexOf(p), group == null ? -1 : group.IndexOf(p))); 
                }
            }
            headerData.Add(dbElement);
            return headerData;
        }

        /// <summary>
        /// Groups and header data are read first so parameters can join their groups, and pointer
        /// links are resolved only after all rows are added, so a pointer to a later row still
        /// finds its target.
        /// </summary>
        public override void LoadFromSqLite(string path)
        {
            var dParameterList = new List<Tuple<long, int>>();
             
            // Opened with password protection only when the configured password management is
            // Integrated.
            var db = new SqlLitePhyInterface.SqlLitePhyInterface(path, passwordProtected: AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated); // generador de contraseña requiere de la base normativa y por eso utilizamos el formato sqlLite normal (sin interfaz )
            string cmdText;
            // Loading Groups
            cmdText = string.Format("SELECT * FROM {0} WHERE GroupTypeId = {1}", "GeneralNamedGroups", (int)EntityType.Parameters);
            DataTable tableGDataSqlite = db.GetDataTable(cmdText);

            // Loading Normative Header Data
            cmdText = string.Format("SELECT * FROM {0} WHERE HeaderType = '{1}'", "HeaderDatas", EntityType.Parameters);
            var tableHData = db.GetDataTable(cmdText);
            LoadHeaderAndGroupDataFromSqLite(tableGDataSqlite, tableHData);

            // Loading Parameter Data
            cmdText = string.Format("SELECT * FROM {0} WHERE ParameterFamily = {1}", 
                "Parameters", 
                (int)ParameterFamilies.DataBaseParameter);
            DataTable resultDataBaseParameters = db.GetDataTable(cmdText);                    

            cmdText = string.Format("SELECT * FROM {0} WHERE ParameterFamilyId = {1}", 
                "ParametersValues", 
                (int)ParameterFamilies.DataBaseParameter);
            DataTable resultDataBaseParameterValues = db.GetDataTable(cmdText);

            foreach (DataRow dataBaseparameterRows in resultDataBaseParameters.Rows)
            {
                var parameterId = Convert.ToInt64(dataBaseparameterRows["Id"]);
                // Value rows belong to a parameter through ParentParameterId, read as a long
                // column.
                var dataBaseParameterValues = resultDataBaseParameterValues.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("ParentParameterId") == parameterId);
                var dbParam = DataBaseParameter.FromDataRow(dataBaseparameterRows, dataBaseParameterValues);

                // DBNull turns into an empty string here, so a null pointer column adds no link.
                if (!string.IsNullOrEmpty(dataBaseparameterRows["ParameterPointerToParameter"].ToString()))
                {
                    var pointedId = Convert.ToInt32(dataBaseparameterRows["ParameterPointerToParameter"].ToString());
                    // Stored as (own Id, pointed Id) and applied after the loop.
                    dParameterList.Add(new Tuple<long, int>(parameterId, pointedId));
                }                        
                if (!string.IsNullOrEmpty(dbParam.groupGuIdCode))
                {
                    dbParam.GenericGroup = GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, dbParam.groupGuIdCode) == 0);
                    Add(dbParam, dbParam.GenericGroup);
                }
                else
                {
                    Add(dbParam);
                }
            }   

            foreach (var p in dParameterList) // Setting Base Parameter reference
            {  
                // Both ends are looked up by Id among the parameters just loaded.
                GetById((int)p.Item1).ParameterPointer = GetById(p.Item2);
            }
        }
        /// <summary>
        /// A duplicate Id is dropped with no error, so the first parameter with an Id wins.
        /// </summary>
        public void Add(DataBaseParameter parameter)
        {
            if (this.Any(x => x.Id == parameter.Id))
            {                
                return;
            }
            Add(parameter, -1);
        }
        /// <summary>
        /// The string is handed to AddNodeToGroupByGui as the group key after the parameter joins
        /// the list.
        /// </summary>
        public void Add(DataBaseParameter parameter, string groupName)
        {
            if (this.Any(x => x.Id == parameter.Id))
            {
                return;
            }
            Add(parameter, -1);
            AddNodeToGroupByGui(parameter, groupName);
        }

        /// <summary>
        /// Añadimos el parámetro , y lo añadimos a un grupo usando el GUI del mismo
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="genericNamedGroup"></param>
        public void Add(DataBaseParameter parameter, GenericNamedGroup<DataBaseParameter> genericNamedGroup)
        {
            if (this.Any(x => x.Id == parameter.Id))
            {
                return;  
            }
            // The parameter joins the list before the group, and a duplicate Id stops both steps.
            Add(parameter, -1);
            AddNodeToGroupByGui(parameter, genericNamedGroup.GroupGuId);
        }

        /// <summary>
        /// Returns null both when the Id is not in the list and when removal succeeds; a non-empty
        /// list means nothing was changed and lists what still refers to the parameter.
        /// </summary>
        public List<object> Remove(DataBaseParameter parameter)

        {
            if (this.All(x => x.Id != parameter.Id))
            {
                return null;
            }
            // References are looked up through the shared IntLayer instances, not through this
            // list alone.
            var refBaseDataObject = IntLayer.DbBaseObjects.GetByParameterId(parameter.Id);
            var refParameter = IntLayer.DbParameters.GetReferenceByParameterId(parameter.Id);
            var refWizardParameter = IsReferenceInAnyWizard(parameter.Id);

            if (refBaseDataObject.Count > 0 ||              // si es referenciada no se puede remover
                refParameter.Count > 0 ||
                refWizardParameter.Count > 0)
            {
                var refErrors = new List<object>();
                refErrors.AddRange(refBaseDataObject);
                refErrors.AddRange(refParameter);
                refErrors.AddRange(refWizardParameter);
                return refErrors;
            }            
            // Group names are gathered and removed after the loop, because GenericNamedGroups
            // cannot change while it is being enumerated; a group that was already empty is
            // removed too.
            var toBeRemovedGroup = new List<string>();
            foreach (var g in GenericNamedGroups)           // nodeGroupRemoved
            {
                if (g.Any(x => x.Id == parameter.Id))
                {
                    g.Remove(g.Single(x => x.Id == parameter.Id));
                }
                if (g.Count < 1)
                {
                    toBeRemovedGroup.Add(g.GroupName);
                }
            }
            foreach (var s in toBeRemovedGroup)
            {
                // Groups are removed by name, so the first group with that name is the one
                // removed.
                GenericNamedGroups.Remove(GenericNamedGroups.SingleOrDefault(x => x.GroupName == s));
            }
            base.Remove(parameter);
            return null;
        }

        /// <summary>
        /// Collects wizard parameters that refer to this Id across all certificates; an empty list
        /// means no wizard uses it.
        /// </summary>
        private List<WizardParameter> IsReferenceInAnyWizard(int refId)
        {
            var references = new List<WizardParameter>();
            foreach( var cert in IntLayer.Certificates)
            {
               foreach( var t in cert.WizardParameters.GetWizardTParameterReferenceById(refId))
               {
                   references.Add(t.WizardParameter);
               }
            }
            return references;
        }

        /// <summary>
        /// The folder is created before anything is checked, so it may exist even when no file is
        /// written.
        /// </summary>
        public override bool SaveTranslatedLanguage(Language language)
        {
            var folderPackLangBase = Path.Combine(AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);
            var folder = new DirectoryInfo(folderPackLangBase);
            if (!folder.Exists)
            {
                folder.Create();
            }

            var xdoc = new XElement("DataBaseParametersTranslatedObjects");
            // Records the header version the translation was made from, next to the translation's
            // own version.
            xdoc.Add(new XElement("DataDisplayVersion", ObjectHeaderDataValues.Version));  // version referente al original 
            xdoc.Add(new XElement("TranslateVersion","1"));  //  version referente a la traduccion
            
            var groupNode = TranslateGroups(language);
            if (groupNode.Elements().Any())
            {
                xdoc.Add(groupNode);
            }
            var xNode = new XElement("DataBaseParametersTranslated");
            foreach (var d in this)
            {
                var xChild = d.TranslateElements(language, "DataBaseParameterTranslated");
                if (xChild != null)
                {
                    xNode.Add(xChild);
                }                
            }
            // Nothing translated means no file is written, yet true is still returned; false comes
            // only from a failed save.
            if (!xNode.Elements().Any() && !groupNode.Elements().Any())
            {
                return true;
            }
            xdoc.Add(xNode);            

            try
            {
                // File name is the language's file code plus "_Parameters.xml", inside the
                // language pack folder.
                var filePath = Path.Combine(folderPackLangBase, language.LanguageCodeForFiles + "_Parameters.xml");
                xdoc.Save(filePath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
                                                      
        /// <summary>
        /// Returns false when the language folder or file is missing; group translations are
        /// optional, but the parameters section must be present.
        /// </summary>
        public override bool LoadTranslatedLanguage(Language language)
        {            
            var folderPackLangBase = Path.Combine(AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);

            var folder = new DirectoryInfo(folderPackLangBase); 
            if (!folder.Exists)
            {
                return false;
            }

            var f = new FileInfo(Path.Combine(folderPackLangBase, language.LanguageCodeForFiles + "_Parameters.xml"));
            if (!f.Exists)
            {
                return false;
            }
            
            var xRootElement = LoadGenericXml(f);
            if (!xRootElement.Element("GenericGroups").IsObjNullOrEmpty())
            {
                LoadTranlatedGroups(language, xRootElement.Element("GenericGroups"));
            }

            foreach (var xElement in xRootElement.Element("DataBaseParametersTranslated").Elements("DataBaseParameterTranslated"))
            {
                // Entries whose Id matches no loaded parameter are skipped.
                var elId = Convert.ToInt32(xElement.Attribute("Id").Value);
                var p = GetById(elId);
                if (p != null)
                {
                    p.LoadTranslatedElement(language, xElement);
                }
            }
            return true;
        }
        /// <summary>
        /// Always returns true once the queries run; rows for unknown Ids and values are skipped.
        /// </summary>
        public override bool LoadTranslatedLanguageFromDataBase(Language language, string path)
        {
            // Opens the translation database kind, with the same Integrated-password rule as
            // LoadFromSqLite.
            var db = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.LanguageTranslationDataBase);
            // Loading Groups
            var cmdText = string.Format("SELECT * FROM {0} WHERE LangId = {1} AND GroupTypeId = {2}", 
                "GeneralNamedGroups", 
                language.Id, 
                (int)EntityType.Parameters);
            var tableGDataSqlite = db.GetDataTable(cmdText);
            TranslateHeaderAndGroupDataFromSqlLite(language, tableGDataSqlite, null, GenericNamedGroups);

            cmdText = string.Format("SELECT * FROM {0} WHERE LangId = {1} AND Type = '{2}'", 
                "Parameters", 
                language.Id, 
                EntityType.Parameters);
            var tableDSimple = db.GetDataTable(cmdText);

            cmdText = string.Format("SELECT * FROM {0} WHERE LangId = {1} AND Type = '{2}'", 
                "ParametersValues", 
                language.Id, 
                EntityType.Parameters);
            var tableDData = db.GetDataTable(cmdText);

            foreach (DataRow p in tableDSimple.Rows)
            {
                var id = Convert.ToInt32(p["Id"]);
                // Value translations belong to a parameter through BaseId, compared with the
                // parameter's Id.
                var dDatas = tableDData.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("BaseId") == id);
                var dbParam = GetById(id);
                if (dbParam != null)
                {
                    dbParam.SetTranslatedCaption(language, p["Caption"].ToString());
                    dbParam.SetTranslatedDescription(language, p["Description"].ToString());

                    // Caption and description are always translated, but value captions only when
                    // the value data type is marked as translatable.
                    if (!dbParam.ValueDataType.BoolProperties.IsLanguageTranslatable)
                    {
                        continue;
                    }
                    foreach (var d in dDatas)
                    {
                        var relatedId = Convert.ToInt32(d["Id"]);
                        // Value rows are matched to existing values by Id; unknown ones are
                        // ignored.
                        var interNode = dbParam.Values.GetById(relatedId);
                        if (interNode == null)
                        {
                            continue;
                        }
                        interNode.SetTranslatedCaption(language, d["Caption"].ToString());
                        interNode.SetTranslatedDescription(language, d["Description"].ToString());
                    }
                }
            }
            return true;
        }
    }
}
