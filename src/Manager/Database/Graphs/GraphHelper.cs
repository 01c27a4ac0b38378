/*
 * Extension method that returns the default unit and prefix of a graph stream axis, taken from its
 * associated measurement result.
 */
using System;
using InterLayer.Measurements.DataSets.Graphs;
using InterLayer.Measurements.DataSets.Result;
using InterLayer.Common.UnitsAndPrefixes;
using Manager.AppUtility;

namespace Manager.Database.Graphs
{
    public static class GraphHelper
    {
        public static UnitAndPrefixes GetAsociatedDefaultUnitAndPrefix(this MeasurementGraphStreamAxis axis)
        {
            // An axis associated with anything other than a MeasurementResult, including null,
            // raises an exception instead of returning a default.
            if (axis.AssosiatedObject is MeasurementResult)
            {
                return (axis.AssosiatedObject as MeasurementResult).UnitAndPrefixes;
            }
            else throw new Exception("Error on grah data stream result");
        }
    }
}
