using System.Collections.Generic;
using Manager.Database.Interfaces;

namespace Manager.Database.GUIDataHelper
{
    public class RecursiveTreeViewdataCollection
    {
        List<RecursiveTreeViewData> _List;
        Dictionary<string, RecursiveTreeViewData> _ItemDictionary;

        public List<RecursiveTreeViewData> list
        {
            get { return _List; }
            set { _List = value; }
        }

        public Dictionary<string, RecursiveTreeViewData> ItemDictionary
        {
            get { return _ItemDictionary; }
            set { _ItemDictionary = value; }
        }

        public RecursiveTreeViewData FindById(string _id)
        {
            try
            {
                return this.ItemDictionary[_id];
            }//Indices can be out of bounds if we are accesing an item belonging to a different hierarchy.
            catch
            { return null; }

        }
    }
}
