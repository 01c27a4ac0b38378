/*
 * Event data that carries one value, e.g. the new modified state of a document.
 */
using System;

namespace Manager.Util
{
    public class EventArgs<T> : EventArgs
    {
        public T Value { get; private set; }

        public EventArgs(T value)
        {
            Value = value;
        }
    }
}
