using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Manager.Database.AutotestDef
{
    public class SequenceStepCollection : ObservableCollection<SequenceStep>
    {
        public SequenceStepCollection() : base(){ }
        public SequenceStepCollection(SequenceStepCollection list) : base(list){}

        public new void Add(SequenceStep item)
        {
            base.Add(item);

            item.PropertyChanged += new PropertyChangedEventHandler(StepPropertyChanged);
        }

        void StepPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
