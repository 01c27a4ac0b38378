/*
 * Declares an empty helper class with only a parameterless constructor.
 */
namespace Manager.Database.GUIDataHelper
{
    public class ListTreeViewDataHelper
    {
        public ListTreeViewDataHelper()
        {
        }
    }
}
