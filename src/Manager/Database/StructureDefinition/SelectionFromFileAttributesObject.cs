using System;
using System.Collections.Generic;
using System.Linq;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Fuses;
using static InterLayer.InterLayer;

namespace Manager.Database.StructureDefinition
{
    /// <summary>
    /// Settings of a "selection from file" value: the fuse table it reads, the column it shows,
    /// the parameters it looks in and whether its value is calculated from them.
    /// </summary>
    public class SelectionFromFileAttributesObject
    {
        public bool AutoCalculated { get; set; }
        public FuseColumnName ColumnName { get; set; }
        public SimpleNode Table { get; set; }
        public Dictionary<double, Fuse> List { get; set; }
        public List<int> LookinParameters { get; set; }
        public List<int> ConditionalTableIds { get; set; }
        public Fuse PFuse { get; set; }

        public SelectionFromFileAttributesObject()
        {
        }

        public SelectionFromFileAttributesObject(SelectionFromFileAttributesObject source)
        {
            this.AutoCalculated = source.AutoCalculated;
            this.ColumnName = source.ColumnName;
            this.Table = source.Table;
            this.List = source.List;
            this.LookinParameters = source.LookinParameters;
            this.ConditionalTableIds = source.ConditionalTableIds;
            this.PFuse = source.PFuse;
        }

        /// <summary>
        /// Reads the settings from the value nodes of a "selection from file" parameter: a node that
        /// points at a fuse type names the table (and, by its name, the column shown); nodes that point
        /// at other parameters of the collection are the parameters the value is calculated from,
        /// which makes the value an auto-calculated one.
        /// </summary>
        public void parseSelectionFromFileObjectSimpleNode(SimpleNodes values, IEnumerable<PropertyParameter> parameters)
        {
            LookinParameters = new List<int>();
            ConditionalTableIds = new List<int>();
            foreach (SimpleNode node in values)
            {
                if (!node.DataParameterChildsId.HasValue)
                    continue;
                if (node.DataParameterChildType == ParameterChildType.FuseType)
                {
                    if (Table == null)
                        Table = node;
                    ConditionalTableIds.Add(node.DataParameterChildsId.Value);
                    FuseColumnName column;
                    if (Enum.TryParse(node.Name, true, out column))
                        ColumnName = column;
                }
                else if (parameters != null && parameters.Any(p => p.ParameterDefinition.Id == node.DataParameterChildsId.Value))
                {
                    LookinParameters.Add(node.DataParameterChildsId.Value);
                }
            }
            AutoCalculated = LookinParameters.Count > 0;

            List = new Dictionary<double, Fuse>();
            FuseType fuseType = Table == null ? null : IntLayer.FuseTypes.GetById(Table.DataParameterChildsId.Value);
            if (fuseType != null)
            {
                foreach (Fuse fuse in fuseType.Fuses)
                {
                    double key = ColumnValue(fuse, ColumnName);
                    if (!List.ContainsKey(key))
                        List.Add(key, fuse);
                }
            }
        }

        /// <summary>
        /// The value of the table's fuse whose other columns match the given fuse, as text (empty
        /// when none matches).
        /// </summary>
        public string GetAutoCalculatedValue(Fuse given)
        {
            if (List == null || given == null)
                return string.Empty;
            Fuse match = List.Values.FirstOrDefault(f =>
                (ColumnName == FuseColumnName.DisconnectionTime || f.DisconnectionTime == given.DisconnectionTime) &&
                (ColumnName == FuseColumnName.RatedCurrent || f.RatedCurrent == given.RatedCurrent));
            return match == null ? string.Empty : ColumnValue(match, ColumnName).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private static double ColumnValue(Fuse fuse, FuseColumnName column)
        {
            switch (column)
            {
                case FuseColumnName.DisconnectionTime: return fuse.DisconnectionTime;
                case FuseColumnName.RatedCurrent: return fuse.RatedCurrent;
                default: return fuse.Value;
            }
        }
    }
}
