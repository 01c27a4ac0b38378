/*
 * Holds the value array of one graph series point; the array is untyped and null until assigned.
 */
using System;

namespace Manager.Database.Graphs
{
    public class GPoint
    {
        private Array _values;

        public GPoint()
        {
        }

        //Implement series point values definition
        public Array Values
        {
            get { return _values; }
            set { _values = value; }
        }
    }
}
