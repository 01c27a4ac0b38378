using Manager.Database.InterlayerTools;
using System;
using DevExpress.XtraEditors.Repository;
using InterLayer;
using InterLayer.Common;
namespace Manager.DevHelper
{
    public static class RepositoryItemHelper
    {
        public static RepositoryItem GetRepositoryItem(GlobalParameterDataType datatype)
        {
            switch (datatype.Id) {
                case (int)GlobalParameterKeys.TreeViewIconLeft:
                case (int)GlobalParameterKeys.TreeViewIconRight:
                    RepositoryItemLookUpEdit selectsmartpByENIdAndMPoint4Tags = new RepositoryItemLookUpEdit();
                    selectsmartpByENIdAndMPoint4Tags.Name = datatype.Id.ToString();
                    selectsmartpByENIdAndMPoint4Tags.NullText = "";

                    var tmpPredefined = new System.Collections.Generic.List<MPredefinedValue>();

                    foreach (var val in datatype.PredefinedValues)
                    {
                        tmpPredefined.Add(new MPredefinedValue(val));
                    }
    
                    selectsmartpByENIdAndMPoint4Tags.ValueMember = "Value";
                    selectsmartpByENIdAndMPoint4Tags.DisplayMember = "Caption";
                    selectsmartpByENIdAndMPoint4Tags.DataSource = tmpPredefined;
                    
                    selectsmartpByENIdAndMPoint4Tags.ShowHeader = false;
                    selectsmartpByENIdAndMPoint4Tags.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    selectsmartpByENIdAndMPoint4Tags.DropDownRows = tmpPredefined.Count;
                    selectsmartpByENIdAndMPoint4Tags.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

                    return selectsmartpByENIdAndMPoint4Tags;
                default:
                    throw new NotSupportedException("Unsupported Datatype for generating repository");
            }
        }
    }
}
