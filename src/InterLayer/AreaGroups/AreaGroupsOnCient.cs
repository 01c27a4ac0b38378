/*
 * Holds area groups with at most one entry per Id, and silently skips items whose Id is already
 * present.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace InterLayer.AreaGroups
{
    [Serializable]
    public class AreaGroupsOnCient : List<AreaGroup>
    {
        /// <summary>
        /// The check applies only to calls made through this type; a List&lt;AreaGroup&gt;
        /// reference uses the base methods.
        /// </summary>
        public new void Add(AreaGroup item)
        {
            if (this.Any(x => x.Id == item.Id))
                return;

            base.Add(item);
        }

        public new void AddRange(IEnumerable<AreaGroup> collection)
        {
            foreach (var item in collection)
            {
                // Items added earlier in this same call count too, so for duplicates within the
                // collection only the first is kept.
                if (this.Any(x => x.Id == item.Id))
                    continue;

                base.Add(item);
            }
        }
    }
}
