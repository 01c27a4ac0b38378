/*
 * Builds the GOST R 50571 certificate from its stored definition. GetWizardPageAndData turns
 * object 2 into its run of pages: fixed group and protocol 1 sheets; then, for each protocol 2 to
 * 7 whose table the node holds, a create method; then the group C sheet. Each create method
 * spreads a first table over as many sheets as FillTable returns and puts a second table on a
 * closing sheet. fillStructureObjectWithResults reduces measured rows into one table row per
 * protocol, keyed by wizard parameter id. addResultsToStoredDataCollection may turn protocol 2
 * readings and two stored entries into stored values 204 to 208.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WData;
using Reports.GOST.GOST_R_50571;
using Manager.Database.Rules;
using ResourceDealer;
using Manager.Database.Interfaces;
using InterLayer.Certificates;
using System.Drawing;
using Manager.Util;
using InterLayer.Wizard.WizardParameters;
using System.Data;
using System.Linq;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS : GOSTClass
    {
        /// <summary>
        /// Binds the template to its stored definition and sets flags and page-type lists declared
        /// outside this class; every other method here reads CertificateDefinition.
        /// </summary>
        public RUS()
        {
            // Looked up by name with false as the second argument; every later GetById and
            // FillAndModifyPageControls call goes through this definition.
            this.CertificateDefinition = InterLayer.InterLayer.IntLayer.Certificates.GetByName("GOST_R_50571", false);
            CertificateName = MAssembly.GetAssemblyName(GetType());
            CertificateCaption = " GOST R 50571";
            CertificateGroup = ResourceDealer.Properties.Resources.CertificateGroup;

            IsPreprintedReady = false;
            IsAddLogoReady = true;

            // Light grey (240, 240, 240), handed as the edit-control colour to every
            // FillAndModifyPageControls call in this class.
            EditControlBackColor = Color.FromArgb(0xF0, 0xF0, 0xF0);
            IsTextPositionConsider = true;

            IsAddPageReady = true;
            
            AddCertPagesList = new List<Type>();
            AddCertPagesList.Add(typeof(RUS_Prot6_23));
            AddCertPagesList.Add(typeof(RUS_Prot6_25));

            // Each entry pairs a page type with a second type; only the two protocol 6 entries
            // give one, RUS_Prot6_24, so RUS_Prot6_24 is paired with itself.
            AddPagesList = new List<Tuple<Type, Type>>();
            AddPagesList.Add(new Tuple<Type, Type>(typeof(RUS_Prot1_10), null));
            AddPagesList.Add(new Tuple<Type, Type>(typeof(RUS_Prot2_13), null));
            AddPagesList.Add(new Tuple<Type, Type>(typeof(RUS_Prot3_16), null));
            AddPagesList.Add(new Tuple<Type, Type>(typeof(RUS_Prot4_19), null));
            AddPagesList.Add(new Tuple<Type, Type>(typeof(RUS_Prot5_22), null));
            AddPagesList.Add(new Tuple<Type, Type>(typeof(RUS_Prot6_23), typeof(RUS_Prot6_24)));
            AddPagesList.Add(new Tuple<Type, Type>(typeof(RUS_Prot6_24), typeof(RUS_Prot6_24)));
        }

        /// <summary>
        /// Object 1 and unknown objects give an empty list; object 2 gives every page in list
        /// order: group A 1 to 4, group B 5 and 6, protocol 1 sheets 7 to 10, the table-driven
        /// protocols 2 to 7, then group C 29.
        /// </summary>
        public override List<Control> GetWizardPageAndData(IWizardObject wizardStructureObject, WizardData wizardData)
        {
            List<Control> controls = new List<Control>();
            CertificatePage page = null;

            switch (wizardStructureObject.ObjectID)
            {
                // Object 1 has no pages of its own, so the empty list is returned.
                case 1:
                    break;
                case 2:
                    // Each fixed sheet takes the same four steps: it is built on the node, given
                    // the definition, given the node name as text, and has its editors filled by
                    // FillAndModifyPageControls before it joins the list.
                    page = new RUS_GrA_1(wizardStructureObject as WizardStructureObject);
                    page.Cert = this.CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    page = new RUS_GrA_2(wizardStructureObject as WizardStructureObject);
                    page.Cert = this.CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    page = new RUS_GrA_3(wizardStructureObject as WizardStructureObject);
                    page.Cert = this.CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    page = new RUS_GrA_4(wizardStructureObject as WizardStructureObject);
                    page.Cert = this.CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    page = new RUS_GrB_5(wizardStructureObject as WizardStructureObject);
                    page.Cert = this.CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    page = new RUS_GrB_6(wizardStructureObject as WizardStructureObject);
                    page.Cert = this.CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    page = new RUS_Prot1_7(wizardStructureObject as WizardStructureObject);
                    page.Cert = this.CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    page = new RUS_Prot1_8(wizardStructureObject as WizardStructureObject);
                    page.Cert = this.CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    page = new RUS_Prot1_9(wizardStructureObject as WizardStructureObject);
                    page.Cert = this.CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    // The page variable still holds RUS_Prot1_10 when it is passed to the create
                    // methods below; each reassigns it before use, so their pages come back only
                    // through controls.
                    page = new RUS_Prot1_10(wizardStructureObject as WizardStructureObject);
                    page.Cert = this.CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    // Protocol2
                    if (wizardStructureObject.WizardObjectData.WizardTables.Where(t => t.TableId == 2).Count() > 0)
                    {
                        // Protocol 2 pages are built only when the node holds a table with id 2,
                        // the second of the two tables that createPage11_12_13 fills.
                        this.createPage11_12_13(wizardStructureObject as WizardStructureObject, controls, page);
                    }

                    // protocol3
                    if (wizardStructureObject.WizardObjectData.WizardTables.Where(t => t.TableId == 4).Count() > 0)
                    {
                        // Table 4 gates protocol 3, again the second of its pair 3 and 4.
                        this.createPage14_15_16(wizardStructureObject as WizardStructureObject, controls, page);
                    }

                    // protocol4
                    if (wizardStructureObject.WizardObjectData.WizardTables.Where(t => t.TableId == 6).Count() > 0)
                    {
                        // Table 6 gates protocol 4, whose pages fill tables 5 and 6.
                        this.createPage17_18_19(wizardStructureObject as WizardStructureObject, controls, page);
                    }

                    // protocol5
                    if (wizardStructureObject.WizardObjectData.WizardTables.Where(t => t.TableId == 8).Count() > 0)
                    {
                        // Table 8 gates protocol 5, whose pages fill tables 7 and 8.
                        this.createPage20_21_22(wizardStructureObject as WizardStructureObject, controls, page);
                    }

                    // protocol6
                    if (wizardStructureObject.WizardObjectData.WizardTables.Where(t => t.TableId == 9).Count() > 0)
                    {
                        // Protocol 6 is gated on table 9, the first of the pair 9 and 10 that its
                        // pages fill.
                        this.createPage23_24_25(wizardStructureObject as WizardStructureObject, controls, page);
                    }

                    // protocol7
                    if (wizardStructureObject.WizardObjectData.WizardTables.Where(t => t.TableId == 12).Count() > 0)
                    {
                        // Table 12 gates protocol 7, whose pages fill tables 11 and 12.
                        this.createPage26_27_28(wizardStructureObject as WizardStructureObject, controls, page);
                    }

                    // The group C sheet closes the run; it is not added with controls.Add but is
                    // given the list through FillTable for table 13.
                    page = new RUS_GrC_29(wizardStructureObject as WizardStructureObject);
                    page.Cert = this.CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    page.FillTable(13, controls);
                    break;
                // Any other object id returns an empty list.
                default:
                    controls.Clear();
                    break;
            }

            return controls;
        }

        /// <summary>
        /// Builds the protocol 2 sheets: the table 1 run, then the closing sheet. If FillTable
        /// returns a page twice and then null, three sheets pass through the loop before
        /// RUS_Prot2_13.
        /// </summary>
        private void createPage11_12_13(WizardStructureObject wizardStructureObject, List<Control> controls, CertificatePage page)
        {
            page = new RUS_Prot2_11(wizardStructureObject, this.CertificateDefinition);
            page.Text = wizardStructureObject.Name;
            // Each pass prepares the current sheet and lets FillTable place table 1 on it;
            // FillTable returns the next sheet to prepare, or null to end. No page in this method
            // is added to controls directly, so they reach it only through FillTable.
            while (page != null)
            {
                page.Text = wizardStructureObject.Name;
                ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                page = page.FillTable(1, controls);
            }

            // The closing sheet gets table 2 in one call outside the loop.
            page = new RUS_Prot2_13(wizardStructureObject, this.CertificateDefinition);
            page.Text = wizardStructureObject.Name;
            ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
            page = page.FillTable(2, controls);
        }

        /// <summary>
        /// Follows the createPage11_12_13 pattern for protocol 3: RUS_Prot3_14 and the sheets
        /// FillTable returns carry table 3, and RUS_Prot3_16 carries table 4.
        /// </summary>
        private void createPage14_15_16(WizardStructureObject wizardStructureObject, List<Control> controls, CertificatePage page)
        {
            // Builds nothing when the node holds no tables; the caller has already required table
            // 4.
            if (wizardStructureObject.WizardObjectData.WizardTables.Count > 0)
            {
                page = new RUS_Prot3_14(wizardStructureObject, this.CertificateDefinition);
                page.Text = wizardStructureObject.Name;
                while (page != null)
                {
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    // The loop ends only when FillTable returns null.
                    page = page.FillTable(3, controls);
                }
                
                page = new RUS_Prot3_16(wizardStructureObject, this.CertificateDefinition);
                page.Text = wizardStructureObject.Name;
                ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                page = page.FillTable(4, controls);
            }
        }

        /// <summary>
        /// Protocol 4: RUS_Prot4_17 and the sheets FillTable returns carry table 5, and
        /// RUS_Prot4_19 closes with table 6; nothing is built when the node holds no tables.
        /// </summary>
        private void createPage17_18_19(WizardStructureObject wizardStructureObject, List<Control> controls, CertificatePage page)
        {
            if (wizardStructureObject.WizardObjectData.WizardTables.Count > 0)
            {
                page = new RUS_Prot4_17(wizardStructureObject, this.CertificateDefinition);
                page.Text = wizardStructureObject.Name;
                while (page != null)
                {
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    page = page.FillTable(5, controls);
                }

                page = new RUS_Prot4_19(wizardStructureObject, this.CertificateDefinition);
                page.Text = wizardStructureObject.Name;
                ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                page = page.FillTable(6, controls);
            }
        }

        /// <summary>
        /// Protocol 5: RUS_Prot5_20 runs table 7 over as many sheets as FillTable returns, and
        /// RUS_Prot5_22 takes table 8.
        /// </summary>
        private void createPage20_21_22(WizardStructureObject wizardStructureObject, List<Control> controls, CertificatePage page)
        {
            if (wizardStructureObject.WizardObjectData.WizardTables.Count > 0)
            {
                page = new RUS_Prot5_20(wizardStructureObject, this.CertificateDefinition);
                page.Text = wizardStructureObject.Name;
                while (page != null)
                {
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    page = page.FillTable(7, controls);
                }

                page = new RUS_Prot5_22(wizardStructureObject, this.CertificateDefinition);
                page.Text = wizardStructureObject.Name;
                ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                page = page.FillTable(8, controls);
            }
        }

        /// <summary>
        /// Protocol 6: RUS_Prot6_23 runs table 9 and RUS_Prot6_25 takes table 10; both types are
        /// also named in AddCertPagesList.
        /// </summary>
        private void createPage23_24_25(WizardStructureObject wizardStructureObject, List<Control> controls, CertificatePage page)
        {
            if (wizardStructureObject.WizardObjectData.WizardTables.Count > 0)
            {
                page = new RUS_Prot6_23(wizardStructureObject, this.CertificateDefinition);
                page.Text = wizardStructureObject.Name;
                while (page != null)
                {
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    page = page.FillTable(9, controls);
                }
                                 
                page = new RUS_Prot6_25(wizardStructureObject, this.CertificateDefinition);
                page.Text = wizardStructureObject.Name;
                ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                page = page.FillTable(10, controls);
            }
        }

        /// <summary>
        /// Protocol 7: RUS_Prot7_26 runs table 11 and RUS_Prot7_28 closes with table 12.
        /// </summary>
        private void createPage26_27_28(WizardStructureObject wizardStructureObject, List<Control> controls, CertificatePage page)
        {
            if (wizardStructureObject.WizardObjectData.WizardTables.Count > 0)
            {
                page = new RUS_Prot7_26(wizardStructureObject, this.CertificateDefinition);
                page.Text = wizardStructureObject.Name;
                while (page != null)
                {
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    page = page.FillTable(11, controls);
                }

                page = new RUS_Prot7_28(wizardStructureObject, this.CertificateDefinition);
                page.Text = wizardStructureObject.Name;
                ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                page = page.FillTable(12, controls);
            }
        }

        /// <summary>
        /// Reduces one protocol's measured rows into the given table row. Rows are gathered with
        /// GetRowDataValueObject and reduced into result parameters looked up by id in this
        /// definition, then SetTableRowNumber is given the protocol's row-number parameter.
        /// Protocols 1 and 6 and any other number leave the row untouched.
        /// </summary>
        protected override void fillStructureObjectWithResults(DataRow row, ITreeViewData viewdata, int protocolNum)
        {
            // One list serves every case and is cleared before each gathering, so the rows behind
            // one result never reach another.
            List<RowDataValueObject> rows = new List<RowDataValueObject>();

            switch (protocolNum)
            {
                // Protocol 2: the rows of one query reduce into parameter 182, and 177 goes to
                // SetTableRowNumber.
                case (int)Protocols.Protocol2:
                    rows.Clear();
                    // The second argument is null here, while protocol 3 passes 152.
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 20, null, 43)); //Перенапряжение в электрической сети,  параметр «Значение напряжения на испытательных выводах, В»

                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(182), rows);

                    Reports.ReportUtils.SetTableRowNumber(
                                    row,
                                    InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(177));

                    break;
                // Protocol 3: one query reduces into 218, with the row number through 214.
                case (int)Protocols.Protocol3:
                    rows.Clear();

                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 7, 152, 21)); //"Воздействие провалов напряжения электропитания, кратковременных прерываний напряжения электропитания, параметр «Значение напряжения на испытательных выводах, В»                   
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(218), rows);

                    Reports.ReportUtils.SetTableRowNumber(
                                    row,
                                    InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(214));
                    break;
                // Protocol 4 splits one query by each row's ParameterValue: each of ten line pairs
                // feeds its own parameter, from 244 for L1/L2 through 253 for N/PE. A row marked
                // L2/N affects only 248, and a row with any other label affects none.
                case (int)Protocols.Protocol4:
                    rows.Clear();

                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 4, 11, 9)); //Несимметрия напряжений, параметр «Несимметрия напряжений, % (наибольшее из значений для Ka2)»
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(244),
                            rows.Where(p => p.ParameterValue == "L1/L2"));
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(245),
                        rows.Where(p => p.ParameterValue == "L2/L3"));
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(246),
                        rows.Where(p => p.ParameterValue == "L1/L3"));
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(247),
                        rows.Where(p => p.ParameterValue == "L1/N"));
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(248),
                        rows.Where(p => p.ParameterValue == "L2/N"));
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(249),
                        rows.Where(p => p.ParameterValue == "L3/N"));
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(250),
                        rows.Where(p => p.ParameterValue == "L1/PE"));
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(251),
                        rows.Where(p => p.ParameterValue == "L2/PE"));
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(252),
                        rows.Where(p => p.ParameterValue == "L3/PE"));
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(253),
                        rows.Where(p => p.ParameterValue == "N/PE"));

                    // Row number through parameter 239.
                    Reports.ReportUtils.SetTableRowNumber(
                                    row,
                                    InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(239));
                    break;
                // Protocol 5 merges two queries, then takes each phase's N and PE rows together:
                // L1 fills 282 and 285, L2 fills 283 and 286, and L3 fills 284 and 287, through
                // AddWorstResultAndAnotherResult.
                case (int)Protocols.Protocol5:
                    rows.Clear();

                    // The two queries differ only in their first id, 17 and 15.
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 17, 166, 205, 34)); // "Несимметрия напряжений, провалы напряжения, кратковременные прерывания напряжения электропитания и постепенные изменения напряжения электропитания. Проведение испытаний    Видеонаблюдение", "Значение несимметрии напряжений, %"
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 15, 166, 205, 34)); // "Несимметрия напряжений, провалы напряжения, кратковременные прерывания напряжения электропитания и постепенные изменения напряжения электропитания. Проведение испытаний    Видеонаблюдение", "Значение несимметрии напряжений, %"

                    Reports.ReportUtils.AddWorstResultAndAnotherResult(
                        row,
                        InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(282),
                        InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(285),
                        rows.Where(p => p.ParameterValue == "L1/N" || p.ParameterValue == "L1/PE"));

                    Reports.ReportUtils.AddWorstResultAndAnotherResult(
                        row,
                        InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(283),
                        InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(286),
                        rows.Where(p => p.ParameterValue == "L2/N" || p.ParameterValue == "L2/PE"));

                    Reports.ReportUtils.AddWorstResultAndAnotherResult(
                        row,
                        InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(284),
                        InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(287),
                        rows.Where(p => p.ParameterValue == "L3/N" || p.ParameterValue == "L3/PE"));

                    // Row number through parameter 274.
                    Reports.ReportUtils.SetTableRowNumber(
                                    row,
                                    InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(274));
                    break;
                // Protocol 6 leaves the row as it is.
                case (int)Protocols.Protocol6:
                    break;
                // Protocol 7 fills two results from separate gatherings: phase-to-PE rows of three
                // queries go into 354, then a fresh set goes into 356.
                case (int)Protocols.Protocol7:
                    rows.Clear();

                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 13, 166, 31));
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, 166, 124));
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, 166, 125));
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(354),
                        rows.Where(p => p.ParameterValue == "L1/PE" || p.ParameterValue == "L2/PE" || p.ParameterValue == "L3/PE"));

                    // Clearing here keeps the rows behind 354 out of the 356 result.
                    rows.Clear();

                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 12, 166, 28, 19));
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, 166, 116));
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, 166, 117));
                    // Besides the phase-to-PE label, a row counts only when
                    // AditionalParameterValue is "1" or null; a row holding "2" is dropped.
                    Reports.ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(356),
                        rows.Where(p => (p.ParameterValue == "L1/PE" || p.ParameterValue == "L2/PE" || p.ParameterValue == "L3/PE") &&
                            (p.AditionalParameterValue == "1" || p.AditionalParameterValue == null)));
                    
                    // Row number through parameter 346.
                    Reports.ReportUtils.SetTableRowNumber(
                                    row,
                                    InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(346));
                    break;
            }
        }

        /// <summary>
        /// Only object id 2 (protocol 2) adds anything: three groups of rows become stored values
        /// 204 to 207, and stored entries 212 and 213 are joined into 208. Any other id leaves the
        /// collection unchanged.
        /// </summary>
        protected override void addResultsToStoredDataCollection(WizardStructureObject objekt, ITreeViewData data)
        {
            // Reused for every StoredData added below.
            StoredData storedData = null;
            WizardParameter wizardParameter_common = null;

            // The shared list is cleared before each group, so each comparison sees only its own
            // rows.
            List<RowDataValueObject> rows = new List<RowDataValueObject>();

            switch (data.ObjectID)
            {
                case (int)Protocols.Protocol2:
                    rows.Clear();
                    // Group 1 has six queries: ids 15, 16 and 65 with one trailing pair of ids,
                    // and 110 to 112 with another.
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15,   null, 34, 205));
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16,    null, 34, 205));
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65,   null, 34, 205));      // Требования к испытательному оборудованию

                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 110,    null, 271, 261));     // График поверки\калибровки. Циклические протоколы испытаний. Протокол 2: перенапряжения в электрической сети.. Проведение испытаний
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 111,   null, 271, 261));    // Условия окружающей среды. Циклические протоколы испытаний. Протокол 2: перенапряжения в электрической сети.. Проведение испытаний
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 112,   null, 271, 261));    // Проверка соответствия. Циклические протоколы испытаний. Протокол 2: перенапряжения в электрической сети.. Проведение испытаний

                    // Nothing is stored for a group that gathers no rows, so an empty group adds
                    // no 204 or 205 entry.
                    if (rows.Count > 0)
                    {
                        // The same rows are compared twice, under BelowLimitStatusRule for 204 and
                        // under AboveLimitStatusRule for 205; only the ResultValue of each
                        // comparison is kept.
                        storedData = new StoredData(204, WizardDataHelper.CompareResults(rows, new BelowLimitStatusRule()).ResultValue);
                        objekt.WizardObjectData.WizardStoredData.Add(storedData);

                        storedData = new StoredData(205, WizardDataHelper.CompareResults(rows, new AboveLimitStatusRule()).ResultValue);
                        objekt.WizardObjectData.WizardStoredData.Add(storedData);
                    }

                    // Group 2 has four queries, compared under BelowLimitStatusRule only, into
                    // 206.
                    rows.Clear();
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 7, 152, 21));

                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 94, 152, 253));
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 111, 152, 253));
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 112, 152, 253));

                    if (rows.Count > 0)
                    {
                        storedData = new StoredData(206, WizardDataHelper.CompareResults(rows, new BelowLimitStatusRule()).ResultValue);
                        objekt.WizardObjectData.WizardStoredData.Add(storedData);
                    }

                    // Group 3 has seven queries, compared under BelowLimitStatusRule into 207.
                    rows.Clear();
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 4, null, 9));
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 5, null, 11));   // Условия окружающей среды
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 5, null, 12));   // Условия окружающей среды
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 5, null, 13));
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 5, null, 18));   // Условия окружающей среды
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 5, null, 19));  // Условия окружающей среды
                    rows.AddRange(WizardDataHelper.GetRowDataValueObject(data, 5, null, 20));   // Условия окружающей среды

                    if (rows.Count > 0)
                    {
                        storedData = new StoredData(207, WizardDataHelper.CompareResults(rows, new BelowLimitStatusRule()).ResultValue);
                        objekt.WizardObjectData.WizardStoredData.Add(storedData);
                    }

                    // Parameter 212's definition, used only to convert its stored value below.
                    wizardParameter_common = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(212);

                    // Reads values already in the collection; FirstOrDefault takes the first entry
                    // with each id, and a missing entry gives null.
                    StoredData storedData212 = objekt.WizardObjectData.WizardStoredData.FirstOrDefault(x => x.WizardParameterId == 212);
                    StoredData storedData213 = objekt.WizardObjectData.WizardStoredData.FirstOrDefault(x => x.WizardParameterId == 213);

                    // Example: with 212 converting to "A" and 213 holding "B", the result is "A /
                    // B"; with only 213 it is "B"; with only 212 it is the converted value alone.
                    string resultVal = "";
                    // A null or empty 212 is skipped rather than converted.
                    if (storedData212 != null && !String.IsNullOrEmpty(storedData212.Value))
                        resultVal = Reports.ReportUtils.ConvertStoredValue(wizardParameter_common, storedData212.Value).ToString();
                    if (storedData213 != null && !String.IsNullOrEmpty(storedData213.Value))
                    {
                        // The separator is added only when 212 already gave text, so no leading "
                        // / " appears.
                        resultVal = (resultVal == "") ? storedData213.Value.ToString() : resultVal + " / " + storedData213.Value.ToString();
                    }

                    // With neither value present nothing is stored, so 208 is absent rather than
                    // empty.
                    if (!String.IsNullOrEmpty(resultVal))
                    {
                        objekt.WizardObjectData.WizardStoredData.Add(new StoredData(208, resultVal));
                    }

                    break;
            }
        }
    }
}
