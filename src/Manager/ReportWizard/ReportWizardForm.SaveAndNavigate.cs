/*
 * Saves the wizard's report definition into the data source's zip archive, exports it to a
 * separate file, moves between wizard tabs and handles closing. ExportReport either reuses the
 * path stored in the wizard data or builds a suggested name from the plugin name and a formatted
 * timestamp, then asks for a name against the archive's existing report titles until the loop flag
 * is cleared. It then serializes wizardData to an XDocument and adds a checksum attribute to the
 * root. The text is written as a zip entry under the reports directory, and the method updates the
 * caption and lastSavedPath and records the path in wizardData. OnFormClosing may call
 * OnExportClick or ExportReport before the form closes.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Ionic.Zip;
using Instances;
using Manager.AppUtility;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Database.StructureHelper;
using Manager.Util;
using Manager.Util.UndoRedo;
using Manager.WindowsComponents;
using PdfiumViewer;
using Reports.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using WData.Interfaces;

namespace Manager.ReportWizard
{
	public partial class ReportWizardForm : DevExpress.XtraBars.Ribbon.RibbonForm, IManagedForm
	{
		private void ExportReport(string fileName, bool forceNewName)
		{
			InstanceHolder0623.Call(this);

			bool formState = InstanceHolder109.Call(this);

			// askAgain keeps the naming loop running; only the loop body reassigns it.
			bool askAgain = SettingsValues.GetValue(2852) != 0;

			// proceed is only reassigned when there is no tree view, and it is checked once the
			// naming branch ends.
			bool proceed = SettingsValues.GetValue(2856) != 0;

			Tuple<string, DialogResult> dialogResult = null;

			WData.WizardData currentData = SelfHolder009.Call(this);

			string currentPath = InstanceHolder0413.Invoke(currentData);

			bool hasNoPath = StringValidator.Call(currentPath);

			// When a path is already stored and no new name is forced, the else branch reuses it
			// and no dialog is shown.
			if (hasNoPath || forceNewName)
			{
				string pluginName = PluginNameResolver.Invoke(reportPlugin);

				string separator = StringResources.GetString(19182);

				DateTime now = SelfHolder083.Call();

				DateTime timestamp = now;

				string timeFormat = StringResources.GetString(20106);

				// DateTime is a struct, so passing the copy by ref keeps now unchanged whatever
				// the helper does to timestamp.
				string timeText = InstanceHolder1102.Call(ref timestamp, timeFormat);

				string suggestedName = InstanceHolder0373.Call(pluginName, separator, timeText);

				Tuple<string, DialogResult> initialResult = SingletonHolder098.Call(suggestedName, (DialogResult)SettingsValues.GetValue(2860));

				dialogResult = initialResult;

				if (dataSourceTreeView != null)
				{
					// Each pass re-reads the archive's report titles, so names added on an earlier
					// pass are included.
					while (askAgain)
					{
						ReportInfoCollection reports = InstanceHolder0912.Invoke(SelfHolder003.Invoke(dataSourceTreeView));
						Func<ReportHeaderInformation, string> titleSelector = DelegateCache.ReportTitleSelector;
						// The selector delegate is created once and cached in DelegateCache; later
						// exports reuse it.
						if (titleSelector == null)
						{
							titleSelector = new Func<ReportHeaderInformation, string>(DelegateCache.Instance.GetReportTitle);
							DelegateCache.ReportTitleSelector = titleSelector;
						}

						IEnumerable<string> titles = reports.Select(titleSelector);

						List<string> existingNames = titles.ToList();

						string captionStart = StaticHolder06.Call();

						string openBracket = StringResources.GetString(18637);

						ZipFileInfo zipInfo = SelfHolder003.Invoke(dataSourceTreeView);

						string archiveName = SingletonHolder130.Invoke(InstanceHolder18.Invoke(zipInfo));

						string closeBracket = StringResources.GetString(18642);

						string caption = StaticHolder97.Call(captionStart, openBracket, archiveName, closeBracket);

						string prompt = StaticHolder06.Call();

						// The dialog receives the existing titles, a caption ending in the archive
						// name in brackets, and lastSavedPath from the previous save.
						dialogResult = InstanceHolder47.Call(existingNames, caption, prompt, lastSavedPath);

						// Any other dialog result cancels the export before anything is written.
						if ((int)DialogResultReader.Invoke(dialogResult) != SettingsValues.GetValue(2864))
						{
							return;
						}

						string reportsDirectory = Constants.ZIP_REPORTS_DIR;

						string pathSeparator = StringResources.GetString(20109);

						string chosenName = StaticHolder19.Invoke(dialogResult);

						// The chosen name is prefixed with the reports directory and a separator,
						// and this entry path replaces the fileName argument.
						string entryName = InstanceHolder0373.Call(reportsDirectory, pathSeparator, chosenName);

						fileName = entryName;

						ZipFile zipFile = StaticHolder94.Invoke(SelfHolder003.Invoke(dataSourceTreeView));

						ZipEntry existingEntry = InstanceHolder07.Invoke(zipFile, fileName);

						// If the entry exists and the user declines to overwrite, askAgain stays
						// as it was and the loop asks for a name again.
						if (existingEntry != null)
						{
							string questionStart = InstanceHolder0862.Call();

							string questionMiddle = InstanceHolder0492.Call();

							string questionEnd = InstanceHolder0032.Call();

							string overwriteQuestion = InstanceHolder0373.Call(questionStart, questionMiddle, questionEnd);

							bool overwrite = SingletonHolder036.Call(overwriteQuestion);

							if (overwrite)
							{
								askAgain = SettingsValues.GetValue(2868) != 0;
							}
						}
						else
						{
							askAgain = SettingsValues.GetValue(2872) != 0;
						}
					}
				}
				else
				{
					// Without a tree view there are no titles to check, so a message is shown and
					// proceed is reassigned instead.
					string message = SingletonHolder089.Call();

					InstanceHolder30.Call(message);

					proceed = SettingsValues.GetValue(2876) != 0;
				}

				if (!proceed)
				{
					return;
				}
			}
			else
			{
				fileName = InstanceHolder0413.Invoke(SelfHolder009.Call(this));
			}

			string targetPath = fileName;

			// wizardData and each of its wizard objects get a flag applied before serialization,
			// so the saved XML reflects that state.
			InstanceHolder046.Invoke(wizardData, SettingsValues.GetValue(2880) != 0);

			foreach (IWizardObject wizardObject in InstanceHolder0103.Invoke(wizardData))
			{
				StaticHolder31.Invoke(wizardObject, SettingsValues.GetValue(2884) != 0);
			}

			XDocument document = InstanceHolder1292.Invoke(InstanceHolder0643.Call(wizardData));

			using (var writer = InstanceHolder09.Call())
			{
				CRCheck crcCheck = InstanceHolder1242.Call();

				CRCheck checker = crcCheck;

				// The checksum is computed from the document text before the attribute is added,
				// so the stored value covers the document without it.
				string documentText = StaticHolder138.Invoke(document);

				string checksum = InstanceHolder013.Invoke(checker, documentText);

				string formattedChecksum = CrcHashFormatter.Invoke(crcCheck, checksum);

				XElement root = SelfHolder054.Invoke(document);

				string idName = InstanceHolder029.Invoke(MStructure.Id);

				XName idAttribute = StaticHolder116.Call(idName);

				SelfHolder133.Invoke(root, idAttribute, formattedChecksum);

				// The document is saved into the writer, and the writer's text becomes the zip
				// entry's content in the given encoding.
				InstanceHolder0253.Invoke(document, writer, (SaveOptions)SettingsValues.GetValue(2888));

				ZipFileInfo targetInfo = SelfHolder003.Invoke(dataSourceTreeView);

				ZipFile targetZip = StaticHolder94.Invoke(targetInfo);

				string entryPath = targetPath;

				string content = StaticHolder138.Invoke(writer);

				Encoding encoding = SelfHolder081.Call();

				ZipEntry addedEntry = ZipEntryAdder.Invoke(targetZip, entryPath, content, encoding);

				ZipFileInfo savedInfo = SelfHolder003.Invoke(dataSourceTreeView);

				// After the entry is added, the archive info and the tree view are each updated
				// with a flag.
				InstanceHolder1042.Invoke(savedInfo, SettingsValues.GetValue(2892) != 0);

				SingletonHolder021.Invoke(dataSourceTreeView, SettingsValues.GetValue(2896) != 0);

				// lastSavedPath is passed to the naming dialog on the next export.
				lastSavedPath = targetPath;

				InstanceHolder15.Invoke(this, PluginNameResolver.Invoke(reportPlugin));

				// This second caption update adds the saved entry path in brackets after the
				// form's text.
				InstanceHolder15.Invoke(this, StaticHolder97.Call(InstanceHolder0582.Invoke(this), StringResources.GetString(18637), targetPath, StringResources.GetString(18642)));
			}

			// This runs after the writer is disposed, so the stored path only changes once the
			// archive entry exists.
			StaticHolder125.Invoke(wizardData, targetPath);
		}

		/// <summary>
		/// Items that do not implement IUserActionManageble are ignored without error.
		/// </summary>
		private void TrackUserAction<T>(T item) where T : class
		{
			var manageable = item as IUserActionManageble;

			if (manageable != null)
			{
				InstanceHolder0753.Invoke(SingletonHolder120.Invoke(manageable));
			}
		}

		/// <summary>
		/// The wizard data is serialized here the same way as in ExportReport but without the
		/// checksum attribute, and written using the dialog's value.
		/// </summary>
		private void OnExportClick(object sender, EventArgs e)
		{
			var dialog = InstanceHolder62.Call();

			DialogTitleSetter.Invoke(dialog, StringResources.GetString(20112));

			SingletonHolder099.Invoke(dialog, StringResources.GetString(19913));

			if ((int)SelfHolder016.Invoke(dialog) == SettingsValues.GetValue(2900))
			{
				InstanceHolder1012.Invoke(InstanceHolder1292.Invoke(InstanceHolder0643.Call(wizardData)), SingletonHolder064.Invoke(dialog));
			}

			// This runs for the dialog whether or not the dialog result matched.
			StaticHolder05.Invoke(dialog);
		}

		private void OnFirstTabClick(object sender, ItemClickEventArgs e)
		{
			// Each tab handler wraps the selection change between these two tabControl calls.
			InstanceHolder0072.Invoke(tabControl);

			InstanceHolder084.Invoke(tabControl, TabPageIndexLookup.Invoke(SingletonHolder063.Invoke(tabControl), SettingsValues.GetValue(2904)));

			InstanceHolder0162.Invoke(tabControl);
		}

		private void OnPreviousTabClick(object sender, ItemClickEventArgs e)
		{
			InstanceHolder0072.Invoke(tabControl);

			// The index only moves back when it is above the setting's lower bound.
			if (SelfHolder078.Invoke(tabControl) > SettingsValues.GetValue(2908))
			{
				StaticHolder62.Invoke(tabControl, SelfHolder078.Invoke(tabControl) - SettingsValues.GetValue(2912));
			}

			InstanceHolder0162.Invoke(tabControl);
		}

		private void OnNextTabClick(object sender, ItemClickEventArgs e)
		{
			InstanceHolder0072.Invoke(tabControl);

			// The bound comes from the tab page collection, so the index is compared against that
			// value before it is advanced.
			if (SelfHolder078.Invoke(tabControl) <= StaticHolder55.Invoke(SingletonHolder063.Invoke(tabControl)))
			{
				StaticHolder62.Invoke(tabControl, SelfHolder078.Invoke(tabControl) + SettingsValues.GetValue(2916));
			}

			InstanceHolder0162.Invoke(tabControl);
		}

		private void OnLastTabClick(object sender, ItemClickEventArgs e)
		{
			// The last-tab jump runs inside a disposable scope instead of the paired tabControl
			// calls the other handlers use.
			using (var waitCursor = SelfHolder085.Call())
			{
				StaticHolder62.Invoke(tabControl, StaticHolder55.Invoke(SingletonHolder063.Invoke(tabControl)) + SettingsValues.GetValue(2920));
			}
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// When isClosing is set, the handler does nothing and the close goes ahead.
			if (!isClosing)
			{
				InstanceHolder46.Call(this);

				// The event's flag is set before any prompt, so a prompt with no matching answer
				// leaves this value in place.
				InstanceHolder0172.Invoke(e, SettingsValues.GetValue(2924) != 0);

				if (hasUnsavedChanges)
				{
					if (wizardData != null)
					{
						if (InstanceHolder0733.Invoke(wizardData))
						{
							var answer = InstanceHolder1112.Call(InstanceHolder0373.Call(InstanceHolder13.Call(), StringResources.GetString(20159), InstanceHolder116.Call()), InstanceHolder062.Call(), (MessageBoxButtons)SettingsValues.GetValue(2928), (MessageBoxIcon)SettingsValues.GetValue(2932));

							if ((int)answer == SettingsValues.GetValue(2936))
							{
								// Sender and args are null here; OnExportClick does not read them.
								OnExportClick(null, null);
								return;
							}
							if ((int)answer == SettingsValues.GetValue(2940))
							{
								InstanceHolder0172.Invoke(e, SettingsValues.GetValue(2944) != 0);
								return;
							}
						}
					}
				}
				else if (wizardData != null)
				{
					if (InstanceHolder0733.Invoke(wizardData))
					{
						var answer = InstanceHolder1112.Call(InstanceHolder0373.Call(SelfHolder044.Call(), StringResources.GetString(20159), InstanceHolder116.Call()), StaticHolder17.Call(), (MessageBoxButtons)SettingsValues.GetValue(2948), (MessageBoxIcon)SettingsValues.GetValue(2952));

						if ((int)answer == SettingsValues.GetValue(2956))
						{
							// The path stored in wizardData is passed through, and a setting
							// decides whether a new name is forced.
							ExportReport(InstanceHolder0413.Invoke(wizardData), SettingsValues.GetValue(2960) != 0);
							return;
						}
						if ((int)answer == SettingsValues.GetValue(2964))
						{
							InstanceHolder0172.Invoke(e, SettingsValues.GetValue(2968) != 0);
						}
					}
				}
			}
		}
	}
}
