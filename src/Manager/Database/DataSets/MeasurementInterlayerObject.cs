/*
 * Wraps one measurement object so it can be shown as table rows, and keeps those rows in step with
 * the measurement's XML. The public constructor runs three steps in a fixed order. SetTableRows
 * builds RowData from the measurement's parameters, results, statistics results, limits, result
 * limits and graphs. ParseXMLData then matches XML elements to those rows by category and id and
 * copies values, statuses and graph elements into them. Last, CalculateFormulas runs formula
 * strings through the inherited interpreter with basicImplementation. ParseXMLData and
 * CalculateFormulas only act on rows that already exist, so SetTableRows must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Manager.Database.GUIDataHelper;
using InterLayer.BaseClasses;
using Manager.Database;
using InterLayer.BaseClasses.Formulas;
using Manager.Database.Interfaces;
using Manager.Database.uBasic;
using InterLayer.Common.Statuses;
using InterLayer.Common.CommonSimpleNodes;
using Manager.Util;
using System.Windows.Forms;

namespace Manager.Database.DataSets
{
    public class MeasurementInterlayerObject : InterlayerObject<InterLayer.Measurements.DataSets.Measurement.Measurement>, INotifyPropertyChanged
    {
        #region XML Connected With Measurement

        /// <summary>
        /// Creates the BasicImplementationBaseObject bound to this instance, which
        /// CalculateFormulas passes to every interpreter call.
        /// </summary>
        private MeasurementInterlayerObject()
        {
            this.basicImplementation = new BasicImplementationBaseObject(this);
        }

        /// <summary>
        /// Order matters: the interlayer and source data are set before rows are built, because
        /// SetTableRows reads the measurement through GetInterLayer and ParseXMLData matches XML
        /// against RowData.
        /// </summary>
        public MeasurementInterlayerObject(InterLayer.Measurements.DataSets.Measurement.Measurement measurement, ITreeViewData sourceData)
        {
            this.SetInterLayer(measurement);
            this.SetSourceData(sourceData);
            SetTableRows();
            ParseXMLData();
            CalculateFormulas();
        }

        /// <summary>
        /// Gives the measurement's XML directly, so any change made through it, such as the status
        /// rewrite in ParseXMLData, changes the measurement's XML itself; it throws instead of
        /// returning null.
        /// </summary>
        public XElement Xml
        {
            get
            {
                if (this.GetInterLayer().Xml == null)
                {
                    throw new Exception("No Measurement Xml Data??");
                }
                return this.GetInterLayer().Xml;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing unless a script module is loaded. If the measurement has its own formulas,
        /// only those run and the per-row formulas are skipped. Otherwise every row's formulas run
        /// in RowData order: parameters, results, statistics results, limits, then graphs.
        /// </summary>
        public void CalculateFormulas()
        {
            if (PluginHandler.IsScriptModuleLoaded) // if any script module is loaded
            {
                try
                {
                    // Calculate measurement formulas  

                    if (this.GetInterLayer().Formulas.Count != 0)
                    {
                        foreach (var formula in this.GetInterLayer().Formulas)
                        {
                            interpreter.Calculate(formula.Formula, PluginHandler.ScriptModule, basicImplementation);
                        }
                        // Returning here is what stops the per-row formulas from also running when
                        // the measurement has formulas of its own.
                        return;
                    }

                    // Row formulas were copied as plain strings by SetTableRows, so this loop
                    // reads only RowData and not the interlayer objects.
                    foreach (ITableRowData rowData in RowData)
                    {

                        foreach (string formula in rowData.Formulas)
                        {
                            interpreter.Calculate(formula, PluginHandler.ScriptModule, basicImplementation);
                        }
                    }



                }
                catch (Exception ex)
                {
                    // Any interpreter failure goes up to the caller, so a constructor call can
                    // fail here after rows and XML values are already set.
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Raises PropertyChanged only when there is a subscriber, so the null check keeps the call
        /// safe with no listeners.
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Copies values from the measurement XML into the matching rows of RowData. Each row kind
        /// is matched by its category plus the string form of InterLayerId against the element's Id
        /// attribute. Graphs are matched against a GraphID child element instead. Rows with no
        /// matching element keep whatever they already held.
        /// </summary>
        public void ParseXMLData()
        {
            try
            {
                // The Status element is optional; when it is absent, the measurement status is
                // left unchanged.
                if (this.Xml.Element(MStructure.Status.ToString()) != null)
                {
                    int intState;
                    InterLayer.Common.Statuses.GenStatus state;
                    // An integer status is shown as is. A status written as a GenStatus name is
                    // shown by name and also written back as its integer value, so the next parse
                    // of the same XML takes the integer branch.
                    if (int.TryParse(this.Xml.Element(MStructure.Status.ToString()).Value, out intState))
                    {
                        this.Status = new StatusDisplay(Convert.ToString(intState));
                    }
                    else if (Enum.TryParse(this.Xml.Element(MStructure.Status.ToString()).Value, out state))
                    {
                        this.Status = new StatusDisplay(state.ToString());
                        this.Xml.Element(MStructure.Status.ToString()).SetValue((int)state);

                    }
                }

                // A parameter element can update more than one row when several PARAMETER rows
                // share the same id.
                foreach (XElement param in this.Xml.Elements(MStructure.MeasurementParameter.ToString()))
                {
                    var id = param;
                    foreach (ITableRowData parameterTableRowData in
                        this.RowData.Where(s => s.CategoryIndex == DataHelper.CategoryIndex.PARAMETER &&
                                                s.InterLayerId.ToString() ==
                                                id.Attribute(MStructure.Id.ToString()).Value))
                    {
                        // A group row receives all MeasurementParameter elements of the
                        // measurement, not just the one that matched.
                        if (parameterTableRowData.IsGroup)
                        {
                            parameterTableRowData.SetGroupElements(this.Xml.Elements(MStructure.MeasurementParameter.ToString()));
                        }

                        string paramValueString = param.Element(MStructure.Value.ToString()).Value;

                        // When the raw value equals a display node's Node, that node's Text is
                        // shown and the raw value is kept as the second field. For example, a
                        // value "2" that matches a node with Text "High" shows "High". Otherwise
                        // the raw value fills both fields.
                        var simpleNode = parameterTableRowData.DisplayDataWithFormula.FirstOrDefault(s => s.Node == paramValueString);
                        if (simpleNode != null)
                        {
                            parameterTableRowData.SetDisplayData(new ListTableData(simpleNode.Text, paramValueString));
                        }
                        else
                        {

                            parameterTableRowData.SetDisplayData(new ListTableData(paramValueString, paramValueString));
                        }
                    }
                }
                // One Result element feeds both the plain result row and the statistics row with
                // the same id. IsStatistics is what keeps the two sets apart, because both kinds
                // carry the same "Result"+id ID.
                foreach (XElement result in this.Xml.Elements(MStructure.Result.ToString()))
                {
                    var id = result;

                    foreach (ITableRowData resultTableRowData in
                       this.RowData.Where(s => s.CategoryIndex == DataHelper.CategoryIndex.RESULT &&
                                               s.IsStatistics == false &&
                                               s.InterLayerId.ToString() ==
                                               id.Attribute(MStructure.Id.ToString()).Value))
                    {
                        string paramValueString = result.Element(MStructure.Value.ToString()).Value;
                        resultTableRowData.SetDisplayData(new ListTableData(paramValueString, paramValueString));

                        // Status
                        InterLayer.Common.Statuses.GenStatus state;
                        // The status is set only when the element's text parses as a GenStatus. A
                        // Result element with no Status child throws instead, which ends the whole
                        // parse through the catch below.
                        if (Enum.TryParse(result.Element(MStructure.Status.ToString()).Value, out state))
                        {
                            resultTableRowData.SetStatus(state.ToString());
                        }
                    }

                    foreach (ITableRowData statisticsTableRowData in
                       this.RowData.Where(s => s.CategoryIndex == DataHelper.CategoryIndex.RESULT &&
                                               s.IsStatistics == true &&
                                               s.InterLayerId.ToString() ==
                                               id.Attribute(MStructure.Id.ToString()).Value))
                    {
                        string paramValueString = result.Element(MStructure.Value.ToString()).Value;
                        statisticsTableRowData.SetDisplayData(new ListTableData(paramValueString, paramValueString));

                        // Status
                        InterLayer.Common.Statuses.GenStatus state;
                        if (Enum.TryParse(result.Element(MStructure.Status.ToString()).Value, out state))
                        {
                            statisticsTableRowData.SetStatus(state.ToString());
                        }
                    }
                }
                // Unlike parameters and results, a limit's value is the element's own text content
                // and not a Value child.
                foreach (XElement limit in this.Xml.Elements(MStructure.Limit.ToString()))
                {
                    var id = limit;

                    foreach (ITableRowData limitTableRowData in
                       this.RowData.Where(s => s.CategoryIndex == DataHelper.CategoryIndex.LIMIT &&
                                               s.InterLayerId.ToString() ==
                                               id.Attribute(MStructure.Id.ToString()).Value))
                    {
                        // Value
                        string paramValueString = limit.Value;

                        // Uses the same display-node lookup as parameters, so a limit value that
                        // matches a node shows that node's Text.
                        var simpleNode = limitTableRowData.DisplayDataWithFormula.FirstOrDefault(s => s.Node == paramValueString);
                        if (simpleNode != null)
                        {
                            limitTableRowData.SetDisplayData(new ListTableData(simpleNode.Text, paramValueString));
                        }
                        else
                        {

                            limitTableRowData.SetDisplayData(new ListTableData(paramValueString, paramValueString));
                        }
                    }

                }
                foreach (XElement graph in this.Xml.Elements(MStructure.Graph.ToString()))
                {

                    var graphid = graph;
                    // Only the first GRAPH row with the matching id gets the element, and that row
                    // receives the whole graph XElement.
                    ITableRowData tableRowData = this.RowData.FirstOrDefault(c => c.CategoryIndex == DataHelper.CategoryIndex.GRAPH &&
                                                                                  c.InterLayerId.ToString() == graphid.Element(MStructure.GraphID.ToString()).Value);
                    if (tableRowData != null)
                    {
                        tableRowData.SetXmlElement(graph);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing Id attribute or a missing Value child, shows an
                // error and stops the rest of the parse. Rows filled before the failure keep their
                // new values.
                ErrorHandler.Show("Error" + MStructure.Parameter, ex);
            }
        }

        /// <summary>
        /// Replaces RowData with a fresh list on every call. Each source collection is first
        /// filtered by the current region and by whether a script module is loaded. The second
        /// argument is true when no script module is loaded.
        /// </summary>
        private void SetTableRows()
        {
            // Measurement
            ITableRowData measureTableRowData = null;
            this.RowData = new ListTableRowData();
            InterLayer.Measurements.DataSets.Measurement.Measurement item = this.GetInterLayer();

            // Parameter
            InterLayer.Measurements.DataSets.Parameter.MeasurementParameters parameters = item.Parameter;
            InterLayer.Measurements.DataSets.Parameter.MeasurementParameters filteredParameters =
                parameters.GetCopiedFilteredParameters(PluginHandler.CurrentRegion, !PluginHandler.IsScriptModuleLoaded); // Returns a filtered copy
            // Keeps a parameter if it is not hidden or if its ID is below 100000, so hidden
            // parameters with lower IDs still get rows.
            IEnumerable
                <InterLayer.Measurements.DataSets.Parameter.MeasurementParameter> duplicateFreeFilteredParameters =
                    filteredParameters.Where(x => !x.IsHidden || x.ID < 100000);

            foreach (InterLayer.Measurements.DataSets.Parameter.MeasurementParameter parameterItem in duplicateFreeFilteredParameters)
            {
                ParameterTableRowData parameterTableRowData = new ParameterTableRowData();

                // Set Data in the TableRowData
                parameterTableRowData.SetInterLayor(parameterItem);
                parameterTableRowData.CategoryIndex = DataHelper.CategoryIndex.PARAMETER;
                // A parameter counts as statistics when any of its simple nodes is of Statistic
                // type and has a StatisticIndex.
                parameterTableRowData.IsStatistics = parameterItem.SimpleNodes.Any(s => s.StatisticIndex.HasValue && s.NodeType == SimpleNodeType.Statistic);
                // For example, a parameter with ID 12 gets the row ID "Parameter12".
                parameterTableRowData.ID = "Parameter" + (int)parameterItem.ID;
                parameterTableRowData.Formulas.AddRange(parameterItem.Formulas.Select(c => c.Formula)); // Save formulas

                measureTableRowData = parameterTableRowData;
                // Each row points back to this object through Source; measureTableRowData is only
                // a shared ITableRowData handle reused for this step and for Add.
                measureTableRowData.Source = this;
                this.RowData.Add(measureTableRowData);

            }
            // Result
            InterLayer.DataSets.Result.MeasurementResults results =
                this.GetInterLayer().Results.GetCopiedFilteredResults(PluginHandler.CurrentRegion, !PluginHandler.IsScriptModuleLoaded); // Returns a filtered copy
            // Hidden results are dropped here, after the region filter, so they get no row and
            // ParseXMLData never fills them.
            var filteredResults = results.Where(c => !c.Hidden);
            foreach (InterLayer.Measurements.DataSets.Result.MeasurementResult resultItem in filteredResults)
            {
                ResultTableRowData resultTableRowData = new ResultTableRowData();
                // Set Data in the TableRowData
                resultTableRowData.SetInterLayor(resultItem);
                resultTableRowData.CategoryIndex = DataHelper.CategoryIndex.RESULT;
                resultTableRowData.IsStatistics = false ? true : false;
                // A result with ID 7 gets "Result7", the same ID string that a statistics result
                // with ID 7 would get below.
                resultTableRowData.ID = "Result" + (int)resultItem.ID;

                resultTableRowData.Formulas.AddRange(resultItem.Formulas.Select(c => c.Formula)); // Save formulas

                measureTableRowData = resultTableRowData;
                measureTableRowData.Source = this;
                this.RowData.Add(measureTableRowData);
            }
            // Statistics results
            InterLayer.DataSets.Result.MeasurementResults statisticsResults =
                this.GetInterLayer().StatisticsResults.GetCopiedFilteredResults(PluginHandler.CurrentRegion, !PluginHandler.IsScriptModuleLoaded); // Returns a filtered copy
            // Statistics results are built like plain results; the only difference is that
            // IsStatistics is set to true.
            var filteredStatisticsResults = statisticsResults.Where(c => !c.Hidden);
            foreach (InterLayer.Measurements.DataSets.Result.MeasurementResult resultItem in filteredStatisticsResults)
            {
                ResultTableRowData resultTableRowData = new ResultTableRowData();
                // Set Data in the TableRowData
                resultTableRowData.SetInterLayor(resultItem);
                resultTableRowData.CategoryIndex = DataHelper.CategoryIndex.RESULT;
                resultTableRowData.IsStatistics = true;
                resultTableRowData.ID = "Result" + (int)resultItem.ID;

                resultTableRowData.Formulas.AddRange(resultItem.Formulas.Select(c => c.Formula)); // Save formulas

                measureTableRowData = resultTableRowData;
                measureTableRowData.Source = this;
                this.RowData.Add(measureTableRowData);
            }
            // Limit
            InterLayer.Measurements.DataSets.Result.ResultsLimitWithComparers limits =
                this.GetInterLayer().Limits.GetCopiedFilteredLimits(PluginHandler.CurrentRegion, !PluginHandler.IsScriptModuleLoaded); // Returns a filtered copy

            // Only limits whose interlayer object is Active get rows.
            var filteredLimits = limits.Where(c => c.LimitInterlayerObject.Active);
            foreach (var limit in filteredLimits)
            {
                // A limit is skipped if a LIMIT row with the same InterLayerId already exists, so
                // a duplicate id inside Limits yields only one row.
                if (
                    (this.RowData.FirstOrDefault(c => c.InterLayerId.Equals(limit.ID) &&
                                                      c.CategoryIndex ==
                                                      DataHelper.CategoryIndex.LIMIT) != null) == false)
                {
                    LimitTableRowData limitTableRowData = new LimitTableRowData();
                    // Set Data in the TableRowData
                    limitTableRowData.SetInterLayor(limit.LimitInterlayerObject);
                    limitTableRowData.CategoryIndex = DataHelper.CategoryIndex.LIMIT;
                    limitTableRowData.IsStatistics = false;
                    limitTableRowData.ID = "Limit" + (int)limit.ID;
                    measureTableRowData = limitTableRowData;
                    measureTableRowData.Source = this;
                    this.RowData.Add(measureTableRowData);

                }

            }

            // ResultLimit
            filteredLimits = this.GetInterLayer().ResultLimits.GetCopiedFilteredLimits(PluginHandler.CurrentRegion, !PluginHandler.IsScriptModuleLoaded); // Returns a filtered copy
            // Result limits go through the same Active filter and duplicate check. The check also
            // covers rows added from Limits, so when an id appears in both collections, the row
            // built from Limits is the one kept.
            var filteredResultLimits = filteredLimits.Where(c => c.LimitInterlayerObject.Active);
            foreach (var limit in filteredResultLimits)
            {
                if ((this.RowData.FirstOrDefault(
                    c => c.InterLayerId.Equals(limit.ID) && c.CategoryIndex == DataHelper.CategoryIndex.LIMIT) !=
                    null) == false)
                {
                    LimitTableRowData limitTableRowData = new LimitTableRowData();
                    // Set Data in the TableRowData
                    limitTableRowData.SetInterLayor(limit.LimitInterlayerObject);
                    limitTableRowData.CategoryIndex = DataHelper.CategoryIndex.LIMIT;
                    limitTableRowData.IsStatistics = false;
                    limitTableRowData.ID = "Limit" + (int)limit.ID;

                    measureTableRowData = limitTableRowData;
                    measureTableRowData.Source = this;
                    this.RowData.Add(measureTableRowData);

                }

            }
            // Graphs
            foreach (InterLayer.Measurements.DataSets.Graphs.MeasurementGraph graph in this.GetInterLayer().Graphs.Where(c => !c.Hidden))
            {
                // Graph rows get no ID string. ParseXMLData finds them by category and
                // InterLayerId alone.
                GraphTableRowData graphTableRowData = new GraphTableRowData();

                // Set Data in the TableRowData
                graphTableRowData.SetInterLayor(graph);
                graphTableRowData.CategoryIndex = DataHelper.CategoryIndex.GRAPH;
                graphTableRowData.IsStatistics = false ? true : false;
                // Source is set directly on the graph row before the shared handle is assigned,
                // which has the same effect as in the other loops.
                graphTableRowData.Source = this;

                measureTableRowData = graphTableRowData;
                this.RowData.Add(measureTableRowData);
            }
        }
        #endregion
    }

}
