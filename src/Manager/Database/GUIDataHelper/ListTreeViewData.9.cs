using System.ComponentModel;
using Manager.Database.Interfaces;


namespace Manager.Database.GUIDataHelper
{
    public partial class ListTreeViewData : BindingList<ITreeViewData>, INotifyPropertyChanged
    {
    }
}
