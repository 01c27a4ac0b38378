/*
 * Turns a flat set of tree-view items, each naming its parent by id, into linked nodes.
 * FlatObjectsToRecursiveObjects wraps every item in a node keyed by Id, groups items by ParentID
 * and attaches each group to its matching node through AddChildren, which also sets each child's
 * Parent. The returned collection holds every node, roots and children alike, plus the id lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Manager.Database.Interfaces;

namespace Manager.Database.GUIDataHelper
{
    public class RecursiveTreeViewData
    {
        string id;
        RecursiveTreeViewData parent;
        ITreeViewData treeViewData;
        List<RecursiveTreeViewData> children;
        public RecursiveTreeViewData()
        {
        }

        public string Id
        {
            get { return id; }
            private set { id = value; }
        }

        public RecursiveTreeViewData Parent
        {
            get { return parent; }
            private set { parent = value; }
        }

        public ITreeViewData iTVD
        { 
            get { return treeViewData; }
            private set { treeViewData = value; }
        }

        public IEnumerable<RecursiveTreeViewData> Children
        {
            // An unset child list reads as empty, so leaf nodes can be enumerated without null
            // checks.
            get { return children ?? System.Linq.Enumerable.Empty<RecursiveTreeViewData>(); }
        }
        
        public void AddChildren(IEnumerable<RecursiveTreeViewData> children)
        {
            if (children == null)
                throw new ArgumentNullException(nameof(children));

            // The first call copies the given items into a new list and later calls append, so
            // repeated calls accumulate children.
            if (this.children == null)
                this.children = new List<RecursiveTreeViewData>(children);
            else
                this.children.AddRange(children);

            foreach (var child in children)
                child.Parent = this;
        }

        /// <summary>
        /// This static method takes a flat list of objects (FlatDataObject) and converts them into recursive objects 
        /// that match the original data structure, but the resulted object is now a tree structure instead of a flat list.
        /// </summary>
        /// <param name="flatObjects">Collection of flat data structures which will be converted into a tree structure</param>
        public static RecursiveTreeViewdataCollection FlatObjectsToRecursiveObjects(IEnumerable<ITreeViewData> flatObjects)
        {
            // ToDictionary throws if two items share an Id, so ids must be unique.
            var itemDictionary = flatObjects.Select(c => new RecursiveTreeViewData()
            {
                iTVD = c,
                id = c.Id,
            }).ToDictionary(c => c.id); // keep it for later lookups

            // Items with a null ParentID stay roots, and an item whose ParentID matches no Id
            // fails the TryGetValue check and also stays parentless.
            foreach (var groupedByParentId in flatObjects.Where(c => c.ParentID != null).GroupBy(c => c.ParentID))
            {
                RecursiveTreeViewData container;
                if (itemDictionary.TryGetValue(groupedByParentId.Key, out container))
                {
                    container.AddChildren(groupedByParentId.Select(c => itemDictionary[c.Id]).ToList());

                    foreach (var child in container.Children)
                        child.Parent = container;
                }
            }

            var returnCollection = new RecursiveTreeViewdataCollection();
            returnCollection.list = itemDictionary.Values.ToList();
            returnCollection.ItemDictionary = itemDictionary;
            return returnCollection;
        }

        /// <summary>
        /// Depth-first, each child before its own subtree: if A has children B then C and B has
        /// child D, A yields B, D, C, without A itself.
        /// </summary>
        public IEnumerable<ITreeViewData> GetAllDescendants()
        {
            List<ITreeViewData> allDescendants = new List<ITreeViewData>();
            foreach (RecursiveTreeViewData child in this.Children)
            {
                allDescendants.Add(child.iTVD);
                allDescendants.AddRange(child.GetAllDescendants());
            }
            return allDescendants;
        }
        
    }
}
