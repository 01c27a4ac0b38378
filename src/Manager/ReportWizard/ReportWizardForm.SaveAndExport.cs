/*
 * Handles the wizard form's toolbar actions: saving the wizard data as a checksummed template,
 * inserting certificate pages, printing and exporting. The template save copies the object tree
 * without duplicate Ids and empties every table that holds saved rows before the XML is written.
 * Page insertion changes the controls list and tabControl.TabPages at the same indices, so control
 * i always sits on tab i. Inserting a page raises the PageNumber of every page after it by one.
 * Printing renders BuildPages into memory and hands that stream to the printer.
 */
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using PdfSharp.Pdf;
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WData;
using WData.Interfaces;
using Reports;
using Manager.Util;

namespace Manager.ReportWizard {
	public partial class ReportWizardForm {
		private void SaveWizardReport(string configurationPath) {
			try {
				var data = ReportWizardControl.GetWizardData(wizardData);
				var objTree = data.WizardStructureObjectList;

				// ObjectTree and treeInfo are the same list, so ToList takes a copy before Clear;
				// without it the loop below would refill from an emptied source.
				var objectList = objTree.GroupBy(a => a.Id).Select(a => a.First()).ToList();
				var treeInfo = data.WizardStructureObjectList;
				treeInfo.Clear();

				foreach (var obj in objectList) {
					var objData = obj.WizardObjectData;
					// Only tables that have rows are cleared, so the template keeps its table
					// structure but no values.
					var tables = objData.WizardTables.Where(a => a.Table.Rows.Count != 0);
					foreach (var table in tables)
						table.Table.Clear();
					data.WizardStructureObjectList.Add(obj);
				}

				if (hasUnsavedChanges)
					wizardData.Modified = false;

				var file = ReportWizardControl.SaveReportWizardData(data, true).Document;
				var sw = new Utf8StringWriter();

				// The checksum is added to the XML text, and the result of removing it again is
				// stored in the root attribute named by MStructure.Id before saving.
				var crc = new CRCheck();
				var text = crc.AddCrcString(file.ToString());
				var fileCrc = crc.RemoveCrcString(text);
				file.Root.SetAttributeValue(MStructure.Id.ToString(), fileCrc);
				file.Save(configurationPath);

			} catch (Exception e) {
				var message = "Es ist ein Fehler bei Zurücksetzen aufgetreten!";
				ReportWizardControl.ShowException(message, e);
				this.Invoke(new Action(ShowClosingNotice));
			}
		}
		private void InsertCertificatePage(object sender, ItemClickEventArgs e) {
			((ISupportInitialize)tabControl).BeginInit();
			CertificatePage newPage = null;
			// This branch runs only when the plugin defines member types and no control has a type
			// matching ContainsBaseType.
			if (reportPlugin.AddCertPagesList != null && controls.Select(a => a.GetType()).Where(ContainsBaseType).Count() == 0) {
				var found = false;
				// Scans from the last page down to index 1 and selects the last page of a
				// registered subreport type; if none matches, the current selection is kept.
				for (int i = controls.Count - 1; i >= 1; i--) {
					for (int j = 0; j < reportPlugin.AddPagesList.Count; j++) {
						if (controls[i].GetType() == reportPlugin.AddPagesList[j].Item1) {
							found = true;
							tabControl.SelectedTabPageIndex = i;
							break;
						}
					}
					if (found)
						break;
				}
				var xtraTabPage = new XtraTabPage();
				var firstIndex = -1;
				// Each member type is inserted right after the selection, which then moves
				// forward, so pages keep member order. For example, with selection 2 and two
				// types, the pages land at 3 and 4, and tab 3 is reselected afterwards.
				foreach (var type in reportPlugin.AddCertPagesList) {
					if (firstIndex == -1)
						firstIndex = tabControl.SelectedTabPageIndex + 1;
					newPage = ReportUtils.AddIndependantCertPage(reportPlugin, type, controls[tabControl.SelectedTabPageIndex] as CertificatePage);
					controls.Insert(tabControl.SelectedTabPageIndex + 1, newPage);
					// The new page follows its predecessor's number, and every later page moves up
					// by one.
					newPage.PageNumber = (controls[tabControl.SelectedTabPageIndex] as CertificatePage).PageNumber + 1;
					for (int k = tabControl.SelectedTabPageIndex + 2; k < controls.Count; k++) {
						var page = controls[k] as CertificatePage;
						page.PageNumber++;
					}
					var tabPage = new XtraTabPage();
					tabPage.AutoScroll = true;
					tabPage.Controls.Add(newPage);
					tabControl.TabPages.Insert(tabControl.SelectedTabPageIndex + 1, tabPage);
					tabControl.SelectedTabPageIndex++;
					tabPage.Show();
				}
				tabControl.SelectedTabPageIndex = firstIndex;

			} else {
				// Finds the subreport with a matching tab and selects the last control of its
				// Item2 type.
				var controlType = reportPlugin.AddPagesList.FirstOrDefault(HasMatchingTabPage).Item2;
				if (controls.Where(a => a.GetType() == controlType).Count() > 0 & controlType != null) {
					for (int i = controls.Count - 1; i >= 1; i--) {
						if (controls[i].GetType() == controlType) {
							tabControl.SelectedTabPageIndex = i;
							break;
						}
					}
				}

				newPage = ReportUtils.AddCertPage(reportPlugin, controls[tabControl.SelectedTabPageIndex] as CertificatePage);
				newPage.PageNumber = (controls[tabControl.SelectedTabPageIndex] as CertificatePage).PageNumber;
				controls.Insert(tabControl.SelectedTabPageIndex + 1, newPage);
				newPage.PageNumber = (controls[tabControl.SelectedTabPageIndex] as CertificatePage).PageNumber + 1;
				for (int k = tabControl.SelectedTabPageIndex + 2; k < controls.Count; k++) {
					var page = controls[k] as CertificatePage;
					page.PageNumber++;
				}
				var tabPage = new XtraTabPage();
				tabPage.AutoScroll = true;
				tabPage.Controls.Add(newPage);
				tabControl.TabPages.Insert(tabControl.SelectedTabPageIndex + 1, tabPage);
				tabPage.Show();
			}
			SynchronizeParameters();
			NumberTabPages();
			((ISupportInitialize)tabControl).EndInit();
		}
		private void CloseForm(object sender, ItemClickEventArgs e) {
			this.Close();
		}
		private void PrintReport(object sender, ItemClickEventArgs e) {
			e.Item.Refresh();
			// Save with false leaves the memory stream open so the printer call can still read it.
			var document = BuildPages();
			var outputDatastream = new MemoryStream();
			document.Save(outputDatastream, false);
			try {
				var printDialog = new PrintDialog();
				printDialog.PrinterSettings = new PrinterSettings();

				if (printDialog.ShowDialog(this) == DialogResult.OK) {
					//print this document: 
					Manager.Util.PrintPdfStream.Print(printDialog.PrinterSettings.PrinterName, outputDatastream);
				}
			} catch (Exception exc) {
				// A printing failure is only written to the console and is not shown to the user.
				Console.WriteLine(MStructure.CannotPrintThe + exc.Message);
			}
		}
		private void ExportWizardDataWithSave(object sender, ItemClickEventArgs e) {
			e.Item.Refresh();
		}
		private void ExportWizardDataSimple(object sender, ItemClickEventArgs e) {
			e.Item.Refresh();
		}
	}
}
