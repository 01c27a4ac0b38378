/*
 * Per-instance holder of selected objects in a BindingList that raises Changed with the list as
 * sender. Only this class can replace the list. Callers that edit the list in place call
 * RaiseChangeEvent to notify listeners.
 */
using System;
using System.ComponentModel;

namespace Manager.DevHelper
{
    public class SelectedProperties
    {
        public event ChangedEventHandler Changed;


        private BindingList<object> items = new BindingList<object>();

        public BindingList<object> Items
        {
            get { return items; }
            private set
            {
                items = value;
                OnChanged(EventArgs.Empty);
            }
        }
        private void OnChanged(EventArgs e)
        {
            if (Changed != null)
            {
                Changed.Invoke(Items, e);
            }
        }

        /// <summary>
        /// Empties the list in place, so existing bindings to it stay attached, then raises
        /// Changed.
        /// </summary>
        internal void Clear()
        {
            if (Items != null)
            {
                Items.Clear();
            }
            OnChanged(EventArgs.Empty);
        }

        public void RaiseChangeEvent()
        {
            OnChanged(EventArgs.Empty);
        }
    }

}
