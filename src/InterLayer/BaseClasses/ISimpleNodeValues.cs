/*
 * Contract for an object that holds a settable list of SimpleNode children and creates, removes
 * and modifies them; removal works by node reference, by integer id, or over a list, and
 * ModifyChild reports its outcome as a bool.
 */
using System.Collections.Generic;
using InterLayer.Common.CommonSimpleNodes;

namespace InterLayer.BaseClasses
{
    interface ISimpleNodeValues
    {
        List<SimpleNode> Values { get; set; }

        SimpleNode CreateNewChild(string name, string caption, string description);

        SimpleNode CreateNewChild(string name);

        void RemoveChild(SimpleNode node);

        void RemoveChild(int nodeId);

        void RemoveChilds(List<SimpleNode> nodes);

        bool ModifyChild(SimpleNode node, string name, string caption, string description, object ChildDataTypeNode);
    }
}
