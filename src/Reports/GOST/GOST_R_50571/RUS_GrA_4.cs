/*
 * A portrait A4 page builds a form of two combo boxes and ten centered memo editors, whose layout
 * and appearance come from the class resources. Each editor gets a numeric string Tag. The
 * parameterless constructor builds the controls and names the PDF page file. The other constructor
 * then binds a wizard object and uses its name as the page text.
 */
using System.Windows.Forms;



namespace Reports.GOST.GOST_R_50571
    {
    public class RUS_GrA_4 : PageA4Portrait
        {
        public RUS_GrA_4()
            {
            InitializeComponent();

            PdfPageFilePath = "GOST_4.pdf";
            }

        /// <summary>
        /// Chains to this() so the controls and PDF path exist before the wizard object is
        /// assigned; a null argument throws when Name is read.
        /// </summary>
        public RUS_GrA_4(WData.WizardStructureObject wizardStructureObject)
            : this()
            {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
            }



        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Конструктор формы



        /// <summary>
        /// Each editor's Properties stay inside BeginInit/EndInit while being set, and
        /// ResumeLayout(false) restores layout without forcing an immediate pass.
        /// </summary>
        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RUS_GrA_4));
            this.comboBoxEdit0 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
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

            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit0.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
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
            this.SuspendLayout();
            // 
            // comboBoxEdit0
            // 
            resources.ApplyResources(this.comboBoxEdit0, "comboBoxEdit0");
            this.comboBoxEdit0.Name = "comboBoxEdit0";
            this.comboBoxEdit0.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit0.Properties.Buttons")))),
            });
            this.comboBoxEdit0.Tag = "36";
            // 
            // comboBoxEdit1
            // 
            resources.ApplyResources(this.comboBoxEdit1, "comboBoxEdit1");
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons")))),
            });
            this.comboBoxEdit1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.comboBoxEdit1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.comboBoxEdit1.Tag = "17";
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
            this.memoEdit2.Tag = "404";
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
            this.memoEdit3.Tag = "405";
            // 
            // memoEdit4
            // 
            resources.ApplyResources(this.memoEdit4, "memoEdit4");
            this.memoEdit4.Name = "memoEdit4";
            this.memoEdit4.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit4.Properties.Appearance.BackColor")));
            this.memoEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit4.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit4.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit4.Tag = "406";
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
            this.memoEdit5.Tag = "407";
            // 
            // memoEdit6
            // 
            resources.ApplyResources(this.memoEdit6, "memoEdit6");
            this.memoEdit6.Name = "memoEdit6";
            this.memoEdit6.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit6.Properties.Appearance.BackColor")));
            this.memoEdit6.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit6.Properties.Appearance.Font")));
            this.memoEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit6.Properties.Appearance.Options.UseFont = true;
            this.memoEdit6.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit6.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit6.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit6.Tag = "408";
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
            this.memoEdit7.Tag = "409";
            // 
            // memoEdit8
            // 
            resources.ApplyResources(this.memoEdit8, "memoEdit8");
            this.memoEdit8.Name = "memoEdit8";
            this.memoEdit8.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit8.Properties.Appearance.BackColor")));
            this.memoEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit8.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit8.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit8.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit8.Tag = "410";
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
            this.memoEdit9.Tag = "411";
            // 
            // memoEdit10
            // 
            resources.ApplyResources(this.memoEdit10, "memoEdit10");
            this.memoEdit10.Name = "memoEdit10";
            this.memoEdit10.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit10.Properties.Appearance.BackColor")));
            this.memoEdit10.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit10.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit10.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.memoEdit10.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit10.Tag = "412";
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
            this.memoEdit11.Tag = "413";
            // 
            // RUS_GrA_4
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxEdit0);
            this.Controls.Add(this.comboBoxEdit1);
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
            this.DoubleBuffered = true;
            this.Name = "RUS_GrA_4";

            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit0.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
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
            this.ResumeLayout(false);
            }
        #endregion // Конструктор формы

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit0;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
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
        }
    }
