/*
 * Holds a list of items with integer Ids and lets each item also be placed in one
 * GenericNamedGroup through its GenericGroup property. Adding, removing and moving items keeps the
 * group collection in step with the list. Derived lists supply XML loading and saving. This base
 * reads and writes the shared header and group sections, from XML or SQLite tables, and hands out
 * new Ids above both the largest Id present and the header's LastCreatedParameterId. Tree nodes
 * show grouped items under group nodes and ungrouped items after them. Per-language captions and
 * descriptions are written and read as XML keyed by group GuId or item Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common;
using InterLayer.Common.Errors;
using InterLayer.LanguageSupport;
using SmartHelpers;
using SmartHelpers.Randomizer;
using static InterLayer.InterLayer;

namespace InterLayer.BaseClasses
{
    /// <summary>
    /// T items carry an Id, a Name, regions and an optional group. TList is the concrete list type
    /// that GetByRegions and GetByRegion build and return, so filtered results keep the derived
    /// list's own type.
    /// </summary>
    [Serializable]
    public abstract class DataSetsBaseList<T, TList> : List<T>, IGeneralDataSet, IParameterGroups<T>, ILoadFromTheList
        where T : DataSetsBaseObject<T>, IObjectSavable
        where TList : List<T>, new()
    {
        #region Properties und attributes
        /// <summary>
        /// Stays null until a load or CopyHeaderData sets it. IsSavable and GetNewObjectSavingId
        /// skip their header checks while it is null.
        /// </summary>
        public ObjectHeaderData ObjectHeaderDataValues { get; protected set; }
        /// <summary>
        /// The constructor makes this non-null, but the public setter and the load methods replace
        /// the whole collection.
        /// </summary>
        public GenericNamedGroups<T> GenericNamedGroups { get; set; }

        /// <summary>
        /// Full type name of T, used as the source of every SavableError this list reports.
        /// </summary>
        private string TAG = typeof (T).ToString();
        #endregion

        #region Constructor

        protected DataSetsBaseList()
        {
            // No initializer sets the property, so a fresh list gets an empty group collection
            // here. The group methods can then enumerate it before any load.
            if (GenericNamedGroups == null)
                GenericNamedGroups = new GenericNamedGroups<T>();
        }

        #endregion

        #region save - load  interfaces and retrive from lists


        public abstract void LoadFromXml(XElement element);

        public abstract CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null);
        public abstract SavableErrors SaveList();
        public abstract XElement ToXml();

        /// <summary>
        /// Loads the list from the tables of the general database; lists kept only in XML have no tables.
        /// </summary>
        public virtual void LoadFromSqLite(string path)
        {
            throw new NotSupportedException($"{GetType().Name} is loaded only from XML");
        }

        /// <summary>
        /// Writes the translations of the list into the language pack of the given language; false when nothing was written.
        /// </summary>
        public virtual bool SaveTranslatedLanguage(Language language)
        {
            return false;
        }

        /// <summary>
        /// Reads the translations of the list from the language pack of the given language; false when none were read.
        /// </summary>
        public virtual bool LoadTranslatedLanguage(Language language)
        {
            return false;
        }

        /// <summary>
        /// Reads the translations of the list from the translator database; false when none were read.
        /// </summary>
        public virtual bool LoadTranslatedLanguageFromDataBase(Language language, string path)
        {
            return false;
        }

        /// <summary>
        /// All items with this Id are removed. First the Id is taken out of the group found by
        /// GroupGuId, then out of the list. Single throws when no group, or more than one, has the
        /// item's GuId. A group emptied here stays in GenericNamedGroups, whereas Remove(T) drops
        /// it.
        /// </summary>
        public bool RemoveById(int Id)
        {
            if (this.Any(x => x.Id == Id))
            {
                var node = this.GetById(Id);
                if (node.GenericGroup != null)
                    GenericNamedGroups.Single(x => x.GroupGuId == node.GenericGroup.GroupGuId).RemoveAll(x => x.Id == Id);
                RemoveAll(x => x.Id == Id);
                return true;
            }
            return false;
        }

        public bool RemoveByEntity(T Entity)
        {
            return RemoveById(Entity.Id);
        }

        /// <summary>
        /// SingleOrDefault returns null when the Id is absent and throws when two items share it.
        /// The Add overloads refuse a second item with an Id already present.
        /// </summary>
        public T GetById(int Id)
        {
            return this.SingleOrDefault(x => x.Id == Id);
        }

        /// <summary>
        /// Compares ordinally, optionally ignoring case. Throws when more than one item matches, so
        /// with "Speed" and "speed" present, an ignore-case lookup of either throws.
        /// </summary>
        public T GetByName(string name, bool ignoreCase = false)
        {
            return ignoreCase ? this.SingleOrDefault(x => string.Compare(x.Name, name, StringComparison.OrdinalIgnoreCase) == 0) : this.SingleOrDefault(x => string.CompareOrdinal(x.Name, name) == 0);
        }

        /// <summary>
        /// Returns every match, possibly an empty list. IsSavable uses the count to find duplicate
        /// names.
        /// </summary>
        public List<T> GetListByName(string name, bool ignoreCase = false)
        {
            return ignoreCase ? this.Where(x => string.Compare(x.Name, name, StringComparison.OrdinalIgnoreCase) == 0).ToList() : this.Where(x => string.CompareOrdinal(x.Name, name) == 0).ToList();
        }

        /// <summary>
        /// Collects every problem instead of stopping at the first one. A caller gets version,
        /// language, duplicate-name and per-item errors in one list. List-level errors use -2 for
        /// both node and parent Id.
        /// </summary>
        public SavableErrors IsSavable()
        {
            var setSavableError = new SavableErrors();
            if (ObjectHeaderDataValues != null && !ObjectHeaderDataValues.isComptabileVersion())
                setSavableError.Add(new SavableError(TAG, "Null", nodeId: -2, parentId: -2, errorEnum: SavableErrorEnum.InterLayerVersionMissmatch, note: "InterLayer saved with newer version than yours!"));
            // Only a locked language with Id above -1 that is not the base language blocks saving.
            // With no locked language the check passes.
            if (IntLayer.LockedLanguage != null && IntLayer.LockedLanguage.Id > -1 && !IntLayer.LockedLanguage.IsBaseLanguage)
                setSavableError.Add(new SavableError(TAG, "Null", nodeId: -2, parentId: -2, errorEnum: SavableErrorEnum.GeneralError, note: "Can only save when locked base language!"));
            foreach (var item in this)
            {
                // Each item rescans the whole list, so every member of a duplicate set gets its
                // own error. With "Speed" and "speed" present, two Duplicates errors are added.
                if (GetListByName(item.Name, ignoreCase: true).Count > 1)
                    setSavableError.Add(new SavableError(TAG, "Null", nodeId: item.Id, parentId: -1, errorEnum: SavableErrorEnum.Duplicates, note: $"More that one item with name:[ {item.Name} ]"));

                setSavableError.AddRange(item.IsSavable());
            }
            return setSavableError;
        }

        /// <summary>
        /// Raises the header's LastCreatedParameterId to the largest item Id before writing it.
        /// With Ids 3 and 7 and a stored value of 5 it becomes 7; a stored 9 stays 9. The passed
        /// header object itself is changed. A null header is replaced by a fresh one that is not
        /// stored back. The groups element follows the header element.
        /// </summary>
        public XElement CreateBaseXmlNode(ObjectHeaderData header, string baseName)
        {
            var headerXml = new XElement(baseName);

            if (header == null)
                header = new ObjectHeaderData();

            if(this.Count > 0)
            {
                var maxId = this.Max(x => x.Id);
                if (maxId > header.LastCreatedParameterId)
                    header.LastCreatedParameterId = maxId;
            }

            headerXml.Add(header.ToXml());
            headerXml.Add(CreateGroupsXmlNode());
            return headerXml;
        }

        public ObjectHeaderData LoadHeaderDataFromXmlNode(XElement xElementIn)
        {
            ObjectHeaderData headerDat = null;
            // When several HeaderData elements exist, the last one read wins. With none, a default
            // header is returned, never null.
            if (xElementIn.Element("HeaderData") != null)
                foreach (XElement xItem in xElementIn.Elements("HeaderData"))
                    headerDat = ObjectHeaderData.FromXML(xItem);
            else
                headerDat = new ObjectHeaderData();
            return headerDat;
        }

        public void UpdateMd5ChechSumInXmlHeader(XElement xElementIn, string Md5CheckSum)
        {
            // Requires both a HeaderData element and its MD5CheckSum child. XElement.Element
            // returns null for a missing one, so the assignment throws NullReferenceException.
            xElementIn.Element("HeaderData").Element("MD5CheckSum").Value = Md5CheckSum;
        }
        #endregion

        #region helpers

        /// <summary>
        /// Computes the next Id without reserving it, so two calls with no Add between them return
        /// the same value. Example: Ids 1 and 4 give 5; a header value of 9 gives 10 instead. An
        /// empty list with no header gives 0.
        /// </summary>
        public int GetNewObjectSavingId()
        {
            int myid = 0;
            if (this.Any())
                myid = this.Max(x => x.Id) + 1;
            if (ObjectHeaderDataValues != null && myid <= ObjectHeaderDataValues.LastCreatedParameterId)
                return ObjectHeaderDataValues.LastCreatedParameterId + 1;
            return myid;
        }
        #endregion

        #region methods
        #region Groups

        #region Add - Remove

        /// <summary>
        /// Looks the group up by GuId. When none matches, a new group is created with a random
        /// 32-character GuId and the passed string as its GroupName. That is how Add(parameter,
        /// groupName) turns an unknown name into a new group. The item is not taken out of any
        /// earlier group; MoveNodeToGroup does that first.
        /// </summary>
        public void AddNodeToGroupByGui(T param, string groupGui)
        {
            var groupNode = GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, groupGui) == 0);

            if (groupNode == null)
            {
                groupNode = new GenericNamedGroup<T>(StringRandomizer.RandomStringUpperLower(32, true))
                {
                    GroupName = groupGui
                };
                GenericNamedGroups.Add(groupNode);
            }

            param.GenericGroup = groupNode;
            groupNode.Add(param);
        }

        /// <summary>
        /// A null group leaves the item ungrouped.
        /// </summary>
        public void AddNodeToGroup(T param, GenericNamedGroup<T> genericNamedGroup)
        {
            if (genericNamedGroup != null)
                AddNodeToGroupByGui(param, genericNamedGroup.GroupGuId);
        }

        public void RemoveNodeFromGroupByGui(T param, string groupGui)
        {
            // Single throws when no group has this GuId. The inner Single throws when the item is
            // not in that group.
            var remove = GenericNamedGroups.Single(x => string.CompareOrdinal(x.GroupGuId, groupGui) == 0);
            remove.Remove(remove.Single(x => x.Id == param.Id));
            // A group left without items is dropped from the collection, found again by its
            // GroupName.
            if (remove.Count < 1)
                GenericNamedGroups.Remove(GenericNamedGroups.SingleOrDefault(x => x.GroupName == remove.GroupName));
            param.GenericGroup = null;
        }

        /// <summary>
        /// Does nothing for an item with no group.
        /// </summary>
        public void RemoveNodeFromGroup(T param)
        {
            if (param.GenericGroup != null)
                RemoveNodeFromGroupByGui(param, param.GenericGroup.GroupGuId);
        }

        public void MoveNodeToGroup(T param, string toGroupGui)
        {
            // The item must leave its old group before it is added. Otherwise it would be listed
            // in two groups. An unknown target GuId creates a new group named by that string.
            RemoveNodeFromGroup(param);
            AddNodeToGroupByGui(param, toGroupGui);
        }

        /// <summary>
        /// Matches on the item's groupGuIdCode. Returns the group's GuId, or an empty string when
        /// no group has it.
        /// </summary>
        public string IsInGroup(T param)
        {
            foreach (var item in GenericNamedGroups)
                if (string.CompareOrdinal(param.groupGuIdCode, item.GroupGuId) == 0)
                    return item.GroupGuId;
            return string.Empty;
        }

        /// <summary>
        /// The optional filter only decides which items can appear ungrouped. Group nodes list
        /// their group's members whether or not the filter passes them. Grouped members must
        /// contain the given regions (ContainsRegions), while ungrouped items need only any of them
        /// (ContainsAnyOfRegions). A group node is added even when none of its members pass the
        /// region test.
        /// </summary>
        public void CreateParametersTreeViewWithWhere(CTreeNode parentNode, string groupLeadingName, DataBaseRegions regions = null, Func<T, bool> funct = null)
        {
            IEnumerable<T> getChild = funct == null ? this : this.Where(funct);
            var leftOvers = new List<T>();
            leftOvers.AddRange(getChild);
            foreach (var groupItem in GenericNamedGroups)
            {
                var parNodeName = $"GeneralGroup.{groupLeadingName}.{groupItem.GroupName}";
                var GenGroupsParent = new CTreeNode(parNodeName)
                {
                    Name = $"GeneralGroup.{groupLeadingName}.{groupItem.GroupName}",
                    ForeColor = Color.SlateGray,
                    Text = "Group:" + groupItem.GroupName,
                    Tag = parNodeName
                };
                foreach (var childItem in groupItem)
                {
                    if (regions != null)
                    {
                        if (childItem.InRegions.ContainsRegions(regions))
                            GenGroupsParent.Nodes.Add(childItem.ToTreeViewNodes(null, null, regions));
                    }
                    else
                    {
                        GenGroupsParent.Nodes.Add(childItem.ToTreeViewNodes(null, null, regions));
                    }

                    // Removed from the leftovers even when the region test hid it, so a grouped
                    // item never reappears among the ungrouped nodes.
                    leftOvers.Remove(childItem);
                }
                parentNode.Nodes.Add(GenGroupsParent);
            }

            foreach (var item in leftOvers)
            {
                if (regions != null)
                {
                    if (item.InRegions.ContainsAnyOfRegions(regions))
                        parentNode.Nodes.Add(item.ToTreeViewNodes(null, null, regions));
                }
                else
                {
                    parentNode.Nodes.Add(item.ToTreeViewNodes(null, null, regions));
                }
            }
        }

        /// <summary>
        /// Same layout as CreateParametersTreeViewWithWhere with no filter: every list item not in
        /// a group is a leftover.
        /// </summary>
        public void CreateGroupParameterTreeView(CTreeNode parentNode, string groupLeadingName, DataBaseRegions regions = null)
        {
            var leftOvers = new List<T>();
            leftOvers.AddRange(this);
            foreach (var groupItem in GenericNamedGroups)
            {
                var parNodeName = $"GeneralGroup.{groupLeadingName}.{groupItem.GroupName}";
                var GenGroupsParent = new CTreeNode($"GeneralGroup.{groupLeadingName}.{groupItem.GroupName}")
                {
                    Name = $"GeneralGroup.{groupLeadingName}.{groupItem.GroupName}",
                    ForeColor = Color.SlateGray,
                    Text = "Group:" + groupItem.GroupName,
                    Tag = parNodeName
                };
                foreach (var childItem in groupItem)
                {
                    if (regions != null)
                    {
                        if (childItem.InRegions.ContainsRegions(regions))
                            GenGroupsParent.Nodes.Add(childItem.ToTreeViewNodes(null, null, regions));
                    }
                    else
                    {
                        GenGroupsParent.Nodes.Add(childItem.ToTreeViewNodes(null, null, regions));
                    }

                    leftOvers.Remove(childItem);
                }
                parentNode.Nodes.Add(GenGroupsParent);
            }

            foreach (var item in leftOvers)
            {
                if (regions != null)
                {
                    if (item.InRegions.ContainsAnyOfRegions(regions))
                        parentNode.Nodes.Add(item.ToTreeViewNodes(null, null, regions));
                }
                else
                {
                    parentNode.Nodes.Add(item.ToTreeViewNodes(null, null, regions));
                }
            }
        }

        #region Xml
        /// <summary>
        /// Skips empty groups. Each written group carries its index in the full collection, so the
        /// indexes can have gaps: with groups [empty, A], A is written with index 1.
        /// LoadGroupsDataFromXmlNode sorts on these indexes to restore the order.
        /// </summary>
        public XElement CreateGroupsXmlNode()
        {
            var groupsNode = new XElement("GenericGroups");
            foreach (var item in GenericNamedGroups)
                if (item.Count > 0)
                    groupsNode.Add(item.ToXML(GenericNamedGroups.IndexOf(item)));
            return groupsNode;
        }

        /// <summary>
        /// Rebuilds the group order from each group's pIndex attribute. A missing or empty
        /// attribute gives -1, which sorts first. OrderBy is stable, so groups with equal indexes
        /// keep their file order. A non-numeric pIndex makes Convert.ToInt32 throw. A missing
        /// GenericGroups element yields an empty collection.
        /// </summary>
        public GenericNamedGroups<T> LoadGroupsDataFromXmlNode(XElement xElementIn)
        {
            var groups = new GenericNamedGroups<T>();
            var providedGroups = new List<Tuple<int, GenericNamedGroup<T>>>();

            if (xElementIn.Element("GenericGroups") != null)
            {
                foreach (var item in xElementIn.Element("GenericGroups").Elements("GenericGroup"))
                {
                    var pIndex = -1;
                        if(!item.Attribute("pIndex").IsObjNullOrEmpty())
                            pIndex = Convert.ToInt32(item.Attribute("pIndex").Value);
                    providedGroups.Add(new Tuple<int, GenericNamedGroup<T>>(pIndex, GenericNamedGroup<T>.FromXML(item)));
                }
            }

            foreach (var x in providedGroups.OrderBy(x => x.Item1))
                groups.Add(x.Item2);


            return groups;
        }
        #endregion

        #region SqLite

        /// <summary>
        /// A null table gives an empty collection. Rows are added in table order.
        /// </summary>
        public GenericNamedGroups<T> LoadGroupsFromSqLite(DataTable groups)
        {
            var groupsOut = new GenericNamedGroups<T>();
            if (groups == null)
                return groupsOut;

            foreach (DataRow item in groups.Rows)
                groupsOut.Add(GenericNamedGroup<T>.FromSqLite(item));
            return groupsOut;
        }
        #endregion
        #endregion
        #endregion
        #region Misc

        public ObjectHeaderData LoadHeaderDataFromSqLite(DataTable headerDatas)
        {
            // Returns null unless the table holds exactly one row. The caller's header can then be
            // null after a SQLite load.
            if (headerDatas == null || headerDatas.Rows.Count != 1)
                return null;
            return ObjectHeaderData.FromSqLite(headerDatas.Rows[0]);
        }

        /// <summary>
        /// Copies the given header into the list's own header object rather than keeping the
        /// caller's instance. A null argument makes UpdateForType throw. Returns true whenever it
        /// does not throw.
        /// </summary>
        public bool CopyHeaderData(ObjectHeaderData headerData)
        {
            if (ObjectHeaderDataValues == null)
                ObjectHeaderDataValues = new ObjectHeaderData();
            UpdateForType(headerData, ObjectHeaderDataValues);
            return true;
        }

        /// <summary>
        /// Copies every public and non-public instance field of the source's runtime type,
        /// auto-property backing fields included. Reference-type fields end up shared between both
        /// objects, not cloned.
        /// </summary>
        static void UpdateForType<TChData>(TChData source, TChData destination)
        {
            if (source == null || destination == null)
            {
                throw new Exception("UpdateForType Argument(s) NULL");
            }

            var Fields = source.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var Field in Fields)
            {
                Field.SetValue(destination, Field.GetValue(source));
            }
        }

        #endregion

        #region LIST public overrides

        /// <summary>
        /// Refuses an item whose Id is already present and returns false. A negative position
        /// appends. A position past the end is clamped: with 3 items, position 10 inserts at index
        /// 3. The new keyword hides List.Add, so a call through a List&lt;T&gt; reference skips the
        /// Id check.
        /// </summary>
        public new bool Add(T parameter, int possition = -1)
        {
            if (this.Any(x => x.Id == parameter.Id))
                return false;

            if (possition < 0)
            {
                base.Add(parameter);
            }
            else
            {
                if (possition > Count)
                    possition = Count;
                base.Insert(possition, parameter);
            }
            return true;
        }

        public void Add(T parameter, string groupName, int possition = -1)
        {
            // Returning here keeps a rejected duplicate out of the groups as well. Add only
            // reports its refusal with false.
            if (this.Any(x => x.Id == parameter.Id))
                return;

            Add(parameter, possition);
            // An existing group with this name is reused by its GuId. Otherwise the name is passed
            // on, and AddNodeToGroupByGui creates a group named by it.
            var existingGroup = GenericNamedGroups.FirstOrDefault(x => string.CompareOrdinal(x.GroupName, groupName) == 0);
            AddNodeToGroupByGui(parameter, existingGroup != null ? existingGroup.GroupGuId : groupName);
        }

        public void Add(T parameter, GenericNamedGroup<T> genericNamedGroup, int possition = -1)
        {
            if (this.Any(x => x.Id == parameter.Id))
                return;

            Add(parameter, possition);

            if (genericNamedGroup != null)
                AddNodeToGroupByGui(parameter, genericNamedGroup.GroupGuId);
        }

        /// <summary>
        /// Returns false when no item has this Id. Otherwise the Id is taken out of every group
        /// that holds it before the item leaves the list.
        /// </summary>
        public new bool Remove(T parameter)
        {
            if (this.All(x => x.Id != parameter.Id))
                return false;

            var removeGenericGroups = new List<string>();
            foreach (var item in GenericNamedGroups)
            {
                if (item.Any(x => x.Id == parameter.Id))
                    item.Remove(item.Single(x => x.Id == parameter.Id));

                // Every group that is empty after this pass is collected, including groups that
                // were already empty before.
                if (item.Count < 1)
                    removeGenericGroups.Add(item.GroupName);
            }

            // Groups are dropped in a second loop because removing from GenericNamedGroups while
            // enumerating it would throw InvalidOperationException.
            foreach (var item in removeGenericGroups)
                GenericNamedGroups.Remove(GenericNamedGroups.SingleOrDefault(x => x.GroupName == item));

            base.Remove(parameter);

            return true;
        }

        #endregion

        #region public methods

        /// <summary>
        /// The position is an index in the list before the item leaves it. Example: in [A, G, B]
        /// with G grouped, moving A down targets B's index 2. Removing A gives [G, B], and
        /// inserting at 2 gives [G, B, A]. Remove also takes the item out of its groups; MoveUp and
        /// MoveDown use this overload only for items with no groupGuIdCode. An unknown Id or a
        /// negative position changes nothing.
        /// </summary>
        public void Move(T parameter, int possition = -1)
        {
            var internalParameter = GetById(parameter.Id);
            if (internalParameter == null)
                return;
            if (possition < 0)
                return;

            Remove(internalParameter);

            if (possition > Count)
                possition = Count;
            Insert(possition, parameter);
        }

        /// <summary>
        /// Reorders within one group only; the main list order is untouched. The position must be
        /// zero or more, because the default -1 reaches List.Insert unchanged and throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Move(T parameter, GenericNamedGroup<T> group, int possition = -1)
        {
            if (group == null)
                return;

            group.Remove(parameter);

            if (possition > group.Count)
                possition = group.Count;
            group.Insert(possition, parameter);
        }

        public void MoveUp(T node)
        {


            // An ungrouped item swaps places with the previous ungrouped item, skipping grouped
            // ones in between. A group member moves within its group.
            if (String.IsNullOrEmpty(node.groupGuIdCode))
            {
                var inList = this.Where(x => String.IsNullOrEmpty(x.groupGuIdCode)).ToList();
                var nodeIndex = inList.FindIndex(x => x.Id == node.Id);
                // Catches both the first ungrouped item (index 0) and an item not found (-1).
                if (nodeIndex < 1)
                    return;

                var nextItem = inList[nodeIndex - 1];
                var moveToPossition = FindIndex(x => x.Id == nextItem.Id);
                // The target is the neighbour's index in the full list. In [A, B, C], moving C up
                // targets 1: removing C gives [A, B], and inserting at 1 gives [A, C, B].
                Move(node, moveToPossition);
                return;
            }

            var group = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == node.groupGuIdCode);

            if (group == null)
                return;

            var index = group.FindIndex(x => x.Id == node.Id);
            if (index < 1)
                return;

            var nextGroupItem = group[index - 1];
            var movePossitionGroup = group.FindIndex(x => x.Id == nextGroupItem.Id);
            // The neighbour sits at index - 1, so the item is reinserted in front of it after its
            // own removal.
            Move(node, group, movePossitionGroup);
        }

        public void MoveDown(T node)
        {
            if (String.IsNullOrEmpty(node.groupGuIdCode))
            {
                var inList = this.Where(x => String.IsNullOrEmpty(x.groupGuIdCode)).ToList();
                var nodeIndex = inList.FindIndex(x => x.Id == node.Id);
                // The last ungrouped item stays where it is.
                if (nodeIndex == inList.Count - 1)
                    return;

                var nextItem = inList[nodeIndex + 1];
                var moveToPossition = FindIndex(x => x.Id == nextItem.Id);
                Move(node, moveToPossition);
                return;
            }

            var group = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == node.groupGuIdCode);
            if (group == null)
                return;

            var index = group.FindIndex(x => x.Id == node.Id);
            if (index == group.Count - 1)
                return;
            var nextGroupItem = group[index + 1];
            var movePossitionGroup = group.FindIndex(x => x.Id == nextGroupItem.Id);
            // In group [X, Y, Z], moving X down targets index 1. Removing X gives [Y, Z], and
            // inserting at 1 gives [Y, X, Z].
            Move(node, group, movePossitionGroup);
        }

        /// <summary>
        /// An unknown group or a negative position changes nothing. A position past the end is
        /// clamped to the end of the group collection.
        /// </summary>
        public void Move(GenericNamedGroup<T> group, int possition = -1)
        {
            var internalGroup = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == group.GroupGuId);

            if (internalGroup == null)
                return;

            if (possition < 0)
                return;

            GenericNamedGroups.Remove(group);

            if (possition > GenericNamedGroups.Count)
                possition = GenericNamedGroups.Count;
            GenericNamedGroups.Insert(possition, internalGroup);

        }

        public void MoveUp(GenericNamedGroup<T> group)
        {
            // The first group, or a group not in the collection (index -1), stays put.
            var index = GenericNamedGroups.IndexOf(group);
            if (index < 1)
                return;

            Move(group, index - 1);
        }

        public void MoveDown(GenericNamedGroup<T> group)
        {
            // With groups [G0, G1, G2], moving G0 down calls Move(G0, 1). Removing it gives [G1,
            // G2], and inserting at 1 gives [G1, G0, G2].
            var index = GenericNamedGroups.IndexOf(group);
            if (index == GenericNamedGroups.Count - 1)
                return;
            Move(group, index + 1);
        }

        #endregion

        /// <summary>
        /// Replaces both the header and the whole group collection. Existing groups are discarded,
        /// and a missing header element still yields a default header.
        /// </summary>
        protected void LoadHeaderAndGroupDataFromXml(XElement xElementIn)
        {
            ObjectHeaderDataValues = LoadHeaderDataFromXmlNode(xElementIn);
            GenericNamedGroups = LoadGroupsDataFromXmlNode(xElementIn);
        }

        protected void LoadHeaderAndGroupDataFromSqLite(DataTable groups, DataTable headerDatas = null)
        {
            // A null groups table leaves an empty collection. The header is null unless
            // headerDatas has exactly one row.
            GenericNamedGroups = LoadGroupsFromSqLite(groups);
            ObjectHeaderDataValues = LoadHeaderDataFromSqLite(headerDatas);
        }

        /// <summary>
        /// Sets the caption and description for each row's group in groupsIn. Single throws when a
        /// row names a GroupGuId that groupsIn does not contain. DBNull cells convert to empty
        /// strings and are set as such.
        /// </summary>
        protected void TranslateHeaderAndGroupDataFromSqlLite(Language language, DataTable groups, DataTable headerDatas, GenericNamedGroups<T> groupsIn)
        {
            foreach (DataRow item in groups.Rows)
            {
                var groupId = item["GroupGuId"].ToString();
                var genericGroup = groupsIn.Single(x => x.GroupGuId == groupId);
                genericGroup.SetTranslatedCaption(language, item["Caption"].ToString());
                genericGroup.SetTranslatedDescription(language, item["Description"].ToString());
            }
        }

        public void LoadFromStream(Stream strmIn)
        {
            // The stream is closed in finally, even when parsing or LoadFromXml throws, so the
            // caller cannot read from it afterwards.
            try
            {
                var element = XElement.Load(strmIn);
                if (element != null)
                    LoadFromXml(element);
            }
            finally
            {
                strmIn.Close();
            }
        }

        /// <summary>
        /// Opens the file read-only. A missing file throws before anything is loaded.
        /// LoadFromStream closes the stream.
        /// </summary>
        public void LoadList(string filePath)
        {
            var myStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            LoadFromStream(myStream);
        }
        #endregion
        #region class methods to manipulate

        /// <summary>
        /// Builds a new TList that holds the same item instances; the group collection is not
        /// carried over. When the flag is set, items whose regions contain master region -1000 are
        /// left out.
        /// </summary>
        public TList GetByRegions(DataBaseRegions regions, bool eliminateItemsInDevelopmentRegion = false)
        {
            var _List = new TList();
            var newList = this.Where(x => x.InRegions.ContainsRegions(regions));
            if (eliminateItemsInDevelopmentRegion)
                newList = newList.Where(x => !x.InRegions.ContainsMasterRegion(-1000));
            _List.AddRange(newList);
            return _List;
        }

        public TList GetByRegion(DataBaseRegion region, bool eliminateItemsInDevelopmentRegion = false)
        {
            var _List = new TList();
            // Items with null InRegions are skipped here before the region test.
            var newList = this.Where(x => x.InRegions != null && x.InRegions.ContainsRegion(region));
            if (eliminateItemsInDevelopmentRegion)
                newList = newList.Where(x => !x.InRegions.ContainsMasterRegion(-1000));
            _List.AddRange(newList);
            return _List;
        }

        #endregion

        #region Translation

        protected XElement LoadGenericXml(FileInfo fileInfo)
        {
            XElement xElement = null;
            // The using block disposes the file stream even when XElement.Load throws on malformed
            // XML.
            using (var stream = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read))
            {
                xElement = XElement.Load(stream);
                stream.Close();
            }
           
            return xElement;
        }

        /// <summary>
        /// Writes one GenericGroup element, keyed by GroupGuId, for each group that has a caption
        /// or description in this language. Groups with neither are left out, and empty values get
        /// no element. LoadTranlatedGroups reads this same shape back.
        /// </summary>
        protected XElement TranslateGroups(Language language)
        {
            var translatedGroups = new XElement("GenericGroups");
            foreach (var item in GenericNamedGroups)
            {
                var groupCaption = item.GetGroupCaption(language);
                var groupDescription = item.GetGroupDescription(language);
                if (!string.IsNullOrEmpty(groupCaption) || !string.IsNullOrEmpty(groupDescription))
                {
                    var xEgroup = new XElement("GenericGroup");
                    xEgroup.Add(new XElement("GroupGuId", item.GroupGuId));
                    if (!string.IsNullOrEmpty(groupCaption))
                        xEgroup.Add(new XElement("GroupCaption", groupCaption));
                    if (!string.IsNullOrEmpty(groupDescription))
                        xEgroup.Add(new XElement("GroupDescription", groupDescription));
                    translatedGroups.Add(xEgroup);
                }
            }
            return translatedGroups;
        }

        protected void LoadTranlatedGroups(Language language, XElement element)
        {
            // A null element, or one with no GenericGroup children, loads nothing.
            if (element == null || element.Elements("GenericGroup").IsObjNullOrEmpty())
                return;

            foreach (var xElementgroup in element.Elements("GenericGroup"))
            {
                // Every GenericGroup entry must have a GroupGuId child, or the Value read throws
                // NullReferenceException.
                var groupId = xElementgroup.Element("GroupGuId").Value;
                var groupCaption = xElementgroup.Element("GroupCaption")?.Value ?? string.Empty;
                var groupDescription = string.Empty;
                if (!xElementgroup.Element("GroupDescription").IsObjNullOrEmpty())
                    groupDescription = xElementgroup.Element("GroupDescription").Value;

                // GuIds not present in this list's groups are skipped. Empty caption or
                // description values leave the existing translation untouched.
                var group = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == groupId);
                if (group != null)
                {
                    if (!string.IsNullOrEmpty(groupCaption))
                        group.SetTranslatedCaption(language, groupCaption);
                    if (!string.IsNullOrEmpty(groupDescription))
                        group.SetTranslatedDescription(language, groupDescription);
                }
            }
        }

        protected XElement TranslateElements(Language language, string elementName, string elementsName)
        {
            var headerXml = new XElement(elementName);

            // Sorting by Id makes the output order independent of the list order.
            foreach (var item in this.OrderBy(x => x.Id))
                headerXml.Add(item.TranslateElement(language, elementsName));
            return headerXml;
        }

        protected void LoadTranslatedElements(Language language, XElement xElementIn)
        {
            // Each child must carry Caption and Description elements and an Id attribute, or
            // reading them throws. Ids not in the list are skipped. Unlike the group loader, empty
            // strings are still set as translations.
            foreach (var node in xElementIn.Elements())
            {
                var caption = node.Element("Caption").Value;
                var description = node.Element("Description").Value;
                var item = GetById(Convert.ToInt32(node.Attribute("Id").Value));

                if(item != null)
                {
                    item.SetTranslatedCaption(language, caption);
                    item.SetTranslatedDescription(language, description);
                }
             }
        }
        #endregion

    }


}
