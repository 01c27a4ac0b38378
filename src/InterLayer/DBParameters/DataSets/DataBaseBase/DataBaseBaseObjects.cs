/*
 * Holds the list of base objects, loads it from an XML document or a SQLite database, and writes
 * it back to XML. Both loaders first rebuild the named parameter groups, then create each object
 * and register it under every group its parameters point to, and only after all objects are in the
 * list resolve the parent links by Id. ToXml records each object's list position so the order can
 * be restored on reload, then stamps an MD5 checksum of the result into the header. Translated
 * captions and descriptions for objects and groups are written to and read from one XML file per
 * language, or read from a translation database.
 */
using static InterLayer.InterLayer;
namespace InterLayer.DBParameters.DataSets.DataBaseBase
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    using global::InterLayer.AppConfiguration;
    using global::InterLayer.BaseClasses;
    using global::InterLayer.BaseClasses.Regions;
    using global::InterLayer.Common.Errors;
    using global::InterLayer.LanguageSupport;

    using SmartHelpers;
    using SmartHelpers.Randomizer;

    using SqlLitePhyInterface;

    /// <summary>
    /// Serializable list of base objects that also owns the named groups pairing each base object
    /// with the parameters it has placed in a group.
    /// </summary>
    [Serializable]
    public class DataBaseBaseObjects : DataSetsBaseList<DataBaseBaseObject, DataBaseBaseObjects>
    {
        #region Constants and Fields

        /// <summary>
        ///     Идентификатор XML-корневого элемента
        /// </summary>
        public const string c_root = "BaseObjects";

        /// <summary>
        ///     Идентификатор XML-дочернего элемента
        /// </summary>
        public const string c_Element = "BaseObject";

        /// <summary>
        ///     Идентификатор объекта
        /// </summary>
        private const string TAG = "DataBaseBaseObjects";

        /// <summary>
        ///     Идентификатор XML-корневого элемента
        /// </summary>
        public const string c_root_Translated = "BaseObjectsTranslated";

        /// <summary>
        ///     Идентификатор XML-дочернего элемента
        /// </summary>
        public const string c_Element_Translated = "BaseObjectTranslated";

        /// <summary>
        ///     Идентификатор XML-корневого элемента
        /// </summary>
        public const string c_root_Base_translated = "DataBaseBaseObjectsTranslated";

        /// <summary>
        /// Shared by both loaders, ToXml, the tree view and the group edit methods, and matched to
        /// parameters through ParameterBaseObjectsGroupGuId; starts empty, so groups exist only
        /// after a load or an assignment.
        /// </summary>
        private GenericNamedGroups<DataBaseObjectParameterWithBaseObject> _internalDataBaseParameterGroups =
            new GenericNamedGroups<DataBaseObjectParameterWithBaseObject>();

        #endregion

        #region Properties

        public GenericNamedGroups<DataBaseObjectParameterWithBaseObject> InternalDataBaseParameterGroups
        {
            get
            {
                return this._internalDataBaseParameterGroups;
            }

            set
            {
                this._internalDataBaseParameterGroups = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     To Save List
        /// </summary>
        /// <returns></returns>
        public override SavableErrors SaveList()
        {
            // Nothing is written unless IsSavable reports no errors; the errors are returned
            // either way so the caller can show them.
            SavableErrors errors = this.IsSavable();
            if (errors.Count == 0)
            {
                // The whole list, with groups and checksum, overwrites the configured base
                // structure file.
                this.ToXml().Save(AppConfigInstance.XmlAppConfig.BaseStructures.XMLDataBaseBaseFilePath);
            }
            return errors;
        }

        /// <summary>
        /// Scans every base object and stops at the first parameter whose Id matches; an empty list
        /// gives false.
        /// </summary>
        internal bool IsParameterConnected(int paraId)
        {
            foreach (DataBaseBaseObject baseObject in this)
            {
                if (baseObject.Parameters.Any(x => x.Parameter.Id == paraId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike IsParameterConnected, this collects every matching object; an empty list means no
        /// object uses the parameter.
        /// </summary>
        public List<DataBaseBaseObject> GetByParameterId(int Id)
        {
            return this.Where(y => y.Parameters.Any(x => x.Parameter.Id == Id)).ToList();
        }

        /// <summary>
        ///     From Xml
        /// </summary>
        /// <param name="element"></param>
        public override void LoadFromXml(XElement element)
        {
            // Pairs each object with its saved position so the list can be filled in that order
            // once all objects are read.
            var sortList = new List<Tuple<int, DataBaseBaseObject>>();

            // Groups must exist before objects are read, because the loop below only links a
            // parameter whose group GUID is already in InternalDataBaseParameterGroups; a
            // parameter with an unknown GUID stays ungrouped.
            this.LoadHeaderAndGroupDataFromXml(element);

            foreach (XElement baseObjectNode in element.Element(c_root).Elements(c_Element))
            {
                DataBaseBaseObject newData = DataBaseBaseObject.FromXml(baseObjectNode);
                // An object without a pIndex attribute keeps -1 and so sorts ahead of every object
                // that has a position.
                int pIndex = -1;
                if (!baseObjectNode.Attribute("pIndex").IsObjNullOrEmpty())
                {
                    pIndex = Convert.ToInt32(baseObjectNode.Attribute("pIndex").Value);
                }

                foreach (DataBaseBaseObjectParameter parameter in newData.Parameters)
                {
                    // SingleOrDefault throws if two groups share the same GUID, so group GUIDs
                    // must be unique.
                    GenericNamedGroup<DataBaseObjectParameterWithBaseObject> internalGroup =
                        this.InternalDataBaseParameterGroups.SingleOrDefault(
                            x => x.GroupGuId == parameter.ParameterBaseObjectsGroupGuId);
                    if (internalGroup != null)
                    {
                        // A group holds at most one entry per base object; the entry is created on
                        // the first parameter and reused for the rest.
                        if (internalGroup.All(x => x.BaseObject.Id != newData.Id))
                        {
                            internalGroup.Add(new DataBaseObjectParameterWithBaseObject(newData));
                        }

                        // Single relies on the duplicate check above, which leaves exactly one
                        // entry for this object in the group.
                        internalGroup.Single(x => x.BaseObject.Id == newData.Id).AddToGroup(newData, parameter);
                    }
                }
                sortList.Add(new Tuple<int, DataBaseBaseObject>(pIndex, newData));
            }

            // OrderBy is stable, so ties keep file order; pIndex values 2, -1, 0 give the order
            // -1, 0, 2.
            foreach (Tuple<int, DataBaseBaseObject> t in sortList.OrderBy(x => x.Item1))
            {
                this.Add(t.Item2);
            }

            // Parents are resolved in a second pass over the same nodes because a parent may come
            // later in the file than its child, and GetById can only find objects already added.
            foreach (XElement baseObjectNode in element.Element(c_root).Elements(c_Element))
            {
                DataBaseBaseObject baseObject = this.GetById(
                    Convert.ToInt32(baseObjectNode.Attribute("Id").Value));

                foreach (XElement parentNode in baseObjectNode.Element("Parents").Elements("Parent"))
                {
                    // The parent Id must match an object in the list; the ParentNode is built with
                    // whatever GetById returns.
                    DataBaseBaseObject parentObject = this.GetById(Convert.ToInt32(parentNode.Attribute("Id").Value));
                    var parent = new ParentNode(baseObject, parentObject);
                    // A regionMask element takes precedence and is decoded with GetByOldMask; only
                    // without it is the InRegions list read, and a parent with neither gets no
                    // regions.
                    if (parentNode.Element("regionMask") != null)
                    {
                        var regionsIn = IntLayer.DbRegions.GetByOldMask(Convert.ToInt64(parentNode.Element("regionMask").Value));
                        parent.InRegions.AddRange(regionsIn);
                    }
                    else
                    {
                        if (!parentNode.Element("InRegions").IsObjNullOrEmpty())
                        {
                            parent.InRegions.AddRange(
                                IntLayer.DbRegions.GetRegionsFromXml(
                                    parentNode.Element("InRegions")));
                        }
                    }

                    baseObject.Parents.Add(parent);
                }
            }
        }

        /// <summary>
        /// Reads the header values and then one group per GenericGroup element; GroupGuId and
        /// GroupName are required, while a missing or empty caption or description becomes an empty
        /// string.
        /// </summary>
        private void LoadHeaderAndGroupDataFromXml(XElement xElementIn)
        {
            this.ObjectHeaderDataValues = this.LoadHeaderDataFromXmlNode(xElementIn);

            if (!xElementIn.Element("InternalParameterGenericGroups").IsObjNullOrEmpty())
            {
                foreach (XElement groupData in
                    xElementIn.Element("InternalParameterGenericGroups").Elements("GenericGroup"))
                {
                    var internalGroup = new GenericNamedGroup<DataBaseObjectParameterWithBaseObject>(groupData.Element("GroupGuId").Value)
                                            {
                                                GroupName = groupData.Element("GroupName").Value,
                                                GroupCaption = groupData.Element("GroupCaption").IsObjNullOrEmpty() ? String.Empty : groupData.Element("GroupCaption").Value,
                                                GroupDescription = groupData.Element("GroupDescription").IsObjNullOrEmpty() ? String.Empty : groupData.Element("GroupDescription").Value
                                            };
                    this.InternalDataBaseParameterGroups.Add(internalGroup);
                }
            }
        }

        public override void LoadFromSqLite(string path)
        {
            // The flag is true only when schema passwords are managed in Integrated mode, and is
            // handed to the SQLite interface as its third argument.
            bool useGost =
                AppConfigInstance.DataBaseAppConfig.PasswordManaging
                == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var db = new SqlLitePhyInterface(path, false, useGost);

            // load Group data
            DataTable groupDataTables =
                db.GetDataTable(
                    string.Format(
                        "SELECT * FROM {0} WHERE GroupTypeId = {1}", 
                        "GeneralNamedGroups", 
                        (int)EntityType.BaseBaseObjects));
            // Only rows whose GroupTypeId equals the numeric value of EntityType.BaseBaseObjects
            // are turned into groups.
            this.LoadGroupDataFromSql(groupDataTables.Rows);

            // load baseObjects
            DataTable baseObjects = db.GetDataTable(string.Format("SELECT * FROM {0}", c_root));
            // All parameter connections are read in one query and filtered per object in memory,
            // instead of one query per object.
            DataTable baseObjectParameterConnections =
                db.GetDataTable(string.Format("SELECT * FROM {0}", "BaseObjectsParameterConnections"));

            foreach (DataRow baseObjectRow in baseObjects.Rows)
            {
                int baseObjectId = Convert.ToInt32(baseObjectRow["Id"].ToString());
                // Field<long> needs DataBaseObjectId to come back as a 64-bit integer; another
                // column type makes the cast throw.
                EnumerableRowCollection<DataRow> parameterRows =
                    baseObjectParameterConnections.AsEnumerable().Where(
                        selectedRow =>
                        selectedRow.Field<long>("DataBaseObjectId")
                        == baseObjectId);
                DataBaseBaseObject newData = DataBaseBaseObject.FromSqLite(baseObjectRow, parameterRows);

                foreach (DataBaseBaseObjectParameter parameter in newData.Parameters)
                {
                    GenericNamedGroup<DataBaseObjectParameterWithBaseObject> internalGroup =
                        this.InternalDataBaseParameterGroups.SingleOrDefault(
                            x => x.GroupGuId == parameter.ParameterBaseObjectsGroupGuId);
                    if (internalGroup != null)
                    {
                        if (internalGroup.All(x => x.BaseObject.Id != newData.Id))
                        {
                            internalGroup.Add(new DataBaseObjectParameterWithBaseObject(newData));
                        }

                        internalGroup.Single(x => x.BaseObject.Id == newData.Id).AddToGroup(newData, parameter);
                    }
                }
                // Objects are added in the order the table returns them; unlike the XML path, no
                // saved position is used to sort them.
                this.Add(newData);
            }

            // load base object parent connection
            DataTable connections = db.GetDataTable(string.Format("SELECT * FROM {0}", "BaseObjectsParentConnections"));

            // Parent links are read after every object is added, for the same reason as the second
            // pass in LoadFromXml.
            foreach (DataRow row in connections.Rows)
            {
                DataBaseBaseObject baseObject = this.GetById(Convert.ToInt32(row["DataBaseObjectId"].ToString()));
                DataBaseBaseObject parentObject = this.GetById(Convert.ToInt32(row["DataBaseParentObjectId"].ToString()));
                var parentNode = new ParentNode(baseObject, parentObject);
                // An empty InRegionMask leaves the parent link without regions; otherwise the text
                // is parsed into regions by GetRegionsFromStringLine.
                if (!(string.IsNullOrEmpty(row["InRegionMask"].ToString())))
                {
                    DataBaseRegions regionsIn = IntLayer.DbRegions.GetRegionsFromStringLine(row["InRegionMask"].ToString());
                    parentNode.InRegions.AddRange(regionsIn);
                }
                baseObject.Parents.Add(parentNode);
            }
        }

        /// <summary>
        /// Builds one group per row, using the same group type as the XML loader.
        /// </summary>
        private void LoadGroupDataFromSql(DataRowCollection rows)
        {
            foreach (DataRow groupData in rows)
            {
                // Without a GroupGuId column each group gets a fresh random 32-character id, so
                // such ids differ from one load to the next and cannot match GUIDs held by
                // parameters or translation files.
                var internalGroup =
                    new GenericNamedGroup<DataBaseObjectParameterWithBaseObject>(
                        groupData.Table.Columns.Contains("GroupGuId") ? groupData["GroupGuId"].ToString() : StringRandomizer.RandomStringUpperLower(32, true))
                        {
                            GroupName =
                                groupData
                                ["Name"]
                                .ToString()
                        };
                // Unlike the XML loader, a missing Caption or Description column falls back to the
                // group name rather than an empty string.
                if (groupData.Table.Columns.Contains("Caption"))
                {
                    internalGroup.GroupCaption = groupData["Caption"].ToString();
                }
                else
                {
                    internalGroup.GroupCaption = internalGroup.GroupName;
                }

                if (groupData.Table.Columns.Contains("Description"))
                {
                    internalGroup.GroupDescription = groupData["Description"].ToString();
                }
                else
                {
                    internalGroup.GroupDescription = internalGroup.GroupName;
                }

                this.InternalDataBaseParameterGroups.Add(internalGroup);
            }
        }

        /// <summary>
        ///     To Xml
        /// </summary>
        /// <returns></returns>
        public override XElement ToXml()
        {
            // The header is built first and takes the groups and rows before the checksum is
            // computed, so the hash covers the complete element.
            XElement xObjectHeader = this.CreateBaseXmlNode(this.ObjectHeaderDataValues, TAG);
            xObjectHeader.Add(this.CreateInternalParameterGroupsXmlNode());

            var xRowData = new XElement(c_root);

            // Rows are written sorted by Id, but each carries its list index as position; a list
            // [Id 5, Id 2] is written as Id 2 with index 1 then Id 5 with index 0, and LoadFromXml
            // sorting by pIndex restores [5, 2].
            foreach (DataBaseBaseObject item in this.OrderBy(x => x.Id))
            {
                xRowData.Add(item.ToXml(c_Element, this.InternalDataBaseParameterGroups, this.IndexOf(item)));
            }

            xObjectHeader.Add(xRowData);

            // ReSharper disable once AssignNullToNotNullAttribute
            this.UpdateMd5ChechSumInXmlHeader(xObjectHeader, Md5Calculations.CalculateHash(xObjectHeader));

            return xObjectHeader;
        }

        /// <summary>
        /// Writes only groups that have at least one entry, so an empty group is not saved and will
        /// not exist after the next XML load.
        /// </summary>
        public XElement CreateInternalParameterGroupsXmlNode()
        {
            var xInternalGenericGroupl = new XElement("InternalParameterGenericGroups");
            foreach (GenericNamedGroup<DataBaseObjectParameterWithBaseObject> group in this.InternalDataBaseParameterGroups)
            {
                if (@group.Count > 0)
                {
                    // The index passed is the position in the full group list, so skipped empty
                    // groups leave gaps in the saved indexes.
                    xInternalGenericGroupl.Add(@group.ToXML(this.InternalDataBaseParameterGroups.IndexOf(@group)));
                }
            }
            return xInternalGenericGroupl;
        }

        /// <summary>
        /// Neither argument is used; the tree always covers every object.
        /// </summary>
        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            // Placeholder object with Id -1 used only as the root's Tag, so code reading the tag
            // gets an object rather than null; it is not added to the list.
            var rootObject = new DataBaseBaseObject(-1, "DataBaseObjects");

            var tRoot = new CTreeNode("DataBaseObjects") { Name = "-1", Tag = rootObject };
            foreach (DataBaseBaseObject child in this)
            {
                // Each child is built with a null first argument, so every top-level object starts
                // its own branch under the root.
                tRoot.Nodes.Add(child.ToTreeViewNodes(null, this.InternalDataBaseParameterGroups));
            }

            return tRoot;
        }

        /// <summary>
        /// Looks at every group that has an entry for the given base object, then returns true if
        /// any entry in those groups lists a parameter with the given Id.
        /// </summary>
        public bool IsParameterInGroup(int baseObjectId, int parameterId)
        {
            if (this.InternalDataBaseParameterGroups.Where(x => x.Any(y => y.BaseObject.Id == baseObjectId)).ToList().Any(x => x.Any(y => y.BaseObjectParameterList.Any(z => z.Parameter.Id == parameterId))))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Single throws if no group has the parameter's GUID or if that group has no entry, or
        /// more than one, for this object, so the parameter must be in a group first.
        /// </summary>
        public void RemoveParameterFromGroup(DataBaseBaseObject baseObject, DataBaseBaseObjectParameter parameter)
        {
            this.InternalDataBaseParameterGroups.Single(x => x.GroupGuId == parameter.ParameterBaseObjectsGroupGuId).Where(x => x.BaseObject.Id == baseObject.Id).ToList().Single().RemoveFromGroup(baseObject, parameter);
            // Cleared only after the group entry was updated, so a failed lookup leaves the
            // parameter's GUID unchanged.
            parameter.ParameterBaseObjectsGroupGuId = string.Empty;
        }

        /// <summary>
        /// The group must already hold an entry for this base object; this method does not create
        /// one, so Single throws when it is absent.
        /// </summary>
        public void AddParameterToGroup(string groupId, DataBaseBaseObject baseObject, DataBaseBaseObjectParameter parameter)
        {
            this.InternalDataBaseParameterGroups.Single(x => x.GroupGuId == groupId).Where(x => x.BaseObject.Id == baseObject.Id).ToList().Single().AddToGroup(baseObject, parameter);
            // The parameter keeps the GUID so that ToXml and later loads put it back in the same
            // group.
            parameter.ParameterBaseObjectsGroupGuId = groupId;
        }

        public override bool SaveTranslatedLanguage(Language language)
        {
            //is the directory exist
            string sDirPath = Path.Combine(
                AppConfigInstance.XmlAppConfig.BaseStructuresFolder, 
                "LanguageSupport", 
                language.LanguagePackFolder);
            var fDir = new DirectoryInfo(sDirPath);

            // The language folder is created before anything else, even when no file is written
            // afterwards.
            if (!fDir.Exists)
            {
                fDir.Create();
            }

            var xObjectHeader = new XElement(c_root_Base_translated);
            // DataDisplayVersion stores the header version of the data the translation was made
            // for.
            xObjectHeader.Add(new XElement("DataDisplayVersion", this.ObjectHeaderDataValues.Version));
            xObjectHeader.Add(new XElement("TranslateVersion", "1"));

            var xInternalGenericGroupl = new XElement("InternalParameterGenericGroups");
            xObjectHeader.Add(xInternalGenericGroupl);
            foreach (GenericNamedGroup<DataBaseObjectParameterWithBaseObject> group in
                this.InternalDataBaseParameterGroups)
            {
                string gCaption = group.GetGroupCaption(language);
                // Groups with no caption in this language are left out, so only translated groups
                // reach the file.
                if (!(String.IsNullOrEmpty(gCaption)))
                {
                    var xGroup = new XElement("GenericGroup");
                    xGroup.Add(new XElement("GroupGuId", group.GroupGuId));
                    xGroup.Add(new XElement("GroupCaption", gCaption));
                    xGroup.Add(new XElement("GroupDescription", group.GetGroupDescription(language)));
                    xInternalGenericGroupl.Add(xGroup);
                }
            }

            var xRowData = new XElement(c_root_Translated);
            xObjectHeader.Add(xRowData);

            foreach (DataBaseBaseObject o in this)
            {
                string sCaption = o.GetCaption(language, true);
                // Objects with no caption in this language are skipped, and a description element
                // is written only when one exists.
                if (!string.IsNullOrEmpty(sCaption))
                {
                    var xNew = new XElement(c_Element_Translated);
                    xNew.Add(new XElement("Id", o.Id));
                    xNew.Add(new XElement("Caption", sCaption));
                    if (!string.IsNullOrEmpty(o.GetDescription(language, true)))
                    {
                        xNew.Add(new XElement("Description", o.GetDescription(language, false)));
                    }
                    xRowData.Add(xNew);
                }
            }

            try
            {
                // When there is nothing translated, no file is written and the result is still
                // true; any exception while saving gives false.
                if (!(xRowData.Elements().Any()) && !xInternalGenericGroupl.Elements().Any())
                {
                    return true;
                }
                // The file name is the language file code followed by _BaseObjects.xml, the same
                // name LoadTranslatedLanguage looks for.
                string fullPath = Path.Combine(sDirPath, language.LanguageCodeForFiles + "_BaseObjects.xml");
                xObjectHeader.Save(fullPath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public override bool LoadTranslatedLanguage(Language language)
        {
            string sDirPath = Path.Combine(
                AppConfigInstance.XmlAppConfig.BaseStructuresFolder, 
                "LanguageSupport", 
                language.LanguagePackFolder);
            var fDir = new DirectoryInfo(sDirPath);

            // A missing folder or file gives false and leaves all captions unchanged.
            if (!fDir.Exists)
            {
                return false;
            }

            string fullPath = Path.Combine(sDirPath, language.LanguageCodeForFiles + "_BaseObjects.xml");
            var fInfo = new FileInfo(fullPath);

            if (!fInfo.Exists)
            {
                return false;
            }

            XElement xObjectHeader = this.LoadGenericXml(fInfo);

            // Group GUIDs not present in InternalDataBaseParameterGroups are ignored, so groups
            // must be loaded before translations are applied.
            foreach (XElement xGroup in
                xObjectHeader.Element("InternalParameterGenericGroups").Elements("GenericGroup"))
            {
                string groupId = xGroup.Element("GroupGuId").Value;
                GenericNamedGroup<DataBaseObjectParameterWithBaseObject> group =
                    this.InternalDataBaseParameterGroups.SingleOrDefault(x => x.GroupGuId == groupId);
                if (group != null)
                {
                    if (!xGroup.Element("GroupCaption").IsObjNullOrEmpty())
                    {
                        string gCaption = xGroup.Element("GroupCaption").Value;
                        group.SetTranslatedCaption(language, gCaption);
                    }

                    if (!xGroup.Element("GroupDescription").IsObjNullOrEmpty())
                    {
                        string gDescription = xGroup.Element("GroupDescription").Value;
                        group.SetTranslatedDescription(language, gDescription);
                    }
                }
            }

            foreach (XElement xBaseObject in
                xObjectHeader.Element(c_root_Translated).Elements(c_Element_Translated))
            {
                // Entries whose Id matches no object in the list are skipped, so a stale
                // translation file does not add objects.
                DataBaseBaseObject baseBaseObject = this.GetById(Convert.ToInt32(xBaseObject.Element("Id").Value));
                if (baseBaseObject != null)
                {
                    // Empty or missing caption or description elements are skipped, keeping any
                    // translation already set.
                    if (!xBaseObject.Element("Caption").IsObjNullOrEmpty())
                    {
                        string bCaption = xBaseObject.Element("Caption").Value;
                        baseBaseObject.SetTranslatedCaption(language, bCaption);
                    }

                    if (!xBaseObject.Element("Description").IsObjNullOrEmpty())
                    {
                        string bDescription = xBaseObject.Element("Description").Value;
                        baseBaseObject.SetTranslatedDescription(language, bDescription);
                    }
                }
            }

            return true;
        }

        public override bool LoadTranslatedLanguageFromDataBase(Language language, string path)
        {
            bool useGost = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            // Opens the path as a translation database, with the same password flag rule as
            // LoadFromSqLite.
            var db = new SqlLitePhyInterface(path, false, useGost, SqlLitePhyInterface.DataBaseType.LanguageTranslationDataBase);

            // load Group data
            DataTable groupDataTables =
                db.GetDataTable(
                    string.Format(
                        "SELECT * FROM {0} WHERE LangId = {1} AND GroupTypeId = {2}", "GeneralNamedGroups", language.Id, (int)EntityType.BaseBaseObjects));

            // Rows for unknown group GUIDs are ignored; for a known group both caption and
            // description are set, even to empty text.
            foreach (DataRow groupData in groupDataTables.Rows)
            {
                string guid = groupData["GroupGuId"].ToString();
                GenericNamedGroup<DataBaseObjectParameterWithBaseObject> group =
                    this.InternalDataBaseParameterGroups.SingleOrDefault(x => x.GroupGuId == guid);
                if (group != null)
                {
                    group.SetTranslatedCaption(language, groupData["Caption"].ToString());
                    group.SetTranslatedDescription(language, groupData["Description"].ToString());
                }
            }

            // load baseObjects
            DataTable baseObjects =
                db.GetDataTable(
                    string.Format(
                        "SELECT * FROM {0} WHERE LangId = {1} AND Type ='{2}'", c_root, language.Id, EntityType.BaseBaseObjects));

            foreach (DataRow baseObjectRow in baseObjects.Rows)
            {
                int baseObjectId = Convert.ToInt32(baseObjectRow["Id"]);
                DataBaseBaseObject baseObject = this.GetById(baseObjectId);

                if (baseObject != null)
                {
                    baseObject.SetTranslatedCaption(language, baseObjectRow["Caption"].ToString());
                    baseObject.SetTranslatedDescription(language, baseObjectRow["Description"].ToString());
                }
            }

            // Returns true whenever the queries complete, including when no row matched this
            // language.
            return true;
        }

        #endregion
    }
}
