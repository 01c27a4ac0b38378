/*
 * A list that holds at most Limit items: AddLimited and InsertLimited refuse an item once the list
 * is full and tell whether it was taken.
 */
using System;
using System.Collections.Generic;

namespace SmartHelpers
{
    [Serializable]
    public class LimitedList<T> : List<T>
    {
        public LimitedList(int limit = int.MaxValue)
        {
            Limit = limit;
        }

        public int Limit { get; private set; }

        public bool AddLimited(T item)
        {
            if (Count >= Limit)
                return false;
            Add(item);
            return true;
        }

        public bool InsertLimited(int index, T item)
        {
            if (Count >= Limit)
                return false;
            Insert(index, item);
            return true;
        }

        public int RemoveAllLimited(Predicate<T> match)
        {
            return RemoveAll(match);
        }
    }
}
