/*
 * Holds a flattened region that refers to its parent and children by integer Ids; ChildRegions
 * starts as an empty list.
 */
using System;
using System.Collections.Generic;

namespace InterLayer.BaseClasses.Regions
{
    [Serializable]
    public class SimplifiedRegion
    {
        public int RegionId { get; set; }
        public int MaskValue { get; set; }
        public int ParentId { get; set; }
        public List<int> ChildRegions { get; set; } = new List<int>();
    }
}
