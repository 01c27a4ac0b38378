/*
 * Contract for building a CTreeNode from a list of nodes to attach, with an optional coloring flag
 * and nodePrependix string.
 */
using System.Collections.Generic;

namespace InterLayer.BaseClasses
{
    interface IToTreeViewNodes
    {
        CTreeNode ToTreeViewNodes(List<CTreeNode> NodesToAttach, bool coloring = false, string nodePrependix = null);
    }
}
