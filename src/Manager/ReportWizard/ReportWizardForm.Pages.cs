/*
 * Restores the fixed-logo on/off option, fills page-number and page-count combo boxes on the
 * certificate pages, numbers the wizard's tabs, and enables export only where a suitable page
 * follows. SynchronizeParameters and OnTabPageChanged treat the shared controls list as standing
 * in the same order as the tab pages, so a tab index is also an index into controls. Both export
 * and Save As end in SaveWizardReport. Export reuses an existing report path when it has the
 * report extension. Save As always asks for a path.
 */
#region Using Directives

using System;
using Manager.Util;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Manager.ReportWizard.Properties;
using Reports;
using Reports.Interfaces;
using WData;
using AppUtility;
using DevExpress.XtraBars;
using Manager.Database.Interfaces;
using InterLayer.Wizard.WizardParameters;
using DevExpress.XtraEditors;
using InterLayer;
using DevExpress.XtraBars.Ribbon;

#endregion

// ReSharper disable once CheckNamespace
namespace Manager.ReportWizard
{
    /// <summary>
    ///     The main class of the report wizard, which has all the fabulous information about providers and plugins and other
    ///     very incredible stuff :)).
    /// </summary>
    public partial class ReportWizardForm : RibbonForm, IManagedForm
    {
        #region Event Handlers Implementation

        /// <summary>
        /// Sets checkItem from the stored fixed-logo setting. A missing setting or a null value
        /// counts as on. Only TRUE and FALSE, in any case (SaveLogoSetting stores "True" or
        /// "False"), change the state, so any other value leaves checkItem as it was.
        /// </summary>
        private void LoadGuiSettings()
        {
            try
            {
                BindingList<GuiSettingData> settingsDataList = wizardData.WizardGuiSettings;
                GuiSettingData guiSettingData = settingsDataList.FirstOrDefault(IsFixedLogoSetting);
                if (guiSettingData != null)
                {
                    if (guiSettingData.Value != null)
                    {
                        string value = guiSettingData.Value.ToUpper();
                        if (value == "TRUE")
                        {
                            checkItem.Checked = true;
                        }
                        else if (value == "FALSE")
                        {
                            checkItem.Checked = false;
                        }
                    }
                    else
                    {
                        checkItem.Checked = true;
                    }
                }
                else
                {
                    checkItem.Checked = true;
                }

                // Runs the resolved state through the same handler a click on checkItem would use,
                // with its first link. If the item has no links this throws, and the catch below
                // logs it.
                SaveLogoSetting(null, new ItemClickEventArgs(checkItem, checkItem.Links[0]));
            }
            catch (Exception e)
            {
                MLogger.WriteError(Resources.ReportWizardForm_LogoSettingFailed, e);
            }
        }

        /// <summary>
        ///     Writes the page numbers and page counts of the certificate pages into the combo boxes bound to the
        ///     matching wizard parameters.
        /// </summary>
        private void SynchronizeParameters()
        {
            try
            {
                var wizardParameters = reportPlugin.CertificateDefinition.WizardParameters;

                // Groups every control by certificate name once, before the loops. A group's size
                // is the page count shown for any page in that group.
                List<IGrouping<string, CertificatePage>> certificateGroups = controls
                    .Select(control => control as CertificatePage)
                    .GroupBy(GetCertificateName)
                    .ToList();

                foreach (var wizardParameter in wizardParameters.Where(IsSpecialParameter))
                {
                    foreach (var control in controls)
                    {
                        var page = (CertificatePage) control;

                        foreach (Control childControl in page.Controls)
                        {
                            // Only combo boxes whose Tag holds the parameter's index are bound to
                            // a parameter. All other children are skipped.
                            if (childControl.Tag == null || !(childControl is ComboBoxEdit))
                                continue;

                            if (wizardParameter.Id.ToString() != childControl.Tag.ToString())
                                continue;

                            if (wizardParameter.DefaultValues.Count == 0)
                                continue;

                            // The first parameter value decides what the box shows. A parameter
                            // with no values was skipped above, so it leaves its box unchanged.
                            string parameterKind = wizardParameter.DefaultValues[0].ToString();

                            if (parameterKind == Resources.ReportWizardForm_ParameterPageNumber)
                            {
                                childControl.Text = page.PageNumber.ToString();
                            }
                            else if (parameterKind == Resources.ReportWizardForm_ParameterPageCount)
                            {
                                try
                                {
                                    // First throws when no group matches. The empty catch then
                                    // leaves the box's text as it was, and the remaining boxes and
                                    // pages are still processed.
                                    childControl.Text = certificateGroups
                                        .First(group => IsGroupNamePresent(group, page))
                                        .Count()
                                        .ToString();
                                }
                                catch
                                {
                                }
                            }
                            else if (parameterKind == Resources.ReportWizardForm_ParameterPageOfCount)
                            {
                                try
                                {
                                    string pageNumber = page.PageNumber.ToString();
                                    string separator = Resources.ReportWizardForm_ParameterPageSeparator;
                                    // Example: a page with PageNumber 2 in a group of three
                                    // pages gets "2", then the page separator resource, then "3".
                                    int pageCount = certificateGroups
                                        .First(group => IsGroupNameMatch(group, page))
                                        .Count();
                                    childControl.Text = string.Concat(pageNumber, separator, pageCount.ToString());
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MLogger.WriteError(Resources.ReportWizardForm_PageNumbersFailed, exc);
            }
        }

        private void NumberTabPages()
        {
            // Numbering is 1-based. The third tab gets Tag 3 and text made of the prefix, the
            // separator and "3".
            int pageNumber = 0;
            foreach (XtraTabPage tabPage in tabControl.TabPages)
            {
                pageNumber = pageNumber + 1;
                tabPage.Tag = pageNumber;
                tabPage.Text = string.Concat(Resources.ReportWizardForm_TabPagePrefix,
                    Resources.ReportWizardForm_NumberTabPages_Separator, pageNumber.ToString());
            }
        }

        private void OnTabPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The page's kind is taken from the type of the first control on the selected tab
            // page.
            Type pageType = e.Page.Controls[0].GetType();

            if (reportPlugin.AddPagesList != null)
            {
                // When the selected page's type matches a seeking entry, export starts disabled.
                // It is turned back on only if a later control has the paired target type.
                if (reportPlugin.AddPagesList.Any(types => HasTargetBaseType(types, pageType)))
                {
                    exportButton.Enabled = false;

                    // Scans only the controls after the selected tab. Example: with tab index 1
                    // selected and four controls, indices 2 and 3 are checked.
                    int index = (sender as XtraTabControl).SelectedTabPageIndex + 1;
                    while (index <= controls.Count - 1)
                    {
                        if (controls[index].GetType() ==
                            reportPlugin.AddPagesList.FirstOrDefault(types => HasTargetBaseType(types, pageType)).Item2)
                        {
                            exportButton.Enabled = true;
                        }
                        index += 1;
                    }
                }
                else
                {
                    // A page that seeks nothing allows export. If ProviderSeekingType is null,
                    // this block leaves the button's state untouched.
                    exportButton.Enabled = true;
                }
            }

            if (reportPlugin.AddCertPagesList != null)
            {
                // This check runs last and can only disable the button. When no control's type is
                // one of the plugin types, export stays off whatever the seeking check decided.
                if (controls.Select(GetControlType).Where(ContainsPluginType).Count() == 0)
                {
                    exportButton.Enabled = false;
                }
            }

            TabControlHelper.UpdateTabBackgrounds(sender as XtraTabControl, e.Page);
        }

        private void OnExportClick(object sender, ItemClickEventArgs e)
        {
            MLogger.WriteTrace(e.Item.Caption);

            // Starts from the stored report file's path, if there is one.
            string fileName = "";
            if (wizardData.FileName != null)
            {
                fileName = wizardData.FileName;
            }

            // A path that already ends with the report extension is saved to directly without
            // asking. Any other path, including no report file at all, opens the save dialog.
            if (!fileName.EndsWith(Resources.ReportWizardForm_ReportExtension))
            {
                using (var saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.DefaultExt = Resources.ReportWizardForm_ReportExtension;
                    saveFileDialog.Title = Resources.ReportWizardForm_SaveDialogTitle;

                    // The suggested path uses the last report directory when it still exists, and
                    // the default directory otherwise. Either way it is joined with the default
                    // file name.
                    if (Directory.Exists(FileLocationManager.GetLastReportDirectory()))
                    {
                        saveFileDialog.FileName = Path.Combine(
                            Path.GetFullPath(FileLocationManager.GetLastReportDirectory()),
                            FileLocationManager.GetDefaultReportFileName());
                    }
                    else
                    {
                        saveFileDialog.FileName = Path.Combine(FileLocationManager.GetDefaultReportDirectory(),
                            FileLocationManager.GetDefaultReportFileName());
                    }

                    // Cancelling returns before SaveWizardReport, so nothing is written.
                    if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                        return;

                    fileName = saveFileDialog.FileName;
                }
            }

            SaveWizardReport(fileName);
        }

        /// <summary>
        /// Unlike export, always asks for a target file, even when the wizard already has a report
        /// path.
        /// </summary>
        private void OnSaveAsClick(object sender, ItemClickEventArgs e)
        {
            MLogger.WriteTrace(e.Item.Caption);

            string fileName = "";
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.AddExtension = true;
                saveFileDialog.DefaultExt = Resources.ReportWizardForm_ReportExtension;
                saveFileDialog.Title = Resources.ReportWizardForm_SaveDialogTitle;

                if (Directory.Exists(FileLocationManager.GetLastReportDirectory()))
                {
                    saveFileDialog.FileName = Path.Combine(
                        Path.GetFullPath(FileLocationManager.GetLastReportDirectory()),
                        FileLocationManager.GetDefaultReportFileName());
                }
                else
                {
                    saveFileDialog.FileName = Path.Combine(FileLocationManager.GetDefaultReportDirectory(),
                        FileLocationManager.GetDefaultReportFileName());
                }

                // Cancelling the dialog leaves the wizard unsaved and skips SaveWizardReport.
                if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                    return;

                fileName = saveFileDialog.FileName;
            }

            SaveWizardReport(fileName);
        }

        #endregion
    }
}
