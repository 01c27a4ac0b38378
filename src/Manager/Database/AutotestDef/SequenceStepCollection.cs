/*
 * Holds sequence steps and raises a Reset collection-changed notification whenever any step
 * reports a property change, so listeners refresh on edits as well as on inserts.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Manager.Database.AutotestDef
{
    public class SequenceStepCollection : ObservableCollection<SequenceStep>
    {
        public SequenceStepCollection() : base(){ }
        public SequenceStepCollection(SequenceStepCollection list) : base(list)
        {
            // The base constructor copies the items without going through InsertItem, so each
            // copied step is subscribed here instead.
            foreach (SequenceStep item in this)
                item.PropertyChanged += new PropertyChangedEventHandler(StepPropertyChanged);
        }

        protected override void InsertItem(int index, SequenceStep item)
        {
            base.InsertItem(index, item);

            item.PropertyChanged += new PropertyChangedEventHandler(StepPropertyChanged);
        }

        void StepPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
