using System;
using System.Collections.Generic;
using System.Linq;

namespace Manager.AppUtility
{
    [Serializable]
    public class ScopeWork
    {
        public ScopeWork() { }
        public ScopeWork(int region, int childRegion)
        {
            Region = region;
            ChildRegion = childRegion;
        }

        public int Region { get; set; }
        public int ChildRegion { get; set; }
    }

    [Serializable]
    public class ScopeWorkDictionary : List<ScopeWork>
    {
        public ScopeWorkDictionary()
        {}

        /// <summary>
        /// Gets the child region of the given region Id
        /// </summary>
        /// <param name="regionId">The region id.</param>
        /// <returns>Returns the child region or null</returns>
        public int? GetChildRegion(int regionId)
        {
            var item = this.FirstOrDefault(c => c.Region == regionId);
            return item != null ? item.ChildRegion : (int?)null;
        }
    }
}
