/*
 * Flat list of every inspection at every depth. It loads from and saves to an XML file, loads from
 * a SQLite database and rebuilds parent and child links once all items exist. XML loading adds
 * items group by group in stored order, then fills each parent's empty child slots by pIndex.
 * SQLite loading appends children in row order instead. Removing a node removes its whole subtree,
 * and the tree view lists only top-level items under a synthetic root.
 */
using static InterLayer.InterLayer;
namespace InterLayer.Measurements.DataSets.Inspections
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    using global::InterLayer.BaseClasses;
    using global::InterLayer.BaseClasses.Regions;
    using global::InterLayer.Common;
    using global::InterLayer.Common.Errors;
    using global::InterLayer.LanguageSupport;

    using SmartHelpers;

    /// <summary>
    /// Holds a loaded child with its parent id and slot until every item is in the list.
    /// </summary>
    internal class AddingHelper<T> {
        public T InspectionItem { get; set; }
        public int ParrentId { get; set; }
        public int ParrentPossition { get; set; }
    }

    [Serializable]
    public class Inspections : DataSetsBaseList<Inspection, Inspections>
    {
        #region Global Variables

        private const string root = "InspectionTests";
        #endregion
        #region Xml Functions
        public override void LoadFromXml(XElement element) {
            LoadHeaderAndGroupDataFromXml(element);

            // Each entry holds the group GuId (null when ungrouped), the stored position (-1 when
            // absent) and the item.
            var nonAddedTests = new List < Tuple<string, int, Inspection>>();
            var unprocessedParrents = new List<AddingHelper<Inspection>>();
            foreach (var xElement in element.Element(root).Elements("InspectionBaseTest")) {
                int? parrentNode;
                int? inParrentPossition;
                var tmpItem = Inspection.FromXml(xElement, out parrentNode, out inParrentPossition);

                // A ParrentNode without a pIndex makes the cast of the null position throw.
                if (parrentNode != null) {
                    unprocessedParrents.Add(new AddingHelper<Inspection> { InspectionItem = tmpItem, ParrentId = (int)parrentNode, ParrentPossition = (int)inParrentPossition} );
                }

                // An item whose group code matches no known group goes to the ungrouped branch and
                // is added without a group.
                if (tmpItem.groupGuIdCode != null && this.GenericNamedGroups.Any(x => x.GroupGuId == tmpItem.groupGuIdCode)) {
                    int localPindex = -1;
                    if (!xElement.Element("GroupGuId").IsObjNullOrEmpty() && !xElement.Element("GroupGuId").Attribute("pIndex").IsObjNullOrEmpty()) {
                        localPindex = Convert.ToInt32(xElement.Element("GroupGuId").Attribute("pIndex").Value);
                    }

                    nonAddedTests.Add(new Tuple<string, int, Inspection>(tmpItem.groupGuIdCode, localPindex, tmpItem));
                    tmpItem.GenericGroup = this.GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == tmpItem.groupGuIdCode);
                }
                else {
                    int localPindex = -1;
                    if (!xElement.Attribute("pIndex").IsObjNullOrEmpty()) {
                        localPindex = Convert.ToInt32(xElement.Attribute("pIndex").Value);
                    }

                    nonAddedTests.Add(new Tuple<string, int, Inspection>(null, localPindex, tmpItem));
                }
            }

            // Grouped items are added group by group first, then ungrouped items, each sorted by
            // ascending stored position.
            foreach (var genericNamedGroup in this.GenericNamedGroups) {
                foreach (var inspection in nonAddedTests.Where(x => x.Item1 == genericNamedGroup.GroupGuId).OrderBy(x => x.Item2)) {
                    this.Add(inspection.Item3, genericNamedGroup);
                }
            }

            foreach (var item in nonAddedTests.Where(x => string.IsNullOrEmpty(x.Item1)).OrderBy(x => x.Item2)) {
                this.Add(item.Item3);
            }

            // This runs only after all items are added, since a parent may come later in the file
            // than its child. Each child replaces the null slot at its pIndex, so a parent with
            // three slots and a child at pIndex 1 gives [null, child, null]. Parents not in the
            // list are skipped, and a pIndex at or above the parent's slot count makes RemoveAt
            // throw.
            foreach (var item in unprocessedParrents) {
                var parrentItem = this.GetById(item.ParrentId);
                if (parrentItem != null) {
                    item.InspectionItem.Parrent = parrentItem;
                    parrentItem.Childs.RemoveAt(item.ParrentPossition);
                    parrentItem.Childs.Insert(item.ParrentPossition, item.InspectionItem);
                }
            }
        }

        /// <summary>
        /// Writes items ordered by Id, each carrying its index in this list and in its group (-1
        /// when ungrouped or the group is missing). LoadFromXml uses these indexes to restore the
        /// order.
        /// </summary>
        public override XElement ToXml() {
            var xElement = this.CreateBaseXmlNode(this.ObjectHeaderDataValues, "InspectionTestObjects");
            var inspectionTests = new XElement(root);

            foreach (var inspection in this.OrderBy(x => x.Id)) {
                if (string.IsNullOrEmpty(inspection.groupGuIdCode)) {
                    inspectionTests.Add(inspection.ToXml("InspectionBaseTest", this.IndexOf(inspection), -1));
                }
                else {
                    var groupNamedObject = this.GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == inspection.groupGuIdCode);
                    inspectionTests.Add(inspection.ToXml("InspectionBaseTest", this.IndexOf(inspection), groupNamedObject == null ? -1 : groupNamedObject.IndexOf(inspection)));
                }
            }

            xElement.Add(inspectionTests);
            // The hash is computed over the finished element and then stored in its header.
            this.UpdateMd5ChechSumInXmlHeader(xElement, Md5Calculations.CalculateHash(xElement));
            return xElement;
        }
        #endregion
        #region In program usage overrides

        /// <summary>
        /// The root is a placeholder inspection with Id -1, and only items without a parent are
        /// passed as top-level nodes.
        /// </summary>
        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null) {
            var InspectionTests = new Inspection(-1, "Inspections");
            var tree = new CTreeNode(InspectionTests.Name) { Tag = InspectionTests, NodeKey = "-1", ForeColor = Color.Indigo };
            this.CreateParametersTreeViewWithWhere(
                tree, "InspectionGroups", regions, x => x.Parrent == null);
            return tree;
        }

        #endregion
        #region Saving And Updating


        /// <summary>
        /// The file is written only when IsSavable reports no errors, and the error list is
        /// returned either way.
        /// </summary>
        public override SavableErrors SaveList() {
            var savable = this.IsSavable();
            if (savable.Count == 0) {
                ToXml().Save(AppConfigInstance.XmlAppConfig.InspectionTests.XMLInspectionsFilePath);
            }
            return savable;
        }


        /// <summary>
        /// The parent is looked up by Id in this list and must be there. The item and all its
        /// descendants are then collected and removed from the flat list by Id.
        /// </summary>
        public void RemoveNodeWithChilds(Inspection inspection) {
            if (inspection.Parrent != null) {
                this.GetById(inspection.Parrent.Id).Childs.RemoveAll(x => x.Id == inspection.Id);
            }
            var inspections = new List<Inspection>() { inspection };
            foreach (var inspectionChild in inspection.Childs) {
                this.ItterateChildsForDelete(inspectionChild, inspections);
                inspections.Add(inspectionChild);
            }
            foreach (var removed in inspections) {
                this.RemoveAll(x => x.Id == removed.Id);
            }
        }

        private void ItterateChildsForDelete(Inspection inspection, List<Inspection> inspectionsToBeDeleted) {
            foreach (var child in inspection.Childs) {
                this.ItterateChildsForDelete(child, inspectionsToBeDeleted);
                inspectionsToBeDeleted.Add(child);
            }
        }
        #endregion
        #region Loading

        public override void LoadFromSqLite(string path) {
            var integratedPassword = AppConfigInstance.DataBaseAppConfig.PasswordManaging == AppConfiguration.DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var dataBase = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, integratedPassword);
            var parrents = new List<Tuple<int, int>>();
            // Reads every row of the InspectionTests table, and the group headers come from the
            // named groups table filtered by group type.
            var rows = dataBase.GetDataTable($"SELECT * FROM {root}");
            var groupRows = dataBase.GetDataTable("SELECT * FROM GeneralNamedGroups WHERE GroupTypeId = 13");
            this.LoadHeaderAndGroupDataFromSqLite(groupRows);
            foreach (DataRow row in rows.Rows) {
                var dbParam = Inspection.FromDataRow(row);

                // Only the parent id is recorded here, because the parent's row may come later.
                if (row["ParentId"] != null && !string.IsNullOrEmpty(row["ParentId"].ToString())) {
                    parrents.Add(new Tuple<int, int>(dbParam.Id, Convert.ToInt32(row["ParentId"])));
                }

                if (!string.IsNullOrEmpty(dbParam.groupGuIdCode)) {
                    // Group codes are matched ordinally. With no match, GenericGroup is null and
                    // the item is added with a null group.
                    dbParam.GenericGroup =
                        this.GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, dbParam.groupGuIdCode) == 0);
                    this.Add(dbParam, dbParam.GenericGroup);
                }
                else {
                    this.Add(dbParam);
                }
            }

            // Links that name a missing child or parent are skipped, and children are appended in
            // row order.
            foreach (var parrent in parrents) {
                var child = this.GetById(parrent.Item1);
                var parrentItem = this.GetById(parrent.Item2);
                if (child == null || parrentItem == null) {
                    continue;
                }

                child.Parrent = parrentItem;
                parrentItem.Childs.Add(child);
            }
        }
        #endregion
        #region translations

        /// <summary>
        /// The translation hooks store nothing and always report success.
        /// </summary>
        public override bool SaveTranslatedLanguage(Language language) {
            return true;
        }

        public override bool LoadTranslatedLanguage(Language language) {
            return true;
        }

        public override bool LoadTranslatedLanguageFromDataBase(Language language, string path) {
            return true;
        }
        #endregion
    }
}
