/*
 * Process-wide list of selected objects with a change notification. Assigning Items or calling
 * Clear raises Changed, with the list itself as sender. Adding to or removing from the list
 * directly raises nothing.
 */
using System;
using System.Collections.Generic;


namespace Manager.DevHelper
{
    /// <summary>
    /// The same delegate type is used by SelectedProperties.
    /// </summary>
    public delegate void ChangedEventHandler(object sender, EventArgs e);

    public static class SelectedFunctionProperties
    {

        public static event ChangedEventHandler Changed;

        private static List<object> items;
        public static List<object> Items
        {
            get { return items; }
            set
            {
                items = value;
                OnChanged(EventArgs.Empty);
            }
        }

   
        private static void OnChanged(EventArgs e)
        {
            if (Changed != null)
            {
                Changed.Invoke(Items, e);
            }
        }

        /// <summary>
        /// Changed is raised even when Items is null.
        /// </summary>
        internal static void Clear()
        {
            if (Items != null)
            {
                Items.Clear();
            }
            OnChanged(EventArgs.Empty);
        }
    }

}
