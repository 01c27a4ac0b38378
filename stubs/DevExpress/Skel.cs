namespace DevExpress.XtraVerticalGrid { public class PropertyGridControl : System.Windows.Forms.Control {} public class PropertyDescriptionControl : System.Windows.Forms.Control {} public enum PropertySort { NoSort, Alphabetical, Categorized } }
namespace DevExpress.XtraVerticalGrid.Events { public class GetCustomRowCellEditEventArgs : System.EventArgs {} public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);
 public class FocusedRowChangedEventArgs : System.EventArgs {} public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
 public class CellValueChangedEventArgs : System.EventArgs {} public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e); }
namespace DevExpress.XtraCharts { public class ChartControl : System.Windows.Forms.Control {} public class Series {} public class SeriesPoint {} public class XYDiagram {} public class Axis {} public class Axis2D : Axis {} public class AxisX : Axis2D {} public class AxisY : Axis2D {} public class XYDiagramAxisY : AxisY {}
 public class AxisTitle {} public class LineSeriesView {} public enum ViewType { Line, Bar, Point } public enum ScaleType { Auto, Qualitative, Numerical, DateTime } public enum CrosshairFreePosition { MouseCursor } public enum DockCorner { LeftTop, RightTop, LeftBottom, RightBottom } public class ChartTitle {} public enum ChartTitleDockStyle { Top, Bottom, Left, Right } public class Legend {} }
namespace DevExpress.XtraCharts.Printing { public enum PrintSizeMode { None, Stretch, Zoom } }
namespace DevExpress.XtraCharts.UI { class X{} }
namespace DevExpress.XtraReports { class X{} }
namespace DevExpress.XtraReports.UI { public class XtraReport : System.ComponentModel.Component {} public class XRControl : System.ComponentModel.Component {} public class XRLabel : XRControl {} public class XRLine : XRControl {} public class XRPageInfo : XRControl {} public class WinControlContainer : XRControl {} public class Band : XRControl {} public class DetailBand : Band {} public class TopMarginBand : Band {} public class BottomMarginBand : Band {} public class ReportHeaderBand : Band {} public class PageFooterBand : Band {} public class SubBand : Band {} public enum WinControlPrintMode { Default, AsImage, AsBricks } public class ReportPrintTool {} }
namespace DevExpress.XtraReports.Parameters { public class Parameter {} }
namespace DevExpress.Pdf { public class PdfDocumentProcessor {} }
namespace DevExpress.XtraPdfViewer { public class PdfViewer : System.Windows.Forms.Control {} public enum PdfZoomMode { Custom, PageLevel, FitToWidth, FitToVisible, ActualSize } }
namespace DevExpress.XtraScheduler { public class SchedulerControl : System.Windows.Forms.Control {} public class SchedulerStorage : System.ComponentModel.Component {} public class TimeRuler {} public enum SchedulerViewType { Day, Week, Month, Timeline, WorkWeek } }
namespace DevExpress.XtraScheduler.Drawing { class X{} }


