/*
 * Links a graph XML element to its MeasurementGraph definition. It reads the numeric graph id from
 * the element and looks it up in the shared inter-layer graph collection.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using InterLayer.Measurements.DataSets.Graphs;
using Manager.Util;
using InterLayer.Measurements.DataSets;

namespace Manager.Database.Graphs
{
    public class Graph
    {
        private MeasurementGraph _measurementGraph;
        private XElement _graphXML;

        public Graph(XElement graphXML, bool parseStreams)
        {
            _graphXML = graphXML;
            
            // A missing id element or a non-numeric value raises an exception, which is logged and
            // rethrown, so no Graph is constructed.
            try
            {
                //Convert graph XML structure to MeasurementGraphClass
                int graphId = Convert.ToInt32(graphXML.Element(MStructure.GraphID.Value()).Value);

                //Adjust ID
                _measurementGraph = InterLayer.InterLayer.IntLayer.MeasurementGraphs.GetById(graphId);
            }
            catch(Exception ex)
            {
                Logger.LogError("GetGraphListFromXML",ex);
                throw;
            }
        }

        public MeasurementGraph GraphDefinition
        {
            get { return _measurementGraph; }
            set { _measurementGraph = value; }
        }
    }
}
