using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using InterLayer.Common.Statuses;
using Manager.Database.Interfaces;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    /// <summary>
    /// Used for adding treeviewdata from files
    /// </summary>
    public partial class ListTreeViewData : BindingList<ITreeViewData>, INotifyPropertyChanged
    {
        /// <summary>
        /// Creates a new treeviewdata from xml and adds it to the list
        /// </summary>
        /// <param name="xElement"></param>
        /// <returns></returns>
        public ITreeViewData AddNew(XElement xElement, ITreeViewData parentObject, bool removeResultsdTag = false)
        {
            // the same job as Add: build the node from its element and add it under the parent
            return this.Add(xElement, parentObject, removeResultsdTag);
        }
    }
}
