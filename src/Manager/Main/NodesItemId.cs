using System;
using System.Collections.Generic;

namespace Manager.Main
{
    public class NodesItemId
    {
        String id;
        String nodeName;
        Type nodeType;
        /// <summary>
        /// ID representing this node
        /// </summary>
        public String Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Name of the node that is inside this node
        /// </summary>
        public String NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }
        /// <summary>
        /// Type displayed in this node
        /// </summary>
        public Type NodeType
        {
            get { return nodeType; }
            set { nodeType = value; }
        }
    }
    public class NodesItemIds:List<NodesItemId>
    {
    }
}
