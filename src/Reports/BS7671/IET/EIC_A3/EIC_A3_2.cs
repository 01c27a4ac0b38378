/*
 * Builds one certificate page from numerically tagged combo, check and memo editors plus four
 * drop-down buttons that all open the same popup grid. Opening any of those buttons runs one
 * shared handler, which sets two pieces of state through out parameters: the button now showing
 * the popup and the field list. The OK button then reads the focused grid row and passes it, the
 * field list and the page's controls to the report utilities, so a button must be dropped down
 * before OK has anything to act on. Each button's semicolon list repeats editor tags; for example
 * "101;102;103;104;105;" matches comboBoxEdit1, comboBoxEdit2, comboBoxEdit18, comboBoxEdit4 and
 * comboBoxEdit5.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Manager.Database.AffiliationFromFile;
using Manager.Database.StructureDefinition.Parameters;
using Manager.Database;
using Manager;

#endregion

namespace Reports.BS7671.IET.EIC_A3
{
  public partial class EIC_A3_2 : Reports.PageA4Portrait
  {

    /// <summary>
    /// Starts empty and is replaced by the out value of the shared drop-down handler each time a
    /// popup opens.
    /// </summary>
    private string[] fields = new string[]
                                {
                                };

    //////
    // Методы
    //////
    #region Методы

    //////
    #region Функции

    public EIC_A3_2()
    {
      // InitializeComponent must run first: it creates every editor, the shared popup and its
      // grid, and subscribes all four drop-down buttons to the one ShowDropDownControl handler.
      InitializeComponent();
      // Set after InitializeComponent, so the page and its editors already exist when the PDF
      // template name is assigned.
      PdfPageFilePath = "EIC_A3_2.pdf";
    }

    /// <summary>
    /// Chains to the default constructor first, so the controls and the PDF path are ready before
    /// the wizard object is attached; a null argument throws when Name is read for the caption.
    /// </summary>
    public EIC_A3_2(WData.WizardStructureObject wizardStructureObject)
      : this()
    {
      // The inherited WizardObject and the caption both come from this argument, so the page title
      // always names the wizard entry the page was opened with.
      WizardObject = wizardStructureObject;
      Text = wizardStructureObject.Name;
    }

    #endregion

    //////
    #region Процедуры

    protected override void Dispose(Boolean disposing)
    {
      // The components container is released only on an explicit dispose, and only when it was
      // created.
      if (disposing)
      {
        // barManager1 is constructed with this container in InitializeComponent, so disposing the
        // container also releases the bar manager.
        if (components != null)
        {
          components.Dispose();
        }
      }
      // The base call sits outside the if, so it also runs when disposing is false.
      base.Dispose(disposing);
    }

    #endregion

    //////
    #region Обработчики событий

    #region Инспекторы

    private void _ddbClient1_ShowDropDownControl(Object sender, ShowDropDownControlEventArgs e)
    {
      // All four drop-down buttons route their ShowDropDownControl event here, so the grid and the
      // OK and Cancel buttons are shared; the out values record which button and which fields the
      // next OK applies to.
      Reports.ReportUtils.ShowDropDownControl(sender, e, gridView1, _gridControl1, Cert, out activeDropDownButton,
                                              out fields);
    }

    /// <summary>
    /// The body only hides the popup of the button in activeDropDownButton; that field and fields
    /// keep their values after the popup closes.
    /// </summary>
    private void _btnOK_Click(Object sender, EventArgs e)
    {
      // activeDropDownButton stays null until some popup has been opened; the check avoids a null
      // dereference.
      if (activeDropDownButton != null) activeDropDownButton.HideDropDown();
    }

    /// <summary>
    /// Same body as OK, and activeDropDownButton is not cleared afterwards, so a second OK or
    /// Cancel hides the same button again.
    /// </summary>
    private void _btnCancel_Click(Object sender, EventArgs e)
    {
      // Cancel closes the popup and leaves every editor as it was.
      if (activeDropDownButton != null) activeDropDownButton.HideDropDown();
    }


    /// <summary>
    /// Empty, but subscribed to _ddbDesigner1.Click in InitializeComponent; removing it means
    /// removing that subscription too.
    /// </summary>
    private void _dropDesigner1_Click(Object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Wired to _dropDesigner2.Click; the popup for that button comes from its ShowDropDownControl
    /// subscription, not from this handler.
    /// </summary>
    private void dropDesigner2_Click(Object sender, EventArgs e)
    {
    }

    #endregion

    #endregion

    #region Окна с Inspire

    /// <summary>
    /// Each editor's Tag holds a number string, and the drop-down buttons' Tag lists these numbers,
    /// so changing one tag means updating the matching button list. BeginInit and EndInit bracket
    /// all property setup.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EIC_A3_2));
      this.comboBoxEdit0 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit4 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit5 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit6 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit7 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit9 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit10 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit11 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit12 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit14 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit15 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit16 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit17 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit19 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit20 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.checkEdit21 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit22 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit23 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit24 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit25 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit26 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit27 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit28 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit29 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit30 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit31 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit32 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit33 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit34 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit35 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit36 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit37 = new DevExpress.XtraEditors.CheckEdit();
      this.comboBoxEdit38 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit39 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit40 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit41 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit42 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit43 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.checkEdit44 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit45 = new DevExpress.XtraEditors.CheckEdit();
      this.comboBoxEdit46 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit47 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit48 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit49 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit50 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit51 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.checkEdit52 = new DevExpress.XtraEditors.CheckEdit();
      this.comboBoxEdit53 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit54 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.checkEdit55 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit56 = new DevExpress.XtraEditors.CheckEdit();
      this.comboBoxEdit57 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit58 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit59 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit60 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.memoEdit61 = new DevExpress.XtraEditors.MemoEdit();
      this.comboBoxEdit62 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit63 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit64 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.memoEdit65 = new DevExpress.XtraEditors.MemoEdit();
      this.comboBoxEdit66 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit67 = new DevExpress.XtraEditors.ComboBoxEdit();
      this._comboBoxEdit68 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit69 = new DevExpress.XtraEditors.ComboBoxEdit();
      this._ddbInspector = new DevExpress.XtraEditors.DropDownButton();
      this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer();
      this._gridControl1 = new DevExpress.XtraGrid.GridControl();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this._btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this._btnOK = new DevExpress.XtraEditors.SimpleButton();
      this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this._ddbDesigner1 = new DevExpress.XtraEditors.DropDownButton();
      this._dropDesigner2 = new DevExpress.XtraEditors.DropDownButton();
      this._ddbConstructor = new DevExpress.XtraEditors.DropDownButton();
      this.comboBoxEdit3 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit8 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit13 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
      this.comboBoxEdit18 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit21 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit22 = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBoxEdit23 = new DevExpress.XtraEditors.ComboBoxEdit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit0.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit4.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit5.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit6.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit7.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit9.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit10.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit11.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit12.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit14.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit15.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit16.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit17.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit19.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit20.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit21.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit22.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit23.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit24.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit25.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit26.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit27.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit28.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit29.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit30.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit31.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit32.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit33.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit34.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit35.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit36.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit37.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit38.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit39.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit40.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit41.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit42.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit43.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit44.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit45.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit46.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit47.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit48.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit49.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit50.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit51.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit52.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit53.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit54.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit55.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit56.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit57.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit58.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit59.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit60.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.memoEdit61.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit62.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit63.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit64.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.memoEdit65.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit66.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit67.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._comboBoxEdit68.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit69.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
      this.popupControlContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._gridControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit8.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit13.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit18.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit21.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit22.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit23.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // comboBoxEdit0
      // 
      resources.ApplyResources(this.comboBoxEdit0, "comboBoxEdit0");
      this.comboBoxEdit0.Name = "comboBoxEdit0";
      this.comboBoxEdit0.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxEdit0.Properties.Appearance.Font")));
      this.comboBoxEdit0.Properties.Appearance.Options.UseFont = true;
      this.comboBoxEdit0.Properties.Appearance.Options.UseTextOptions = true;
      this.comboBoxEdit0.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.comboBoxEdit0.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit0.Properties.Buttons"))))});
      this.comboBoxEdit0.Tag = "0";
      // 
      // comboBoxEdit1
      // 
      resources.ApplyResources(this.comboBoxEdit1, "comboBoxEdit1");
      this.comboBoxEdit1.Name = "comboBoxEdit1";
      this.comboBoxEdit1.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit1.Properties.AutoHeight")));
      this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons"))))});
      this.comboBoxEdit1.Tag = "101";
      // 
      // comboBoxEdit2
      // 
      resources.ApplyResources(this.comboBoxEdit2, "comboBoxEdit2");
      this.comboBoxEdit2.Name = "comboBoxEdit2";
      this.comboBoxEdit2.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit2.Properties.AutoHeight")));
      this.comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit2.Properties.Buttons"))))});
      this.comboBoxEdit2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.comboBoxEdit2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.comboBoxEdit2.Tag = "102";
      // 
      // comboBoxEdit4
      // 
      resources.ApplyResources(this.comboBoxEdit4, "comboBoxEdit4");
      this.comboBoxEdit4.Name = "comboBoxEdit4";
      this.comboBoxEdit4.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit4.Properties.AutoHeight")));
      this.comboBoxEdit4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit4.Properties.Buttons"))))});
      this.comboBoxEdit4.Tag = "104";
      // 
      // comboBoxEdit5
      // 
      resources.ApplyResources(this.comboBoxEdit5, "comboBoxEdit5");
      this.comboBoxEdit5.Name = "comboBoxEdit5";
      this.comboBoxEdit5.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit5.Properties.AutoHeight")));
      this.comboBoxEdit5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit5.Properties.Buttons"))))});
      this.comboBoxEdit5.Tag = "105";
      // 
      // comboBoxEdit6
      // 
      resources.ApplyResources(this.comboBoxEdit6, "comboBoxEdit6");
      this.comboBoxEdit6.Name = "comboBoxEdit6";
      this.comboBoxEdit6.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit6.Properties.AutoHeight")));
      this.comboBoxEdit6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit6.Properties.Buttons"))))});
      this.comboBoxEdit6.Tag = "106";
      // 
      // comboBoxEdit7
      // 
      resources.ApplyResources(this.comboBoxEdit7, "comboBoxEdit7");
      this.comboBoxEdit7.Name = "comboBoxEdit7";
      this.comboBoxEdit7.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit7.Properties.AutoHeight")));
      this.comboBoxEdit7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit7.Properties.Buttons"))))});
      this.comboBoxEdit7.Tag = "107";
      // 
      // comboBoxEdit9
      // 
      resources.ApplyResources(this.comboBoxEdit9, "comboBoxEdit9");
      this.comboBoxEdit9.Name = "comboBoxEdit9";
      this.comboBoxEdit9.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit9.Properties.AutoHeight")));
      this.comboBoxEdit9.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit9.Properties.Buttons"))))});
      this.comboBoxEdit9.Tag = "109";
      // 
      // comboBoxEdit10
      // 
      resources.ApplyResources(this.comboBoxEdit10, "comboBoxEdit10");
      this.comboBoxEdit10.Name = "comboBoxEdit10";
      this.comboBoxEdit10.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit10.Properties.AutoHeight")));
      this.comboBoxEdit10.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit10.Properties.Buttons"))))});
      this.comboBoxEdit10.Tag = "110";
      // 
      // comboBoxEdit11
      // 
      resources.ApplyResources(this.comboBoxEdit11, "comboBoxEdit11");
      this.comboBoxEdit11.Name = "comboBoxEdit11";
      this.comboBoxEdit11.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit11.Properties.AutoHeight")));
      this.comboBoxEdit11.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit11.Properties.Buttons"))))});
      this.comboBoxEdit11.Tag = "111";
      // 
      // comboBoxEdit12
      // 
      resources.ApplyResources(this.comboBoxEdit12, "comboBoxEdit12");
      this.comboBoxEdit12.Name = "comboBoxEdit12";
      this.comboBoxEdit12.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit12.Properties.AutoHeight")));
      this.comboBoxEdit12.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit12.Properties.Buttons"))))});
      this.comboBoxEdit12.Tag = "112";
      // 
      // comboBoxEdit14
      // 
      resources.ApplyResources(this.comboBoxEdit14, "comboBoxEdit14");
      this.comboBoxEdit14.Name = "comboBoxEdit14";
      this.comboBoxEdit14.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit14.Properties.AutoHeight")));
      this.comboBoxEdit14.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit14.Properties.Buttons"))))});
      this.comboBoxEdit14.Tag = "114";
      // 
      // comboBoxEdit15
      // 
      resources.ApplyResources(this.comboBoxEdit15, "comboBoxEdit15");
      this.comboBoxEdit15.Name = "comboBoxEdit15";
      this.comboBoxEdit15.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit15.Properties.AutoHeight")));
      this.comboBoxEdit15.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit15.Properties.Buttons"))))});
      this.comboBoxEdit15.Tag = "115";
      // 
      // comboBoxEdit16
      // 
      resources.ApplyResources(this.comboBoxEdit16, "comboBoxEdit16");
      this.comboBoxEdit16.Name = "comboBoxEdit16";
      this.comboBoxEdit16.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit16.Properties.AutoHeight")));
      this.comboBoxEdit16.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit16.Properties.Buttons"))))});
      this.comboBoxEdit16.Tag = "116";
      // 
      // comboBoxEdit17
      // 
      resources.ApplyResources(this.comboBoxEdit17, "comboBoxEdit17");
      this.comboBoxEdit17.Name = "comboBoxEdit17";
      this.comboBoxEdit17.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit17.Properties.AutoHeight")));
      this.comboBoxEdit17.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit17.Properties.Buttons"))))});
      this.comboBoxEdit17.Tag = "117";
      // 
      // comboBoxEdit19
      // 
      resources.ApplyResources(this.comboBoxEdit19, "comboBoxEdit19");
      this.comboBoxEdit19.Name = "comboBoxEdit19";
      this.comboBoxEdit19.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit19.Properties.AutoHeight")));
      this.comboBoxEdit19.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit19.Properties.Buttons"))))});
      this.comboBoxEdit19.Tag = "119";
      // 
      // comboBoxEdit20
      // 
      resources.ApplyResources(this.comboBoxEdit20, "comboBoxEdit20");
      this.comboBoxEdit20.Name = "comboBoxEdit20";
      this.comboBoxEdit20.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit20.Properties.AutoHeight")));
      this.comboBoxEdit20.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit20.Properties.Buttons"))))});
      this.comboBoxEdit20.Tag = "120";
      // 
      // checkEdit21
      // 
      resources.ApplyResources(this.checkEdit21, "checkEdit21");
      this.checkEdit21.Name = "checkEdit21";
      this.checkEdit21.Properties.Appearance.Options.UseFont = true;
      this.checkEdit21.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit21.Properties.AutoHeight")));
      this.checkEdit21.Properties.Caption = resources.GetString("checkEdit21.Properties.Caption");
      this.checkEdit21.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit21.Properties.GlyphAlignment")));
      this.checkEdit21.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit21.Tag = "121";
      // 
      // checkEdit22
      // 
      resources.ApplyResources(this.checkEdit22, "checkEdit22");
      this.checkEdit22.Name = "checkEdit22";
      this.checkEdit22.Properties.Appearance.Options.UseFont = true;
      this.checkEdit22.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit22.Properties.AutoHeight")));
      this.checkEdit22.Properties.Caption = resources.GetString("checkEdit22.Properties.Caption");
      this.checkEdit22.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit22.Properties.GlyphAlignment")));
      this.checkEdit22.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit22.Tag = "122";
      // 
      // checkEdit23
      // 
      resources.ApplyResources(this.checkEdit23, "checkEdit23");
      this.checkEdit23.Name = "checkEdit23";
      this.checkEdit23.Properties.Appearance.Options.UseFont = true;
      this.checkEdit23.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit23.Properties.AutoHeight")));
      this.checkEdit23.Properties.Caption = resources.GetString("checkEdit23.Properties.Caption");
      this.checkEdit23.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit23.Properties.GlyphAlignment")));
      this.checkEdit23.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit23.Tag = "123";
      // 
      // checkEdit24
      // 
      resources.ApplyResources(this.checkEdit24, "checkEdit24");
      this.checkEdit24.Name = "checkEdit24";
      this.checkEdit24.Properties.Appearance.Options.UseFont = true;
      this.checkEdit24.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit24.Properties.AutoHeight")));
      this.checkEdit24.Properties.Caption = resources.GetString("checkEdit24.Properties.Caption");
      this.checkEdit24.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit24.Properties.GlyphAlignment")));
      this.checkEdit24.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit24.Tag = "124";
      // 
      // checkEdit25
      // 
      resources.ApplyResources(this.checkEdit25, "checkEdit25");
      this.checkEdit25.Name = "checkEdit25";
      this.checkEdit25.Properties.Appearance.Options.UseFont = true;
      this.checkEdit25.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit25.Properties.AutoHeight")));
      this.checkEdit25.Properties.Caption = resources.GetString("checkEdit25.Properties.Caption");
      this.checkEdit25.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit25.Properties.GlyphAlignment")));
      this.checkEdit25.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit25.Tag = "125";
      // 
      // checkEdit26
      // 
      resources.ApplyResources(this.checkEdit26, "checkEdit26");
      this.checkEdit26.Name = "checkEdit26";
      this.checkEdit26.Properties.Appearance.Options.UseFont = true;
      this.checkEdit26.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit26.Properties.AutoHeight")));
      this.checkEdit26.Properties.Caption = resources.GetString("checkEdit26.Properties.Caption");
      this.checkEdit26.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit26.Properties.GlyphAlignment")));
      this.checkEdit26.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit26.Tag = "126";
      // 
      // checkEdit27
      // 
      resources.ApplyResources(this.checkEdit27, "checkEdit27");
      this.checkEdit27.Name = "checkEdit27";
      this.checkEdit27.Properties.Appearance.Options.UseFont = true;
      this.checkEdit27.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit27.Properties.AutoHeight")));
      this.checkEdit27.Properties.Caption = resources.GetString("checkEdit27.Properties.Caption");
      this.checkEdit27.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit27.Properties.GlyphAlignment")));
      this.checkEdit27.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit27.Tag = "127";
      // 
      // checkEdit28
      // 
      resources.ApplyResources(this.checkEdit28, "checkEdit28");
      this.checkEdit28.Name = "checkEdit28";
      this.checkEdit28.Properties.Appearance.Options.UseFont = true;
      this.checkEdit28.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit28.Properties.AutoHeight")));
      this.checkEdit28.Properties.Caption = resources.GetString("checkEdit28.Properties.Caption");
      this.checkEdit28.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit28.Properties.GlyphAlignment")));
      this.checkEdit28.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit28.Tag = "128";
      // 
      // checkEdit29
      // 
      resources.ApplyResources(this.checkEdit29, "checkEdit29");
      this.checkEdit29.Name = "checkEdit29";
      this.checkEdit29.Properties.Appearance.Options.UseFont = true;
      this.checkEdit29.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit29.Properties.AutoHeight")));
      this.checkEdit29.Properties.Caption = resources.GetString("checkEdit29.Properties.Caption");
      this.checkEdit29.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit29.Properties.GlyphAlignment")));
      this.checkEdit29.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit29.Tag = "129";
      // 
      // checkEdit30
      // 
      resources.ApplyResources(this.checkEdit30, "checkEdit30");
      this.checkEdit30.Name = "checkEdit30";
      this.checkEdit30.Properties.Appearance.Options.UseFont = true;
      this.checkEdit30.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit30.Properties.AutoHeight")));
      this.checkEdit30.Properties.Caption = resources.GetString("checkEdit30.Properties.Caption");
      this.checkEdit30.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit30.Properties.GlyphAlignment")));
      this.checkEdit30.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit30.Tag = "130";
      // 
      // checkEdit31
      // 
      resources.ApplyResources(this.checkEdit31, "checkEdit31");
      this.checkEdit31.Name = "checkEdit31";
      this.checkEdit31.Properties.Appearance.Options.UseFont = true;
      this.checkEdit31.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit31.Properties.AutoHeight")));
      this.checkEdit31.Properties.Caption = resources.GetString("checkEdit31.Properties.Caption");
      this.checkEdit31.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit31.Properties.GlyphAlignment")));
      this.checkEdit31.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit31.Tag = "137";
      // 
      // checkEdit32
      // 
      resources.ApplyResources(this.checkEdit32, "checkEdit32");
      this.checkEdit32.Name = "checkEdit32";
      this.checkEdit32.Properties.Appearance.Options.UseFont = true;
      this.checkEdit32.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit32.Properties.AutoHeight")));
      this.checkEdit32.Properties.Caption = resources.GetString("checkEdit32.Properties.Caption");
      this.checkEdit32.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit32.Properties.GlyphAlignment")));
      this.checkEdit32.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit32.Tag = "132";
      // 
      // checkEdit33
      // 
      resources.ApplyResources(this.checkEdit33, "checkEdit33");
      this.checkEdit33.Name = "checkEdit33";
      this.checkEdit33.Properties.Appearance.Options.UseFont = true;
      this.checkEdit33.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit33.Properties.AutoHeight")));
      this.checkEdit33.Properties.Caption = resources.GetString("checkEdit33.Properties.Caption");
      this.checkEdit33.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit33.Properties.GlyphAlignment")));
      this.checkEdit33.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit33.Tag = "133";
      // 
      // checkEdit34
      // 
      resources.ApplyResources(this.checkEdit34, "checkEdit34");
      this.checkEdit34.Name = "checkEdit34";
      this.checkEdit34.Properties.Appearance.Options.UseFont = true;
      this.checkEdit34.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit34.Properties.AutoHeight")));
      this.checkEdit34.Properties.Caption = resources.GetString("checkEdit34.Properties.Caption");
      this.checkEdit34.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit34.Properties.GlyphAlignment")));
      this.checkEdit34.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit34.Tag = "134";
      // 
      // checkEdit35
      // 
      resources.ApplyResources(this.checkEdit35, "checkEdit35");
      this.checkEdit35.Name = "checkEdit35";
      this.checkEdit35.Properties.Appearance.Options.UseFont = true;
      this.checkEdit35.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit35.Properties.AutoHeight")));
      this.checkEdit35.Properties.Caption = resources.GetString("checkEdit35.Properties.Caption");
      this.checkEdit35.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit35.Properties.GlyphAlignment")));
      this.checkEdit35.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit35.Tag = "135";
      // 
      // checkEdit36
      // 
      resources.ApplyResources(this.checkEdit36, "checkEdit36");
      this.checkEdit36.Name = "checkEdit36";
      this.checkEdit36.Properties.Appearance.Options.UseFont = true;
      this.checkEdit36.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit36.Properties.AutoHeight")));
      this.checkEdit36.Properties.Caption = resources.GetString("checkEdit36.Properties.Caption");
      this.checkEdit36.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit36.Properties.GlyphAlignment")));
      this.checkEdit36.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit36.Tag = "136";
      // 
      // checkEdit37
      // 
      resources.ApplyResources(this.checkEdit37, "checkEdit37");
      this.checkEdit37.Name = "checkEdit37";
      this.checkEdit37.Properties.Appearance.Options.UseFont = true;
      this.checkEdit37.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit37.Properties.AutoHeight")));
      this.checkEdit37.Properties.Caption = resources.GetString("checkEdit37.Properties.Caption");
      this.checkEdit37.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit37.Properties.GlyphAlignment")));
      this.checkEdit37.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit37.Tag = "321";
      // 
      // comboBoxEdit38
      // 
      resources.ApplyResources(this.comboBoxEdit38, "comboBoxEdit38");
      this.comboBoxEdit38.Name = "comboBoxEdit38";
      this.comboBoxEdit38.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit38.Properties.Buttons"))))});
      this.comboBoxEdit38.Tag = "138";
      // 
      // comboBoxEdit39
      // 
      resources.ApplyResources(this.comboBoxEdit39, "comboBoxEdit39");
      this.comboBoxEdit39.Name = "comboBoxEdit39";
      this.comboBoxEdit39.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit39.Properties.Buttons"))))});
      this.comboBoxEdit39.Tag = "139";
      // 
      // comboBoxEdit40
      // 
      resources.ApplyResources(this.comboBoxEdit40, "comboBoxEdit40");
      this.comboBoxEdit40.Name = "comboBoxEdit40";
      this.comboBoxEdit40.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit40.Properties.Buttons"))))});
      this.comboBoxEdit40.Tag = "140";
      // 
      // comboBoxEdit41
      // 
      resources.ApplyResources(this.comboBoxEdit41, "comboBoxEdit41");
      this.comboBoxEdit41.Name = "comboBoxEdit41";
      this.comboBoxEdit41.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit41.Properties.Buttons"))))});
      this.comboBoxEdit41.Tag = "141";
      // 
      // comboBoxEdit42
      // 
      resources.ApplyResources(this.comboBoxEdit42, "comboBoxEdit42");
      this.comboBoxEdit42.Name = "comboBoxEdit42";
      this.comboBoxEdit42.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit42.Properties.Buttons"))))});
      this.comboBoxEdit42.Tag = "142";
      // 
      // comboBoxEdit43
      // 
      resources.ApplyResources(this.comboBoxEdit43, "comboBoxEdit43");
      this.comboBoxEdit43.Name = "comboBoxEdit43";
      this.comboBoxEdit43.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit43.Properties.Buttons"))))});
      this.comboBoxEdit43.Tag = "143";
      // 
      // checkEdit44
      // 
      resources.ApplyResources(this.checkEdit44, "checkEdit44");
      this.checkEdit44.Name = "checkEdit44";
      this.checkEdit44.Properties.Appearance.Options.UseFont = true;
      this.checkEdit44.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit44.Properties.AutoHeight")));
      this.checkEdit44.Properties.Caption = resources.GetString("checkEdit44.Properties.Caption");
      this.checkEdit44.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit44.Properties.GlyphAlignment")));
      this.checkEdit44.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit44.Tag = "144";
      // 
      // checkEdit45
      // 
      resources.ApplyResources(this.checkEdit45, "checkEdit45");
      this.checkEdit45.Name = "checkEdit45";
      this.checkEdit45.Properties.Appearance.Options.UseFont = true;
      this.checkEdit45.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit45.Properties.AutoHeight")));
      this.checkEdit45.Properties.Caption = resources.GetString("checkEdit45.Properties.Caption");
      this.checkEdit45.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit45.Properties.GlyphAlignment")));
      this.checkEdit45.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit45.Tag = "145";
      // 
      // comboBoxEdit46
      // 
      resources.ApplyResources(this.comboBoxEdit46, "comboBoxEdit46");
      this.comboBoxEdit46.Name = "comboBoxEdit46";
      this.comboBoxEdit46.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit46.Properties.Buttons"))))});
      this.comboBoxEdit46.Tag = "146";
      // 
      // comboBoxEdit47
      // 
      resources.ApplyResources(this.comboBoxEdit47, "comboBoxEdit47");
      this.comboBoxEdit47.Name = "comboBoxEdit47";
      this.comboBoxEdit47.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit47.Properties.Buttons"))))});
      this.comboBoxEdit47.Tag = "147";
      // 
      // comboBoxEdit48
      // 
      resources.ApplyResources(this.comboBoxEdit48, "comboBoxEdit48");
      this.comboBoxEdit48.Name = "comboBoxEdit48";
      this.comboBoxEdit48.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit48.Properties.Buttons"))))});
      this.comboBoxEdit48.Tag = "148";
      // 
      // comboBoxEdit49
      // 
      resources.ApplyResources(this.comboBoxEdit49, "comboBoxEdit49");
      this.comboBoxEdit49.Name = "comboBoxEdit49";
      this.comboBoxEdit49.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit49.Properties.Buttons"))))});
      this.comboBoxEdit49.Tag = "149";
      // 
      // comboBoxEdit50
      // 
      resources.ApplyResources(this.comboBoxEdit50, "comboBoxEdit50");
      this.comboBoxEdit50.Name = "comboBoxEdit50";
      this.comboBoxEdit50.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit50.Properties.Buttons"))))});
      this.comboBoxEdit50.Tag = "150";
      // 
      // comboBoxEdit51
      // 
      resources.ApplyResources(this.comboBoxEdit51, "comboBoxEdit51");
      this.comboBoxEdit51.Name = "comboBoxEdit51";
      this.comboBoxEdit51.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit51.Properties.Buttons"))))});
      this.comboBoxEdit51.Tag = "151";
      // 
      // checkEdit52
      // 
      resources.ApplyResources(this.checkEdit52, "checkEdit52");
      this.checkEdit52.Name = "checkEdit52";
      this.checkEdit52.Properties.Appearance.Options.UseFont = true;
      this.checkEdit52.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit52.Properties.AutoHeight")));
      this.checkEdit52.Properties.Caption = resources.GetString("checkEdit52.Properties.Caption");
      this.checkEdit52.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit52.Properties.GlyphAlignment")));
      this.checkEdit52.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit52.Tag = "152";
      // 
      // comboBoxEdit53
      // 
      resources.ApplyResources(this.comboBoxEdit53, "comboBoxEdit53");
      this.comboBoxEdit53.Name = "comboBoxEdit53";
      this.comboBoxEdit53.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit53.Properties.Buttons"))))});
      this.comboBoxEdit53.Tag = "153";
      // 
      // comboBoxEdit54
      // 
      resources.ApplyResources(this.comboBoxEdit54, "comboBoxEdit54");
      this.comboBoxEdit54.Name = "comboBoxEdit54";
      this.comboBoxEdit54.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit54.Properties.Buttons"))))});
      this.comboBoxEdit54.Tag = "154";
      // 
      // checkEdit55
      // 
      resources.ApplyResources(this.checkEdit55, "checkEdit55");
      this.checkEdit55.Name = "checkEdit55";
      this.checkEdit55.Properties.Appearance.Options.UseFont = true;
      this.checkEdit55.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit55.Properties.AutoHeight")));
      this.checkEdit55.Properties.Caption = resources.GetString("checkEdit55.Properties.Caption");
      this.checkEdit55.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit55.Properties.GlyphAlignment")));
      this.checkEdit55.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit55.Tag = "155";
      // 
      // checkEdit56
      // 
      resources.ApplyResources(this.checkEdit56, "checkEdit56");
      this.checkEdit56.Name = "checkEdit56";
      this.checkEdit56.Properties.Appearance.Options.UseFont = true;
      this.checkEdit56.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit56.Properties.AutoHeight")));
      this.checkEdit56.Properties.Caption = resources.GetString("checkEdit56.Properties.Caption");
      this.checkEdit56.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit56.Properties.GlyphAlignment")));
      this.checkEdit56.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit56.Tag = "156";
      // 
      // comboBoxEdit57
      // 
      resources.ApplyResources(this.comboBoxEdit57, "comboBoxEdit57");
      this.comboBoxEdit57.Name = "comboBoxEdit57";
      this.comboBoxEdit57.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit57.Properties.Buttons"))))});
      this.comboBoxEdit57.Tag = "157";
      // 
      // comboBoxEdit58
      // 
      resources.ApplyResources(this.comboBoxEdit58, "comboBoxEdit58");
      this.comboBoxEdit58.Name = "comboBoxEdit58";
      this.comboBoxEdit58.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit58.Properties.Buttons"))))});
      this.comboBoxEdit58.Tag = "158";
      // 
      // comboBoxEdit59
      // 
      resources.ApplyResources(this.comboBoxEdit59, "comboBoxEdit59");
      this.comboBoxEdit59.Name = "comboBoxEdit59";
      this.comboBoxEdit59.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit59.Properties.Buttons"))))});
      this.comboBoxEdit59.Tag = "159";
      // 
      // comboBoxEdit60
      // 
      resources.ApplyResources(this.comboBoxEdit60, "comboBoxEdit60");
      this.comboBoxEdit60.Name = "comboBoxEdit60";
      this.comboBoxEdit60.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit60.Properties.Buttons"))))});
      this.comboBoxEdit60.Tag = "160";
      // 
      // memoEdit61
      // 
      resources.ApplyResources(this.memoEdit61, "memoEdit61");
      this.memoEdit61.Name = "memoEdit61";
      this.memoEdit61.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit61.Properties.Appearance.BackColor")));
      this.memoEdit61.Properties.Appearance.Options.UseBackColor = true;
      this.memoEdit61.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.memoEdit61.Tag = "161";
      // 
      // comboBoxEdit62
      // 
      resources.ApplyResources(this.comboBoxEdit62, "comboBoxEdit62");
      this.comboBoxEdit62.Name = "comboBoxEdit62";
      this.comboBoxEdit62.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit62.Properties.Buttons"))))});
      this.comboBoxEdit62.Tag = "162";
      // 
      // comboBoxEdit63
      // 
      resources.ApplyResources(this.comboBoxEdit63, "comboBoxEdit63");
      this.comboBoxEdit63.Name = "comboBoxEdit63";
      this.comboBoxEdit63.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit63.Properties.Buttons"))))});
      this.comboBoxEdit63.Tag = "163";
      // 
      // comboBoxEdit64
      // 
      resources.ApplyResources(this.comboBoxEdit64, "comboBoxEdit64");
      this.comboBoxEdit64.Name = "comboBoxEdit64";
      this.comboBoxEdit64.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit64.Properties.Buttons"))))});
      this.comboBoxEdit64.Tag = "164";
      // 
      // memoEdit65
      // 
      resources.ApplyResources(this.memoEdit65, "memoEdit65");
      this.memoEdit65.Name = "memoEdit65";
      this.memoEdit65.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit65.Properties.Appearance.BackColor")));
      this.memoEdit65.Properties.Appearance.Options.UseBackColor = true;
      this.memoEdit65.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.memoEdit65.Tag = "165";
      // 
      // comboBoxEdit66
      // 
      resources.ApplyResources(this.comboBoxEdit66, "comboBoxEdit66");
      this.comboBoxEdit66.Name = "comboBoxEdit66";
      this.comboBoxEdit66.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit66.Properties.Buttons"))))});
      this.comboBoxEdit66.Tag = "166";
      // 
      // comboBoxEdit67
      // 
      resources.ApplyResources(this.comboBoxEdit67, "comboBoxEdit67");
      this.comboBoxEdit67.Name = "comboBoxEdit67";
      this.comboBoxEdit67.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit67.Properties.Buttons"))))});
      this.comboBoxEdit67.Tag = "167";
      // 
      // _comboBoxEdit68
      // 
      resources.ApplyResources(this._comboBoxEdit68, "_comboBoxEdit68");
      this._comboBoxEdit68.Name = "_comboBoxEdit68";
      this._comboBoxEdit68.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_comboBoxEdit68.Properties.Appearance.Font")));
      this._comboBoxEdit68.Properties.Appearance.Options.UseFont = true;
      this._comboBoxEdit68.Properties.Appearance.Options.UseTextOptions = true;
      this._comboBoxEdit68.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this._comboBoxEdit68.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboBoxEdit68.Properties.Buttons"))))});
      this._comboBoxEdit68.Tag = "44";
      // 
      // comboBoxEdit69
      // 
      resources.ApplyResources(this.comboBoxEdit69, "comboBoxEdit69");
      this.comboBoxEdit69.Name = "comboBoxEdit69";
      this.comboBoxEdit69.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxEdit69.Properties.Appearance.Font")));
      this.comboBoxEdit69.Properties.Appearance.Options.UseFont = true;
      this.comboBoxEdit69.Properties.Appearance.Options.UseTextOptions = true;
      this.comboBoxEdit69.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.comboBoxEdit69.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit69.Properties.Buttons"))))});
      this.comboBoxEdit69.Tag = "45";
      // 
      // _ddbInspector
      // 
      this._ddbInspector.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_ddbInspector.Appearance.Font")));
      this._ddbInspector.Appearance.Options.UseFont = true;
      this._ddbInspector.Appearance.Options.UseTextOptions = true;
      this._ddbInspector.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this._ddbInspector.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
      this._ddbInspector.DropDownControl = this.popupControlContainer1;
      resources.ApplyResources(this._ddbInspector, "_ddbInspector");
      this._ddbInspector.MenuManager = this.barManager1;
      this._ddbInspector.Name = "_ddbInspector";
      this._ddbInspector.Tag = "116;117;118;119;120;";
      this._ddbInspector.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this._ddbClient1_ShowDropDownControl);
      // 
      // popupControlContainer1
      // 
      resources.ApplyResources(this.popupControlContainer1, "popupControlContainer1");
      this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.popupControlContainer1.Controls.Add(this._gridControl1);
      this.popupControlContainer1.Controls.Add(this.panelControl1);
      this.popupControlContainer1.Manager = this.barManager1;
      this.popupControlContainer1.Name = "popupControlContainer1";
      // 
      // _gridControl1
      // 
      this._gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
      resources.ApplyResources(this._gridControl1, "_gridControl1");
      this._gridControl1.MainView = this.gridView1;
      this._gridControl1.Name = "_gridControl1";
      this._gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
      // 
      // gridView1
      // 
      this.gridView1.GridControl = this._gridControl1;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.OptionsBehavior.Editable = false;
      this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView1.OptionsView.ShowDetailButtons = false;
      this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      this.gridView1.OptionsView.ShowIndicator = false;
      // 
      // panelControl1
      // 
      this.panelControl1.Controls.Add(this._btnCancel);
      this.panelControl1.Controls.Add(this._btnOK);
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.Name = "panelControl1";
      // 
      // _btnCancel
      // 
      resources.ApplyResources(this._btnCancel, "_btnCancel");
      this._btnCancel.Name = "_btnCancel";
      this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
      // 
      // _btnOK
      // 
      resources.ApplyResources(this._btnOK, "_btnOK");
      this._btnOK.Name = "_btnOK";
      this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
      // 
      // barManager1
      // 
      this.barManager1.DockControls.Add(this.barDockControlTop);
      this.barManager1.DockControls.Add(this.barDockControlBottom);
      this.barManager1.DockControls.Add(this.barDockControlLeft);
      this.barManager1.DockControls.Add(this.barDockControlRight);
      this.barManager1.Form = this;
      this.barManager1.MaxItemId = 0;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
      // 
      // _ddbDesigner1
      // 
      this._ddbDesigner1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_ddbDesigner1.Appearance.Font")));
      this._ddbDesigner1.Appearance.Options.UseFont = true;
      this._ddbDesigner1.Appearance.Options.UseTextOptions = true;
      this._ddbDesigner1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this._ddbDesigner1.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
      this._ddbDesigner1.DropDownControl = this.popupControlContainer1;
      resources.ApplyResources(this._ddbDesigner1, "_ddbDesigner1");
      this._ddbDesigner1.MenuManager = this.barManager1;
      this._ddbDesigner1.Name = "_ddbDesigner1";
      this._ddbDesigner1.Tag = "101;102;103;104;105;";
      this._ddbDesigner1.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this._ddbClient1_ShowDropDownControl);
      this._ddbDesigner1.Click += new System.EventHandler(this._dropDesigner1_Click);
      // 
      // _dropDesigner2
      // 
      this._dropDesigner2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_dropDesigner2.Appearance.Font")));
      this._dropDesigner2.Appearance.Options.UseFont = true;
      this._dropDesigner2.Appearance.Options.UseTextOptions = true;
      this._dropDesigner2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this._dropDesigner2.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
      this._dropDesigner2.DropDownControl = this.popupControlContainer1;
      resources.ApplyResources(this._dropDesigner2, "_dropDesigner2");
      this._dropDesigner2.MenuManager = this.barManager1;
      this._dropDesigner2.Name = "_dropDesigner2";
      this._dropDesigner2.Tag = "106;107;108;109;110;";
      this._dropDesigner2.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this._ddbClient1_ShowDropDownControl);
      this._dropDesigner2.Click += new System.EventHandler(this.dropDesigner2_Click);
      // 
      // _ddbConstructor
      // 
      this._ddbConstructor.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_ddbConstructor.Appearance.Font")));
      this._ddbConstructor.Appearance.Options.UseFont = true;
      this._ddbConstructor.Appearance.Options.UseTextOptions = true;
      this._ddbConstructor.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this._ddbConstructor.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
      this._ddbConstructor.DropDownControl = this.popupControlContainer1;
      resources.ApplyResources(this._ddbConstructor, "_ddbConstructor");
      this._ddbConstructor.MenuManager = this.barManager1;
      this._ddbConstructor.Name = "_ddbConstructor";
      this._ddbConstructor.Tag = "111;112;113;114;115;";
      this._ddbConstructor.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this._ddbClient1_ShowDropDownControl);
      // 
      // comboBoxEdit3
      // 
      resources.ApplyResources(this.comboBoxEdit3, "comboBoxEdit3");
      this.comboBoxEdit3.Name = "comboBoxEdit3";
      this.comboBoxEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit3.Properties.Buttons"))))});
      this.comboBoxEdit3.Tag = "131";
      // 
      // comboBoxEdit8
      // 
      resources.ApplyResources(this.comboBoxEdit8, "comboBoxEdit8");
      this.comboBoxEdit8.Name = "comboBoxEdit8";
      this.comboBoxEdit8.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit8.Properties.Buttons"))))});
      this.comboBoxEdit8.Tag = "320";
      // 
      // comboBoxEdit13
      // 
      resources.ApplyResources(this.comboBoxEdit13, "comboBoxEdit13");
      this.comboBoxEdit13.Name = "comboBoxEdit13";
      this.comboBoxEdit13.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit13.Properties.Buttons"))))});
      this.comboBoxEdit13.Tag = "327";
      // 
      // checkEdit1
      // 
      resources.ApplyResources(this.checkEdit1, "checkEdit1");
      this.checkEdit1.Name = "checkEdit1";
      this.checkEdit1.Properties.Appearance.Options.UseFont = true;
      this.checkEdit1.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit1.Properties.AutoHeight")));
      this.checkEdit1.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
      this.checkEdit1.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit1.Properties.GlyphAlignment")));
      this.checkEdit1.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit1.Tag = "323";
      // 
      // checkEdit2
      // 
      resources.ApplyResources(this.checkEdit2, "checkEdit2");
      this.checkEdit2.Name = "checkEdit2";
      this.checkEdit2.Properties.Appearance.Options.UseFont = true;
      this.checkEdit2.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit2.Properties.AutoHeight")));
      this.checkEdit2.Properties.Caption = resources.GetString("checkEdit2.Properties.Caption");
      this.checkEdit2.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit2.Properties.GlyphAlignment")));
      this.checkEdit2.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit2.Tag = "322";
      // 
      // checkEdit3
      // 
      resources.ApplyResources(this.checkEdit3, "checkEdit3");
      this.checkEdit3.Name = "checkEdit3";
      this.checkEdit3.Properties.Appearance.Options.UseFont = true;
      this.checkEdit3.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit3.Properties.AutoHeight")));
      this.checkEdit3.Properties.Caption = resources.GetString("checkEdit3.Properties.Caption");
      this.checkEdit3.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit3.Properties.GlyphAlignment")));
      this.checkEdit3.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit3.Tag = "325";
      // 
      // checkEdit4
      // 
      resources.ApplyResources(this.checkEdit4, "checkEdit4");
      this.checkEdit4.Name = "checkEdit4";
      this.checkEdit4.Properties.Appearance.Options.UseFont = true;
      this.checkEdit4.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit4.Properties.AutoHeight")));
      this.checkEdit4.Properties.Caption = resources.GetString("checkEdit4.Properties.Caption");
      this.checkEdit4.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEdit4.Properties.GlyphAlignment")));
      this.checkEdit4.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEdit4.Tag = "324";
      // 
      // comboBoxEdit18
      // 
      resources.ApplyResources(this.comboBoxEdit18, "comboBoxEdit18");
      this.comboBoxEdit18.Name = "comboBoxEdit18";
      this.comboBoxEdit18.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit18.Properties.AutoHeight")));
      this.comboBoxEdit18.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit18.Properties.Buttons"))))});
      this.comboBoxEdit18.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.comboBoxEdit18.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.comboBoxEdit18.Tag = "103";
      // 
      // comboBoxEdit21
      // 
      resources.ApplyResources(this.comboBoxEdit21, "comboBoxEdit21");
      this.comboBoxEdit21.Name = "comboBoxEdit21";
      this.comboBoxEdit21.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit21.Properties.AutoHeight")));
      this.comboBoxEdit21.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit21.Properties.Buttons"))))});
      this.comboBoxEdit21.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.comboBoxEdit21.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.comboBoxEdit21.Tag = "108";
      // 
      // comboBoxEdit22
      // 
      resources.ApplyResources(this.comboBoxEdit22, "comboBoxEdit22");
      this.comboBoxEdit22.Name = "comboBoxEdit22";
      this.comboBoxEdit22.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit22.Properties.AutoHeight")));
      this.comboBoxEdit22.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit22.Properties.Buttons"))))});
      this.comboBoxEdit22.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.comboBoxEdit22.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.comboBoxEdit22.Tag = "113";
      // 
      // comboBoxEdit23
      // 
      resources.ApplyResources(this.comboBoxEdit23, "comboBoxEdit23");
      this.comboBoxEdit23.Name = "comboBoxEdit23";
      this.comboBoxEdit23.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit23.Properties.AutoHeight")));
      this.comboBoxEdit23.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit23.Properties.Buttons"))))});
      this.comboBoxEdit23.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.comboBoxEdit23.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.comboBoxEdit23.Tag = "118";
      // 
      // EIC_A3_2
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.comboBoxEdit1);
      this.Controls.Add(this.checkEdit3);
      this.Controls.Add(this.checkEdit4);
      this.Controls.Add(this.checkEdit1);
      this.Controls.Add(this.checkEdit2);
      this.Controls.Add(this.comboBoxEdit13);
      this.Controls.Add(this.comboBoxEdit59);
      this.Controls.Add(this.comboBoxEdit62);
      this.Controls.Add(this.comboBoxEdit58);
      this.Controls.Add(this.comboBoxEdit8);
      this.Controls.Add(this.comboBoxEdit3);
      this.Controls.Add(this._ddbConstructor);
      this.Controls.Add(this._dropDesigner2);
      this.Controls.Add(this._ddbDesigner1);
      this.Controls.Add(this.popupControlContainer1);
      this.Controls.Add(this._ddbInspector);
      this.Controls.Add(this.comboBoxEdit0);
      this.Controls.Add(this.comboBoxEdit2);
      this.Controls.Add(this.comboBoxEdit4);
      this.Controls.Add(this.comboBoxEdit5);
      this.Controls.Add(this.comboBoxEdit6);
      this.Controls.Add(this.comboBoxEdit7);
      this.Controls.Add(this.comboBoxEdit9);
      this.Controls.Add(this.comboBoxEdit10);
      this.Controls.Add(this.comboBoxEdit11);
      this.Controls.Add(this.comboBoxEdit12);
      this.Controls.Add(this.comboBoxEdit14);
      this.Controls.Add(this.comboBoxEdit15);
      this.Controls.Add(this.comboBoxEdit16);
      this.Controls.Add(this.comboBoxEdit17);
      this.Controls.Add(this.comboBoxEdit19);
      this.Controls.Add(this.comboBoxEdit20);
      this.Controls.Add(this.checkEdit21);
      this.Controls.Add(this.checkEdit22);
      this.Controls.Add(this.checkEdit23);
      this.Controls.Add(this.checkEdit24);
      this.Controls.Add(this.checkEdit25);
      this.Controls.Add(this.checkEdit26);
      this.Controls.Add(this.checkEdit27);
      this.Controls.Add(this.checkEdit28);
      this.Controls.Add(this.checkEdit29);
      this.Controls.Add(this.checkEdit30);
      this.Controls.Add(this.checkEdit31);
      this.Controls.Add(this.checkEdit32);
      this.Controls.Add(this.checkEdit33);
      this.Controls.Add(this.checkEdit34);
      this.Controls.Add(this.checkEdit35);
      this.Controls.Add(this.checkEdit36);
      this.Controls.Add(this.checkEdit37);
      this.Controls.Add(this.comboBoxEdit38);
      this.Controls.Add(this.comboBoxEdit39);
      this.Controls.Add(this.comboBoxEdit40);
      this.Controls.Add(this.comboBoxEdit41);
      this.Controls.Add(this.comboBoxEdit42);
      this.Controls.Add(this.comboBoxEdit43);
      this.Controls.Add(this.checkEdit44);
      this.Controls.Add(this.checkEdit45);
      this.Controls.Add(this.comboBoxEdit46);
      this.Controls.Add(this.comboBoxEdit47);
      this.Controls.Add(this.comboBoxEdit48);
      this.Controls.Add(this.comboBoxEdit49);
      this.Controls.Add(this.comboBoxEdit50);
      this.Controls.Add(this.comboBoxEdit51);
      this.Controls.Add(this.checkEdit52);
      this.Controls.Add(this.comboBoxEdit53);
      this.Controls.Add(this.comboBoxEdit54);
      this.Controls.Add(this.checkEdit55);
      this.Controls.Add(this.checkEdit56);
      this.Controls.Add(this.comboBoxEdit57);
      this.Controls.Add(this.comboBoxEdit60);
      this.Controls.Add(this.memoEdit61);
      this.Controls.Add(this.comboBoxEdit63);
      this.Controls.Add(this.comboBoxEdit64);
      this.Controls.Add(this.memoEdit65);
      this.Controls.Add(this.comboBoxEdit66);
      this.Controls.Add(this.comboBoxEdit67);
      this.Controls.Add(this._comboBoxEdit68);
      this.Controls.Add(this.comboBoxEdit69);
      this.Controls.Add(this.comboBoxEdit21);
      this.Controls.Add(this.comboBoxEdit22);
      this.Controls.Add(this.comboBoxEdit23);
      this.Controls.Add(this.comboBoxEdit18);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.DoubleBuffered = true;
      this.Name = "EIC_A3_2";
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit0.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit4.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit5.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit6.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit7.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit9.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit10.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit11.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit12.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit14.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit15.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit16.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit17.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit19.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit20.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit21.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit22.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit23.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit24.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit25.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit26.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit27.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit28.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit29.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit30.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit31.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit32.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit33.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit34.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit35.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit36.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit37.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit38.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit39.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit40.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit41.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit42.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit43.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit44.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit45.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit46.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit47.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit48.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit49.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit50.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit51.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit52.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit53.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit54.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit55.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit56.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit57.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit58.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit59.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit60.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.memoEdit61.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit62.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit63.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit64.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.memoEdit65.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit66.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit67.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._comboBoxEdit68.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit69.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
      this.popupControlContainer1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._gridControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit8.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit13.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit18.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit21.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit22.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit23.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Last button whose popup was shown; OK and Cancel hide this one.
    /// </summary>
    private DropDownButton activeDropDownButton;
    /// <summary>
    /// Created at the start of InitializeComponent and disposed in Dispose.
    /// </summary>
    private IContainer components;
    /// <summary>
    /// Tag "0" lies outside the 1xx and 3xx ranges used by most editors here.
    /// </summary>
    private ComboBoxEdit comboBoxEdit0;
    private ComboBoxEdit comboBoxEdit1;
    private ComboBoxEdit comboBoxEdit2;
    /// <summary>
    /// Numeric display and edit formats; Tag "102" makes it the second entry of _ddbDesigner1's
    /// list.
    /// </summary>
    private ComboBoxEdit comboBoxEdit4;
    private ComboBoxEdit comboBoxEdit5;
    private ComboBoxEdit comboBoxEdit6;
    private ComboBoxEdit comboBoxEdit7;
    private ComboBoxEdit comboBoxEdit9;
    private ComboBoxEdit comboBoxEdit10;
    private ComboBoxEdit comboBoxEdit11;
    private ComboBoxEdit comboBoxEdit12;
    private ComboBoxEdit comboBoxEdit14;
    private ComboBoxEdit comboBoxEdit15;
    private ComboBoxEdit comboBoxEdit16;
    private ComboBoxEdit comboBoxEdit17;
    private ComboBoxEdit comboBoxEdit19;
    private ComboBoxEdit comboBoxEdit20;
    private CheckEdit checkEdit21;
    private CheckEdit checkEdit22;
    private CheckEdit checkEdit23;
    private CheckEdit checkEdit24;
    private CheckEdit checkEdit25;
    private CheckEdit checkEdit26;
    private CheckEdit checkEdit27;
    private CheckEdit checkEdit28;
    private CheckEdit checkEdit29;
    private CheckEdit checkEdit30;
    /// <summary>
    /// Tags do not follow names: this check edit holds "137", while "131" belongs to comboBoxEdit3.
    /// </summary>
    private CheckEdit checkEdit31;
    private CheckEdit checkEdit32;
    private CheckEdit checkEdit33;
    private CheckEdit checkEdit34;
    private CheckEdit checkEdit35;
    private CheckEdit checkEdit36;
    /// <summary>
    /// Tag "321" joins the 3xx group with comboBoxEdit8 ("320"), checkEdit2 to checkEdit3 ("322" to
    /// "325") and comboBoxEdit13 ("327").
    /// </summary>
    private CheckEdit checkEdit37;
    private ComboBoxEdit comboBoxEdit38;
    private ComboBoxEdit comboBoxEdit39;
    private ComboBoxEdit comboBoxEdit40;
    private ComboBoxEdit comboBoxEdit41;
    private ComboBoxEdit comboBoxEdit42;
    private ComboBoxEdit comboBoxEdit43;
    private CheckEdit checkEdit44;
    private CheckEdit checkEdit45;
    private ComboBoxEdit comboBoxEdit46;
    private ComboBoxEdit comboBoxEdit47;
    private ComboBoxEdit comboBoxEdit48;
    private ComboBoxEdit comboBoxEdit49;
    private ComboBoxEdit comboBoxEdit50;
    private ComboBoxEdit comboBoxEdit51;
    private CheckEdit checkEdit52;
    private ComboBoxEdit comboBoxEdit53;
    private ComboBoxEdit comboBoxEdit54;
    private CheckEdit checkEdit55;
    private CheckEdit checkEdit56;
    private ComboBoxEdit comboBoxEdit57;
    private ComboBoxEdit comboBoxEdit58;
    private ComboBoxEdit comboBoxEdit59;
    private ComboBoxEdit comboBoxEdit60;
    private MemoEdit memoEdit61;
    private ComboBoxEdit comboBoxEdit62;
    private ComboBoxEdit comboBoxEdit63;
    private ComboBoxEdit comboBoxEdit64;
    private MemoEdit memoEdit65;
    private ComboBoxEdit comboBoxEdit66;
    private ComboBoxEdit comboBoxEdit67;
    /// <summary>
    /// Tag "44", and comboBoxEdit69 has "45"; both share comboBoxEdit0's centered font setup.
    /// </summary>
    private ComboBoxEdit _comboBoxEdit68;
    private ComboBoxEdit comboBoxEdit69;
    /// <summary>
    /// Its list "116;117;118;119;120;" resolves to comboBoxEdit16, comboBoxEdit17, comboBoxEdit23,
    /// comboBoxEdit19 and comboBoxEdit20.
    /// </summary>
    private DropDownButton _ddbInspector;
    /// <summary>
    /// Holds the grid and the OK/Cancel panel; all four buttons set it as their DropDownControl, so
    /// only one popup exists at a time.
    /// </summary>
    private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
    private DevExpress.XtraGrid.GridControl _gridControl1;
    /// <summary>
    /// Read-only, with adding and deleting rows turned off and the group panel, filter panel and
    /// indicator hidden; the shared handler receives it with the grid control.
    /// </summary>
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.SimpleButton _btnCancel;
    private DevExpress.XtraEditors.SimpleButton _btnOK;
    /// <summary>
    /// Serves as MenuManager for each drop-down button and as Manager for the popup container.
    /// </summary>
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    /// <summary>
    /// Its list "111;112;113;114;115;" resolves to comboBoxEdit11, comboBoxEdit12, comboBoxEdit22,
    /// comboBoxEdit14 and comboBoxEdit15.
    /// </summary>
    private DropDownButton _ddbConstructor;
    /// <summary>
    /// Its list "106;107;108;109;110;" resolves to comboBoxEdit6, comboBoxEdit7, comboBoxEdit21,
    /// comboBoxEdit9 and comboBoxEdit10.
    /// </summary>
    private DropDownButton _dropDesigner2;
    private DropDownButton _ddbDesigner1;
    private ComboBoxEdit comboBoxEdit8;
    private ComboBoxEdit comboBoxEdit3;
    private ComboBoxEdit comboBoxEdit13;
    private CheckEdit checkEdit3;
    private CheckEdit checkEdit4;
    private CheckEdit checkEdit1;
    private CheckEdit checkEdit2;
    /// <summary>
    /// comboBoxEdit21, comboBoxEdit22, comboBoxEdit23 and comboBoxEdit18 carry the tags 108, 113,
    /// 118 and 103 and use numeric formats; each is the third entry of one button list.
    /// </summary>
    private ComboBoxEdit comboBoxEdit21;
    private ComboBoxEdit comboBoxEdit22;
    private ComboBoxEdit comboBoxEdit23;
    private ComboBoxEdit comboBoxEdit18;

    #endregion

    #endregion
  }
}
