/*
 * A Windows Forms tree node that also carries a key/value pair, so a UI node can hold an auxiliary
 * object beside its own Tag. Two unrelated sources feed the IDictionaryEnumerator members. Key,
 * Value and Entry read the stored DictionaryEntry. Current, MoveNext and Reset walk this node's
 * own child collection through one enumerator taken on the first MoveNext.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace InterLayer
{
    /// <summary>
    /// The class represents a tree node class. Each node can also be enumerated to a dictionary entry,
    /// which contains a TreeNode-Node Name and Node Backbone Object. The latter is now declared as an object.
    /// Ne of the most important reasons for this class is that some of the selected treeViewNodes also need information
    /// an auxiliary object.
    /// </summary>
    public class CTreeNode : System.Windows.Forms.TreeNode, IDictionaryEnumerator
    {
        /// <summary>
        /// This is a struct held by value. NodeKey and NodeValue write into this field directly,
        /// while Entry hands callers a copy that cannot change the node.
        /// </summary>
        private DictionaryEntry nodeEntry;
        private IEnumerator enumerator;

        /// <summary>
        /// Conctructor with name
        /// </summary>
        /// <param name="name"></param>
        public CTreeNode(string name) : base(name)
        {
            // The child-node enumerator is taken on the first MoveNext after construction or Reset,
            // so children added before that call are included.
            enumerator = null;
        }
        /// <summary>
        /// Constructor witout the name
        /// </summary>
        public CTreeNode()
        {
            enumerator = null;
        }

        /// <summary>
        /// Get or set the TreeView node ID.
        /// </summary>
        public System.String NodeKey
        {
            // ToString is called on the stored key, so NodeKey must be set before it is read.
            get { return this.nodeEntry.Key.ToString(); }
            set { this.nodeEntry.Key = value; }
        }
        /// <summary>
        /// Get or set a node value. The generic object can be in principle, also a real PhyBackBoard
        /// object.
        /// </summary>
        public object NodeValue
        {
            get { return this.nodeEntry.Value; }
            set { this.nodeEntry.Value = value; }
        }
        /// <summary>
        /// View Node Dictionary entry - which contains a Node ID and 
        /// a Node value.
        /// </summary>
        public DictionaryEntry Entry
        {
            get { return this.nodeEntry; }
        }

        /// <summary>
        /// Moves to the next element in the collection.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            // Advances through the child nodes, not through the dictionary entry, so Key and Value
            // do not change as the enumeration moves.
            if (enumerator == null)
                enumerator = this.Nodes.GetEnumerator();
            return enumerator.MoveNext();
        }
        /// <summary>
        /// Current element of the child nodes enumerator.
        /// </summary>
        public Object Current
        {
            get { return enumerator == null ? null : enumerator.Current; }
        }
        /// <summary>
        /// Node ID in the dictionary entry
        /// </summary>
        public Object Key
        {
            get { return this.nodeEntry.Key; }
        }
        /// <summary>
        /// Node Backpack Object.
        /// </summary>
        public Object Value
        {
            get { return this.nodeEntry.Value; }
        }

        /// <summary>
        /// Reset Enumerator
        /// </summary>
        public void Reset()
        {
            enumerator = null;
        }
    }
}
