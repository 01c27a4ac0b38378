/*
 * Keeps, for one base object, a group's parameters in two parallel ordered lists: plain
 * DataBaseParameter items and the DataBaseBaseObjectParameter wrappers that carry them. AddToGroup
 * and RemoveFromGroup change both lists together, matching by parameter Id. MoveUp and MoveDown
 * reorder each list through its own Move overload, so both orders shift by the same step.
 * DataBaseBaseObjectParameter itself just pairs a parameter with an optional group GUID string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using InterLayer.DBParameters.DataSets.DataBaseParameters;

namespace InterLayer.DBParameters.DataSets.DataBaseBase
{
    /// <summary>
    /// Pairs a parameter with a group GUID; a null GUID, as the one-argument constructor leaves it,
    /// marks the entries that the collection's MoveUp and MoveDown use as neighbours.
    /// </summary>
    public class DataBaseBaseObjectParameter
    {
        public DataBaseBaseObjectParameter()
        {
        }

        public DataBaseBaseObjectParameter(DataBaseParameter param, string groupGuId)
        {
            Parameter = param;
            ParameterBaseObjectsGroupGuId = groupGuId;
        }

        public DataBaseBaseObjectParameter(DataBaseParameter param)
        {
            Parameter = param;
        }

        public string ParameterBaseObjectsGroupGuId { get; set; }
        public DataBaseParameter Parameter { get; set; }

    }

    public class DataBaseObjectParameterWithBaseObject
    {
        public DataBaseBaseObject BaseObject { get; set; }
        public List<DataBaseParameter> ParameterList
        {
            get { return _parameterList; }
            set { _parameterList = value; }
        }
        private List<DataBaseParameter> _parameterList = new List<DataBaseParameter>();

        /// <summary>
        /// Used only for moving items, it is the same list as ParameterBase
        /// </summary>
        public List<DataBaseBaseObjectParameter> BaseObjectParameterList
        {
            get { return _baseObjectParameterList; }
            set { _baseObjectParameterList = value; }
        }
        private List<DataBaseBaseObjectParameter> _baseObjectParameterList = new List<DataBaseBaseObjectParameter>();

        public DataBaseObjectParameterWithBaseObject(DataBaseBaseObject baseBase)
        {
            BaseObject = baseBase;
        }

        public void AddToGroup(DataBaseBaseObject baseObject, DataBaseBaseObjectParameter baseParameter)
        {
            // Duplicates are judged by Id against ParameterList only; if the Id is already there,
            // neither list changes and the new wrapper is dropped.
            if (ParameterList.Any(x => x.Id == baseParameter.Parameter.Id)) return;
            ParameterList.Add(baseParameter.Parameter);
            BaseObjectParameterList.Add(baseParameter);
        }
        public void RemoveFromGroup(DataBaseBaseObject baseObject, DataBaseBaseObjectParameter parameter)
        {
            // Every entry with the matching Id leaves both lists; an absent Id leaves both
            // unchanged.
            BaseObjectParameterList.RemoveAll(x => x.Parameter.Id == parameter.Parameter.Id);
            ParameterList.RemoveAll(x => x.Id == parameter.Parameter.Id);
        }


        /// <summary>
        /// Moves parameter possition
        /// </summary>
        /// <param name="possition">Possition, first index=0; negative values are ignored</param>
        /// <param name="parameter">Parameter to move</param>
        public void Move(DataBaseParameter parameter, int possition = -1)
        {
            // SingleOrDefault throws if two entries share the Id and returns null when none does,
            // which ends the call.
            var parameterln = ParameterList.SingleOrDefault(x => x.Id == parameter.Id);// List Node
            if (parameterln == null) return;
            if (possition < 0) return;
            ParameterList.Remove(parameterln);
            // After the removal the list is one shorter, so a position past the end is clamped to
            // an append; e.g. with 3 items, moving to 9 leaves 2 items and inserts at 2, the last
            // slot.
            if (possition > ParameterList.Count) possition = ParameterList.Count;
            ParameterList.Insert(possition, parameter);
        }

        /// <summary>
        /// Moves parameter possition
        /// </summary>
        /// <param name="possition">Possition, first index=0; negative values are ignored</param>
        /// <param name="parameter">Parameter to move</param>
        public void Move(DataBaseBaseObjectParameter parameter, int possition = -1)
        {
            var parameterln = BaseObjectParameterList.SingleOrDefault(x => x.Parameter.Id == parameter.Parameter.Id);// List Node
            if (parameterln == null) return;
            if (possition < 0) return;
            BaseObjectParameterList.Remove(parameterln);
            if (possition > BaseObjectParameterList.Count) possition = BaseObjectParameterList.Count;
            BaseObjectParameterList.Insert(possition, parameter);
        }
        public void MoveUp(DataBaseBaseObjectParameter node)
        {
            // Example: [A,B,C], MoveUp(C): C is at 2 and B at 1; Move(C,1) removes C, giving
            // [A,B], and inserts at 1, giving [A,C,B].
            var currentItemIndex = BaseObjectParameterList.FindIndex(x => x.Parameter.Id == node.Parameter.Id);
            // Both -1 (not found) and 0 (already first) return here, so ParameterList is not
            // touched either.
            if (currentItemIndex < 1) return;
            var nextItem = BaseObjectParameterList[currentItemIndex - 1];
            var nextItemLastIndex = BaseObjectParameterList.FindIndex(x => x.Parameter.Id == nextItem.Parameter.Id);
            Move(node, nextItemLastIndex);

            //This is not mistake, method calls similar method
            currentItemIndex = ParameterList.FindIndex(x => x.Id == node.Parameter.Id);
            if (currentItemIndex < 1) return;
            // The same step is repeated on ParameterList, located by Id, so the plain parameter
            // also moves one place up.
            var nextItemPr = ParameterList[currentItemIndex - 1];
            var nextItemLastIndexPr = ParameterList.FindIndex(x => x.Id == nextItemPr.Id);
            Move(node.Parameter, nextItemLastIndexPr);
        }

        public void MoveDown(DataBaseBaseObjectParameter node)
        {
            var currentItemIndex = BaseObjectParameterList.FindIndex(x => x.Parameter.Id == node.Parameter.Id);
            // Example: [A,B,C], MoveDown(A): B is at 1; Move(A,1) removes A, giving [B,C], and
            // inserts at 1, giving [B,A,C]. A node that is not found gives index -1, so item 0 is
            // read, but Move then finds no node and returns.
            if (currentItemIndex == BaseObjectParameterList.Count - 1) return;
            var nextItem = BaseObjectParameterList[currentItemIndex + 1];
            var nextItemLastIndex = BaseObjectParameterList.FindIndex(x => x.Parameter.Id == nextItem.Parameter.Id);
            Move(node, nextItemLastIndex);

            //This is not mistake, method calls similar method
            var parameterItemIndex = ParameterList.FindIndex(x => x.Id == node.Parameter.Id);
            if (parameterItemIndex == ParameterList.Count - 1) return;
            var nextItemPr = ParameterList[parameterItemIndex + 1];
            var nextItemLastIndexPr = ParameterList.FindIndex(x => x.Id == nextItemPr.Id);
            Move(node.Parameter, nextItemLastIndexPr);
        }
    }
}
