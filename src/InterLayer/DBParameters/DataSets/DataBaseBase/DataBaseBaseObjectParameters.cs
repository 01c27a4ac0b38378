/*
 * Holds the parameters of one base object as wrappers, with Add overloads that skip any parameter
 * whose Id is already present. The region filters return new collections tied to the same base
 * object. Group lookup searches the shared InternalDataBaseParameterGroups on
 * IntLayer.DbBaseObjects for the group that lists this base object with the given parameter.
 * MoveUp and MoveDown step an entry past its nearest neighbour that has no group GUID, using Move
 * to remove the entry and put it back in the full list.
 */
using System.Collections.Generic;
using System.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using static InterLayer.InterLayer;

namespace InterLayer.DBParameters.DataSets.DataBaseBase
{
    public class DataBaseBaseObjectParameters : List<DataBaseBaseObjectParameter>
    {
        /// <summary>
        /// Kept so that filtered copies belong to the same base object and so group lookups can
        /// match its Id.
        /// </summary>
        private DataBaseBaseObject _baseBaseObject;

        public DataBaseBaseObjectParameters(DataBaseBaseObject baseObject)
        {
            _baseBaseObject = baseObject;
        }


        /// <summary>
        /// Adauga parametrul in lista, daca nu exista deja un parametru cu acelasi Id
        /// </summary>
        /// <param name="param">parametrul care se transforma in DataBaseBaseObjectParameter si se adauga in list</param>
        public new void Add(DataBaseParameter param)
        {
            if (this.Any(x => x.Parameter.Id == param.Id)) return;
            base.Add(new DataBaseBaseObjectParameter(param, null));
        }


        public new void Remove(DataBaseParameter param)
        {
            // Returns early when no entry has the Id; otherwise RemoveAll drops each entry that
            // has it.
            if (this.All(x => x.Parameter.Id != param.Id)) return;
            this.RemoveAll(x => x.Parameter.Id == param.Id);
        }
        public void Add(DataBaseParameter param, string groupGuId)
        {
            if (this.Any(x => x.Parameter.Id == param.Id)) return;
            base.Add(new DataBaseBaseObjectParameter(param, groupGuId));
        }


        #region Get by regions
        public DataBaseBaseObjectParameters GetByRegions(DataBaseRegions regions, bool eliminateItemsInDevelopmentRegion = false)
        {
            var newNode = new DataBaseBaseObjectParameters(_baseBaseObject);
            // The result holds the same wrapper objects as this list, so changes made to an item
            // through the result show here too.
            var selectedItems = this.Where(x => x.Parameter.InRegions.ContainsRegions(regions));

            // Only when asked, entries whose regions contain master region -1000 are dropped after
            // the region match.
            if (eliminateItemsInDevelopmentRegion)
            {
                //Dev and prog regions are inside prog
                //Develop does not contain Prog
                selectedItems = selectedItems.Where(x => !x.Parameter.InRegions.ContainsMasterRegion(-1000));
            }
            newNode.AddRange(selectedItems);
            return newNode;
        }

        public DataBaseBaseObjectParameters GetByRegion(DataBaseRegion region, bool eliminateItemsInDevelopmentRegion = false)
        {
            var newNode = new DataBaseBaseObjectParameters(_baseBaseObject);
            var selectedItems = this.Where(x => x.Parameter.InRegions.ContainsRegion(region));
            if (eliminateItemsInDevelopmentRegion)
            {
                //Dev and prog regions are inside prog
                //Develop does not contain Prog
                selectedItems = selectedItems.Where(x => !x.Parameter.InRegions.ContainsMasterRegion(-1000));
            }
            newNode.AddRange(selectedItems);
            return newNode;
        }
        #endregion


        public GenericNamedGroup<DataBaseObjectParameterWithBaseObject> getParameterGroup(DataBaseBaseObjectParameter parameter)
        {
            // SingleOrDefault returns null when no group matches and throws when more than one
            // group holds this base object together with the parameter Id.
            return IntLayer.DbBaseObjects.InternalDataBaseParameterGroups.SingleOrDefault(x => x.Any(y => (y.BaseObject.Id == _baseBaseObject.Id) && (y.ParameterList.Any(z => z.Id == parameter.Parameter.Id))));
        }

        public GenericNamedGroup<DataBaseObjectParameterWithBaseObject> getParameterGroup(DataBaseParameter parameter)
        {
            return IntLayer.DbBaseObjects.InternalDataBaseParameterGroups.SingleOrDefault(x => x.Any(y => (y.BaseObject.Id == _baseBaseObject.Id) && (y.ParameterList.Any(z => z.Id == parameter.Id))));
        }


        /// <summary>
        /// Moves parameter possition
        /// </summary>
        /// <param name="possition">Possition, first index=0; negative values are ignored</param>
        /// <param name="parameter">Parameter to move</param>
        public void Move(DataBaseBaseObjectParameter parameter, int possition = -1)
        {
            var parameterln = this.SingleOrDefault(x => x.Parameter.Id == parameter.Parameter.Id);// List Node
            if (parameterln == null) return;
            if (possition < 0) return;
            // parameterln is a wrapper, so this call resolves to List.Remove, not the Id-based
            // Remove above, and takes out that one found instance.
            Remove(parameterln);
            if (possition > Count) possition = Count;
            this.Insert(possition, parameter);
        }

        public void MoveUp(DataBaseBaseObjectParameter node)
        {
            // Only entries with a null or empty group GUID count as neighbours, so grouped entries
            // between them are skipped. Example: [A,G,B] with only G grouped; MoveUp(B) finds A at
            // full index 0, and Move(B,0) gives [B,A,G].
            var parameterList = this.Where(x => string.IsNullOrEmpty(x.ParameterBaseObjectsGroupGuId)).ToList();
            var currentItemIndex = parameterList.FindIndex(x => x.Parameter.Id == node.Parameter.Id);
            if (currentItemIndex < 1) return;
            var nextItem = parameterList[currentItemIndex - 1];
            var nextItemLastIndex = FindIndex(x => x.Parameter.Id == nextItem.Parameter.Id);
            Move(node, nextItemLastIndex);
        }

        public void MoveDown(DataBaseBaseObjectParameter node)
        {
            var parameterList = this.Where(x => string.IsNullOrEmpty(x.ParameterBaseObjectsGroupGuId)).ToList();
            var currentItemIndex = parameterList.FindIndex(x => x.Parameter.Id == node.Parameter.Id);
            // Example with [A,G,B]: MoveDown(A) finds B at full index 2; removing A leaves [G,B],
            // and inserting at 2 gives [G,B,A].
            if (currentItemIndex == parameterList.Count - 1) return;
            var nextItem = parameterList[currentItemIndex + 1];
            var nextItemLastIndex = FindIndex(x => x.Parameter.Id == nextItem.Parameter.Id);
            Move(node, nextItemLastIndex);
        }
    }
}
