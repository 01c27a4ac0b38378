/*
 * Defines one certificate template. The constructor binds the template to its stored certificate
 * definition, which every other method reads. GetWizardPageAndData turns one wizard node into an
 * ordered list of data-entry pages. addResultsToStoredDataCollection reduces a node's measured
 * readings to fixed stored values: a pass/fail result, or a "Check" flag.
 * fillStructureObjectWithResults writes the worst reading of each kind, plus guidance values, into
 * columns of one schedule DataRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using InterLayer;
using InterLayer.Certificates;
using System.Windows.Forms;
using Manager;
using System.Drawing;
using WData;
using WData.Interfaces;
using Manager.Database.Rules;
using InterLayer.Wizard.WizardParameters;
using Manager.Database.Interfaces;
using Reports;
using Manager.AppUtility;
using Manager.Util;

namespace Reports.BS7671.IET.EICRL_A3
{
    public class EICRL_A3 : BS7671Class
    {
        /// <summary>
        /// Handed to EICRL_A3_7 as its start index each time the table pages are built.
        /// </summary>
        private int startIndex;

        /// <summary>
        /// Picks a block of readings by data.ObjectID. Each block gathers RowDataValueObject
        /// entries from the node, compares them with a limit rule, and appends a StoredData under a
        /// fixed id to objekt.WizardObjectData.WizardStoredData. Unlisted ids fall to default and
        /// store nothing.
        /// </summary>
        protected override void addResultsToStoredDataCollection(WizardStructureObject objekt, ITreeViewData data)
        {
            StoredData sD = null;
            // result collects readings for rule comparisons, and result1 collects readings for
            // guidance lists. Both are reused, so each group clears its list first. That way one
            // stored value is judged only from its own readings.
            List<RowDataValueObject> result = new List<RowDataValueObject>();
            List<RowDataValueObject> result1 = new List<RowDataValueObject>();
            switch (data.ObjectID)
            {                
                case 2: //Inspection checklist tree
                    #region Page 2

                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, null, 34));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, null, 34));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 17, null, 34));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 37, null, 34));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, null, 34));
                    // When no reading was found, id 340 is not stored at all, rather than holding
                    // the result of comparing an empty list.
                    if (result.Count > 0)
                    {
                        sD = new StoredData(340, WizardDataHelper.CompareResults(result, new AboveLimitStatusRule()).ResultValue);
                        objekt.WizardObjectData.WizardStoredData.Add(sD);
                    }

                    #region Calculation Guidance fail parameters
                    // Collects parameters 108 and 28 for the same six rows into one list, then
                    // splits the list by ParameterId. Id 343 gets only the 108 entries and id 344
                    // only the 28 entries, each in the order they were added.
                    result1.Clear();
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, 108));
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, 108));
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, 108));
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 18, 108));
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 17, 108));
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 35, 108));

                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, 28));
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, 28));
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, 28));
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 18, 28));
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 17, 28));
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 35, 28));
                    ReportUtils.AddParameterValue(objekt, 343, result1.Where(x => x.ParameterId == 108));
                    ReportUtils.AddParameterValue(objekt, 344, result1.Where(x => x.ParameterId == 28));
                    #endregion

                    // Runs a second comparison on result 205 of rows 15, 16 and 65, this time with
                    // the below-limit rule, and stores it as 341.
                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, null, 205));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, null, 205));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, null, 205));
                    if (result.Count > 0)
                    {
                        sD = new StoredData(341, WizardDataHelper.CompareResults(result, new BelowLimitStatusRule()).ResultValue);
                        objekt.WizardObjectData.WizardStoredData.Add(sD);
                    }

                    #region Calculation Guidance for pass parameters

                    // Rows 12 and 14 feed the pass guidance list stored as 370. The filter keeps
                    // only entries whose ParameterId is 15.
                    result1.Clear();
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 12, 15));
                    result1.AddRange(WizardDataHelper.GetRowDataValueObject(data, 14, 15));
                    ReportUtils.AddParameterValue(objekt, 370, result1.Where(x => x.ParameterId == 15));

                    // Mixes unlike result ids into one below-limit comparison: 28 on row 12, and
                    // 116 and 117 on row 14. The combined outcome is stored as 372.
                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 12, null, 28));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 14, null, 116));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 14, null, 117));
                    if (result.Count > 0)
                    {
                        sD = new StoredData(372, WizardDataHelper.CompareResults(result, new BelowLimitStatusRule()).ResultValue);
                        objekt.WizardObjectData.WizardStoredData.Add(sD);
                    }
                    #endregion
                    #endregion
                    break;
                // Repeats the first two comparisons of case 2 on the same rows and result ids, but
                // stores them under 215 and 214 instead of 340 and 341.
                case 11: //Form design testing

                    #region Page 7                    

                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, null, 34));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, null, 34));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 17, null, 34));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 37, null, 34));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, null, 34));
                    if (result.Count > 0)
                    {
                        sD = new StoredData(215, WizardDataHelper.CompareResults(result, new AboveLimitStatusRule()).ResultValue);
                        objekt.WizardObjectData.WizardStoredData.Add(sD);
                    }

                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, null, 205));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, null, 205));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, null, 205));
                    if (result.Count > 0)
                    {
                        sD = new StoredData(214, WizardDataHelper.CompareResults(result, new BelowLimitStatusRule()).ResultValue);
                        objekt.WizardObjectData.WizardStoredData.Add(sD);
                    }
                    #endregion
                    break;
                #region Condition report

                #region Orange
                // Each condition-report case checks row 7, result 21 with the above-limit rule.
                // "Check" is stored only when the Status is Fail, so a passing or empty node
                // leaves its flag absent. Because of the short-circuit &&, CompareResults never
                // runs on an empty list.
                case 3:
                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 7, null, 21));
                    if (result.Count > 0 && WizardDataHelper.CompareResults(result, new AboveLimitStatusRule()).Status == Status.Fail)
                    {
                        sD = new StoredData(357, "Check");
                        objekt.WizardObjectData.WizardStoredData.Add(sD);
                    }
                    break;
                #endregion
                #region Red
                // Same test as case 3, but the flag goes to 359. Ids do not follow case order:
                // 3→357, 4→359, 5→361, 6→358, 7→360, 8→362.
                case 4:
                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 7, null, 21));
                    if (result.Count > 0 && WizardDataHelper.CompareResults(result, new AboveLimitStatusRule()).Status == Status.Fail)
                    {
                        sD = new StoredData(359, "Check");
                        objekt.WizardObjectData.WizardStoredData.Add(sD);
                    }
                    break;
                #endregion
                #region Yellow
                case 5:
                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 7, null, 21));
                    if (result.Count > 0 && WizardDataHelper.CompareResults(result, new AboveLimitStatusRule()).Status == Status.Fail)
                    {
                        sD = new StoredData(361, "Check");
                        objekt.WizardObjectData.WizardStoredData.Add(sD);
                    }
                    break;
                #endregion
                #region Green
                case 6:
                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 7, null, 21));
                    if (result.Count > 0 && WizardDataHelper.CompareResults(result, new AboveLimitStatusRule()).Status == Status.Fail)
                    {
                        sD = new StoredData(358, "Check");
                        objekt.WizardObjectData.WizardStoredData.Add(sD);
                    }
                    break;
                #endregion
                #region F1
                case 7:
                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 7, null, 21));
                    if (result.Count > 0 && WizardDataHelper.CompareResults(result, new AboveLimitStatusRule()).Status == Status.Fail)
                    {
                        sD = new StoredData(360, "Check");
                        objekt.WizardObjectData.WizardStoredData.Add(sD);
                    }
                    break;
                #endregion
                #region F2
                case 8:
                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 7, null, 21));
                    if (result.Count > 0 && WizardDataHelper.CompareResults(result, new AboveLimitStatusRule()).Status == Status.Fail)
                    {
                        sD = new StoredData(362, "Check");
                        objekt.WizardObjectData.WizardStoredData.Add(sD);
                    }
                    break;
                #endregion
                #endregion

                // Combines result 205 of four rows with results 43 and 42 of rows 20 to 22 into a
                // single above-limit comparison. One failing reading among them decides the value
                // stored as 350.
                case 38: //Recommendations
                    #region Page 40
                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, null, 205));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, null, 205));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 37, null, 205));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, null, 205));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 20, null, 43));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 21, null, 42));
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 22, null, 43));
                    if (result.Count > 0)
                    {
                        sD = new StoredData(350, WizardDataHelper.CompareResults(result, new AboveLimitStatusRule()).ResultValue);
                        objekt.WizardObjectData.WizardStoredData.Add(sD);
                    }
                    #endregion
                    break;
                // Applies the same row 7, result 21 flag test as cases 3 to 8, storing "Check"
                // under 353 on Fail.
                case 40: //Summary
                    result.Clear();
                    result.AddRange(WizardDataHelper.GetRowDataValueObject(data, 7, null, 21));
                    if (result.Count > 0 && WizardDataHelper.CompareResults(result, new AboveLimitStatusRule()).Status == Status.Fail)
                    {
                        sD = new StoredData(353, "Check");
                        objekt.WizardObjectData.WizardStoredData.Add(sD);                       
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills one schedule DataRow with worst-case readings. Each target column is a
        /// WizardParameter looked up by id from CertificateDefinition, and each reading group is
        /// rebuilt in result before use. Groups are split by ResultId or by the text in
        /// ParameterValue, so a reading reaches a column through either its result id or its label.
        /// </summary>
        protected override void fillStructureObjectWithResults(DataRow row, ITreeViewData viewdata)
        {
            WizardParameter wp = null;
            List<RowDataValueObject> result = new List<RowDataValueObject>();
            List<RowDataValueObject> result1 = new List<RowDataValueObject>();
            // Row 7 entries reach a column only through their label. For example, one labelled
            // "r1" counts toward 235. The string match is case sensitive, so "r2" feeds 237 while
            // "R2" feeds 239.
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 7, 56, 21));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 58, null, 97));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 58, null, 99));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 58, null, 101));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 58, null, 105));
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(235), result.Where(x => x.ResultId == 97 || x.ParameterValue == "r1"));
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(236), result.Where(x => x.ResultId == 99 || x.ParameterValue == "rn"));
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(237), result.Where(x => x.ResultId == 101 || x.ParameterValue == "r2"));
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(238), result.Where(x => x.ResultId == 105 || x.ParameterValue == "R1+R2"));
            // Column 239 has no result id of its own and takes only entries labelled "R2".
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(239), result.Where(x => x.ParameterValue == "R2"));

            result.Clear();
            // Row 4 and row 5 readings are split into two columns. Results 18 to 20, or the
            // line-to-line labels, go to 240. Result 12, or "L/PE", goes to 241. A row 4 entry
            // with any other label is used by neither column.
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 4, 11, 9));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 5, null, 18));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 5, null, 19));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 5, null, 20));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 5, null, 12));

            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(240),
                result.Where(x => x.ResultId == 18 || x.ResultId == 19 || x.ResultId == 20 || x.ParameterValue == "L/L" || x.ParameterValue == "L1/L2"
                    || x.ParameterValue == "L1/L3" || x.ParameterValue == "L2/L3"));

            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(241), result.Where(x => x.ResultId == 12 || x.ParameterValue == "L/PE"));

            result.Clear();
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 15, null, 205));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 16, null, 205));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 65, null, 205));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 110, null, 261));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 111, null, 261));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 112, null, 261));

            // Column 243 takes the worst of all six gathered groups, with no filter.
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(243), result);

            result.Clear();
            // Row 12, parameter 19, result 28 is fetched again for each of the next two groups,
            // because result was cleared in between. Its entries count toward 244 only when
            // labelled "1", and toward 245 only when labelled "5".
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 12, 19, 28));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, null, 116));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, null, 117));

            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(244),
                result.Where(x => x.ResultId == 116 || x.ResultId == 117 || x.ParameterValue == "1"));

            result.Clear();
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 12, 19, 28));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, null, 120));
            result.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, null, 121));

            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(245),
                result.Where(x => x.ResultId == 120 || x.ResultId == 121 || x.ParameterValue == "5"));


            // Builds both guidance lists over ten rows for parameters 108 and 28. The lists are
            // later split by ParameterId for columns 228 and 230.
            result1.Clear();
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 15, 108));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 16, 108));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 65, 108));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 18, 108));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 17, 108));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 35, 108));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 110, 108));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 111, 108));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 112, 108));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 113, 108));

            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 15, 28));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 16, 28));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 65, 28));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 18, 28));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 17, 28));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 35, 28));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 110, 28));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 111, 28));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 112, 28));
            result1.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 113, 28));

            // The column, named by the parameter id as text, is added to row.Table before being
            // read. Indexing a missing column by name would throw.
            wp = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(228);
            if (!row.Table.Columns.Contains(wp.Id.ToString()))
                row.Table.Columns.Add(wp.Id.ToString());

            // Fills the cell only while it is empty, so a value already present is kept. A DBNull
            // cell prints as an empty string and so counts as empty. Entries with an empty
            // ParameterValue are left out of the list.
            if (string.IsNullOrEmpty(row[wp.Id.ToString()].ToString()))
                ReportUtils.AddRowParameterValue(row, wp, result1.Where(x => x.ParameterId == 108 && x.ParameterValue != ""));

            wp = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(230);
            if (!row.Table.Columns.Contains(wp.Id.ToString()))
                row.Table.Columns.Add(wp.Id.ToString());

            if (string.IsNullOrEmpty(row[wp.Id.ToString()].ToString()))
                ReportUtils.AddRowParameterValue(row, wp, result1.Where(x => x.ParameterId == 28 && x.ParameterValue != ""));
        }

        /// <summary>
        /// Sets the definition that every later lookup and page depends on, so it must run before
        /// any other member. The name comes from the assembly of the runtime type. The grey back
        /// colour is passed to every FillAndModifyPageControls call.
        /// </summary>
        public EICRL_A3()
        {
            CertificateDefinition = InterLayer.InterLayer.IntLayer.Certificates.GetByName("IET_EICRL_Amd3", false);
            CertificateName = Manager.Util.MAssembly.GetAssemblyName(this.GetType());
            CertificateCaption = CertificateDefinition.Caption;
            CertificateGroup = "IET";
            IsTextPositionConsider = true;
            EditControlBackColor = Color.FromArgb(240, 240, 240);
            certificateOwnerLink = "http://electrical.theiet.org/wiring-regulations/forms/";
        }

        /// <summary>
        /// Returns the pages of one wizard node in the order they were added. For node 2 that is
        /// EICRL_A3_1, then the EICRL_A3_2 chain, then EICRL_A3_3 to EICRL_A3_6, then the table
        /// pages. Node 11 gets only the table pages, and any other node gets an empty list.
        /// </summary>
        public override List<Control> GetWizardPageAndData(IWizardObject wizardStructureObject, WizardData wizardData)
        {
            List<Control> controls = new List<Control>();
            CertificatePage page = null;

            switch (((WizardStructureObject)wizardStructureObject).ObjectID)
            {
                case 2: //Inspection checklist
                    #region Page 2

                    page = new EICRL_A3_1((WizardStructureObject)wizardStructureObject);
                    page.Cert = CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    // The EICRL_A3_2 chain is appended straight into controls here, so its pages
                    // sit between the first page and EICRL_A3_3.
                    createPage2((WizardStructureObject)wizardStructureObject, controls, page);

                    page = new EICRL_A3_3((WizardStructureObject)wizardStructureObject);
                    page.Text = wizardStructureObject.Name;
                    page.Cert = CertificateDefinition;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    page = new EICRL_A3_4((WizardStructureObject)wizardStructureObject);
                    page.Text = wizardStructureObject.Name;
                    page.Cert = CertificateDefinition;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    page = new EICRL_A3_5((WizardStructureObject)wizardStructureObject);
                    page.Text = wizardStructureObject.Name;
                    page.Cert = CertificateDefinition;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    page = new EICRL_A3_6((WizardStructureObject)wizardStructureObject);
                    page.Text = wizardStructureObject.Name;
                    page.Cert = CertificateDefinition;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);

                    // Table pages come last for node 2, and are added only when the node holds at
                    // least one table.
                    createPage7((WizardStructureObject)wizardStructureObject, controls, page);

                    #endregion
                    break;
                case 11: //Form design
                    #region Page 7

                    createPage7((WizardStructureObject)wizardStructureObject, controls, page);

                    #endregion
                    break;
                default:
                    break;
            }

            return controls;
        }

        /// <summary>
        /// Starts the chain with EICRL_A3_2 and then calls FillTable repeatedly. Each call gets
        /// controls and returns the next page, or null to end the loop. This method never adds a
        /// page to controls itself, so pages reach the list only through FillTable.
        /// </summary>
        private void createPage2(WizardStructureObject wizardStructureObject, List<Control> controls, CertificatePage page)
        {
            page = new EICRL_A3_2();
            page.Text = wizardStructureObject.Name;
            page.WizardObject = (WizardStructureObject)wizardStructureObject;
            page.Cert = CertificateDefinition;
            while (page != null)
            {
                page.Text = wizardStructureObject.Name;
                ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                page = page.FillTable(101, controls);
            }
        }

        /// <summary>
        /// Does nothing when the node has no WizardTables, so node 11 then yields no pages at all.
        /// Otherwise the EICRL_A3_7 chain is built with the same FillTable loop, called with 1
        /// instead of 101.
        /// </summary>
        private void createPage7(WizardStructureObject wizardStructureObject, List<Control> controls, CertificatePage page)
        {
            if (((WizardStructureObject)wizardStructureObject).WizardObjectData.WizardTables.Count > 0)
            {
                page = new EICRL_A3_7((WizardStructureObject)wizardStructureObject, CertificateDefinition, startIndex);
                page.Text = wizardStructureObject.Name;
                while (page != null)
                {
                    // Every continuation page gets the node's name and the same control filling as
                    // the first page.
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    page = page.FillTable(1, controls);
                }
            }
        }
    }
}
