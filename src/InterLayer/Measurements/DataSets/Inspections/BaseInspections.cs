/*
 * Holds the list of base inspections, loads it from an XML element or an SQLite file, saves it
 * back to XML and builds a display tree from it. Next to the list, _hashHolder maps each
 * inspection Id to its object, so GetByPrimaryKey can answer by key. Loading runs in passes.
 * Inspections are read first, then added group by group in stored position order, then the
 * ungrouped ones are added. Parent links are resolved last through GetById, because a child may
 * appear before its parent. ToXml writes each item's list position and in-group position so that
 * LoadFromXml can rebuild the same order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using InterLayer.AppConfiguration;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using InterLayer.IBaseInterfaces;
using static InterLayer.InterLayer;
using InterLayer.LanguageSupport;
using SmartHelpers;

namespace InterLayer.Measurements.DataSets.Inspections
{
    [Serializable]
    public class BaseInspections : DataSetsBaseList<BaseInspection, BaseInspections>, IGetByPrimaryKey<int, BaseInspection>
    {       
        /// <summary>
        /// Id-to-inspection lookup kept beside the list. Add(BaseInspection) and the grouped add
        /// paths in both loaders put entries here, and RemoveNodeWithChilds takes them out.
        /// Dictionary.Add throws ArgumentException on an Id that is already present.
        /// </summary>
        private Dictionary<int, BaseInspection> _hashHolder = new Dictionary<int, BaseInspection>();         

        /// <summary>
        /// Serves both as the XML container element name and as the SQLite table name in
        /// LoadFromSqLite.
        /// </summary>
        private const string root = "InspectionBaseTests";        

        public override void LoadFromXml(XElement element)
        {
            // Header and group definitions must be in place before the loop below, which matches
            // each inspection against GenericNamedGroups.
            LoadHeaderAndGroupDataFromXml(element);
            LoadHeaderAndGroupDataFromXml(element);

            // The list and the Id map are both emptied, so a reload never mixes old and new
            // entries.
            Clear();            

            this._hashHolder.Clear();

            // Each tuple holds the group GUID (null when ungrouped), the stored position (-1 when
            // none is stored) and the inspection. Items are buffered so they can be added in
            // position order once every element has been read.
            List<Tuple<string, int, BaseInspection>> tupleArray = new List<Tuple<string, int, BaseInspection>>();

            // Records child-to-parent links whose parent may not be loaded yet. They are applied
            // after all inspections are in the list.
            List<AddingHelper<BaseInspection>> helpers = new List<AddingHelper<BaseInspection>>();


            foreach (XElement inspectionXml in element.Element(root).Elements("InspectionBaseTest"))
            {
                int? parrentId, possitionIndex;

                var tempInspection = BaseInspection.FromXml(inspectionXml, out parrentId, out possitionIndex);

                // When a parent Id is present, possitionIndex is expected to have a value too;
                // otherwise .Value throws InvalidOperationException.
                if (parrentId.HasValue)
                {
                    helpers.Add(new AddingHelper<BaseInspection>
                    {
                        InspectionItem = tempInspection,
                        ParrentId = parrentId.Value,
                        ParrentPossition = possitionIndex.Value
                    });
                }

                // A GUID counts as grouped only if it matches a known group. An unknown GUID falls
                // to the else branch and is ordered by the element's own pIndex instead.
                if (tempInspection.groupGuIdCode != null && GenericNamedGroups.Any(x => x.GroupGuId == tempInspection.groupGuIdCode))
                {
                    int intGroupIndex = -1;
                    // The in-group position is read from pIndex on the GroupGuId child element,
                    // not from the inspection element itself.
                    if (!inspectionXml.Element("GroupGuId").IsObjNullOrEmpty() && !inspectionXml.Element("GroupGuId").Attribute("pIndex").IsObjNullOrEmpty())
                    {
                        intGroupIndex = Convert.ToInt32(inspectionXml.Element("GroupGuId").Attribute("pIndex").Value);
                    }

                    tupleArray.Add(new Tuple<string, int, BaseInspection>(tempInspection.groupGuIdCode, intGroupIndex, tempInspection));
                    tempInspection.GenericGroup = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == tempInspection.groupGuIdCode);
                }
                else
                {
                    int intPossitionIndex = -1;
                    if (!inspectionXml.Attribute("pIndex").IsObjNullOrEmpty())
                    {
                        intPossitionIndex = Convert.ToInt32(inspectionXml.Attribute("pIndex").Value);
                    }

                    tupleArray.Add(new Tuple<string, int, BaseInspection>(null, intPossitionIndex, tempInspection));
                }
            }

            // Groups are walked in their own order, and each group's members are sorted by
            // in-group position. For example, members stored with positions 2, 0, 1 are added as
            // 0, 1, 2. Entries left at -1 sort before any stored position.
            foreach (var genericNamedGroup in GenericNamedGroups)
            {
                foreach (var measurement in tupleArray.Where(x => x.Item1 == genericNamedGroup.GroupGuId).OrderBy(x => x.Item2))
                {
                    Add(measurement.Item3, genericNamedGroup);
                    this._hashHolder.Add(measurement.Item3.Id, measurement.Item3);
                }
            }

            //add the not groupable inspections
            foreach (var measurement in tupleArray.Where(x => string.IsNullOrEmpty(x.Item1)).OrderBy(x => x.Item2))
            {
                // Add(BaseInspection) also registers the item in the Id map, so no separate map
                // insert is needed here.
                Add(measurement.Item3);
            }  

            // Runs only after every inspection is in the list, so GetById finds a parent whatever
            // its place in the file. An unknown parent Id leaves the child without a parent.
            foreach (var item in helpers)
            {
                BaseInspection parrent = GetById(item.ParrentId);
                if (parrent != null)
                {
                    item.InspectionItem.Parrent = parrent;
                    // The child replaces whatever sits at its recorded slot in the parent's
                    // Childs. That slot must already exist, or RemoveAt throws
                    // ArgumentOutOfRangeException.
                    parrent.Childs.RemoveAt(item.ParrentPossition);
                    parrent.Childs.Insert(item.ParrentPossition, item.InspectionItem);
                }
            }
        }

        public override SavableErrors SaveList()
        {
            // The file is written only when IsSavable reports no errors. The errors are returned
            // in every case, so an empty result means the save went ahead.
            SavableErrors errors = IsSavable();

            if (errors.Count == 0)
            {
                var doc = ToXml();
                doc.Save(AppConfigInstance.XmlAppConfig.InspectionTests.XMLInspectionTestsBaseFilePath);
            }

            return errors;
        }

        public override XElement ToXml()        
        {
            XElement file = CreateBaseXmlNode(this.ObjectHeaderDataValues, "InspectionBaseTestObjects");            
            
            XElement inspectionNode = new XElement(root);

            // Elements are written in Id order, but each carries its list position and its
            // in-group position (-1 when it has no group or the group is not found). LoadFromXml
            // uses these to restore the order.
            foreach (BaseInspection inspection in this.OrderBy(x => x.Id))
            {
                if (string.IsNullOrEmpty(inspection.groupGuIdCode))
                {
                    inspectionNode.Add(inspection.ToXml("InspectionBaseTest", possitionIndex: this.IndexOf(inspection), groupPossitionIndex: -1));
                }
                else
                {
                    var group = GenericNamedGroups.SingleOrDefault(x=> x.GroupGuId == inspection.groupGuIdCode);

                    inspectionNode.Add(inspection.ToXml("InspectionBaseTest", possitionIndex: this.IndexOf(inspection), groupPossitionIndex: group == null ? -1 : group.IndexOf(inspection)));
                }
            }

            file.Add(inspectionNode);

            // The checksum is computed over the finished element, so any content added after this
            // call would not be covered by it.
            this.UpdateMd5ChechSumInXmlHeader(file, SmartHelpers.Md5Calculations.CalculateHash(file));

            return file;
        }

        #region TreeViewRepresentation

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {

            // A synthetic root with Id -1 that is never added to the list. Only inspections
            // without a parent are attached directly under it.
            BaseInspection rootFunction = new BaseInspection(-1, "InspectionTests");

            CTreeNode rootFunctionNode = new CTreeNode(rootFunction.Name)
            {
                Tag = rootFunction,
                NodeKey = "-1",
                ForeColor = Color.Indigo
            };

            CreateParametersTreeViewWithWhere(rootFunctionNode, "InspectionTestGroups", regions, x => x.Parrent == null);

            return rootFunctionNode;
        }

        #endregion

        #region IBaseInterface

        public void Add(BaseInspection inspection)
        {
            // Every inspection added through this method also enters the Id map that
            // GetByPrimaryKey reads.
            Add(inspection, -1);

            this._hashHolder.Add(inspection.Id, inspection);
        }

        public void AddRange(IEnumerable<BaseInspection> inspections)
        {
            foreach (var inspection in inspections)
            {
                this.Add(inspection);
            }
        }

        /// <summary>
        /// Returns null for an unknown key instead of throwing.
        /// </summary>
        public BaseInspection GetByPrimaryKey(int key)
        {
            if (this._hashHolder.ContainsKey(key))
            {
                return this._hashHolder[key];
            }

            return null;
        }

        #endregion

        #region Remove

        /// <summary>
        /// Removes an inspection and its whole subtree. It first detaches the inspection from its
        /// parent's Childs, then collects descendants depth-first with grandchildren before their
        /// parent, then deletes each from both the list and the map. Example: A with child B, and B
        /// with child C, yields the delete order A, C, B.
        /// </summary>
        public void RemoveNodeWithChilds(BaseInspection inspection)
        {
            // Edits the Childs of the instance held in this list under the parent's Id, not the
            // Parrent reference directly.
            if (inspection.Parrent != null) GetById(inspection.Parrent.Id).Childs.RemoveAll(x => x.Id == inspection.Id);
            
            var inspections = new List<BaseInspection> { inspection };

            foreach (var child in inspection.Childs)
            {
                this.ItterateChildsForDelete(child, inspections);
                inspections.Add(child);
            }

            foreach (var inspect in inspections)
            {
                this.RemoveAll(x => x.Id == inspect.Id);
                this._hashHolder.Remove(inspect.Id);
            }
        }

        /// <summary>
        /// Post-order walk: a child's descendants are appended before the child itself.
        /// </summary>
        private void ItterateChildsForDelete(BaseInspection inspection, List<BaseInspection> inspectionsToBeDeleted)
        {
            foreach (var child in inspection.Childs)
            {
                this.ItterateChildsForDelete(child, inspectionsToBeDeleted);
                inspectionsToBeDeleted.Add(child);
            }
        }

        #endregion

        #region SQLite
        /// <summary>
        /// Unlike LoadFromXml, this loader does not clear the list or the map first, so it appends
        /// to whatever is already loaded.
        /// </summary>
        public override void LoadFromSqLite(string path)
        {
            // The database is opened password-protected only when the schema password setting is
            // Integrated.
            bool desEncryptionNeeded = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var dataBase = new SqlLitePhyInterface.SqlLitePhyInterface(path, createFile: false, passwordProtected: desEncryptionNeeded);            

            List<Tuple<int, int>> parrentsIds = new List<Tuple<int, int>>();

            DataTable dtTypes = dataBase.GetDataTable(string.Format("SELECT * FROM {0}", root));
            // Loads only the named groups whose GroupTypeId is the base-inspection entity type,
            // and loads them before the rows so the group lookups below can find them.
            DataTable dtGroups = dataBase.GetDataTable(string.Format("SELECT * FROM {0} WHERE GroupTypeId = {1}", "GeneralNamedGroups", (int)EntityType.InspectionsBase));
            LoadHeaderAndGroupDataFromSqLite(dtGroups);
                
            foreach (DataRow row in dtTypes.Rows)
            {
                var dbParam = BaseInspection.FromDataRow(row);

                // An empty or DBNull ParentId counts as no parent, because DBNull.ToString()
                // returns an empty string.
                if (row["ParentId"] != null && !string.IsNullOrEmpty(row["ParentId"].ToString()))
                {
                    parrentsIds.Add(new Tuple<int, int>(dbParam.Id, Convert.ToInt32(row["ParentId"])));
                }

                if (!string.IsNullOrEmpty(dbParam.groupGuIdCode))
                {
                    // Uses an ordinal GUID match. When nothing matches, GenericGroup stays null
                    // and is passed to Add as null.
                    dbParam.GenericGroup = GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, dbParam.groupGuIdCode) == 0);
                    Add(dbParam, dbParam.GenericGroup);
                    this._hashHolder.Add(dbParam.Id, dbParam);
                }
                else
                {
                    Add(dbParam);
                }
            }                        

            //set parrents
            foreach (var parrentsId in parrentsIds)
            {
                // Links are resolved after every row is in the list, and pairs where either side
                // is missing are skipped. Unlike the XML path, the child is appended to the
                // parent's Childs rather than put into a stored slot.
                BaseInspection childInspection = GetById(parrentsId.Item1);
                BaseInspection parrentInspection = GetById(parrentsId.Item2);

                if (childInspection == null || parrentInspection == null)
                {
                    continue;
                }

                childInspection.Parrent = parrentInspection;
                parrentInspection.Childs.Add(childInspection);
            }
        }
        #endregion

        #region LanguageSupport

        /// <summary>
        /// Each language hook here returns true without reading or writing anything.
        /// </summary>
        public override bool SaveTranslatedLanguage(Language language)
        {
            return true;
        }

        public override bool LoadTranslatedLanguage(Language language)
        {
            return true;
        }

        public override bool LoadTranslatedLanguageFromDataBase(Language language, string path)
        {
            return true;
        }
        #endregion
    }
}
