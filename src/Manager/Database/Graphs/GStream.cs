/*
 * Loads a measurement graph stream from XML into an in-memory table. GStream finds the stream's
 * definition by the GUID in the element's Id attribute. It then creates one StreamValuesColumn for
 * each definition header, carrying that header's units and position. Each point element becomes
 * one row of StreamValues. A row is an object array aligned with Columns, holding either a double
 * converted to the column's unit or null where the point left that field empty.
 */
using Manager.Util;
using InterLayer.Measurements.DataSets.Graphs;
using System.Xml.Linq;
using System.Linq;
using System;
using System.Collections.Generic;
using App.Holders;

namespace Manager.Database.Graphs
{
    public class GStream
    {
        #region fields

        private MeasurementGraphStream _streamDefinition;
        private XElement _xDefinition;
        private StreamValues _values = new StreamValues();

        #endregion fields

        #region c'tor

        public GStream(XElement streamXML)
        {
            _xDefinition = streamXML;
            // Guid.Parse throws if the Id attribute does not hold a GUID. The definition must be
            // set here, before the column loop reads its Headers.
            StreamDefinition = MeasurementGraphStreamDataSet.Instance.Streams[Guid.Parse(streamXML.Attribute(MStructure.Id).Value)];
            int rowCounter = 0;

            // Columns are created in header order, so each column's ColumnIndex equals its
            // position in Values.Columns and in every row array.
            while (rowCounter < StreamDefinition.Headers.Count)
            {
                StreamValuesColumn column = new StreamValuesColumn(StreamDefinition.Headers[rowCounter].UnitAndPrefixes, rowCounter);
                Values.Columns.Add(column);
                rowCounter = rowCounter + 1;
            }

            // fill data points
            foreach (XElement point in streamXML.Element(MStructure.Points).Elements())
            {
                // Each point's text is one delimited record, and the field at position i belongs
                // to column i.
                string[] pointValues = point.Value.Split(new char[] { (char)EmbeddedDataReader.ReadInt32(2764) });
                object[] rowValues = new object[Values.Columns.Count];
                int valueCounter = 0;
                // Only as many fields as there are columns are read. Extra fields are ignored, and
                // a point with fewer fields than columns raises an index error.
                while (valueCounter < Values.Columns.Count)
                {
                    // An empty field becomes a null cell, so rows can have gaps; IsValidValue
                    // tests rows for such gaps.
                    if (String.IsNullOrEmpty(pointValues[valueCounter]))
                    {
                        rowValues[valueCounter] = null;
                    }
                    else
                    {
                        // The stored text is parsed and converted into the unit held by the
                        // column's GraphAxisUnit.
                        rowValues[valueCounter] = new StoredValue(pointValues[valueCounter]).ToDouble(Values.Columns[valueCounter].UnitAndPrefixes.UnitAndPrefixes);
                    }
                    valueCounter = valueCounter + 1;
                }
                Values.Add(rowValues);
            }
        }

        #endregion c'tor

        #region properties

        public MeasurementGraphStream StreamDefinition
        {
            get { return _streamDefinition; }
            set { _streamDefinition = value; }
        }

        public StreamValues Values
        {
            get { return _values; }
            set { _values = value; }
        }

        #endregion properties
    }

    public class GraphAxisUnit
    {

        #region fields

        XElement _xUnit;
        private InterLayer.Common.UnitsAndPrefixes.UnitAndPrefixes _unitAndPrefixes;
        #endregion fields


        #region c'tor

        public GraphAxisUnit()
        {

        }
        /// <summary>
        /// Keeps the element only; UnitAndPrefixes stays null until it is assigned.
        /// </summary>
        public GraphAxisUnit(XElement unitXML)
        {
            _xUnit = unitXML;
        }

        #endregion c'tor

        #region Properties

        public InterLayer.Common.UnitsAndPrefixes.UnitAndPrefixes UnitAndPrefixes
        {
            get { return _unitAndPrefixes; }
            set { _unitAndPrefixes = value; }
        }
        #endregion Properties


    }

    /// <summary>
    /// A table of rows, each an array whose cells line up with Columns by index.
    /// </summary>
    public class StreamValues : List<Array>
    {
        #region fields

        private List<StreamValuesColumn> _columns = new List<StreamValuesColumn>();

        #endregion fields

        #region properties

        public List<StreamValuesColumn> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }
        #endregion properties

        public bool IsValidValue(int row)
        {
            // Returns false only when both checked cells of the row are non-null; if either one is
            // null, the row counts as valid. Throws if row is out of range.
            return (this[row].GetValue(EmbeddedDataReader.ReadInt32(2776)) != null && this[row].GetValue(EmbeddedDataReader.ReadInt32(2780)) != null) ? false : true;
        }
    }

    public class StreamValuesColumn
    {
        #region fields

        private string _caption;
        private string _name;
        private GraphAxisUnit _unit = new GraphAxisUnit();
        private int _index;

        #endregion fields

        #region c'tor

        /// <summary>
        /// Wraps the header's units in this column's own GraphAxisUnit. Caption and Name stay null
        /// unless they are set later.
        /// </summary>
        public StreamValuesColumn(InterLayer.Common.UnitsAndPrefixes.UnitAndPrefixes unitAndPrefixes, int index)
        {
            _unit.UnitAndPrefixes = unitAndPrefixes;
            _index = index;
        }

        #endregion c'tor

        #region properties

        public GraphAxisUnit UnitAndPrefixes
        {
            get { return _unit; }
            set { _unit = value; }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int ColumnIndex
        {
            get { return _index; }
            set { _index = value; }
        }

        #endregion properties
    }
}
