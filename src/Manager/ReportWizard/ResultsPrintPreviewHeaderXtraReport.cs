/*
 * Builds a printable report whose header band shows measurement details and whose detail band
 * embeds Windows Forms controls, usually a grid. The constructors only queue the controls. For a
 * grid, they also set selected-rows printing on its grid views. The queued controls become report
 * content in OnBeforePrint, which wraps each one in a container inside a new sub-band of the
 * detail band. FillParameters is called separately to fill the header labels from a keyed
 * dictionary and to stamp the report date.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPrinting;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;
using Manager.Database;
using AppUtility;
namespace Manager.ReportWizard
{
  public partial class ResultsPrintPreviewHeaderXtraReport : XtraReport
  {
    /// <summary>
    /// Controls queued by the constructors and turned into report content only when printing
    /// begins.
    /// </summary>
    List<Control> buffControls = new List<Control>();
    /// <summary>
    /// Space, in report units, left of and between the embedded controls.
    /// </summary>
    const float SIZE_MARGIN = 5F;
    private ResultsPrintPreviewHeaderXtraReport()
    {
      InitializeComponent();
    }

    public ResultsPrintPreviewHeaderXtraReport(DevExpress.XtraGrid.GridControl gridC, bool printOnlySelected)
    {
      buffControls.Add(gridC);
      // Only GridView instances among the grid's views get PrintSelectedRowsOnly, so with the flag
      // true only their selected rows are printed; other view types are left as they are.
      foreach (object obj in gridC.Views)
      {
        if (obj is DevExpress.XtraGrid.Views.Grid.GridView)
        {
          (obj as DevExpress.XtraGrid.Views.Grid.GridView).OptionsPrint.PrintSelectedRowsOnly = printOnlySelected;
        }
      }
      InitializeComponent();
    }

    /// <summary>
    /// Here printOnlySelected is not applied; the controls are queued exactly as given.
    /// </summary>
    public ResultsPrintPreviewHeaderXtraReport(IEnumerable<Control> cntrls, bool printOnlySelected)
    {
      buffControls.AddRange(cntrls);
      InitializeComponent();
    }

    #region Base Event
    protected override void OnBeforePrint(System.Drawing.Printing.PrintEventArgs e)
    {
      base.OnBeforePrint(e);
      // Runs after the base handling, so the embedded controls are added at print time rather than
      // at construction.
      createControlReport(buffControls); 
      buffControls.Clear();
    }
    #endregion
    #region Report Validation

    private void createControlReport(List<Control> allControls)
    {
      // Each container is placed at SIZE_MARGIN horizontally, and the running position grows by
      // SIZE_MARGIN plus the container height; for example, if SIZE_MARGIN were 5, a 100-high
      // first control would move the next position from 15 to 120.
      float currentPos = 10 + SIZE_MARGIN;

      foreach (Control buffControl in allControls)
      {
        WinControlContainer winCont = new WinControlContainer();

        winCont.Location = new PointF(SIZE_MARGIN, currentPos);
        // AsBricks prints the control's content as report bricks, and KeepTogether false lets a
        // long grid split across pages.
        winCont.PrintMode = WinControlPrintMode.AsBricks;
        winCont.KeepTogether = (false);

        winCont.WinControl = buffControl;

        // Each control gets its own sub-band, so the controls print one below another in queue
        // order.
        SubBand sb = new SubBand(); 
        sb.KeepTogether  = false ;
        int heightHeader = sb.Controls.Add(winCont); 
        int heightDetail = detail.SubBands.Add(sb);  
          
        currentPos = currentPos + SIZE_MARGIN + winCont.HeightF;
      }
    }
    #endregion
    /// <summary>
    /// Only keys that are present are used; accessories and units must be string arrays, each
    /// element printed as one line, or the labels keep their designed text.
    /// </summary>
    public void FillParameters( Dictionary<string,object> ps)
    {
      if (ps.ContainsKey(TxtC.OperatorKey))
      {
        if (ps[TxtC.OperatorKey] is string[])
          accessories.Lines = ps[TxtC.OperatorKey] as string[];
      }
      if (ps.ContainsKey(TxtC.LocationKey))
      {
        if (ps[TxtC.LocationKey] is string[])
          units.Lines = ps[TxtC.LocationKey] as string[];
      }
      if (ps.ContainsKey(TxtC.MeasurementKey)&&ps[TxtC.MeasurementKey]!=null)
      {
        TVDMeasurement mr = ps[TxtC.MeasurementKey] as TVDMeasurement;
        XrLabel_NumberContract.Text = mr.Row.contract;
        XrLabel_DateCalibration.Text = mr.Row.calibration;
        XrLabel_CompleteDate.Text = mr.Row.completedate;
        XrLabel_State.Text = mr.Row.state;
      }

      // The report date is always overwritten with the current local time, using TxtC's format and
      // culture.
      Xr_ReportDate.Text = DateTime.Now.ToString(TxtC.ReportDateFormat, TxtC.ReportDateCulture);
    }

    #region Base Parts
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The components container is disposed only on explicit disposal, not during finalization.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsPrintPreviewHeaderXtraReport));
      this.detail = new DevExpress.XtraReports.UI.DetailBand();
      this.topMargin = new DevExpress.XtraReports.UI.TopMarginBand();
      this.Xr_object = new DevExpress.XtraReports.UI.XRLabel();
      this.Xr_CompleteDate = new DevExpress.XtraReports.UI.XRLabel();
      this.Xr_State = new DevExpress.XtraReports.UI.XRLabel();
      this.Xr_sertificate = new DevExpress.XtraReports.UI.XRLabel();
      this.bottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
      this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
      this.units = new DevExpress.XtraReports.UI.XRLabel();
      this.accessories = new DevExpress.XtraReports.UI.XRLabel();
      this.XrLabel_Mounting = new DevExpress.XtraReports.UI.XRLabel();
      this.XrLabel_Features = new DevExpress.XtraReports.UI.XRLabel();
      this.XrLabel_UnitMaterial = new DevExpress.XtraReports.UI.XRLabel();
      this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
      this.Xr_ReportDate = new DevExpress.XtraReports.UI.XRLabel();
      this.XrLabel_SizeMate = new DevExpress.XtraReports.UI.XRLabel();
      this.XrLabel_RegNumber = new DevExpress.XtraReports.UI.XRLabel();
      this.XrLabel_NumberContract = new DevExpress.XtraReports.UI.XRLabel();
      this.XrLabel_DateCalibration = new DevExpress.XtraReports.UI.XRLabel();
      this.XrLabel_CompleteDate = new DevExpress.XtraReports.UI.XRLabel();
      this.XrLabel_State = new DevExpress.XtraReports.UI.XRLabel();
      this.pageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
      this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      // 
      // detail
      // 
      resources.ApplyResources(this.detail, "detail");
      this.detail.Name = "detail";
      this.detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 254F);
      // 
      // topMargin
      // 
      resources.ApplyResources(this.topMargin, "topMargin");
      this.topMargin.Name = "topMargin";
      this.topMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 2, 0, 254F);
      // 
      // Xr_object
      // 
      resources.ApplyResources(this.Xr_object, "Xr_object");
      this.Xr_object.Name = "Xr_object";
      this.Xr_object.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      this.Xr_object.StylePriority.UseFont = false;
      // 
      // Xr_CompleteDate
      // 
      resources.ApplyResources(this.Xr_CompleteDate, "Xr_CompleteDate");
      this.Xr_CompleteDate.Name = "Xr_CompleteDate";
      this.Xr_CompleteDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      this.Xr_CompleteDate.StylePriority.UseFont = false;
      // 
      // Xr_State
      // 
      resources.ApplyResources(this.Xr_State, "Xr_State");
      this.Xr_State.Name = "Xr_State";
      this.Xr_State.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      this.Xr_State.StylePriority.UseFont = false;
      // 
      // Xr_sertificate
      // 
      resources.ApplyResources(this.Xr_sertificate, "Xr_sertificate");
      this.Xr_sertificate.Name = "Xr_sertificate";
      this.Xr_sertificate.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      this.Xr_sertificate.StylePriority.UseFont = false;
      this.Xr_sertificate.StylePriority.UseTextAlignment = false;
      // 
      // bottomMargin
      // 
      resources.ApplyResources(this.bottomMargin, "bottomMargin");
      this.bottomMargin.Name = "bottomMargin";
      this.bottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 254F);
      // 
      // ReportHeader
      // 
      this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.units,
            this.accessories,
            this.XrLabel_Mounting,
            this.XrLabel_Features,
            this.XrLabel_UnitMaterial,
            this.xrLine2,
            this.Xr_ReportDate,
            this.XrLabel_SizeMate,
            this.XrLabel_RegNumber,
            this.XrLabel_NumberContract,
            this.XrLabel_DateCalibration,
            this.XrLabel_CompleteDate,
            this.XrLabel_State,
            this.Xr_sertificate,
            this.Xr_State,
            this.Xr_object,
            this.Xr_CompleteDate});
      resources.ApplyResources(this.ReportHeader, "ReportHeader");
      this.ReportHeader.Name = "ReportHeader";
      // 
      // units
      // 
      resources.ApplyResources(this.units, "units");
      this.units.Multiline = true;
      this.units.Name = "units";
      this.units.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      // 
      // accessories
      // 
      resources.ApplyResources(this.accessories, "accessories");
      this.accessories.Multiline = true;
      this.accessories.Name = "accessories";
      this.accessories.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      // 
      // XrLabel_Mounting
      // 
      resources.ApplyResources(this.XrLabel_Mounting, "XrLabel_Mounting");
      this.XrLabel_Mounting.Name = "XrLabel_Mounting";
      this.XrLabel_Mounting.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      this.XrLabel_Mounting.StylePriority.UseTextAlignment = false;
      // 
      // XrLabel_Features
      // 
      resources.ApplyResources(this.XrLabel_Features, "XrLabel_Features");
      this.XrLabel_Features.Name = "XrLabel_Features";
      this.XrLabel_Features.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      // 
      // XrLabel_UnitMaterial
      // 
      resources.ApplyResources(this.XrLabel_UnitMaterial, "XrLabel_UnitMaterial");
      this.XrLabel_UnitMaterial.Name = "XrLabel_UnitMaterial";
      this.XrLabel_UnitMaterial.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      this.XrLabel_UnitMaterial.StylePriority.UseTextAlignment = false;
      // 
      // xrLine2
      // 
      this.xrLine2.BorderWidth = 2F;
      this.xrLine2.LineWidth = 2;
      resources.ApplyResources(this.xrLine2, "xrLine2");
      this.xrLine2.Name = "xrLine2";
      this.xrLine2.StylePriority.UseBorderWidth = false;
      // 
      // Xr_ReportDate
      // 
      resources.ApplyResources(this.Xr_ReportDate, "Xr_ReportDate");
      this.Xr_ReportDate.Name = "Xr_ReportDate";
      this.Xr_ReportDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      this.Xr_ReportDate.StylePriority.UseTextAlignment = false;
      // 
      // XrLabel_SizeMate
      // 
      resources.ApplyResources(this.XrLabel_SizeMate, "XrLabel_SizeMate");
      this.XrLabel_SizeMate.Name = "XrLabel_SizeMate";
      this.XrLabel_SizeMate.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      this.XrLabel_SizeMate.StylePriority.UseTextAlignment = false;
      // 
      // XrLabel_RegNumber
      // 
      resources.ApplyResources(this.XrLabel_RegNumber, "XrLabel_RegNumber");
      this.XrLabel_RegNumber.Name = "XrLabel_RegNumber";
      this.XrLabel_RegNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      this.XrLabel_RegNumber.StylePriority.UseTextAlignment = false;
      // 
      // XrLabel_NumberContract
      // 
      resources.ApplyResources(this.XrLabel_NumberContract, "XrLabel_NumberContract");
      this.XrLabel_NumberContract.Name = "XrLabel_NumberContract";
      this.XrLabel_NumberContract.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      // 
      // XrLabel_DateCalibration
      // 
      resources.ApplyResources(this.XrLabel_DateCalibration, "XrLabel_DateCalibration");
      this.XrLabel_DateCalibration.Name = "XrLabel_DateCalibration";
      this.XrLabel_DateCalibration.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      // 
      // XrLabel_CompleteDate
      // 
      resources.ApplyResources(this.XrLabel_CompleteDate, "XrLabel_CompleteDate");
      this.XrLabel_CompleteDate.Name = "XrLabel_CompleteDate";
      this.XrLabel_CompleteDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      // 
      // XrLabel_State
      // 
      resources.ApplyResources(this.XrLabel_State, "XrLabel_State");
      this.XrLabel_State.Name = "XrLabel_State";
      this.XrLabel_State.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      // 
      // pageFooter
      // 
      this.pageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPageInfo1});
      resources.ApplyResources(this.pageFooter, "pageFooter");
      this.pageFooter.Name = "pageFooter";
      // 
      // xrPageInfo1
      // 
      resources.ApplyResources(this.xrPageInfo1, "xrPageInfo1");
      this.xrPageInfo1.Name = "xrPageInfo1";
      this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
      this.xrPageInfo1.StylePriority.UseTextAlignment = false;
      // 
      // ResultsPrintPreviewHeaderXtraReport
      // 
      this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detail,
            this.topMargin,
            this.bottomMargin,
            this.ReportHeader,
            this.pageFooter});
      resources.ApplyResources(this, "$this");
      this.Version = "15.1";
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    }


    #endregion

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraReports.UI.DetailBand detail;
    private DevExpress.XtraReports.UI.TopMarginBand topMargin;
    private DevExpress.XtraReports.UI.BottomMarginBand bottomMargin;
    private DevExpress.XtraReports.UI.XRLabel Xr_object;
    private DevExpress.XtraReports.UI.XRLabel Xr_CompleteDate;
    private DevExpress.XtraReports.UI.XRLabel Xr_State;
    private DevExpress.XtraReports.UI.XRLabel Xr_sertificate;
    private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
    private DevExpress.XtraReports.UI.XRLabel XrLabel_Mounting;
    private DevExpress.XtraReports.UI.XRLabel XrLabel_Features;
    private DevExpress.XtraReports.UI.XRLabel XrLabel_UnitMaterial;
    private DevExpress.XtraReports.UI.XRLine xrLine2;
    private DevExpress.XtraReports.UI.XRLabel Xr_ReportDate;
    private DevExpress.XtraReports.UI.XRLabel XrLabel_SizeMate;
    private DevExpress.XtraReports.UI.XRLabel XrLabel_RegNumber;
    private DevExpress.XtraReports.UI.XRLabel XrLabel_NumberContract;
    private DevExpress.XtraReports.UI.XRLabel XrLabel_DateCalibration;
    private DevExpress.XtraReports.UI.XRLabel XrLabel_CompleteDate;
    private DevExpress.XtraReports.UI.XRLabel XrLabel_State;
    private DevExpress.XtraReports.UI.XRLabel accessories;
    private DevExpress.XtraReports.UI.XRLabel units;
    private DevExpress.XtraReports.UI.PageFooterBand pageFooter;
    private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;

    #endregion
  }
}
