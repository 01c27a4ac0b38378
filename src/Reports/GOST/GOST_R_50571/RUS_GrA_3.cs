/*
 * A WinForms page built on an A4 portrait base. It holds one DevExpress combo box and twenty-five
 * memo editors, and takes their layout, back colours and some fonts from the class's resource
 * file. Each editor gets a numeric string Tag. The parameterless constructor builds the controls
 * and sets the PDF file name. The wizard constructor chains to it, then attaches the wizard object
 * and uses its Name as the page text.
 */
namespace Reports.GOST.GOST_R_50571
{
    public class RUS_GrA_3 : Reports.PageA4Portrait
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public RUS_GrA_3()
        {
            InitializeComponent();
            // The PDF file name is set in code, after the controls are built, so both constructors
            // end up with it.
            base.PdfPageFilePath = "GOST_3.pdf";
        }

        /// <summary>
        /// Through this(), the controls and PDF path exist before the wizard object is attached. A
        /// null argument is still stored as WizardObject and then throws when its Name is read.
        /// </summary>
        public RUS_GrA_3(WData.WizardStructureObject wizardStructureObject)
            : this()
        {
            base.WizardObject = wizardStructureObject;
            this.Text = wizardStructureObject.Name;
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the container is released here. The child controls sit in Controls and are
            // disposed by the base Control.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RUS_GrA_3));
            this.comboBoxEdit0 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit2 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit3 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit4 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit5 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit6 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit7 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit8 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit9 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit10 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit11 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit12 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit13 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit14 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit15 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit16 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit17 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit18 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit19 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit20 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit21 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit22 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit23 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit24 = new DevExpress.XtraEditors.MemoEdit();
            this.memoEdit25 = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit0.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit15.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit16.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit17.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit18.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit19.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit20.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit21.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit22.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit23.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit24.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit25.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEdit0
            // 
            resources.ApplyResources(this.comboBoxEdit0, "comboBoxEdit0");
            this.comboBoxEdit0.Name = "comboBoxEdit0";
            this.comboBoxEdit0.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit0.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.comboBoxEdit0.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit0.Properties.Buttons"))))});
            this.comboBoxEdit0.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.comboBoxEdit0.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.comboBoxEdit0.Tag = "17";
            // 
            // memoEdit1
            // 
            resources.ApplyResources(this.memoEdit1, "memoEdit1");
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit1.Properties.Appearance.BackColor")));
            this.memoEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit1.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit1.Tag = "379";
            // 
            // memoEdit2
            // 
            resources.ApplyResources(this.memoEdit2, "memoEdit2");
            this.memoEdit2.Name = "memoEdit2";
            this.memoEdit2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit2.Properties.Appearance.BackColor")));
            this.memoEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit2.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit2.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit2.Tag = "380";
            // 
            // memoEdit3
            // 
            resources.ApplyResources(this.memoEdit3, "memoEdit3");
            this.memoEdit3.Name = "memoEdit3";
            this.memoEdit3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit3.Properties.Appearance.BackColor")));
            this.memoEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit3.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit3.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit3.Tag = "381";
            // 
            // memoEdit4
            // 
            resources.ApplyResources(this.memoEdit4, "memoEdit4");
            this.memoEdit4.Name = "memoEdit4";
            this.memoEdit4.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit4.Properties.Appearance.BackColor")));
            this.memoEdit4.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit4.Properties.Appearance.Font")));
            this.memoEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit4.Properties.Appearance.Options.UseFont = true;
            this.memoEdit4.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit4.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit4.Tag = "382";
            // 
            // memoEdit5
            // 
            resources.ApplyResources(this.memoEdit5, "memoEdit5");
            this.memoEdit5.Name = "memoEdit5";
            this.memoEdit5.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit5.Properties.Appearance.BackColor")));
            this.memoEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit5.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit5.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit5.Tag = "383";
            // 
            // memoEdit6
            // 
            resources.ApplyResources(this.memoEdit6, "memoEdit6");
            this.memoEdit6.Name = "memoEdit6";
            this.memoEdit6.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit6.Properties.Appearance.BackColor")));
            this.memoEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit6.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit6.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit6.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit6.Tag = "384";
            // 
            // memoEdit7
            // 
            resources.ApplyResources(this.memoEdit7, "memoEdit7");
            this.memoEdit7.Name = "memoEdit7";
            this.memoEdit7.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit7.Properties.Appearance.BackColor")));
            this.memoEdit7.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit7.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit7.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit7.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit7.Tag = "385";
            // 
            // memoEdit8
            // 
            resources.ApplyResources(this.memoEdit8, "memoEdit8");
            this.memoEdit8.Name = "memoEdit8";
            this.memoEdit8.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit8.Properties.Appearance.BackColor")));
            this.memoEdit8.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit8.Properties.Appearance.Font")));
            this.memoEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit8.Properties.Appearance.Options.UseFont = true;
            this.memoEdit8.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit8.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit8.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit8.Tag = "386";
            // 
            // memoEdit9
            // 
            resources.ApplyResources(this.memoEdit9, "memoEdit9");
            this.memoEdit9.Name = "memoEdit9";
            this.memoEdit9.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit9.Properties.Appearance.BackColor")));
            this.memoEdit9.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit9.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit9.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit9.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit9.Tag = "387";
            // 
            // memoEdit10
            // 
            resources.ApplyResources(this.memoEdit10, "memoEdit10");
            this.memoEdit10.Name = "memoEdit10";
            this.memoEdit10.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit10.Properties.Appearance.BackColor")));
            this.memoEdit10.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit10.Properties.Appearance.Font")));
            this.memoEdit10.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit10.Properties.Appearance.Options.UseFont = true;
            this.memoEdit10.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit10.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit10.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.memoEdit10.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.memoEdit10.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit10.Tag = "388";
            // 
            // memoEdit11
            // 
            resources.ApplyResources(this.memoEdit11, "memoEdit11");
            this.memoEdit11.Name = "memoEdit11";
            this.memoEdit11.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit11.Properties.Appearance.BackColor")));
            this.memoEdit11.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit11.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit11.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit11.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit11.Tag = "389";
            // 
            // memoEdit12
            // 
            resources.ApplyResources(this.memoEdit12, "memoEdit12");
            this.memoEdit12.Name = "memoEdit12";
            this.memoEdit12.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit12.Properties.Appearance.BackColor")));
            this.memoEdit12.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit12.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit12.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit12.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit12.Tag = "390";
            // 
            // memoEdit13
            // 
            resources.ApplyResources(this.memoEdit13, "memoEdit13");
            this.memoEdit13.Name = "memoEdit13";
            this.memoEdit13.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit13.Properties.Appearance.BackColor")));
            this.memoEdit13.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit13.Properties.Appearance.Font")));
            this.memoEdit13.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit13.Properties.Appearance.Options.UseFont = true;
            this.memoEdit13.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit13.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit13.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit13.Tag = "391";
            // 
            // memoEdit14
            // 
            resources.ApplyResources(this.memoEdit14, "memoEdit14");
            this.memoEdit14.Name = "memoEdit14";
            this.memoEdit14.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit14.Properties.Appearance.BackColor")));
            this.memoEdit14.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit14.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit14.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit14.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit14.Tag = "392";
            // 
            // memoEdit15
            // 
            resources.ApplyResources(this.memoEdit15, "memoEdit15");
            this.memoEdit15.Name = "memoEdit15";
            this.memoEdit15.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit15.Properties.Appearance.BackColor")));
            this.memoEdit15.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit15.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit15.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit15.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit15.Tag = "393";
            // 
            // memoEdit16
            // 
            resources.ApplyResources(this.memoEdit16, "memoEdit16");
            this.memoEdit16.Name = "memoEdit16";
            this.memoEdit16.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit16.Properties.Appearance.BackColor")));
            this.memoEdit16.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit16.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit16.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit16.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit16.Tag = "394";
            // 
            // memoEdit17
            // 
            resources.ApplyResources(this.memoEdit17, "memoEdit17");
            this.memoEdit17.Name = "memoEdit17";
            this.memoEdit17.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit17.Properties.Appearance.BackColor")));
            this.memoEdit17.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit17.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit17.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit17.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit17.Tag = "395";
            // 
            // memoEdit18
            // 
            resources.ApplyResources(this.memoEdit18, "memoEdit18");
            this.memoEdit18.Name = "memoEdit18";
            this.memoEdit18.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit18.Properties.Appearance.BackColor")));
            this.memoEdit18.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit18.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit18.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit18.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit18.Tag = "396";
            // 
            // memoEdit19
            // 
            resources.ApplyResources(this.memoEdit19, "memoEdit19");
            this.memoEdit19.Name = "memoEdit19";
            this.memoEdit19.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit19.Properties.Appearance.BackColor")));
            this.memoEdit19.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit19.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit19.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit19.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit19.Tag = "397";
            // 
            // memoEdit20
            // 
            resources.ApplyResources(this.memoEdit20, "memoEdit20");
            this.memoEdit20.Name = "memoEdit20";
            this.memoEdit20.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit20.Properties.Appearance.BackColor")));
            this.memoEdit20.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit20.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit20.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit20.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit20.Tag = "398";
            // 
            // memoEdit21
            // 
            resources.ApplyResources(this.memoEdit21, "memoEdit21");
            this.memoEdit21.Name = "memoEdit21";
            this.memoEdit21.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit21.Properties.Appearance.BackColor")));
            this.memoEdit21.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit21.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit21.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit21.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit21.Tag = "399";
            // 
            // memoEdit22
            // 
            resources.ApplyResources(this.memoEdit22, "memoEdit22");
            this.memoEdit22.Name = "memoEdit22";
            this.memoEdit22.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit22.Properties.Appearance.BackColor")));
            this.memoEdit22.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit22.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit22.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit22.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit22.Tag = "400";
            // 
            // memoEdit23
            // 
            resources.ApplyResources(this.memoEdit23, "memoEdit23");
            this.memoEdit23.Name = "memoEdit23";
            this.memoEdit23.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit23.Properties.Appearance.BackColor")));
            this.memoEdit23.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit23.Properties.Appearance.Font")));
            this.memoEdit23.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit23.Properties.Appearance.Options.UseFont = true;
            this.memoEdit23.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit23.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit23.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit23.Tag = "401";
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
            this.memoEdit24.Tag = "402";
            // 
            // memoEdit25
            // 
            resources.ApplyResources(this.memoEdit25, "memoEdit25");
            this.memoEdit25.Name = "memoEdit25";
            this.memoEdit25.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit25.Properties.Appearance.BackColor")));
            this.memoEdit25.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit25.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit25.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit25.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit25.Tag = "403";
            // 
            // RUS_GrA_3
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxEdit0);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.memoEdit2);
            this.Controls.Add(this.memoEdit3);
            this.Controls.Add(this.memoEdit4);
            this.Controls.Add(this.memoEdit5);
            this.Controls.Add(this.memoEdit6);
            this.Controls.Add(this.memoEdit7);
            this.Controls.Add(this.memoEdit8);
            this.Controls.Add(this.memoEdit9);
            this.Controls.Add(this.memoEdit10);
            this.Controls.Add(this.memoEdit11);
            this.Controls.Add(this.memoEdit12);
            this.Controls.Add(this.memoEdit13);
            this.Controls.Add(this.memoEdit14);
            this.Controls.Add(this.memoEdit15);
            this.Controls.Add(this.memoEdit16);
            this.Controls.Add(this.memoEdit17);
            this.Controls.Add(this.memoEdit18);
            this.Controls.Add(this.memoEdit19);
            this.Controls.Add(this.memoEdit20);
            this.Controls.Add(this.memoEdit21);
            this.Controls.Add(this.memoEdit22);
            this.Controls.Add(this.memoEdit23);
            this.Controls.Add(this.memoEdit24);
            this.Controls.Add(this.memoEdit25);
            this.DoubleBuffered = true;
            this.Name = "RUS_GrA_3";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit0.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit13.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit14.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit15.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit16.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit17.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit18.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit19.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit20.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit21.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit22.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit23.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit24.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit25.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The combo box is tagged 17. memoEdit1 to memoEdit25 are tagged 379 to 403, each one
        /// higher than the last, so memoEdit10 is 388.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit0;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.MemoEdit memoEdit2;
        private DevExpress.XtraEditors.MemoEdit memoEdit3;
        private DevExpress.XtraEditors.MemoEdit memoEdit4;
        private DevExpress.XtraEditors.MemoEdit memoEdit5;
        private DevExpress.XtraEditors.MemoEdit memoEdit6;
        private DevExpress.XtraEditors.MemoEdit memoEdit7;
        private DevExpress.XtraEditors.MemoEdit memoEdit8;
        private DevExpress.XtraEditors.MemoEdit memoEdit9;
        private DevExpress.XtraEditors.MemoEdit memoEdit10;
        private DevExpress.XtraEditors.MemoEdit memoEdit11;
        private DevExpress.XtraEditors.MemoEdit memoEdit12;
        private DevExpress.XtraEditors.MemoEdit memoEdit13;
        private DevExpress.XtraEditors.MemoEdit memoEdit14;
        private DevExpress.XtraEditors.MemoEdit memoEdit15;
        private DevExpress.XtraEditors.MemoEdit memoEdit16;
        private DevExpress.XtraEditors.MemoEdit memoEdit17;
        private DevExpress.XtraEditors.MemoEdit memoEdit18;
        private DevExpress.XtraEditors.MemoEdit memoEdit19;
        private DevExpress.XtraEditors.MemoEdit memoEdit20;
        private DevExpress.XtraEditors.MemoEdit memoEdit21;
        private DevExpress.XtraEditors.MemoEdit memoEdit22;
        private DevExpress.XtraEditors.MemoEdit memoEdit23;
        private DevExpress.XtraEditors.MemoEdit memoEdit24;
        private DevExpress.XtraEditors.MemoEdit memoEdit25;
    }
}
