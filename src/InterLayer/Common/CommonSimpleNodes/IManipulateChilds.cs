/*
 * Contract for creating, removing and modifying child items of type T, with removal by item, by
 * integer id or over a sequence.
 */
using System.Collections.Generic;
using InterLayer.BaseClasses;

namespace InterLayer.Common.CommonSimpleNodes
{
    public interface IManipulateChilds<T>
    {
        /// <summary>
        /// A call with three arguments binds to the next overload, because C# prefers the candidate
        /// that needs no omitted optional parameter.
        /// </summary>
        T CreateNewChild(string name, string caption, string description, object parrent = null);

        T CreateNewChild(string name, string caption, string description);

        T CreateNewChild(string name);

        void RemoveChilds(IEnumerable<T> nodes);

        void RemoveChild(T node);

        void RemoveChild(int nodeId);

        bool ModifyChild(T node, string name, string caption, string description);
    }
}
