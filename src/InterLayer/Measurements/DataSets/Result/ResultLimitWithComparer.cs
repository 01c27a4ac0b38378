/*
 * Pairs a measurement result with one of its limits and a comparison string, plus flags for
 * visibility and editing. The ==, != and Equals members treat two pairs as equal when their limit
 * id and comparer text match, whatever the result. ResultLimitWithComparerEqualityComparer instead
 * matches on result id and limit id and ignores the comparer. ResultsLimitWithComparers is a list
 * that returns filtered copies based on each limit's regions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InterLayer.BaseClasses.Regions;
using InterLayer.Measurements.DataSets.Limits;


namespace InterLayer.Measurements.DataSets.Result
{
    [Serializable]
    public class ResultLimitWithComparer
    {
        public Boolean Visible { get; set; }
        public Boolean Editable { get; set; }

        /// <summary>
        /// Reads through ResultLimit, so it needs a limit to be set; only the full constructor and
        /// ShalowCopy set one.
        /// </summary>
        public int ResultLimitId { get { return this.ResultLimit.Id; } }
    
        public MeasurementResultLimit ResultLimit { get; private set; }

        public MeasurementResult Result { get; private set; }
        public String Comparer { get; set; }

        /// <summary>
        /// Leaves Result, ResultLimit and Comparer null; only the visibility and editing defaults
        /// are set.
        /// </summary>
        public ResultLimitWithComparer()
        {
            Visible = true;
            Editable = false;
        }

        public ResultLimitWithComparer(MeasurementResult result, MeasurementResultLimit limIn, String comparer, Boolean visible = true, Boolean editable = false)
        {
            // Both the result and the limit are required; the comparer may be null.
            if (result == null || limIn == null) throw new Exception("result == null || limIn == null in ResultLimitWithComparer");
            this.Result = result;
            this.ResultLimit = limIn;
            this.Comparer = comparer;
            this.Visible = visible;
            this.Editable = editable;
        }

        /// <summary>
        /// Reuses the limit's own node, appends the comparer, e.g. "&gt;=" gives "(Comparison:
        /// &gt;=) ", and sets Tag to this pair instead of the limit.
        /// </summary>
        public CTreeNode ToTreeViewNodes(List<CTreeNode> NodesToAttach, Boolean coloring = false, String nodePrependix = null)
        {
            CTreeNode n = this.ResultLimit.ToTreeViewNodes(null, null, null, coloring, null, null, null, false, false);
            n.Text = n.Text + String.Format("(Comparison: {0}) ",this.Comparer);
            n.Tag = this;
            return n;
        }

        /// <summary>
        /// MemberwiseClone copies the flags and the comparer and shares the same Result. The limit
        /// is replaced by the limit's own ShalowCopy.
        /// </summary>
        public ResultLimitWithComparer ShalowCopy()
        {
            ResultLimitWithComparer r = (ResultLimitWithComparer)this.MemberwiseClone();
            r.ResultLimit = this.ResultLimit.ShalowCopy();
            return r;
        }

        public static bool operator ==(ResultLimitWithComparer resultLimitWithComparer1, ResultLimitWithComparer resultLimitWithComparer2)
        {
            // The cast to Object avoids calling this operator again. When either side is null,
            // Object.Equals returns true only if both are null.
            if ((Object)resultLimitWithComparer1 == null || (Object)resultLimitWithComparer2 == null)
                return Object.Equals(resultLimitWithComparer1, resultLimitWithComparer2);

            return resultLimitWithComparer1.CheckResultLimitWithComparer(resultLimitWithComparer2);
        }

        public static bool operator !=(ResultLimitWithComparer resultLimitWithComparer1, ResultLimitWithComparer resultLimitWithComparer2)
        {
            if ((Object)resultLimitWithComparer1 == null || (Object)resultLimitWithComparer2 == null)
                return !Object.Equals(resultLimitWithComparer1, resultLimitWithComparer2);

            return !resultLimitWithComparer1.CheckResultLimitWithComparer(resultLimitWithComparer2);
        }

        private Boolean CheckResultLimitWithComparer(ResultLimitWithComparer resultLimitWithComparer)
        {
            if (resultLimitWithComparer == null) return false;

            return (resultLimitWithComparer.ResultLimitId.Equals(this.ResultLimitId) && resultLimitWithComparer.Comparer.Equals(this.Comparer));
        }

        public override bool Equals(object obj)
        {
            return this.CheckResultLimitWithComparer(obj as ResultLimitWithComparer);
        }

        /// <summary>
        /// Combines the same two fields that equality compares, so equal pairs give equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ResultLimitId.GetHashCode() + this.Comparer.GetHashCode();
        }

    }


    [Serializable]
    public class ResultsLimitWithComparers : List<ResultLimitWithComparer>
    {
        /// <summary>
        /// Returns a new list of the items whose limit lies in the given regions; the source list
        /// is not changed. With the flag set, items whose limit's regions contain master region
        /// -1000 are also dropped.
        /// </summary>
        public ResultsLimitWithComparers GetByRegions(DataBaseRegions regions, Boolean eliminateItemsInDevelopmentRegion = false)
        {
            ResultsLimitWithComparers r = new ResultsLimitWithComparers();
            IEnumerable<ResultLimitWithComparer> res = this.Where(x => x.ResultLimit.InRegions.ContainsRegions(regions));

            if (eliminateItemsInDevelopmentRegion) res = res.Where(x => !(x.ResultLimit.InRegions.ContainsMasterRegion(-1000)));
            r.AddRange(res);
            return r;
        }
        /// <summary>
        /// Single-region form of GetByRegions, with the same optional -1000 master-region filter.
        /// </summary>
        public ResultsLimitWithComparers GetByRegion(DataBaseRegion region, Boolean eliminateItemsInDevelopmentRegion = false)
        {
            ResultsLimitWithComparers r = new ResultsLimitWithComparers();
            IEnumerable<ResultLimitWithComparer> res = this.Where(x => x.ResultLimit.InRegions.ContainsRegion(region));

            if (eliminateItemsInDevelopmentRegion) res = res.Where(x => !(x.ResultLimit.InRegions.ContainsMasterRegion(-1000)));
            r.AddRange(res);
            return r;
        }
    }

    /// <summary>
    /// Two pairs for the same result and limit count as equal even when their comparers differ, so
    /// a Distinct using this comparer keeps only one of them.
    /// </summary>
    class ResultLimitWithComparerEqualityComparer : IEqualityComparer<ResultLimitWithComparer>
    {

        public Boolean Equals(ResultLimitWithComparer x, ResultLimitWithComparer y)
        {
            if (x == null && y != null) return false;
            if (y == null && x != null) return false;

            if (y.Result.Id != x.Result.Id) return false;
            if (y.ResultLimitId != x.ResultLimitId) return false;

            return true;
        }

        public int GetHashCode(ResultLimitWithComparer obj)
        {
            return obj.ResultLimitId.GetHashCode() + obj.Result.Id.GetHashCode();
        }
    }

}
