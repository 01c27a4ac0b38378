/*
 * A BindingList of plain objects that other code can bind to.
 */
using System.ComponentModel;

namespace Manager.DevHelper
{
    public class BindingListProperties : BindingList<object>
    {
    }

}
