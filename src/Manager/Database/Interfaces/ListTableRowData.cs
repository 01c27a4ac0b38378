/*
 * A BindingList of ITableRowData under its own type name, adding no members.
 */
using BindingList = System.ComponentModel.BindingList<Manager.Database.GUIDataHelper.ITableRowData>;

namespace Manager.Database.Interfaces
{
    public class ListTableRowData : BindingList
    {
    }
}
