/*
 * Builds a DevExpress repository editor for a global parameter data type. Only the two tree-view
 * icon parameter ids are supported. For those it returns a lookup editor that lists the
 * parameter's predefined values. Any other id throws NotSupportedException, so callers must limit
 * themselves to those ids or catch the exception.
 */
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
            // The decision is made on the numeric Id of the data type, compared with
            // GlobalParameterKeys values.
            switch (datatype.Id) {
                case (int)GlobalParameterKeys.TreeViewIconLeft:
                case (int)GlobalParameterKeys.TreeViewIconRight:
                    RepositoryItemLookUpEdit lookUpEdit = new RepositoryItemLookUpEdit();
                    lookUpEdit.Name = datatype.Id.ToString();
                    lookUpEdit.NullText = "";

                    // Each predefined value is wrapped in an MPredefinedValue, so the lookup can
                    // bind to its Value and Caption members.
                    var tmpPredefined = new System.Collections.Generic.List<MPredefinedValue>();

                    foreach (var val in datatype.PredefinedValues)
                    {
                        tmpPredefined.Add(new MPredefinedValue(val));
                    }
    
                    lookUpEdit.ValueMember = "Value";
                    lookUpEdit.DisplayMember = "Caption";
                    lookUpEdit.DataSource = tmpPredefined;
                    
                    // The editor text is disabled and null input is refused, so the user can only
                    // pick an entry from the list. NullText "" shows a blank cell while no value
                    // is set.
                    lookUpEdit.ShowHeader = false;
                    lookUpEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    // The drop-down height matches the number of values, so every entry shows
                    // without scrolling; with no predefined values this is 0.
                    lookUpEdit.DropDownRows = tmpPredefined.Count;
                    lookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

                    return lookUpEdit;
                default:
                    throw new NotSupportedException("Unsupported Datatype for generating repository");
            }
        }
    }
}
