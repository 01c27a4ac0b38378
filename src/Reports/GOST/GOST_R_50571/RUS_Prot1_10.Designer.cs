namespace Reports.GOST.GOST_R_50571
{
    partial class RUS_Prot1_10
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RUS_Prot1_10));
			this.comboBoxEdit0 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit3 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit4 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit5 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit6 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit7 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit8 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit9 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit10 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit11 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit12 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit13 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit14 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit15 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit16 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit17 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit18 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit19 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit20 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit21 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit22 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit23 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.memoEdit24 = new DevExpress.XtraEditors.MemoEdit();
			this.comboBoxEdit25 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit26 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit27 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit28 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit29 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.memoEdit30 = new DevExpress.XtraEditors.MemoEdit();
			this.comboBoxEdit31 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit32 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.memoEdit33 = new DevExpress.XtraEditors.MemoEdit();
			this.comboBoxEdit34 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit35 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit36 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit37 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.memoEdit38 = new DevExpress.XtraEditors.MemoEdit();
			this.comboBoxEdit39 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit40 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit41 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit42 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.memoEdit43 = new DevExpress.XtraEditors.MemoEdit();
			this.comboBoxEdit44 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit46 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit47 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit48 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit49 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit50 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit51 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit52 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.memoEdit54 = new DevExpress.XtraEditors.MemoEdit();
			this.comboBoxEdit55 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.memoEdit56 = new DevExpress.XtraEditors.MemoEdit();
			this.memoEdit57 = new DevExpress.XtraEditors.MemoEdit();
			this.comboBoxEdit58 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit59 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit60 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit61 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit62 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit63 = new DevExpress.XtraEditors.ComboBoxEdit();
			this._ddbTested_2 = new DevExpress.XtraEditors.DropDownButton();
			this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
			this._gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this._brnCancel = new DevExpress.XtraEditors.SimpleButton();
			this._btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this._ddbChecked = new DevExpress.XtraEditors.DropDownButton();
			this._ddbTested_1 = new DevExpress.XtraEditors.DropDownButton();
			this.memoEdit58 = new DevExpress.XtraEditors.MemoEdit();
			this.memoEdit59 = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit0.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit7.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit9.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit10.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit11.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit12.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit13.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit14.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit15.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit16.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit17.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit18.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit19.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit20.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit21.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit22.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit23.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit24.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit25.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit26.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit27.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit28.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit29.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit30.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit31.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit32.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit33.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit34.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit35.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit36.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit37.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit38.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit39.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit40.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit41.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit42.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit43.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit44.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit46.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit47.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit48.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit49.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit50.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit51.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit52.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit54.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit55.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit56.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit57.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit58.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit59.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit60.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit61.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit62.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit63.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
			this.popupControlContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit58.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit59.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBoxEdit0
			// 
			resources.ApplyResources(this.comboBoxEdit0, "comboBoxEdit0");
			this.comboBoxEdit0.Name = "comboBoxEdit0";
			this.comboBoxEdit0.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit0.Properties.Buttons")))),});
			this.comboBoxEdit0.Tag = "134";
			// 
			// comboBoxEdit1
			// 
			resources.ApplyResources(this.comboBoxEdit1, "comboBoxEdit1");
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons")))),});
			this.comboBoxEdit1.Tag = "135";
			// 
			// comboBoxEdit2
			// 
			resources.ApplyResources(this.comboBoxEdit2, "comboBoxEdit2");
			this.comboBoxEdit2.Name = "comboBoxEdit2";
			this.comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit2.Properties.Buttons")))),});
			this.comboBoxEdit2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.comboBoxEdit2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.comboBoxEdit2.Tag = "136";
			// 
			// comboBoxEdit3
			// 
			resources.ApplyResources(this.comboBoxEdit3, "comboBoxEdit3");
			this.comboBoxEdit3.Name = "comboBoxEdit3";
			this.comboBoxEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit3.Properties.Buttons")))),});
			this.comboBoxEdit3.Tag = "137";
			// 
			// comboBoxEdit4
			// 
			resources.ApplyResources(this.comboBoxEdit4, "comboBoxEdit4");
			this.comboBoxEdit4.Name = "comboBoxEdit4";
			this.comboBoxEdit4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit4.Properties.Buttons")))),});
			this.comboBoxEdit4.Tag = "138";
			// 
			// comboBoxEdit5
			// 
			resources.ApplyResources(this.comboBoxEdit5, "comboBoxEdit5");
			this.comboBoxEdit5.Name = "comboBoxEdit5";
			this.comboBoxEdit5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit5.Properties.Buttons")))),});
			this.comboBoxEdit5.Tag = "139";
			// 
			// comboBoxEdit6
			// 
			resources.ApplyResources(this.comboBoxEdit6, "comboBoxEdit6");
			this.comboBoxEdit6.Name = "comboBoxEdit6";
			this.comboBoxEdit6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit6.Properties.Buttons")))),});
			this.comboBoxEdit6.Tag = "140";
			// 
			// comboBoxEdit7
			// 
			resources.ApplyResources(this.comboBoxEdit7, "comboBoxEdit7");
			this.comboBoxEdit7.Name = "comboBoxEdit7";
			this.comboBoxEdit7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit7.Properties.Buttons")))),});
			this.comboBoxEdit7.Tag = "141";
			// 
			// comboBoxEdit8
			// 
			resources.ApplyResources(this.comboBoxEdit8, "comboBoxEdit8");
			this.comboBoxEdit8.Name = "comboBoxEdit8";
			this.comboBoxEdit8.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit8.Properties.Buttons")))),});
			this.comboBoxEdit8.Tag = "143";
			// 
			// comboBoxEdit9
			// 
			resources.ApplyResources(this.comboBoxEdit9, "comboBoxEdit9");
			this.comboBoxEdit9.Name = "comboBoxEdit9";
			this.comboBoxEdit9.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit9.Properties.Buttons")))),});
			this.comboBoxEdit9.Tag = "144";
			// 
			// comboBoxEdit10
			// 
			resources.ApplyResources(this.comboBoxEdit10, "comboBoxEdit10");
			this.comboBoxEdit10.Name = "comboBoxEdit10";
			this.comboBoxEdit10.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit10.Properties.Buttons")))),});
			this.comboBoxEdit10.Tag = "145";
			// 
			// comboBoxEdit11
			// 
			resources.ApplyResources(this.comboBoxEdit11, "comboBoxEdit11");
			this.comboBoxEdit11.Name = "comboBoxEdit11";
			this.comboBoxEdit11.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit11.Properties.Buttons")))),});
			this.comboBoxEdit11.Tag = "146";
			// 
			// comboBoxEdit12
			// 
			resources.ApplyResources(this.comboBoxEdit12, "comboBoxEdit12");
			this.comboBoxEdit12.Name = "comboBoxEdit12";
			this.comboBoxEdit12.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit12.Properties.Buttons")))),});
			this.comboBoxEdit12.Tag = "147";
			// 
			// comboBoxEdit13
			// 
			resources.ApplyResources(this.comboBoxEdit13, "comboBoxEdit13");
			this.comboBoxEdit13.Name = "comboBoxEdit13";
			this.comboBoxEdit13.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit13.Properties.Buttons")))),});
			this.comboBoxEdit13.Tag = "148";
			// 
			// comboBoxEdit14
			// 
			resources.ApplyResources(this.comboBoxEdit14, "comboBoxEdit14");
			this.comboBoxEdit14.Name = "comboBoxEdit14";
			this.comboBoxEdit14.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit14.Properties.Buttons")))),});
			this.comboBoxEdit14.Tag = "149";
			// 
			// comboBoxEdit15
			// 
			resources.ApplyResources(this.comboBoxEdit15, "comboBoxEdit15");
			this.comboBoxEdit15.Name = "comboBoxEdit15";
			this.comboBoxEdit15.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit15.Properties.Buttons")))),});
			this.comboBoxEdit15.Tag = "150";
			// 
			// comboBoxEdit16
			// 
			resources.ApplyResources(this.comboBoxEdit16, "comboBoxEdit16");
			this.comboBoxEdit16.Name = "comboBoxEdit16";
			this.comboBoxEdit16.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit16.Properties.Buttons")))),});
			this.comboBoxEdit16.Tag = "151";
			// 
			// comboBoxEdit17
			// 
			resources.ApplyResources(this.comboBoxEdit17, "comboBoxEdit17");
			this.comboBoxEdit17.Name = "comboBoxEdit17";
			this.comboBoxEdit17.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit17.Properties.Buttons")))),});
			this.comboBoxEdit17.Tag = "152";
			// 
			// comboBoxEdit18
			// 
			resources.ApplyResources(this.comboBoxEdit18, "comboBoxEdit18");
			this.comboBoxEdit18.Name = "comboBoxEdit18";
			this.comboBoxEdit18.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit18.Properties.Buttons")))),});
			this.comboBoxEdit18.Tag = "153";
			// 
			// comboBoxEdit19
			// 
			resources.ApplyResources(this.comboBoxEdit19, "comboBoxEdit19");
			this.comboBoxEdit19.Name = "comboBoxEdit19";
			this.comboBoxEdit19.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit19.Properties.Buttons")))),});
			this.comboBoxEdit19.Tag = "154";
			// 
			// comboBoxEdit20
			// 
			resources.ApplyResources(this.comboBoxEdit20, "comboBoxEdit20");
			this.comboBoxEdit20.Name = "comboBoxEdit20";
			this.comboBoxEdit20.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit20.Properties.Buttons")))),});
			this.comboBoxEdit20.Tag = "155";
			// 
			// comboBoxEdit21
			// 
			resources.ApplyResources(this.comboBoxEdit21, "comboBoxEdit21");
			this.comboBoxEdit21.Name = "comboBoxEdit21";
			this.comboBoxEdit21.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit21.Properties.Buttons")))),});
			this.comboBoxEdit21.Tag = "156";
			// 
			// comboBoxEdit22
			// 
			resources.ApplyResources(this.comboBoxEdit22, "comboBoxEdit22");
			this.comboBoxEdit22.Name = "comboBoxEdit22";
			this.comboBoxEdit22.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit22.Properties.Buttons")))),});
			this.comboBoxEdit22.Tag = "157";
			// 
			// comboBoxEdit23
			// 
			resources.ApplyResources(this.comboBoxEdit23, "comboBoxEdit23");
			this.comboBoxEdit23.Name = "comboBoxEdit23";
			this.comboBoxEdit23.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit23.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit23.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit23.Properties.Buttons")))),});
			this.comboBoxEdit23.Tag = "17";
			// 
			// memoEdit24
			// 
			resources.ApplyResources(this.memoEdit24, "memoEdit24");
			this.memoEdit24.Name = "memoEdit24";
			this.memoEdit24.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit24.Properties.Appearance.BackColor")));
			this.memoEdit24.Properties.Appearance.Options.UseBackColor = true;
			this.memoEdit24.Properties.Appearance.Options.UseTextOptions = true;
			this.memoEdit24.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.memoEdit24.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.memoEdit24.Tag = "563";
			// 
			// comboBoxEdit25
			// 
			resources.ApplyResources(this.comboBoxEdit25, "comboBoxEdit25");
			this.comboBoxEdit25.Name = "comboBoxEdit25";
			this.comboBoxEdit25.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit25.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit25.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit25.Properties.Buttons")))),});
			this.comboBoxEdit25.Tag = "564";
			// 
			// comboBoxEdit26
			// 
			resources.ApplyResources(this.comboBoxEdit26, "comboBoxEdit26");
			this.comboBoxEdit26.Name = "comboBoxEdit26";
			this.comboBoxEdit26.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit26.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit26.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit26.Properties.Buttons")))),});
			this.comboBoxEdit26.Tag = "565";
			// 
			// comboBoxEdit27
			// 
			resources.ApplyResources(this.comboBoxEdit27, "comboBoxEdit27");
			this.comboBoxEdit27.Name = "comboBoxEdit27";
			this.comboBoxEdit27.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit27.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit27.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit27.Properties.Buttons")))),});
			this.comboBoxEdit27.Tag = "566";
			// 
			// comboBoxEdit28
			// 
			resources.ApplyResources(this.comboBoxEdit28, "comboBoxEdit28");
			this.comboBoxEdit28.Name = "comboBoxEdit28";
			this.comboBoxEdit28.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit28.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit28.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit28.Properties.Buttons")))),});
			this.comboBoxEdit28.Tag = "567";
			// 
			// comboBoxEdit29
			// 
			resources.ApplyResources(this.comboBoxEdit29, "comboBoxEdit29");
			this.comboBoxEdit29.Name = "comboBoxEdit29";
			this.comboBoxEdit29.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit29.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit29.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit29.Properties.Buttons")))),});
			this.comboBoxEdit29.Tag = "568";
			// 
			// memoEdit30
			// 
			resources.ApplyResources(this.memoEdit30, "memoEdit30");
			this.memoEdit30.Name = "memoEdit30";
			this.memoEdit30.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit30.Properties.Appearance.BackColor")));
			this.memoEdit30.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit30.Properties.Appearance.Font")));
			this.memoEdit30.Properties.Appearance.Options.UseBackColor = true;
			this.memoEdit30.Properties.Appearance.Options.UseFont = true;
			this.memoEdit30.Properties.Appearance.Options.UseTextOptions = true;
			this.memoEdit30.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.memoEdit30.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.memoEdit30.Tag = "571";
			// 
			// comboBoxEdit31
			// 
			resources.ApplyResources(this.comboBoxEdit31, "comboBoxEdit31");
			this.comboBoxEdit31.Name = "comboBoxEdit31";
			this.comboBoxEdit31.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit31.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit31.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit31.Properties.Buttons")))),});
			this.comboBoxEdit31.Tag = "570";
			// 
			// comboBoxEdit32
			// 
			resources.ApplyResources(this.comboBoxEdit32, "comboBoxEdit32");
			this.comboBoxEdit32.Name = "comboBoxEdit32";
			this.comboBoxEdit32.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit32.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit32.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit32.Properties.Buttons")))),});
			this.comboBoxEdit32.Tag = "569";
			// 
			// memoEdit33
			// 
			resources.ApplyResources(this.memoEdit33, "memoEdit33");
			this.memoEdit33.Name = "memoEdit33";
			this.memoEdit33.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit33.Properties.Appearance.BackColor")));
			this.memoEdit33.Properties.Appearance.Options.UseBackColor = true;
			this.memoEdit33.Properties.Appearance.Options.UseTextOptions = true;
			this.memoEdit33.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.memoEdit33.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.memoEdit33.Tag = "572";
			// 
			// comboBoxEdit34
			// 
			resources.ApplyResources(this.comboBoxEdit34, "comboBoxEdit34");
			this.comboBoxEdit34.Name = "comboBoxEdit34";
			this.comboBoxEdit34.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit34.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit34.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit34.Properties.Buttons")))),});
			this.comboBoxEdit34.Tag = "573";
			// 
			// comboBoxEdit35
			// 
			resources.ApplyResources(this.comboBoxEdit35, "comboBoxEdit35");
			this.comboBoxEdit35.Name = "comboBoxEdit35";
			this.comboBoxEdit35.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxEdit35.Properties.Appearance.Font")));
			this.comboBoxEdit35.Properties.Appearance.Options.UseFont = true;
			this.comboBoxEdit35.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit35.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit35.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit35.Properties.Buttons")))),});
			this.comboBoxEdit35.Tag = "574";
			// 
			// comboBoxEdit36
			// 
			resources.ApplyResources(this.comboBoxEdit36, "comboBoxEdit36");
			this.comboBoxEdit36.Name = "comboBoxEdit36";
			this.comboBoxEdit36.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit36.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit36.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit36.Properties.Buttons")))),});
			this.comboBoxEdit36.Tag = "575";
			// 
			// comboBoxEdit37
			// 
			resources.ApplyResources(this.comboBoxEdit37, "comboBoxEdit37");
			this.comboBoxEdit37.Name = "comboBoxEdit37";
			this.comboBoxEdit37.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxEdit37.Properties.Appearance.Font")));
			this.comboBoxEdit37.Properties.Appearance.Options.UseFont = true;
			this.comboBoxEdit37.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit37.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit37.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit37.Properties.Buttons")))),});
			this.comboBoxEdit37.Tag = "576";
			// 
			// memoEdit38
			// 
			resources.ApplyResources(this.memoEdit38, "memoEdit38");
			this.memoEdit38.Name = "memoEdit38";
			this.memoEdit38.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit38.Properties.Appearance.BackColor")));
			this.memoEdit38.Properties.Appearance.Options.UseBackColor = true;
			this.memoEdit38.Properties.Appearance.Options.UseTextOptions = true;
			this.memoEdit38.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.memoEdit38.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.memoEdit38.Tag = "577";
			// 
			// comboBoxEdit39
			// 
			resources.ApplyResources(this.comboBoxEdit39, "comboBoxEdit39");
			this.comboBoxEdit39.Name = "comboBoxEdit39";
			this.comboBoxEdit39.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit39.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit39.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit39.Properties.Buttons")))),});
			this.comboBoxEdit39.Tag = "578";
			// 
			// comboBoxEdit40
			// 
			resources.ApplyResources(this.comboBoxEdit40, "comboBoxEdit40");
			this.comboBoxEdit40.Name = "comboBoxEdit40";
			this.comboBoxEdit40.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit40.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit40.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit40.Properties.Buttons")))),});
			this.comboBoxEdit40.Tag = "579";
			// 
			// comboBoxEdit41
			// 
			resources.ApplyResources(this.comboBoxEdit41, "comboBoxEdit41");
			this.comboBoxEdit41.Name = "comboBoxEdit41";
			this.comboBoxEdit41.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit41.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit41.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit41.Properties.Buttons")))),});
			this.comboBoxEdit41.Tag = "580";
			// 
			// comboBoxEdit42
			// 
			resources.ApplyResources(this.comboBoxEdit42, "comboBoxEdit42");
			this.comboBoxEdit42.Name = "comboBoxEdit42";
			this.comboBoxEdit42.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit42.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit42.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit42.Properties.Buttons")))),});
			this.comboBoxEdit42.Tag = "581";
			// 
			// memoEdit43
			// 
			resources.ApplyResources(this.memoEdit43, "memoEdit43");
			this.memoEdit43.Name = "memoEdit43";
			this.memoEdit43.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit43.Properties.Appearance.BackColor")));
			this.memoEdit43.Properties.Appearance.Options.UseBackColor = true;
			this.memoEdit43.Properties.Appearance.Options.UseTextOptions = true;
			this.memoEdit43.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.memoEdit43.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.memoEdit43.Tag = "582";
			// 
			// comboBoxEdit44
			// 
			resources.ApplyResources(this.comboBoxEdit44, "comboBoxEdit44");
			this.comboBoxEdit44.Name = "comboBoxEdit44";
			this.comboBoxEdit44.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit44.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit44.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit44.Properties.Buttons")))),});
			this.comboBoxEdit44.Tag = "583";
			// 
			// comboBoxEdit46
			// 
			resources.ApplyResources(this.comboBoxEdit46, "comboBoxEdit46");
			this.comboBoxEdit46.Name = "comboBoxEdit46";
			this.comboBoxEdit46.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit46.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit46.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit46.Properties.Buttons")))),});
			this.comboBoxEdit46.Tag = "585";
			// 
			// comboBoxEdit47
			// 
			resources.ApplyResources(this.comboBoxEdit47, "comboBoxEdit47");
			this.comboBoxEdit47.Name = "comboBoxEdit47";
			this.comboBoxEdit47.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit47.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit47.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit47.Properties.Buttons")))),});
			this.comboBoxEdit47.Tag = "586";
			// 
			// comboBoxEdit48
			// 
			resources.ApplyResources(this.comboBoxEdit48, "comboBoxEdit48");
			this.comboBoxEdit48.Name = "comboBoxEdit48";
			this.comboBoxEdit48.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit48.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit48.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit48.Properties.Buttons")))),});
			this.comboBoxEdit48.Tag = "587";
			// 
			// comboBoxEdit49
			// 
			resources.ApplyResources(this.comboBoxEdit49, "comboBoxEdit49");
			this.comboBoxEdit49.Name = "comboBoxEdit49";
			this.comboBoxEdit49.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit49.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit49.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit49.Properties.Buttons")))),});
			this.comboBoxEdit49.Tag = "588";
			// 
			// comboBoxEdit50
			// 
			resources.ApplyResources(this.comboBoxEdit50, "comboBoxEdit50");
			this.comboBoxEdit50.Name = "comboBoxEdit50";
			this.comboBoxEdit50.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit50.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit50.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit50.Properties.Buttons")))),});
			this.comboBoxEdit50.Tag = "589";
			// 
			// comboBoxEdit51
			// 
			resources.ApplyResources(this.comboBoxEdit51, "comboBoxEdit51");
			this.comboBoxEdit51.Name = "comboBoxEdit51";
			this.comboBoxEdit51.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit51.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit51.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit51.Properties.Buttons")))),});
			this.comboBoxEdit51.Tag = "590";
			// 
			// comboBoxEdit52
			// 
			resources.ApplyResources(this.comboBoxEdit52, "comboBoxEdit52");
			this.comboBoxEdit52.Name = "comboBoxEdit52";
			this.comboBoxEdit52.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit52.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit52.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit52.Properties.Buttons")))),});
			this.comboBoxEdit52.Tag = "591";
			// 
			// memoEdit54
			// 
			resources.ApplyResources(this.memoEdit54, "memoEdit54");
			this.memoEdit54.Name = "memoEdit54";
			this.memoEdit54.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit54.Properties.Appearance.BackColor")));
			this.memoEdit54.Properties.Appearance.Options.UseBackColor = true;
			this.memoEdit54.Properties.Appearance.Options.UseTextOptions = true;
			this.memoEdit54.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.memoEdit54.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.memoEdit54.Tag = "593";
			// 
			// comboBoxEdit55
			// 
			resources.ApplyResources(this.comboBoxEdit55, "comboBoxEdit55");
			this.comboBoxEdit55.Name = "comboBoxEdit55";
			this.comboBoxEdit55.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit55.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit55.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit55.Properties.Buttons")))),});
			this.comboBoxEdit55.Tag = "594";
			// 
			// memoEdit56
			// 
			resources.ApplyResources(this.memoEdit56, "memoEdit56");
			this.memoEdit56.Name = "memoEdit56";
			this.memoEdit56.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit56.Properties.Appearance.BackColor")));
			this.memoEdit56.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit56.Properties.Appearance.Font")));
			this.memoEdit56.Properties.Appearance.Options.UseBackColor = true;
			this.memoEdit56.Properties.Appearance.Options.UseFont = true;
			this.memoEdit56.Properties.Appearance.Options.UseTextOptions = true;
			this.memoEdit56.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.memoEdit56.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.memoEdit56.Tag = "595";
			// 
			// memoEdit57
			// 
			resources.ApplyResources(this.memoEdit57, "memoEdit57");
			this.memoEdit57.Name = "memoEdit57";
			this.memoEdit57.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit57.Properties.Appearance.BackColor")));
			this.memoEdit57.Properties.Appearance.Options.UseBackColor = true;
			this.memoEdit57.Properties.Appearance.Options.UseTextOptions = true;
			this.memoEdit57.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.memoEdit57.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.memoEdit57.Tag = "596";
			// 
			// comboBoxEdit58
			// 
			resources.ApplyResources(this.comboBoxEdit58, "comboBoxEdit58");
			this.comboBoxEdit58.Name = "comboBoxEdit58";
			this.comboBoxEdit58.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit58.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit58.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit58.Properties.Buttons")))),});
			this.comboBoxEdit58.Tag = "597";
			// 
			// comboBoxEdit59
			// 
			resources.ApplyResources(this.comboBoxEdit59, "comboBoxEdit59");
			this.comboBoxEdit59.Name = "comboBoxEdit59";
			this.comboBoxEdit59.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit59.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit59.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit59.Properties.Buttons")))),});
			this.comboBoxEdit59.Tag = "598";
			// 
			// comboBoxEdit60
			// 
			resources.ApplyResources(this.comboBoxEdit60, "comboBoxEdit60");
			this.comboBoxEdit60.Name = "comboBoxEdit60";
			this.comboBoxEdit60.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit60.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit60.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit60.Properties.Buttons")))),});
			this.comboBoxEdit60.Tag = "599";
			// 
			// comboBoxEdit61
			// 
			resources.ApplyResources(this.comboBoxEdit61, "comboBoxEdit61");
			this.comboBoxEdit61.Name = "comboBoxEdit61";
			this.comboBoxEdit61.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit61.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit61.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit61.Properties.Buttons")))),});
			this.comboBoxEdit61.Tag = "600";
			// 
			// comboBoxEdit62
			// 
			resources.ApplyResources(this.comboBoxEdit62, "comboBoxEdit62");
			this.comboBoxEdit62.Name = "comboBoxEdit62";
			this.comboBoxEdit62.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit62.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit62.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit62.Properties.Buttons")))),});
			this.comboBoxEdit62.Tag = "601";
			// 
			// comboBoxEdit63
			// 
			resources.ApplyResources(this.comboBoxEdit63, "comboBoxEdit63");
			this.comboBoxEdit63.Name = "comboBoxEdit63";
			this.comboBoxEdit63.Properties.Appearance.Options.UseTextOptions = true;
			this.comboBoxEdit63.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.comboBoxEdit63.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit63.Properties.Buttons")))),});
			this.comboBoxEdit63.Tag = "602";
			// 
			// _ddbTested_2
			// 
			this._ddbTested_2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_ddbTested_2.Appearance.Font")));
			this._ddbTested_2.Appearance.Options.UseFont = true;
			this._ddbTested_2.Appearance.Options.UseTextOptions = true;
			this._ddbTested_2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this._ddbTested_2.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
			this._ddbTested_2.DropDownControl = this.popupControlContainer1;
			resources.ApplyResources(this._ddbTested_2, "_ddbTested_2");
			this._ddbTested_2.MenuManager = this.barManager1;
			this._ddbTested_2.Name = "_ddbTested_2";
			this._ddbTested_2.Tag = "154;155";
			this._ddbTested_2.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this._ddbClient1_ShowDropDownControl);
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
			this.panelControl1.Controls.Add(this._brnCancel);
			this.panelControl1.Controls.Add(this._btnOK);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// _brnCancel
			// 
			resources.ApplyResources(this._brnCancel, "_brnCancel");
			this._brnCancel.Name = "_brnCancel";
			this._brnCancel.Click += new System.EventHandler(this._btnCancel_Click);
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
			// _ddbChecked
			// 
			this._ddbChecked.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_ddbChecked.Appearance.Font")));
			this._ddbChecked.Appearance.Options.UseFont = true;
			this._ddbChecked.Appearance.Options.UseTextOptions = true;
			this._ddbChecked.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this._ddbChecked.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
			this._ddbChecked.DropDownControl = this.popupControlContainer1;
			resources.ApplyResources(this._ddbChecked, "_ddbChecked");
			this._ddbChecked.MenuManager = this.barManager1;
			this._ddbChecked.Name = "_ddbChecked";
			this._ddbChecked.Tag = "156; 157";
			this._ddbChecked.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this._ddbClient1_ShowDropDownControl);
			// 
			// _ddbTested_1
			// 
			this._ddbTested_1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_ddbTested_1.Appearance.Font")));
			this._ddbTested_1.Appearance.Options.UseFont = true;
			this._ddbTested_1.Appearance.Options.UseTextOptions = true;
			this._ddbTested_1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this._ddbTested_1.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
			this._ddbTested_1.DropDownControl = this.popupControlContainer1;
			resources.ApplyResources(this._ddbTested_1, "_ddbTested_1");
			this._ddbTested_1.MenuManager = this.barManager1;
			this._ddbTested_1.Name = "_ddbTested_1";
			this._ddbTested_1.Tag = "152;153";
			this._ddbTested_1.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this._ddbClient1_ShowDropDownControl);
			// 
			// memoEdit58
			// 
			resources.ApplyResources(this.memoEdit58, "memoEdit58");
			this.memoEdit58.Name = "memoEdit58";
			this.memoEdit58.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit58.Properties.Appearance.BackColor")));
			this.memoEdit58.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit58.Properties.Appearance.Font")));
			this.memoEdit58.Properties.Appearance.Options.UseBackColor = true;
			this.memoEdit58.Properties.Appearance.Options.UseFont = true;
			this.memoEdit58.Properties.Appearance.Options.UseTextOptions = true;
			this.memoEdit58.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.memoEdit58.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.memoEdit58.Tag = "584";
			// 
			// memoEdit59
			// 
			resources.ApplyResources(this.memoEdit59, "memoEdit59");
			this.memoEdit59.Name = "memoEdit59";
			this.memoEdit59.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit59.Properties.Appearance.BackColor")));
			this.memoEdit59.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit59.Properties.Appearance.Font")));
			this.memoEdit59.Properties.Appearance.Options.UseBackColor = true;
			this.memoEdit59.Properties.Appearance.Options.UseFont = true;
			this.memoEdit59.Properties.Appearance.Options.UseTextOptions = true;
			this.memoEdit59.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.memoEdit59.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.memoEdit59.Tag = "592";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.memoEdit59);
			this.Controls.Add(this.memoEdit58);
			this.Controls.Add(this._ddbTested_2);
			this.Controls.Add(this._ddbChecked);
			this.Controls.Add(this.popupControlContainer1);
			this.Controls.Add(this._ddbTested_1);
			this.Controls.Add(this.comboBoxEdit0);
			this.Controls.Add(this.comboBoxEdit1);
			this.Controls.Add(this.comboBoxEdit2);
			this.Controls.Add(this.comboBoxEdit3);
			this.Controls.Add(this.comboBoxEdit4);
			this.Controls.Add(this.comboBoxEdit5);
			this.Controls.Add(this.comboBoxEdit6);
			this.Controls.Add(this.comboBoxEdit7);
			this.Controls.Add(this.comboBoxEdit8);
			this.Controls.Add(this.comboBoxEdit9);
			this.Controls.Add(this.comboBoxEdit10);
			this.Controls.Add(this.comboBoxEdit11);
			this.Controls.Add(this.comboBoxEdit12);
			this.Controls.Add(this.comboBoxEdit13);
			this.Controls.Add(this.comboBoxEdit14);
			this.Controls.Add(this.comboBoxEdit15);
			this.Controls.Add(this.comboBoxEdit16);
			this.Controls.Add(this.comboBoxEdit17);
			this.Controls.Add(this.comboBoxEdit18);
			this.Controls.Add(this.comboBoxEdit19);
			this.Controls.Add(this.comboBoxEdit20);
			this.Controls.Add(this.comboBoxEdit21);
			this.Controls.Add(this.comboBoxEdit22);
			this.Controls.Add(this.comboBoxEdit23);
			this.Controls.Add(this.memoEdit24);
			this.Controls.Add(this.comboBoxEdit25);
			this.Controls.Add(this.comboBoxEdit26);
			this.Controls.Add(this.comboBoxEdit27);
			this.Controls.Add(this.comboBoxEdit28);
			this.Controls.Add(this.comboBoxEdit29);
			this.Controls.Add(this.memoEdit30);
			this.Controls.Add(this.comboBoxEdit31);
			this.Controls.Add(this.comboBoxEdit32);
			this.Controls.Add(this.memoEdit33);
			this.Controls.Add(this.comboBoxEdit34);
			this.Controls.Add(this.comboBoxEdit35);
			this.Controls.Add(this.comboBoxEdit36);
			this.Controls.Add(this.comboBoxEdit37);
			this.Controls.Add(this.memoEdit38);
			this.Controls.Add(this.comboBoxEdit39);
			this.Controls.Add(this.comboBoxEdit40);
			this.Controls.Add(this.comboBoxEdit41);
			this.Controls.Add(this.comboBoxEdit42);
			this.Controls.Add(this.memoEdit43);
			this.Controls.Add(this.comboBoxEdit44);
			this.Controls.Add(this.comboBoxEdit46);
			this.Controls.Add(this.comboBoxEdit47);
			this.Controls.Add(this.comboBoxEdit48);
			this.Controls.Add(this.comboBoxEdit49);
			this.Controls.Add(this.comboBoxEdit50);
			this.Controls.Add(this.comboBoxEdit51);
			this.Controls.Add(this.comboBoxEdit52);
			this.Controls.Add(this.memoEdit54);
			this.Controls.Add(this.comboBoxEdit55);
			this.Controls.Add(this.memoEdit56);
			this.Controls.Add(this.memoEdit57);
			this.Controls.Add(this.comboBoxEdit58);
			this.Controls.Add(this.comboBoxEdit59);
			this.Controls.Add(this.comboBoxEdit60);
			this.Controls.Add(this.comboBoxEdit61);
			this.Controls.Add(this.comboBoxEdit62);
			this.Controls.Add(this.comboBoxEdit63);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.DoubleBuffered = true;
			this.Name = "RUS_Prot1_10";
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit0.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit10.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit11.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit12.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit13.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit14.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit15.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit16.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit17.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit18.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit19.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit20.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit21.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit22.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit23.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit24.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit25.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit26.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit27.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit28.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit29.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit30.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit31.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit32.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit33.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit34.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit35.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit36.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit37.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit38.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit39.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit40.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit41.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit42.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit43.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit44.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit46.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit47.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit48.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit49.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit50.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit51.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit52.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit54.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit55.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit56.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit57.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit58.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit59.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit60.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit61.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit62.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit63.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
			this.popupControlContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit58.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit59.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		private DevExpress.XtraEditors.DropDownButton activeDropDownButton;

		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit0;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit2;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit3;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit4;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit5;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit6;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit7;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit8;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit9;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit10;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit11;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit12;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit13;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit14;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit15;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit16;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit17;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit18;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit19;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit20;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit21;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit22;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit23;

		private DevExpress.XtraEditors.MemoEdit memoEdit24;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit25;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit26;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit27;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit28;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit29;
		private DevExpress.XtraEditors.MemoEdit memoEdit30;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit31;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit32;
		private DevExpress.XtraEditors.MemoEdit memoEdit33;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit34;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit35;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit36;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit37;
		private DevExpress.XtraEditors.MemoEdit memoEdit38;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit39;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit40;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit41;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit42;
		private DevExpress.XtraEditors.MemoEdit memoEdit43;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit44;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit46;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit47;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit48;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit49;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit50;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit51;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit52;
		private DevExpress.XtraEditors.MemoEdit memoEdit54;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit55;
		private DevExpress.XtraEditors.MemoEdit memoEdit56;
		private DevExpress.XtraEditors.MemoEdit memoEdit57;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit58;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit59;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit60;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit61;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit62;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit63;
		private string[] fields = new string[0];

		private DevExpress.XtraEditors.DropDownButton _ddbTested_2;
		private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
		private DevExpress.XtraGrid.GridControl _gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton _brnCancel;
		private DevExpress.XtraEditors.SimpleButton _btnOK;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.DropDownButton _ddbChecked;
		private DevExpress.XtraEditors.DropDownButton _ddbTested_1;
		private DevExpress.XtraEditors.MemoEdit memoEdit59;
		private DevExpress.XtraEditors.MemoEdit memoEdit58;
    }
}
