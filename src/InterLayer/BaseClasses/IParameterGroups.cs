/*
 * Generic contract for sorting items of type T into named groups, addressed either by a group name
 * string or by a GenericNamedGroup, and for rendering those groups as tree nodes under a parent
 * CTreeNode, optionally with DataBaseRegions.
 */
using InterLayer.BaseClasses.Regions;

namespace InterLayer.BaseClasses
{
    interface IParameterGroups<T>
    {
        void AddNodeToGroupByGui(T param, string groupName);

        void AddNodeToGroup(T param, GenericNamedGroup<T> genericNamedGroup);

        void RemoveNodeFromGroupByGui(T param, string groupName);

        void RemoveNodeFromGroup(T param);

        void MoveNodeToGroup(T param, string toGroupGui);

        string IsInGroup(T param);

        void CreateGroupParameterTreeView(CTreeNode parentNode, string groupLeadingName, DataBaseRegions regions = null);
    }
}
