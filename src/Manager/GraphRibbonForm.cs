/*
 * Shows one stored graph definition in a ribbon window, as either a chart or a read-only grid. The
 * constructor first runs the designer setup, then parses the row's XML into a Graph, and then
 * docks whichever display control is set, preferring the chart. Helper methods build a titled
 * chart, a locked-down grid that uses the form's ribbon as its menu manager, and axis names,
 * titles and scale types from a graph stream axis. GetPrintableControls hands the same display
 * controls to the printing code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

using InterLayer.Common.UnitsAndPrefixes;
using InterLayer.Measurements.DataSets.Graphs;
using InterLayer.Measurements.DataSets.Result;

using Manager.Database.Graphs;
using Manager.Database.GUIDataHelper;
using Manager.ExtendedControls;
using Manager.Util;

namespace Manager
{
	public class GraphRibbonForm : DevExpress.XtraBars.Ribbon.RibbonForm, IMyManagerControl
	{        
		/// <summary>
		/// Row the window was opened for: its Name becomes the window caption and its Xml is parsed
		/// into graph.
		/// </summary>
		private ITableRowData tableRowGraph;
		private Graph graph;

		private ChartControl chart = null;
		/// <summary>
		/// Null until a chart is assigned; the constructor and GetPrintableControls both test it
		/// before use.
		/// </summary>
		public ChartControl Chart
		{
			get
			{
				return chart;
			}
		}

		private GridControl grid = null;
		public GridControl Grid
		{
			get
			{
				return grid;
			}
		}

		private System.Data.DataTable table = new System.Data.DataTable();
		public System.Data.DataTable Table
		{
			get
			{
				return table;
			}
		}


		private GraphRibbonForm() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the private constructor so InitializeComponent creates the ribbon first;
		/// CreateGridControl relies on that ribbon existing.
		/// </summary>
		public GraphRibbonForm(ITableRowData tgraph) : this()
		{
			tableRowGraph = tgraph;

			Text = tgraph.Name;

			// parse XML
			parseXml(tgraph);
			// Runs after parseXml because it only acts once graph has been set.
			loadStreams();

			// The chart takes precedence: when both a chart and a grid are set, only the chart is
			// added to the form.
			if (Chart != null)
            {
				this.Chart.Dock = System.Windows.Forms.DockStyle.Fill;

				// Pins the crosshair's shared label to the chart's top-right corner, 12 pixels in
				// from each edge.
				DevExpress.XtraCharts.CrosshairFreePosition cfPoisition = new DevExpress.XtraCharts.CrosshairFreePosition();
				cfPoisition.DockCorner = DevExpress.XtraCharts.DockCorner.RightTop;
				cfPoisition.OffsetX = 12;
				cfPoisition.OffsetY = 12;

				Chart.CrosshairOptions.CommonLabelPosition = cfPoisition;

				this.Controls.Add(Chart);
			}

			else if (Grid != null)
			{
				this.Controls.Add(Grid);
				Grid.Dock = System.Windows.Forms.DockStyle.Fill;
				Grid.RefreshDataSource();
				
			}
		}


		private void loadStreams()
		{
			if (graph != null)
			{				
			}
		}

		/// <summary>
		/// Returns the chart first, then the grid, skipping any that are null, so the list is empty
		/// when neither is set. As a side effect, the chart is switched to zoom print sizing so
		/// that it is scaled to the page.
		/// </summary>
		public System.Collections.Generic.List<IPrintable> GetPrintableControls()
		{
			System.Collections.Generic.List<IPrintable> list = new System.Collections.Generic.List<IPrintable>();

			if (Chart != null)
			{
				list.Add((IPrintable)Chart);
				chart.OptionsPrint.SizeMode = DevExpress.XtraCharts.Printing.PrintSizeMode.Zoom;
			}
			if (Grid != null)
			{
				list.Add((IPrintable)Grid);
			}

			return list;
		}




		/// <summary>
		/// Creates graph control
		/// </summary>
		private ChartControl CreateChartControl(Graph graph)
		{
			// The caption from the graph definition is docked above the plot as its title.
			ChartControl c = new ChartControl();
			ChartTitle t = new ChartTitle();
			t.Dock = DevExpress.XtraCharts.ChartTitleDockStyle.Top;
			t.Text = graph.GraphDefinition.Caption;
			c.Titles.Add(t);
			return c;
		}


		/// <summary>
		/// Parse XML of Display definition into graph
		/// </summary>
		private void parseXml(ITableRowData g)
		{			
			graph = new Graph(g.Xml, true);
		}


		private void setAxisType(DevExpress.XtraCharts.Axis axis, MeasurementGraphStreamAxis streamAxis)
		{
			// Only ids 35 and 36 are accepted: 35 leaves the axis linear as created, 36 makes it
			// base-10 logarithmic, and any other id throws. The zero level is turned off in the
			// logarithmic case because a log scale has no zero.
			switch (streamAxis.ValueDataType.Id)
			{
				case 35:
					break;
				case 36:
					axis.Logarithmic = true;
					axis.LogarithmicBase = 10;
					axis.WholeRange.AlwaysShowZeroLevel = false;
					break;
				default:
					throw new Exception("Unknown Axis type");
			}
		}

		private string getAxisTitle(MeasurementGraphStreamAxis axis)
		{
			if (axis.AssosiatedObject is MeasurementResult)
			{
				MeasurementResult res = (axis.AssosiatedObject as MeasurementResult);
				// The lookup key is the default prefix's coded value followed by the unit's coded
				// value, joined as strings. The returned prefix-and-unit string goes in brackets
				// after the caption, giving "Caption [unit]".
				UnitsAndPrefixesHashHelpers.UnitAndPrefix unitAndPrefix = UnitsAndPrefixesHashHelpers.GetUnitAndPrefix(
					res.UnitAndPrefixes.DefaultPrefix.CodedValue + res.UnitAndPrefixes.Unit.CodedValue);
				
				return 	res.Caption + " [" + unitAndPrefix.CodedUnitPrefixStr + "]";
			}
			else
				return axis.AssosiatedObject.ToString();
		}

		/// <summary>
		/// Unlike getAxisTitle, this uses the result's Name rather than its Caption and adds no
		/// unit; other objects fall back to ToString in both methods.
		/// </summary>
		private string getAxisName(MeasurementGraphStreamAxis axis)
		{
			if (axis.AssosiatedObject is MeasurementResult)
			{
				return (axis.AssosiatedObject as MeasurementResult).Name;
			}
			else
				return axis.AssosiatedObject.ToString();
		}





		/// <summary>
		/// Builds a read-only grid with no adding, deleting, editing, sorting, grouping, filtering,
		/// column moving, find panel or context menus, leaving a plain view of the bound data.
		/// </summary>
		private GridControl CreateGridControl()
		{
			GridControl grid = new GridControl();
			GridView gridView1 = new GridView();
			
			grid.MainView = gridView1;
			grid.MenuManager = ribbon;
			grid.Name = "gridControl1";

			grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {gridView1});
			gridView1.GridControl = grid;
			gridView1.Name = "gridView1";

			gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			gridView1.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
			gridView1.OptionsBehavior.Editable = false;
			gridView1.OptionsBehavior.ReadOnly = true;

			gridView1.OptionsCustomization.AllowColumnMoving = false;
			gridView1.OptionsCustomization.AllowFilter = false;
			gridView1.OptionsCustomization.AllowGroup = false;
			gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			gridView1.OptionsCustomization.AllowSort = false;
			gridView1.OptionsFilter.AllowFilterEditor = false;

			gridView1.OptionsFind.AllowFindPanel = false;
			gridView1.OptionsMenu.EnableColumnMenu = false;
			gridView1.OptionsMenu.EnableFooterMenu = false;
			gridView1.OptionsMenu.EnableGroupPanelMenu = false;
			gridView1.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;

			gridView1.OptionsPrint.AllowCancelPrintExport = false;
			gridView1.OptionsView.ShowDetailButtons = false;
			gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			gridView1.OptionsView.ShowGroupPanel = false;

			return grid;
		}


		/// <summary>
		/// Disposes the designer components only when called from Dispose and not from the
		/// finalizer, then lets the base form release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphRibbonForm));
			this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.btnPrint = new DevExpress.XtraBars.BarButtonItem();
			this.pageEdit = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
			this.SuspendLayout();
			// 
			// ribbon
			// 
			this.ribbon.ExpandCollapseItem.Id = 0;			
			this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem, this.btnPrint});
			resources.ApplyResources(this.ribbon, "ribbon");
			this.ribbon.MaxItemId = 3;
			this.ribbon.Name = "ribbon";
			this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.pageEdit});
			this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
			this.ribbon.ShowToolbarCustomizeItem = false;
			this.ribbon.StatusBar = this.ribbonStatusBar;
			this.ribbon.Toolbar.ShowCustomizeItem = false;
			// 
			// btnPrint
			// 
			resources.ApplyResources(this.btnPrint, "btnPrint");
			this.btnPrint.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
			this.btnPrint.Id = 2;
			this.btnPrint.Name = "btnPrint";
			// 
			// pageEdit
			// 
			this.pageEdit.MergeOrder = 1;
			this.pageEdit.Name = "pageEdit";
			resources.ApplyResources(this.pageEdit, "pageEdit");
			// 
			// ribbonStatusBar
			// 
			resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
			this.ribbonStatusBar.Name = "ribbonStatusBar";
			this.ribbonStatusBar.Ribbon = this.ribbon;
			// 
			// GraphRibbonForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ribbonStatusBar);
			this.Controls.Add(this.ribbon);
			this.Name = "GraphRibbonForm";
			this.Ribbon = this.ribbon;
			this.StatusBar = this.ribbonStatusBar;
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private RibbonControl ribbon;
		private RibbonStatusBar ribbonStatusBar;
		private BarButtonItem btnPrint;
		private RibbonPage pageEdit;
	}
}
