/*
 * Builds one fixed page of DevExpress editors: 62 combo-box entry boxes and 14 memo cells, each
 * carrying its field number as a string in Tag. InitializeComponent creates every editor, takes
 * its position, size and button kind from the class's resource file, and adds it to the page. The
 * wizard constructor runs that setup first and then takes the page title from the wizard step.
 */
namespace Reports.GOST.GOST_R_50571
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
        using DevExpress.XtraEditors.Repository;
    using Reports;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using WData;
    using WData.Interfaces;

    /// <summary>
    /// Lays out one landscape page as a grid of editors whose Tag strings hold field numbers. The
    /// numbers fall into two blocks: fields 0 to 21 take 86 to 107 and then 17, and fields 22 to 75
    /// take 443 to 496, which is the field index plus 421 except where two pairs are swapped. Both
    /// constructors run through the parameterless one, so the editors and the page file name are in
    /// place before any wizard step is attached.
    /// </summary>
    public class RUS_Prot1_8 : PageA4Landscape
    {
        /// <summary>
        /// Disposed only when non-null; the editors live in Controls, which the base disposal
        /// handles.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Fields 0 to 21 carry field numbers 86 to 107, skipping 100, and then 17. Only
        /// comboBoxEdit2 uses numeric display and edit formats.
        /// </summary>
        private ComboBoxEdit comboBoxEdit0;
        private ComboBoxEdit comboBoxEdit1;
        private ComboBoxEdit comboBoxEdit2;
        private ComboBoxEdit comboBoxEdit3;
        private ComboBoxEdit comboBoxEdit4;
        private ComboBoxEdit comboBoxEdit5;
        private ComboBoxEdit comboBoxEdit6;
        private ComboBoxEdit comboBoxEdit7;
        private ComboBoxEdit comboBoxEdit8;
        private ComboBoxEdit comboBoxEdit9;
        private ComboBoxEdit comboBoxEdit10;
        private ComboBoxEdit comboBoxEdit11;
        private ComboBoxEdit comboBoxEdit12;
        private ComboBoxEdit comboBoxEdit13;
        /// <summary>
        /// From here to comboBoxEdit20 the field number is the index plus 87, because 100 is
        /// skipped: field 14 gives 101 and field 20 gives 107.
        /// </summary>
        private ComboBoxEdit comboBoxEdit14;
        private ComboBoxEdit comboBoxEdit15;
        private ComboBoxEdit comboBoxEdit16;
        private ComboBoxEdit comboBoxEdit17;
        private ComboBoxEdit comboBoxEdit18;
        private ComboBoxEdit comboBoxEdit19;
        private ComboBoxEdit comboBoxEdit20;
        /// <summary>
        /// Tag 17 breaks the run. From this box on, every combo box also centres its text, which
        /// fields 0 to 20 do not.
        /// </summary>
        private ComboBoxEdit comboBoxEdit21;
        /// <summary>
        /// Memo cells take their back colour, and some take their font, from resources. They centre
        /// their text and have scroll bars turned off.
        /// </summary>
        private MemoEdit memoEdit22;
        /// <summary>
        /// The index plus 421 holds here: field 23 gives 444.
        /// </summary>
        private ComboBoxEdit comboBoxEdit23;
        private ComboBoxEdit comboBoxEdit24;
        private ComboBoxEdit comboBoxEdit25;
        private ComboBoxEdit comboBoxEdit26;
        /// <summary>
        /// Only memo cells 22, 27, 38, 61, 72 and 73 also load a font from resources. The rest set
        /// only their back colour and keep the default font.
        /// </summary>
        private MemoEdit memoEdit27;
        private ComboBoxEdit comboBoxEdit28;
        private ComboBoxEdit comboBoxEdit29;
        private MemoEdit memoEdit30;
        private ComboBoxEdit comboBoxEdit31;
        private ComboBoxEdit comboBoxEdit32;
        private MemoEdit memoEdit33;
        private ComboBoxEdit comboBoxEdit34;
        private ComboBoxEdit comboBoxEdit35;
        private MemoEdit memoEdit36;
        private ComboBoxEdit comboBoxEdit37;
        private MemoEdit memoEdit38;
        private ComboBoxEdit comboBoxEdit39;
        private ComboBoxEdit comboBoxEdit40;
        private MemoEdit memoEdit41;
        /// <summary>
        /// Field numbers do not follow field order here: comboBoxEdit43 carries 465 and
        /// comboBoxEdit44 carries 464, so find a box by Tag, not by name.
        /// </summary>
        private ComboBoxEdit comboBoxEdit42;
        private ComboBoxEdit comboBoxEdit43;
        private ComboBoxEdit comboBoxEdit44;
        /// <summary>
        /// After the swapped pair the offset resumes: field 45 gives 466.
        /// </summary>
        private ComboBoxEdit comboBoxEdit45;
        private MemoEdit memoEdit46;
        private ComboBoxEdit comboBoxEdit47;
        /// <summary>
        /// Likewise comboBoxEdit48 carries 470 and comboBoxEdit49 carries 469.
        /// </summary>
        private ComboBoxEdit comboBoxEdit48;
        private ComboBoxEdit comboBoxEdit49;
        /// <summary>
        /// After the second swap the offset resumes again: field 50 gives 471.
        /// </summary>
        private ComboBoxEdit comboBoxEdit50;
        private MemoEdit memoEdit51;
        private ComboBoxEdit comboBoxEdit52;
        private ComboBoxEdit comboBoxEdit53;
        private ComboBoxEdit comboBoxEdit54;
        private ComboBoxEdit comboBoxEdit55;
        private MemoEdit memoEdit56;
        private ComboBoxEdit comboBoxEdit57;
        private ComboBoxEdit comboBoxEdit58;
        private ComboBoxEdit comboBoxEdit59;
        private ComboBoxEdit comboBoxEdit60;
        private MemoEdit memoEdit61;
        private ComboBoxEdit comboBoxEdit62;
        private ComboBoxEdit comboBoxEdit63;
        private ComboBoxEdit comboBoxEdit64;
        private ComboBoxEdit comboBoxEdit65;
        private MemoEdit memoEdit66;
        private ComboBoxEdit comboBoxEdit67;
        private ComboBoxEdit comboBoxEdit68;
        private ComboBoxEdit comboBoxEdit69;
        private ComboBoxEdit comboBoxEdit70;
        private ComboBoxEdit comboBoxEdit71;
        /// <summary>
        /// Two memo cells sit in a row here, carrying 493 and 494, and both load a font.
        /// </summary>
        private MemoEdit memoEdit72;
        private MemoEdit memoEdit73;
        private ComboBoxEdit comboBoxEdit74;
        /// <summary>
        /// This is the last editor: 75 plus 421 gives 496, the highest field number on the page.
        /// </summary>
        private ComboBoxEdit comboBoxEdit75;

        /// <summary>
        /// PdfPageFilePath is set after InitializeComponent, so every instance gets the same name,
        /// including instances built through the wizard constructor.
        /// </summary>
        public RUS_Prot1_8()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_8.pdf";
        }

        /// <summary>
        /// The editors and PdfPageFilePath already exist when WizardObject and Text are set. A null
        /// step throws on reading Name, after WizardObject has been assigned.
        /// </summary>
        public RUS_Prot1_8(WizardStructureObject wizardStructureObject) : this()
        {
            WizardObject = wizardStructureObject;
            // The step's name replaces any Text that the "$this" resources applied during
            // InitializeComponent.
            Text = wizardStructureObject.Name;
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false, as on a finalizer path, the components check is skipped and
            // only the base call runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each editor's Properties stays between BeginInit and EndInit, and layout stays suspended
        /// until all 76 editors are added. Resource keys match the field names, so renaming a field
        /// means renaming its resource entries too.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RUS_Prot1_8));
            this.comboBoxEdit0 = new ComboBoxEdit();
            this.comboBoxEdit1 = new ComboBoxEdit();
            this.comboBoxEdit2 = new ComboBoxEdit();
            this.comboBoxEdit3 = new ComboBoxEdit();
            this.comboBoxEdit4 = new ComboBoxEdit();
            this.comboBoxEdit5 = new ComboBoxEdit();
            this.comboBoxEdit6 = new ComboBoxEdit();
            this.comboBoxEdit7 = new ComboBoxEdit();
            this.comboBoxEdit8 = new ComboBoxEdit();
            this.comboBoxEdit9 = new ComboBoxEdit();
            this.comboBoxEdit10 = new ComboBoxEdit();
            this.comboBoxEdit11 = new ComboBoxEdit();
            this.comboBoxEdit12 = new ComboBoxEdit();
            this.comboBoxEdit13 = new ComboBoxEdit();
            this.comboBoxEdit14 = new ComboBoxEdit();
            this.comboBoxEdit15 = new ComboBoxEdit();
            this.comboBoxEdit16 = new ComboBoxEdit();
            this.comboBoxEdit17 = new ComboBoxEdit();
            this.comboBoxEdit18 = new ComboBoxEdit();
            this.comboBoxEdit19 = new ComboBoxEdit();
            this.comboBoxEdit20 = new ComboBoxEdit();
            this.comboBoxEdit21 = new ComboBoxEdit();
            this.memoEdit22 = new MemoEdit();
            this.comboBoxEdit23 = new ComboBoxEdit();
            this.comboBoxEdit24 = new ComboBoxEdit();
            this.comboBoxEdit25 = new ComboBoxEdit();
            this.comboBoxEdit26 = new ComboBoxEdit();
            this.memoEdit27 = new MemoEdit();
            this.comboBoxEdit28 = new ComboBoxEdit();
            this.comboBoxEdit29 = new ComboBoxEdit();
            this.memoEdit30 = new MemoEdit();
            this.comboBoxEdit31 = new ComboBoxEdit();
            this.comboBoxEdit32 = new ComboBoxEdit();
            this.memoEdit33 = new MemoEdit();
            this.comboBoxEdit34 = new ComboBoxEdit();
            this.comboBoxEdit35 = new ComboBoxEdit();
            this.memoEdit36 = new MemoEdit();
            this.comboBoxEdit37 = new ComboBoxEdit();
            this.memoEdit38 = new MemoEdit();
            this.comboBoxEdit39 = new ComboBoxEdit();
            this.comboBoxEdit40 = new ComboBoxEdit();
            this.memoEdit41 = new MemoEdit();
            this.comboBoxEdit42 = new ComboBoxEdit();
            this.comboBoxEdit43 = new ComboBoxEdit();
            this.comboBoxEdit44 = new ComboBoxEdit();
            this.comboBoxEdit45 = new ComboBoxEdit();
            this.memoEdit46 = new MemoEdit();
            this.comboBoxEdit47 = new ComboBoxEdit();
            this.comboBoxEdit48 = new ComboBoxEdit();
            this.comboBoxEdit49 = new ComboBoxEdit();
            this.comboBoxEdit50 = new ComboBoxEdit();
            this.memoEdit51 = new MemoEdit();
            this.comboBoxEdit52 = new ComboBoxEdit();
            this.comboBoxEdit53 = new ComboBoxEdit();
            this.comboBoxEdit54 = new ComboBoxEdit();
            this.comboBoxEdit55 = new ComboBoxEdit();
            this.memoEdit56 = new MemoEdit();
            this.comboBoxEdit57 = new ComboBoxEdit();
            this.comboBoxEdit58 = new ComboBoxEdit();
            this.comboBoxEdit59 = new ComboBoxEdit();
            this.comboBoxEdit60 = new ComboBoxEdit();
            this.memoEdit61 = new MemoEdit();
            this.comboBoxEdit62 = new ComboBoxEdit();
            this.comboBoxEdit63 = new ComboBoxEdit();
            this.comboBoxEdit64 = new ComboBoxEdit();
            this.comboBoxEdit65 = new ComboBoxEdit();
            this.memoEdit66 = new MemoEdit();
            this.comboBoxEdit67 = new ComboBoxEdit();
            this.comboBoxEdit68 = new ComboBoxEdit();
            this.comboBoxEdit69 = new ComboBoxEdit();
            this.comboBoxEdit70 = new ComboBoxEdit();
            this.comboBoxEdit71 = new ComboBoxEdit();
            this.memoEdit72 = new MemoEdit();
            this.memoEdit73 = new MemoEdit();
            this.comboBoxEdit74 = new ComboBoxEdit();
            this.comboBoxEdit75 = new ComboBoxEdit();
            ((ISupportInitialize)(this.comboBoxEdit0.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit3.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit4.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit5.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit6.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit7.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit8.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit9.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit10.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit11.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit12.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit13.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit14.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit15.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit16.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit17.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit18.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit19.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit20.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit21.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit22.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit23.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit24.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit25.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit26.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit27.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit28.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit29.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit30.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit31.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit32.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit33.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit34.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit35.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit36.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit37.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit38.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit39.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit40.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit41.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit42.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit43.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit44.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit45.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit46.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit47.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit48.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit49.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit50.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit51.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit52.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit53.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit54.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit55.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit56.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit57.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit58.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit59.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit60.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit61.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit62.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit63.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit64.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit65.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit66.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit67.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit68.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit69.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit70.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit71.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit72.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit73.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit74.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEdit75.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEdit0
            // 
            resources.ApplyResources(this.comboBoxEdit0, "comboBoxEdit0");
            this.comboBoxEdit0.Name = "comboBoxEdit0";
            this.comboBoxEdit0.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit0.Properties.Buttons"))))});
            this.comboBoxEdit0.Tag = "86";
            // 
            // comboBoxEdit1
            // 
            resources.ApplyResources(this.comboBoxEdit1, "comboBoxEdit1");
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons"))))});
            this.comboBoxEdit1.Tag = "87";
            // 
            // comboBoxEdit2
            // 
            resources.ApplyResources(this.comboBoxEdit2, "comboBoxEdit2");
            this.comboBoxEdit2.Name = "comboBoxEdit2";
            this.comboBoxEdit2.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit2.Properties.Buttons"))))});
            this.comboBoxEdit2.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.comboBoxEdit2.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.comboBoxEdit2.Tag = "88";
            // 
            // comboBoxEdit3
            // 
            resources.ApplyResources(this.comboBoxEdit3, "comboBoxEdit3");
            this.comboBoxEdit3.Name = "comboBoxEdit3";
            this.comboBoxEdit3.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit3.Properties.Buttons"))))});
            this.comboBoxEdit3.Tag = "89";
            // 
            // comboBoxEdit4
            // 
            resources.ApplyResources(this.comboBoxEdit4, "comboBoxEdit4");
            this.comboBoxEdit4.Name = "comboBoxEdit4";
            this.comboBoxEdit4.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit4.Properties.Buttons"))))});
            this.comboBoxEdit4.Tag = "90";
            // 
            // comboBoxEdit5
            // 
            resources.ApplyResources(this.comboBoxEdit5, "comboBoxEdit5");
            this.comboBoxEdit5.Name = "comboBoxEdit5";
            this.comboBoxEdit5.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit5.Properties.Buttons"))))});
            this.comboBoxEdit5.Tag = "91";
            // 
            // comboBoxEdit6
            // 
            resources.ApplyResources(this.comboBoxEdit6, "comboBoxEdit6");
            this.comboBoxEdit6.Name = "comboBoxEdit6";
            this.comboBoxEdit6.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit6.Properties.Buttons"))))});
            this.comboBoxEdit6.Tag = "92";
            // 
            // comboBoxEdit7
            // 
            resources.ApplyResources(this.comboBoxEdit7, "comboBoxEdit7");
            this.comboBoxEdit7.Name = "comboBoxEdit7";
            this.comboBoxEdit7.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit7.Properties.Buttons"))))});
            this.comboBoxEdit7.Tag = "93";
            // 
            // comboBoxEdit8
            // 
            resources.ApplyResources(this.comboBoxEdit8, "comboBoxEdit8");
            this.comboBoxEdit8.Name = "comboBoxEdit8";
            this.comboBoxEdit8.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit8.Properties.Buttons"))))});
            this.comboBoxEdit8.Tag = "94";
            // 
            // comboBoxEdit9
            // 
            resources.ApplyResources(this.comboBoxEdit9, "comboBoxEdit9");
            this.comboBoxEdit9.Name = "comboBoxEdit9";
            this.comboBoxEdit9.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit9.Properties.Buttons"))))});
            this.comboBoxEdit9.Tag = "95";
            // 
            // comboBoxEdit10
            // 
            resources.ApplyResources(this.comboBoxEdit10, "comboBoxEdit10");
            this.comboBoxEdit10.Name = "comboBoxEdit10";
            this.comboBoxEdit10.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit10.Properties.Buttons"))))});
            this.comboBoxEdit10.Tag = "96";
            // 
            // comboBoxEdit11
            // 
            resources.ApplyResources(this.comboBoxEdit11, "comboBoxEdit11");
            this.comboBoxEdit11.Name = "comboBoxEdit11";
            this.comboBoxEdit11.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit11.Properties.Buttons"))))});
            this.comboBoxEdit11.Tag = "97";
            // 
            // comboBoxEdit12
            // 
            resources.ApplyResources(this.comboBoxEdit12, "comboBoxEdit12");
            this.comboBoxEdit12.Name = "comboBoxEdit12";
            this.comboBoxEdit12.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit12.Properties.Buttons"))))});
            this.comboBoxEdit12.Tag = "98";
            // 
            // comboBoxEdit13
            // 
            resources.ApplyResources(this.comboBoxEdit13, "comboBoxEdit13");
            this.comboBoxEdit13.Name = "comboBoxEdit13";
            this.comboBoxEdit13.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit13.Properties.Buttons"))))});
            this.comboBoxEdit13.Tag = "99";
            // 
            // comboBoxEdit14
            // 
            resources.ApplyResources(this.comboBoxEdit14, "comboBoxEdit14");
            this.comboBoxEdit14.Name = "comboBoxEdit14";
            this.comboBoxEdit14.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit14.Properties.Buttons"))))});
            this.comboBoxEdit14.Tag = "101";
            // 
            // comboBoxEdit15
            // 
            resources.ApplyResources(this.comboBoxEdit15, "comboBoxEdit15");
            this.comboBoxEdit15.Name = "comboBoxEdit15";
            this.comboBoxEdit15.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit15.Properties.Buttons"))))});
            this.comboBoxEdit15.Tag = "102";
            // 
            // comboBoxEdit16
            // 
            resources.ApplyResources(this.comboBoxEdit16, "comboBoxEdit16");
            this.comboBoxEdit16.Name = "comboBoxEdit16";
            this.comboBoxEdit16.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit16.Properties.Buttons"))))});
            this.comboBoxEdit16.Tag = "103";
            // 
            // comboBoxEdit17
            // 
            resources.ApplyResources(this.comboBoxEdit17, "comboBoxEdit17");
            this.comboBoxEdit17.Name = "comboBoxEdit17";
            this.comboBoxEdit17.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit17.Properties.Buttons"))))});
            this.comboBoxEdit17.Tag = "104";
            // 
            // comboBoxEdit18
            // 
            resources.ApplyResources(this.comboBoxEdit18, "comboBoxEdit18");
            this.comboBoxEdit18.Name = "comboBoxEdit18";
            this.comboBoxEdit18.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit18.Properties.Buttons"))))});
            this.comboBoxEdit18.Tag = "105";
            // 
            // comboBoxEdit19
            // 
            resources.ApplyResources(this.comboBoxEdit19, "comboBoxEdit19");
            this.comboBoxEdit19.Name = "comboBoxEdit19";
            this.comboBoxEdit19.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit19.Properties.Buttons"))))});
            this.comboBoxEdit19.Tag = "106";
            // 
            // comboBoxEdit20
            // 
            resources.ApplyResources(this.comboBoxEdit20, "comboBoxEdit20");
            this.comboBoxEdit20.Name = "comboBoxEdit20";
            this.comboBoxEdit20.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit20.Properties.Buttons"))))});
            this.comboBoxEdit20.Tag = "107";
            // 
            // comboBoxEdit21
            // 
            resources.ApplyResources(this.comboBoxEdit21, "comboBoxEdit21");
            this.comboBoxEdit21.Name = "comboBoxEdit21";
            this.comboBoxEdit21.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit21.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit21.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit21.Properties.Buttons"))))});
            this.comboBoxEdit21.Tag = "17";
            // 
            // memoEdit22
            // 
            resources.ApplyResources(this.memoEdit22, "memoEdit22");
            this.memoEdit22.Name = "memoEdit22";
            this.memoEdit22.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit22.Properties.Appearance.BackColor")));
            this.memoEdit22.Properties.Appearance.Font = ((Font)(resources.GetObject("memoEdit22.Properties.Appearance.Font")));
            this.memoEdit22.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit22.Properties.Appearance.Options.UseFont = true;
            this.memoEdit22.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit22.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit22.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit22.Tag = "443";
            // 
            // comboBoxEdit23
            // 
            resources.ApplyResources(this.comboBoxEdit23, "comboBoxEdit23");
            this.comboBoxEdit23.Name = "comboBoxEdit23";
            this.comboBoxEdit23.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit23.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit23.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit23.Properties.Buttons"))))});
            this.comboBoxEdit23.Tag = "444";
            // 
            // comboBoxEdit24
            // 
            resources.ApplyResources(this.comboBoxEdit24, "comboBoxEdit24");
            this.comboBoxEdit24.Name = "comboBoxEdit24";
            this.comboBoxEdit24.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit24.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit24.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit24.Properties.Buttons"))))});
            this.comboBoxEdit24.Tag = "445";
            // 
            // comboBoxEdit25
            // 
            resources.ApplyResources(this.comboBoxEdit25, "comboBoxEdit25");
            this.comboBoxEdit25.Name = "comboBoxEdit25";
            this.comboBoxEdit25.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit25.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit25.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit25.Properties.Buttons"))))});
            this.comboBoxEdit25.Tag = "446";
            // 
            // comboBoxEdit26
            // 
            resources.ApplyResources(this.comboBoxEdit26, "comboBoxEdit26");
            this.comboBoxEdit26.Name = "comboBoxEdit26";
            this.comboBoxEdit26.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit26.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit26.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit26.Properties.Buttons"))))});
            this.comboBoxEdit26.Tag = "447";
            // 
            // memoEdit27
            // 
            resources.ApplyResources(this.memoEdit27, "memoEdit27");
            this.memoEdit27.Name = "memoEdit27";
            this.memoEdit27.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit27.Properties.Appearance.BackColor")));
            this.memoEdit27.Properties.Appearance.Font = ((Font)(resources.GetObject("memoEdit27.Properties.Appearance.Font")));
            this.memoEdit27.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit27.Properties.Appearance.Options.UseFont = true;
            this.memoEdit27.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit27.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit27.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit27.Tag = "448";
            // 
            // comboBoxEdit28
            // 
            resources.ApplyResources(this.comboBoxEdit28, "comboBoxEdit28");
            this.comboBoxEdit28.Name = "comboBoxEdit28";
            this.comboBoxEdit28.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit28.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit28.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit28.Properties.Buttons"))))});
            this.comboBoxEdit28.Tag = "449";
            // 
            // comboBoxEdit29
            // 
            resources.ApplyResources(this.comboBoxEdit29, "comboBoxEdit29");
            this.comboBoxEdit29.Name = "comboBoxEdit29";
            this.comboBoxEdit29.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit29.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit29.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit29.Properties.Buttons"))))});
            this.comboBoxEdit29.Tag = "450";
            // 
            // memoEdit30
            // 
            resources.ApplyResources(this.memoEdit30, "memoEdit30");
            this.memoEdit30.Name = "memoEdit30";
            this.memoEdit30.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit30.Properties.Appearance.BackColor")));
            this.memoEdit30.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit30.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit30.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit30.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit30.Tag = "451";
            // 
            // comboBoxEdit31
            // 
            resources.ApplyResources(this.comboBoxEdit31, "comboBoxEdit31");
            this.comboBoxEdit31.Name = "comboBoxEdit31";
            this.comboBoxEdit31.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit31.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit31.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit31.Properties.Buttons"))))});
            this.comboBoxEdit31.Tag = "452";
            // 
            // comboBoxEdit32
            // 
            resources.ApplyResources(this.comboBoxEdit32, "comboBoxEdit32");
            this.comboBoxEdit32.Name = "comboBoxEdit32";
            this.comboBoxEdit32.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit32.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit32.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit32.Properties.Buttons"))))});
            this.comboBoxEdit32.Tag = "453";
            // 
            // memoEdit33
            // 
            resources.ApplyResources(this.memoEdit33, "memoEdit33");
            this.memoEdit33.Name = "memoEdit33";
            this.memoEdit33.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit33.Properties.Appearance.BackColor")));
            this.memoEdit33.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit33.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit33.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit33.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit33.Tag = "454";
            // 
            // comboBoxEdit34
            // 
            resources.ApplyResources(this.comboBoxEdit34, "comboBoxEdit34");
            this.comboBoxEdit34.Name = "comboBoxEdit34";
            this.comboBoxEdit34.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit34.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit34.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit34.Properties.Buttons"))))});
            this.comboBoxEdit34.Tag = "455";
            // 
            // comboBoxEdit35
            // 
            resources.ApplyResources(this.comboBoxEdit35, "comboBoxEdit35");
            this.comboBoxEdit35.Name = "comboBoxEdit35";
            this.comboBoxEdit35.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit35.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit35.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit35.Properties.Buttons"))))});
            this.comboBoxEdit35.Tag = "456";
            // 
            // memoEdit36
            // 
            resources.ApplyResources(this.memoEdit36, "memoEdit36");
            this.memoEdit36.Name = "memoEdit36";
            this.memoEdit36.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit36.Properties.Appearance.BackColor")));
            this.memoEdit36.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit36.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit36.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit36.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit36.Tag = "457";
            // 
            // comboBoxEdit37
            // 
            resources.ApplyResources(this.comboBoxEdit37, "comboBoxEdit37");
            this.comboBoxEdit37.Name = "comboBoxEdit37";
            this.comboBoxEdit37.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit37.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit37.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit37.Properties.Buttons"))))});
            this.comboBoxEdit37.Tag = "458";
            // 
            // memoEdit38
            // 
            resources.ApplyResources(this.memoEdit38, "memoEdit38");
            this.memoEdit38.Name = "memoEdit38";
            this.memoEdit38.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit38.Properties.Appearance.BackColor")));
            this.memoEdit38.Properties.Appearance.Font = ((Font)(resources.GetObject("memoEdit38.Properties.Appearance.Font")));
            this.memoEdit38.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit38.Properties.Appearance.Options.UseFont = true;
            this.memoEdit38.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit38.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit38.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit38.Tag = "459";
            // 
            // comboBoxEdit39
            // 
            resources.ApplyResources(this.comboBoxEdit39, "comboBoxEdit39");
            this.comboBoxEdit39.Name = "comboBoxEdit39";
            this.comboBoxEdit39.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit39.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit39.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit39.Properties.Buttons"))))});
            this.comboBoxEdit39.Tag = "460";
            // 
            // comboBoxEdit40
            // 
            resources.ApplyResources(this.comboBoxEdit40, "comboBoxEdit40");
            this.comboBoxEdit40.Name = "comboBoxEdit40";
            this.comboBoxEdit40.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit40.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit40.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit40.Properties.Buttons"))))});
            this.comboBoxEdit40.Tag = "461";
            // 
            // memoEdit41
            // 
            resources.ApplyResources(this.memoEdit41, "memoEdit41");
            this.memoEdit41.Name = "memoEdit41";
            this.memoEdit41.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit41.Properties.Appearance.BackColor")));
            this.memoEdit41.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit41.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit41.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit41.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit41.Tag = "462";
            // 
            // comboBoxEdit42
            // 
            resources.ApplyResources(this.comboBoxEdit42, "comboBoxEdit42");
            this.comboBoxEdit42.Name = "comboBoxEdit42";
            this.comboBoxEdit42.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit42.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit42.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit42.Properties.Buttons"))))});
            this.comboBoxEdit42.Tag = "463";
            // 
            // comboBoxEdit43
            // 
            resources.ApplyResources(this.comboBoxEdit43, "comboBoxEdit43");
            this.comboBoxEdit43.Name = "comboBoxEdit43";
            this.comboBoxEdit43.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit43.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit43.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit43.Properties.Buttons"))))});
            this.comboBoxEdit43.Tag = "465";
            // 
            // comboBoxEdit44
            // 
            resources.ApplyResources(this.comboBoxEdit44, "comboBoxEdit44");
            this.comboBoxEdit44.Name = "comboBoxEdit44";
            this.comboBoxEdit44.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit44.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit44.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit44.Properties.Buttons"))))});
            this.comboBoxEdit44.Tag = "464";
            // 
            // comboBoxEdit45
            // 
            resources.ApplyResources(this.comboBoxEdit45, "comboBoxEdit45");
            this.comboBoxEdit45.Name = "comboBoxEdit45";
            this.comboBoxEdit45.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit45.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit45.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit45.Properties.Buttons"))))});
            this.comboBoxEdit45.Tag = "466";
            // 
            // memoEdit46
            // 
            resources.ApplyResources(this.memoEdit46, "memoEdit46");
            this.memoEdit46.Name = "memoEdit46";
            this.memoEdit46.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit46.Properties.Appearance.BackColor")));
            this.memoEdit46.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit46.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit46.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit46.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit46.Tag = "467";
            // 
            // comboBoxEdit47
            // 
            resources.ApplyResources(this.comboBoxEdit47, "comboBoxEdit47");
            this.comboBoxEdit47.Name = "comboBoxEdit47";
            this.comboBoxEdit47.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit47.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit47.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit47.Properties.Buttons"))))});
            this.comboBoxEdit47.Tag = "468";
            // 
            // comboBoxEdit48
            // 
            resources.ApplyResources(this.comboBoxEdit48, "comboBoxEdit48");
            this.comboBoxEdit48.Name = "comboBoxEdit48";
            this.comboBoxEdit48.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit48.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit48.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit48.Properties.Buttons"))))});
            this.comboBoxEdit48.Tag = "470";
            // 
            // comboBoxEdit49
            // 
            resources.ApplyResources(this.comboBoxEdit49, "comboBoxEdit49");
            this.comboBoxEdit49.Name = "comboBoxEdit49";
            this.comboBoxEdit49.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit49.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit49.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit49.Properties.Buttons"))))});
            this.comboBoxEdit49.Tag = "469";
            // 
            // comboBoxEdit50
            // 
            resources.ApplyResources(this.comboBoxEdit50, "comboBoxEdit50");
            this.comboBoxEdit50.Name = "comboBoxEdit50";
            this.comboBoxEdit50.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit50.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit50.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit50.Properties.Buttons"))))});
            this.comboBoxEdit50.Tag = "471";
            // 
            // memoEdit51
            // 
            resources.ApplyResources(this.memoEdit51, "memoEdit51");
            this.memoEdit51.Name = "memoEdit51";
            this.memoEdit51.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit51.Properties.Appearance.BackColor")));
            this.memoEdit51.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit51.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit51.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit51.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit51.Tag = "472";
            // 
            // comboBoxEdit52
            // 
            resources.ApplyResources(this.comboBoxEdit52, "comboBoxEdit52");
            this.comboBoxEdit52.Name = "comboBoxEdit52";
            this.comboBoxEdit52.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit52.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit52.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit52.Properties.Buttons"))))});
            this.comboBoxEdit52.Tag = "473";
            // 
            // comboBoxEdit53
            // 
            resources.ApplyResources(this.comboBoxEdit53, "comboBoxEdit53");
            this.comboBoxEdit53.Name = "comboBoxEdit53";
            this.comboBoxEdit53.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit53.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit53.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit53.Properties.Buttons"))))});
            this.comboBoxEdit53.Tag = "474";
            // 
            // comboBoxEdit54
            // 
            resources.ApplyResources(this.comboBoxEdit54, "comboBoxEdit54");
            this.comboBoxEdit54.Name = "comboBoxEdit54";
            this.comboBoxEdit54.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit54.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit54.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit54.Properties.Buttons"))))});
            this.comboBoxEdit54.Tag = "475";
            // 
            // comboBoxEdit55
            // 
            resources.ApplyResources(this.comboBoxEdit55, "comboBoxEdit55");
            this.comboBoxEdit55.Name = "comboBoxEdit55";
            this.comboBoxEdit55.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit55.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit55.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit55.Properties.Buttons"))))});
            this.comboBoxEdit55.Tag = "476";
            // 
            // memoEdit56
            // 
            resources.ApplyResources(this.memoEdit56, "memoEdit56");
            this.memoEdit56.Name = "memoEdit56";
            this.memoEdit56.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit56.Properties.Appearance.BackColor")));
            this.memoEdit56.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit56.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit56.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit56.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit56.Tag = "477";
            // 
            // comboBoxEdit57
            // 
            resources.ApplyResources(this.comboBoxEdit57, "comboBoxEdit57");
            this.comboBoxEdit57.Name = "comboBoxEdit57";
            this.comboBoxEdit57.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit57.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit57.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit57.Properties.Buttons"))))});
            this.comboBoxEdit57.Tag = "478";
            // 
            // comboBoxEdit58
            // 
            resources.ApplyResources(this.comboBoxEdit58, "comboBoxEdit58");
            this.comboBoxEdit58.Name = "comboBoxEdit58";
            this.comboBoxEdit58.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit58.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit58.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit58.Properties.Buttons"))))});
            this.comboBoxEdit58.Tag = "479";
            // 
            // comboBoxEdit59
            // 
            resources.ApplyResources(this.comboBoxEdit59, "comboBoxEdit59");
            this.comboBoxEdit59.Name = "comboBoxEdit59";
            this.comboBoxEdit59.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit59.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit59.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit59.Properties.Buttons"))))});
            this.comboBoxEdit59.Tag = "480";
            // 
            // comboBoxEdit60
            // 
            resources.ApplyResources(this.comboBoxEdit60, "comboBoxEdit60");
            this.comboBoxEdit60.Name = "comboBoxEdit60";
            this.comboBoxEdit60.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit60.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit60.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit60.Properties.Buttons"))))});
            this.comboBoxEdit60.Tag = "481";
            // 
            // memoEdit61
            // 
            resources.ApplyResources(this.memoEdit61, "memoEdit61");
            this.memoEdit61.Name = "memoEdit61";
            this.memoEdit61.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit61.Properties.Appearance.BackColor")));
            this.memoEdit61.Properties.Appearance.Font = ((Font)(resources.GetObject("memoEdit61.Properties.Appearance.Font")));
            this.memoEdit61.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit61.Properties.Appearance.Options.UseFont = true;
            this.memoEdit61.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit61.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit61.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit61.Tag = "482";
            // 
            // comboBoxEdit62
            // 
            resources.ApplyResources(this.comboBoxEdit62, "comboBoxEdit62");
            this.comboBoxEdit62.Name = "comboBoxEdit62";
            this.comboBoxEdit62.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit62.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit62.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit62.Properties.Buttons"))))});
            this.comboBoxEdit62.Tag = "483";
            // 
            // comboBoxEdit63
            // 
            resources.ApplyResources(this.comboBoxEdit63, "comboBoxEdit63");
            this.comboBoxEdit63.Name = "comboBoxEdit63";
            this.comboBoxEdit63.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit63.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit63.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit63.Properties.Buttons"))))});
            this.comboBoxEdit63.Tag = "484";
            // 
            // comboBoxEdit64
            // 
            resources.ApplyResources(this.comboBoxEdit64, "comboBoxEdit64");
            this.comboBoxEdit64.Name = "comboBoxEdit64";
            this.comboBoxEdit64.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit64.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit64.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit64.Properties.Buttons"))))});
            this.comboBoxEdit64.Tag = "485";
            // 
            // comboBoxEdit65
            // 
            resources.ApplyResources(this.comboBoxEdit65, "comboBoxEdit65");
            this.comboBoxEdit65.Name = "comboBoxEdit65";
            this.comboBoxEdit65.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit65.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit65.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit65.Properties.Buttons"))))});
            this.comboBoxEdit65.Tag = "486";
            // 
            // memoEdit66
            // 
            resources.ApplyResources(this.memoEdit66, "memoEdit66");
            this.memoEdit66.Name = "memoEdit66";
            this.memoEdit66.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit66.Properties.Appearance.BackColor")));
            this.memoEdit66.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit66.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit66.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit66.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit66.Tag = "487";
            // 
            // comboBoxEdit67
            // 
            resources.ApplyResources(this.comboBoxEdit67, "comboBoxEdit67");
            this.comboBoxEdit67.Name = "comboBoxEdit67";
            this.comboBoxEdit67.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit67.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit67.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit67.Properties.Buttons"))))});
            this.comboBoxEdit67.Tag = "488";
            // 
            // comboBoxEdit68
            // 
            resources.ApplyResources(this.comboBoxEdit68, "comboBoxEdit68");
            this.comboBoxEdit68.Name = "comboBoxEdit68";
            this.comboBoxEdit68.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit68.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit68.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit68.Properties.Buttons"))))});
            this.comboBoxEdit68.Tag = "489";
            // 
            // comboBoxEdit69
            // 
            resources.ApplyResources(this.comboBoxEdit69, "comboBoxEdit69");
            this.comboBoxEdit69.Name = "comboBoxEdit69";
            this.comboBoxEdit69.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit69.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit69.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit69.Properties.Buttons"))))});
            this.comboBoxEdit69.Tag = "490";
            // 
            // comboBoxEdit70
            // 
            resources.ApplyResources(this.comboBoxEdit70, "comboBoxEdit70");
            this.comboBoxEdit70.Name = "comboBoxEdit70";
            this.comboBoxEdit70.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit70.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit70.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit70.Properties.Buttons"))))});
            this.comboBoxEdit70.Tag = "491";
            // 
            // comboBoxEdit71
            // 
            resources.ApplyResources(this.comboBoxEdit71, "comboBoxEdit71");
            this.comboBoxEdit71.Name = "comboBoxEdit71";
            this.comboBoxEdit71.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit71.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit71.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit71.Properties.Buttons"))))});
            this.comboBoxEdit71.Tag = "492";
            // 
            // memoEdit72
            // 
            resources.ApplyResources(this.memoEdit72, "memoEdit72");
            this.memoEdit72.Name = "memoEdit72";
            this.memoEdit72.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit72.Properties.Appearance.BackColor")));
            this.memoEdit72.Properties.Appearance.Font = ((Font)(resources.GetObject("memoEdit72.Properties.Appearance.Font")));
            this.memoEdit72.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit72.Properties.Appearance.Options.UseFont = true;
            this.memoEdit72.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit72.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit72.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit72.Tag = "493";
            // 
            // memoEdit73
            // 
            resources.ApplyResources(this.memoEdit73, "memoEdit73");
            this.memoEdit73.Name = "memoEdit73";
            this.memoEdit73.Properties.Appearance.BackColor = ((Color)(resources.GetObject("memoEdit73.Properties.Appearance.BackColor")));
            this.memoEdit73.Properties.Appearance.Font = ((Font)(resources.GetObject("memoEdit73.Properties.Appearance.Font")));
            this.memoEdit73.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit73.Properties.Appearance.Options.UseFont = true;
            this.memoEdit73.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEdit73.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.memoEdit73.Properties.ScrollBars = ScrollBars.None;
            this.memoEdit73.Tag = "494";
            // 
            // comboBoxEdit74
            // 
            resources.ApplyResources(this.comboBoxEdit74, "comboBoxEdit74");
            this.comboBoxEdit74.Name = "comboBoxEdit74";
            this.comboBoxEdit74.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit74.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit74.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit74.Properties.Buttons"))))});
            this.comboBoxEdit74.Tag = "495";
            // 
            // comboBoxEdit75
            // 
            resources.ApplyResources(this.comboBoxEdit75, "comboBoxEdit75");
            this.comboBoxEdit75.Name = "comboBoxEdit75";
            this.comboBoxEdit75.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEdit75.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.comboBoxEdit75.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEdit75.Properties.Buttons"))))});
            this.comboBoxEdit75.Tag = "496";
            // 
            // RUS_Prot1_8
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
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
            this.Controls.Add(this.memoEdit22);
            this.Controls.Add(this.comboBoxEdit23);
            this.Controls.Add(this.comboBoxEdit24);
            this.Controls.Add(this.comboBoxEdit25);
            this.Controls.Add(this.comboBoxEdit26);
            this.Controls.Add(this.memoEdit27);
            this.Controls.Add(this.comboBoxEdit28);
            this.Controls.Add(this.comboBoxEdit29);
            this.Controls.Add(this.memoEdit30);
            this.Controls.Add(this.comboBoxEdit31);
            this.Controls.Add(this.comboBoxEdit32);
            this.Controls.Add(this.memoEdit33);
            this.Controls.Add(this.comboBoxEdit34);
            this.Controls.Add(this.comboBoxEdit35);
            this.Controls.Add(this.memoEdit36);
            this.Controls.Add(this.comboBoxEdit37);
            this.Controls.Add(this.memoEdit38);
            this.Controls.Add(this.comboBoxEdit39);
            this.Controls.Add(this.comboBoxEdit40);
            this.Controls.Add(this.memoEdit41);
            this.Controls.Add(this.comboBoxEdit42);
            this.Controls.Add(this.comboBoxEdit43);
            this.Controls.Add(this.comboBoxEdit44);
            this.Controls.Add(this.comboBoxEdit45);
            this.Controls.Add(this.memoEdit46);
            this.Controls.Add(this.comboBoxEdit47);
            this.Controls.Add(this.comboBoxEdit48);
            this.Controls.Add(this.comboBoxEdit49);
            this.Controls.Add(this.comboBoxEdit50);
            this.Controls.Add(this.memoEdit51);
            this.Controls.Add(this.comboBoxEdit52);
            this.Controls.Add(this.comboBoxEdit53);
            this.Controls.Add(this.comboBoxEdit54);
            this.Controls.Add(this.comboBoxEdit55);
            this.Controls.Add(this.memoEdit56);
            this.Controls.Add(this.comboBoxEdit57);
            this.Controls.Add(this.comboBoxEdit58);
            this.Controls.Add(this.comboBoxEdit59);
            this.Controls.Add(this.comboBoxEdit60);
            this.Controls.Add(this.memoEdit61);
            this.Controls.Add(this.comboBoxEdit62);
            this.Controls.Add(this.comboBoxEdit63);
            this.Controls.Add(this.comboBoxEdit64);
            this.Controls.Add(this.comboBoxEdit65);
            this.Controls.Add(this.memoEdit66);
            this.Controls.Add(this.comboBoxEdit67);
            this.Controls.Add(this.comboBoxEdit68);
            this.Controls.Add(this.comboBoxEdit69);
            this.Controls.Add(this.comboBoxEdit70);
            this.Controls.Add(this.comboBoxEdit71);
            this.Controls.Add(this.memoEdit72);
            this.Controls.Add(this.memoEdit73);
            this.Controls.Add(this.comboBoxEdit74);
            this.Controls.Add(this.comboBoxEdit75);
            this.DoubleBuffered = true;
            this.Name = "RUS_Prot1_8";
            ((ISupportInitialize)(this.comboBoxEdit0.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit3.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit4.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit5.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit6.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit7.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit8.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit9.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit10.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit11.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit12.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit13.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit14.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit15.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit16.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit17.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit18.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit19.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit20.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit21.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit22.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit23.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit24.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit25.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit26.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit27.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit28.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit29.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit30.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit31.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit32.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit33.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit34.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit35.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit36.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit37.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit38.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit39.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit40.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit41.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit42.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit43.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit44.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit45.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit46.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit47.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit48.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit49.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit50.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit51.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit52.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit53.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit54.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit55.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit56.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit57.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit58.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit59.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit60.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit61.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit62.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit63.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit64.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit65.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit66.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit67.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit68.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit69.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit70.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit71.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit72.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit73.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit74.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEdit75.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
