using System;
using System.Collections.Generic;
using System.Linq;
using ResourceDealer;
using NLog;
using InterLayer.BaseClasses.Regions;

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
            //using LINQ queries. First/Default
            try
            {
                var item = this.FirstOrDefault(c => c.Region == regionId);
                return item != null ? item.ChildRegion : (int?) null;
            }
            catch
            {
                return (int?)null;
            }
        }

        /// <summary>
        /// Gets the scope. A region which has not been parented by others
        /// or a region being parented.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <returns>Returns the region</returns>
        public DataBaseRegion GetRegion(int scope)
        {
            var childRegion = GetChildRegion(scope);

            if (childRegion.HasValue)
                return CurrentUser.Regions.FirstOrDefault(m => m.RegionId == scope).ChildRegions.FirstOrDefault(p => p.RegionId == childRegion.Value);

            LogManager.GetCurrentClassLogger().Info(string.Concat(App.Languages.GetText(3473), scope.ToString(), childRegion.ToString()));
           
            return null;
        }
    }
}
