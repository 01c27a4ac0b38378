/*
 * Shows a single chart for one table row. The public constructor names the window after the row,
 * turns the row's XML into a Graph, clears the chart's series and refreshes it. The container form
 * prints and exports through the Chart property.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using Manager.Database.GUIDataHelper;
using Manager.Database.Graphs;
using Manager.Util;
using InterLayer.Common.UnitsAndPrefixes;

namespace Manager
{
    public class GraphForm : DevExpress.XtraEditors.XtraForm
    {
        #region Vars

        /// <summary>
        /// The row this form was built from.
        /// </summary>
        ITableRowData tableRowGraph;
        /// <summary>
        /// Graph parsed from the row's XML.
        /// </summary>
        Graph graph;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraCharts.ChartControl chartControl2;

        #endregion

        #region Public

        /// <summary>
        /// Exposes the chart control so other forms can print or export it.
        /// </summary>
        public DevExpress.XtraCharts.ChartControl Chart
        {
            get { return this.chartControl2; }
        }

        #endregion

        #region Construct

        /// <summary>
        /// Makes the chart fill the form and pins the crosshair's shared label 12 pixels in from
        /// the top-right corner.
        /// </summary>
        private GraphForm()
        {
            InitializeComponent();


            this.chartControl2.Dock = DockStyle.Fill;
            DevExpress.XtraCharts.CrosshairFreePosition
             crosshairFreePosition1 = new DevExpress.XtraCharts.CrosshairFreePosition();
            crosshairFreePosition1.DockCorner = DevExpress.XtraCharts.DockCorner.RightTop;
            crosshairFreePosition1.OffsetX = 12;
            crosshairFreePosition1.OffsetY = 12;
            this.chartControl2.CrosshairOptions.CommonLabelPosition = crosshairFreePosition1;
        }

        /// <summary>
        /// parseXml runs before loadStreams because loadStreams reads the graph field that parseXml
        /// sets. Clearing Series removes the series placed by InitializeComponent.
        /// </summary>
        public GraphForm(ITableRowData tgraph)
            : this()
        {
            this.tableRowGraph = tgraph;
            this.Text = tgraph.Name;
            parseXml(tgraph);
            this.chartControl2.Series.Clear();
            loadStreams();
            chartControl2.Refresh();
        }

        #endregion
      
        #region Render

        /// <summary>
        /// For a measurement result, looks up the unit by joining the coded default prefix and the
        /// coded unit, then returns the caption followed by that unit in brackets. Any other object
        /// is titled by its ToString.
        /// </summary>
        private string getAxisTitle(InterLayer.Measurements.DataSets.Graphs.MeasurementGraphStreamAxis axis)
        {
            if (axis.AssosiatedObject is InterLayer.Measurements.DataSets.Result.MeasurementResult)
            {
                InterLayer.Measurements.DataSets.Result.MeasurementResult res = axis.AssosiatedObject as InterLayer.Measurements.DataSets.Result.MeasurementResult;
                UnitsAndPrefixesHashHelpers.UnitAndPrefix up = UnitsAndPrefixesHashHelpers.GetUnitAndPrefix(res.UnitAndPrefixes.DefaultPrefix.CodedValue + res.UnitAndPrefixes.Unit.CodedValue);
                return res.Caption + " [" + up.CodedUnitPrefixStr + "]";

            }
            return axis.AssosiatedObject.ToString();
        }

        private void loadStreams()
        {
            if (graph != null)
            {
            }
        }
       
        #endregion
        
        private void parseXml(ITableRowData g)
        {
                graph = new Graph(g.Xml,true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Print SizeMode Zoom makes the chart scale to the printed page. SeriesTemplate gives
        /// series created from data a line view.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphForm));
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            this.chartControl2 = new DevExpress.XtraCharts.ChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            this.SuspendLayout();
            // 
            // chartControl2
            // 
            xyDiagram1.AxisX.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisX.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            this.chartControl2.Diagram = xyDiagram1;
            resources.ApplyResources(this.chartControl2, "chartControl2");
            this.chartControl2.Name = "chartControl2";
            this.chartControl2.OptionsPrint.SizeMode = DevExpress.XtraCharts.Printing.PrintSizeMode.Zoom;
            resources.ApplyResources(series1, "series1");
            series1.View = lineSeriesView1;
            this.chartControl2.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1};
            this.chartControl2.SeriesTemplate.View = lineSeriesView2;
            // 
            // GraphForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartControl2);
            this.Name = "GraphForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl2)).EndInit();
            this.ResumeLayout(false);
        }
    }

   
}
