/*
 * Exercises the report plug-ins and the report wizard from loading through saving and reopening
 * reports. PluginFiles finds the built plug-in DLLs by walking up from the test output, and Plugin
 * loads one through ReportPluginManager's non-public createReportPluginInstance via reflection.
 * Tiny plug-ins are also compiled at run time to test the version and type checks. MeasuredProject
 * builds a project with a measured circuit and a focused tree node, which the certificate tests
 * pass to a plug-in's CreateWizardData or to a ReportWizardForm. ReopenedWithReports saves wizard
 * output into the project file and reopens it in a TableViewControl, and ReportsViewOf wraps that
 * browser in a ReportsView whose private handlers are invoked by reflection.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Manager.Controls.Browser;
using Manager.Database;
using Manager.Database.GUIDataHelper;
using Manager.Database.StructureHelper;
using Manager.DevHelper;
using Manager.ReportWizard;
using Manager.Util;
using PdfSharp.Pdf;
using Reports;
using Reports.Interfaces;
using WData;
using Xunit;
using static InterLayer.InterLayer;

namespace Manager.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// The plug-ins build into the program's Reports folder (out/Reports above the test output).
        /// ReportPluginManager searches beside the running program, which under the test host is
        /// the host's own folder, so each plug-in file is handed to its loader directly.
        /// </summary>
        private static string[] PluginFiles()
        {
            // Checks each folder from the test output upward and returns the DLLs of the first
            // out/Reports folder that has any. dir becomes null above the root, which ends the
            // loop.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "out", "Reports");
                if (Directory.Exists(candidate) && Directory.GetFiles(candidate, "*.dll").Any())
                    return Directory.GetFiles(candidate, "*.dll");
            }
            // If no folder is found, the result is empty, and the count check below then fails
            // against 7.
            return new string[0];
        }

        [Fact]
        public void PluginManager_LoadsEveryPlugin_WithItsCertificate()
        {
            // Schema.Folder is read before any plug-in is loaded; the value itself is discarded.
            var _ = Schema.Folder;
            string[] files = PluginFiles();
            // createReportPluginInstance is non-public, so it is reached by reflection with an
            // instance binding.
            var load = typeof(ReportPluginManager).GetMethod("createReportPluginInstance", BindingFlags.NonPublic | BindingFlags.Instance);
            var manager = new ReportPluginManager();

            // A load that returns null stays in the list, and the p?. check below turns it into a
            // failed assertion rather than an exception.
            var plugins = files.Select(f => (IReportPlugin)load.Invoke(manager, new object[] { f })).ToList();

            Assert.Equal(7, files.Length);
            Assert.All(plugins, p => Assert.NotNull(p?.CertificateDefinition));
            // The number of distinct certificate names must equal the number of files, so no two
            // plug-ins share a name.
            Assert.Equal(files.Length, plugins.Select(p => p.CertificateName).Distinct().Count());
        }

        /// <summary>
        /// Format template for a minimal plug-in, where {0} becomes the assembly file version and
        /// {1} is appended to the certificate name. The doubled braces are string.Format escapes
        /// that compile as single braces. Its wizard methods return null, so it only serves the
        /// loading tests.
        /// </summary>
        private static readonly string TinyPluginSource =
            "[assembly: System.Reflection.AssemblyFileVersion(\"{0}\")]\n" +
            "public class TinyPlugin : Reports.ReportPlugin {{\n" +
            "  public TinyPlugin() {{ CertificateDefinition = InterLayer.InterLayer.IntLayer.Certificates.GetByName(\"IET_MEIWC_Amd3\", false); CertificateName = \"Tiny{1}\"; }}\n" +
            "  public override WData.WizardData CreateWizardData(Manager.DevHelper.MyTreeList t, DevExpress.XtraGrid.GridControl g, Manager.DevHelper.MyTreeList h) {{ return null; }}\n" +
            "  public override System.Collections.Generic.List<System.Windows.Forms.Control> GetWizardPageAndData(WData.Interfaces.IWizardObject o, WData.WizardData d) {{ return null; }}\n" +
            "}}\n";

        /// <summary>A plug-in is loaded only when its FileVersion equals the program's.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void PluginManager_LoadsOnlyPluginOfProgramsFileVersion(bool sameVersion)
        {
            var _ = Schema.Folder;
            // The program's FileVersion is read from the assembly that defines
            // ReportPluginManager.
            string programVersion = FileVersionInfo.GetVersionInfo(typeof(ReportPluginManager).Assembly.Location).FileVersion;
            string version = sameVersion ? programVersion : "0.0.0.1";
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // The source is compiled against framework assemblies plus Manager.exe and
            // DevExpress.dll from the test output, because the plug-in names Manager, Reports and
            // DevExpress types.
            var options = new CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Windows.Forms.dll", "System.Drawing.dll", "System.Xml.Linq.dll",
                Path.Combine(dir, "Manager.exe"), Path.Combine(dir, "DevExpress.dll") })
            { OutputAssembly = Path.Combine(Schema.Folder, "Tiny" + sameVersion + ".dll") };
            var compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, string.Format(TinyPluginSource, version, sameVersion));
            // Only errors fail the test; warnings are allowed.
            Assert.Empty(compiled.Errors.Cast<CompilerError>().Where(e => !e.IsWarning));
            var load = typeof(ReportPluginManager).GetMethod("createReportPluginInstance", BindingFlags.NonPublic | BindingFlags.Instance);

            var plugin = (IReportPlugin)load.Invoke(new ReportPluginManager(), new object[] { options.OutputAssembly });

            // A plug-in instance is expected only for the matching version, and null otherwise.
            Assert.Equal(sameVersion, plugin != null);
        }

        /// <summary>A public abstract type before the plug-in class is passed over, not taken for the whole file.</summary>
        [Fact]
        public void PluginManager_LoadsPlugin_AfterAPublicAbstractType()
        {
            var _ = Schema.Folder;
            string programVersion = FileVersionInfo.GetVersionInfo(typeof(ReportPluginManager).Assembly.Location).FileVersion;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            var options = new CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Windows.Forms.dll", "System.Drawing.dll", "System.Xml.Linq.dll",
                Path.Combine(dir, "Manager.exe"), Path.Combine(dir, "DevExpress.dll") })
            { OutputAssembly = Path.Combine(Schema.Folder, "TinyAfterAbstract.dll") };
            var compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options,
                string.Format(TinyPluginSource, programVersion, "AfterAbstract").Replace("public class TinyPlugin", "public abstract class ATinyBase { }\npublic class TinyPlugin"));
            Assert.Empty(compiled.Errors.Cast<CompilerError>().Where(e => !e.IsWarning));
            var load = typeof(ReportPluginManager).GetMethod("createReportPluginInstance", BindingFlags.NonPublic | BindingFlags.Instance);

            var plugin = (IReportPlugin)load.Invoke(new ReportPluginManager(), new object[] { options.OutputAssembly });

            // "Tiny" + "AfterAbstract"; a null plug-in fails the check instead of throwing.
            Assert.Equal("TinyAfterAbstract", plugin?.CertificateName);
        }

        private static IReportPlugin MeiwcPlugin()
        {
            return Plugin("IET_MEIWC_A3.dll");
        }

        /// <summary>Every plug-in of the program's Reports folder, as the program's plug-in manager finds them.</summary>
        internal static IEnumerable<IReportPlugin> Plugins()
        {
            // Every file is located and loaded again through Plugin, so each instance comes from
            // its own new ReportPluginManager.
            return PluginFiles().Select(f => Plugin(Path.GetFileName(f)));
        }

        private static IReportPlugin Plugin(string file)
        {
            var load = typeof(ReportPluginManager).GetMethod("createReportPluginInstance", BindingFlags.NonPublic | BindingFlags.Instance);
            // Single throws unless exactly one DLL in the Reports folder has that file name.
            return (IReportPlugin)load.Invoke(new ReportPluginManager(), new object[] { PluginFiles().Single(f => Path.GetFileName(f) == file) });
        }

        /// <summary>
        /// Like the ProjectTests helper, but each object is named after its base object, which
        /// gives the structure path Installation//DistributionBoard//Circuit checked in the reports
        /// view.
        /// </summary>
        private static TVDStructureObject AddObject(ListTreeViewData project, string baseObject, string parentId)
        {
            var so = new TVDStructureObject(DatabaseUtils.GetUniqueKey(), parentId) { ObjectID = IntLayer.DbBaseObjects.GetByName(baseObject).Id, Name = baseObject };
            so.CreateXMLElement();
            project.Add(so);
            return so;
        }

        /// <summary>
        /// Builds a measurement element holding the function id, a measurement parameter with Id
        /// 108 and value 1, and a single result with the given id and value text.
        /// </summary>
        private static XElement Measurement(int function, int result, string value)
        {
            return new XElement(MStructure.Measurement.ToString(), new XAttribute(MStructure.Id.ToString(), DatabaseUtils.GetUniqueKey()),
                new XElement(MStructure.MeasurementID.ToString(), function),
                new XElement(MStructure.MeasurementParameter.ToString(), new XAttribute(MStructure.Id.ToString(), 108), new XElement(MStructure.Value.ToString(), "1")),
                new XElement(MStructure.Results.ToString(), new XElement(MStructure.Result.ToString(), new XAttribute(MStructure.Id.ToString(), result), new XElement(MStructure.Value.ToString(), value))));
        }

        /// <summary>
        /// A project with a circuit measured twice for continuity (function 5, result 11) and twice
        /// for insulation (function 15, result 205); the circuit's node focused, as the program does
        /// before it fills a certificate.
        /// </summary>
        private static MyTreeList MeasuredProject(out ListTreeViewData project)
        {
            // Also points the current directory at the schema folder before the datasource is
            // created.
            ProjectTests.ChildRegion();
            project = DatasourceHelper.NewDatasource();
            // The installation is created inline as the board's parent.
            var board = AddObject(project, "DistributionBoard", AddObject(project, "Installation", "-1").Id);
            var circuit = AddObject(project, "Circuit", board.Id);
            // Each measurement is attached to the circuit. Continuity gives 400 and 250, so its
            // lowest is 250; insulation gives 300 and 510, so its highest is 510.
            foreach (var m in new[] { Measurement(5, 11, "400"), Measurement(5, 11, "250"), Measurement(15, 205, "300"), Measurement(15, 205, "510") })
                project.Add(m, circuit);
            var tree = new MyTreeList { KeyFieldName = "Id", ParentFieldName = "ParentID", DataSource = project };
            // Finds the circuit's node in the tree bound to the project and focuses it.
            tree.FocusedNode = tree.FindNodeByFieldValue("Id", circuit.Id);
            return tree;
        }

        /// <summary>The certificate takes the worst of the circuit's results: the lowest continuity, the highest insulation.</summary>
        [Fact]
        public void Certificate_FilledFromMeasuredCircuit_HoldsWorstResults()
        {
            ListTreeViewData project;
            var tree = MeasuredProject(out project);

            // An empty GridControl and MyTreeList fill the remaining arguments.
            WizardData data = MeiwcPlugin().CreateWizardData(tree, new GridControl(), new MyTreeList());

            // Single requires exactly one structure object in the certificate.
            var stored = data.WizardStructureObjectList.Single().WizardObjectData.WizardStoredData;
            // Parameter 261 must hold 250, the smaller of 400 and 250, and parameter 264 must hold
            // 510, the larger of 300 and 510.
            Assert.Equal("250", stored.GetById(261).Value);
            Assert.Equal("510", stored.GetById(264).Value);
        }

        /// <summary>A GOST certificate lists each line of the bay in its protocol table, with the line's worst (highest) continuity.</summary>
        [Fact]
        public void GostCertificate_FilledFromLineOfBay_HoldsWorstContinuityInProtocolTable()
        {
            ListTreeViewData project;
            var tree = MeasuredProject(out project);
            // A Line is added under the focused circuit and measured twice with function 7 and
            // result 21.
            var line = AddObject(project, "Line", (string)tree.FocusedNode.GetValue("Id"));
            foreach (var m in new[] { Measurement(7, 21, "0.5"), Measurement(7, 21, "0.8") })
                project.Add(m, line);

            WizardData data = Plugin("Reports.GOST.GOST_R_50571.dll").CreateWizardData(tree, new GridControl(), new MyTreeList());

            // Table 3 must have exactly one row, and its column 218 must hold 0.8, the larger of
            // 0.5 and 0.8.
            var table = data.WizardStructureObjectList.Single().WizardObjectData.WizardTables.Single(t => t.TableId == 3).Table;
            Assert.Equal("0.8", table.Rows.Cast<System.Data.DataRow>().Single()["218"].ToString());
        }

        /// <summary>
        /// A certificate of the plug-in written as the wizard writes a report, saved into the project
        /// file under each name given, and the reopened project shown in its browser.
        /// </summary>
        private static TableViewControl ReopenedWithReports(IReportPlugin plugin, params string[] names)
        {
            ListTreeViewData project;
            var tree = MeasuredProject(out project);
            // The wizard writes its report to certificate.xml in the schema folder; each name
            // below then adds that XML to the project archive under its own name.
            string reportFile = Path.Combine(Schema.Folder, "certificate.xml");
            using (var form = new ReportWizardForm(tree, new GridControl(), project, plugin))
            {
                // The form is shown and pending messages are processed, so its loading has run
                // before the private SaveWizardReport is invoked.
                form.Show();
                Application.DoEvents();
                typeof(ReportWizardForm).GetMethod("SaveWizardReport", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { reportFile });
            }
            foreach (string name in names)
                project.FileArchiveInfo.AddXMLReport(XDocument.Load(reportFile), name);
            // Save writes the added reports into the project file.
            project.Save();

            // The browser works on a project reopened from the file, so only what was saved
            // reaches it.
            var browser = new TableViewControl(new ListTreeViewData(new ZipFileInfo(new FileInfo(project.FileArchiveInfo.FileInfo.FullName))));
            browser.Show();
            return browser;
        }

        private static ReportsView ReportsViewOf(TableViewControl browser)
        {
            // GetReportInfoList is non-public on BaseBrowser; its result and the browser's grid
            // are used to build the ReportsView.
            return new ReportsView((ReportInfoCollection)typeof(BaseBrowser).GetMethod("GetReportInfoList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(browser, null), browser, browser.GetGridControl(), null);
        }

        /// <summary>A report saved into the project file opens from the reports view of the reopened project into the wizard with its values.</summary>
        [Fact]
        public void Report_SavedIntoProjectFile_OpensFromReportsViewWithItsValues()
        {
            using (var browser = ReopenedWithReports(MeiwcPlugin(), "certificate.xml"))
            using (var view = ReportsViewOf(browser))
            {
                // Collects the view's private fields by name, so the grid view and its columns can
                // be passed to the handler.
                var columns = typeof(ReportsView).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).ToDictionary(f => f.Name, f => f.GetValue(view));
                // Stands in for a left click on row 0 in the open column by invoking the private
                // RowCellClick handler.
                typeof(ReportsView).GetMethod("gridView1_RowCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new[] { columns["gridView1"], new RowCellClickEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0), 0, (GridColumn)columns["colOpen"], null) });

                // The click must leave a ReportWizardForm in FormToShow.
                var wizard = Assert.IsType<ReportWizardForm>(view.FormToShow);
                // The reopened report must carry 250 for parameter 261, the same value the
                // certificate gets when filled directly.
                Assert.Equal("250", wizard.WizardData.WizardStructureObjectList.Single().WizardObjectData.WizardStoredData.GetById(261).Value);
            }
        }

        /// <summary>The reports view shows each report of the project file in a row, with its name, date and structure path.</summary>
        [Fact]
        public void ReportsView_ShowsEachReportOfProjectFile_WithNameDateAndPath()
        {
            using (var browser = ReopenedWithReports(Plugin("Reports.BS7671.IET.EIC_A3.dll"), "first.xml", "second.xml"))
            using (var view = ReportsViewOf(browser))
            {
                // Shown and messages processed, so the view's grid is populated before its rows
                // are read.
                view.Show();
                Application.DoEvents();
                // Takes the first visible DataGridView inside the view's GridControl.
                var shown = view.Controls.OfType<GridControl>().Single().Controls.OfType<DataGridView>().First(g => g.Visible);

                // Each row becomes an array of its cells' formatted text; a cell whose formatted
                // value is not a string gives null.
                var rows = shown.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue as string).ToArray()).ToList();

                // after the delete, open and recreate icons: name, creation date, structure path
                Assert.Equal(new[] { "first.xml", "second.xml" }, rows.Select(r => r[3]));
                // Each report must show a creation date.
                Assert.All(rows, r => Assert.NotEmpty(r[4]));
                // The path is built from the object names, which AddObject sets to the base object
                // names.
                Assert.All(rows, r => Assert.Equal("Installation//DistributionBoard//Circuit", r[5]));
            }
        }

        [Theory]
        [InlineData("IET_MEIWC_A3.dll")]
        [InlineData("Reports.VDE.OVE_E_8001.dll")]
        public void WizardPdf_HasOnePagePerCertificatePage(string plugin)
        {
            ListTreeViewData project;
            var tree = MeasuredProject(out project);
            using (var form = new ReportWizardForm(tree, new GridControl(), project, Plugin(plugin)))
            {
                form.Show();
                Application.DoEvents();
                // The wizard's private controls list is read as its pages.
                var pages = (List<Control>)typeof(ReportWizardForm).GetField("controls", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

                // BuildPages renders the wizard into a PdfDocument, and one PDF page is expected
                // per page control.
                var pdf = (PdfDocument)typeof(ReportWizardForm).GetMethod("BuildPages", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);

                Assert.NotEmpty(pages);
                Assert.Equal(pages.Count, pdf.PageCount);
            }
        }

        /// <summary>The circuit's results and its element are taken into the certificate once each.</summary>
        [Fact]
        public void Certificate_FilledFromMeasuredCircuit_HoldsEachResultAndObjectOnce()
        {
            ListTreeViewData project;
            var tree = MeasuredProject(out project);

            WizardData data = MeiwcPlugin().CreateWizardData(tree, new GridControl(), new MyTreeList());

            var stored = data.WizardStructureObjectList.Single().WizardObjectData.WizardStoredData;
            // Two continuity results exist, yet parameter 261 must be stored only once.
            Assert.Single(stored.Where(s => s.WizardParameterId == 261));
            // StructureXML must hold a single element, not one per result.
            Assert.Single(data.StructureXML.Elements());
        }

        /// <summary>The worst of the results goes into the row, also when the list begins with an entry without a result.</summary>
        [Fact]
        public void CertificateRow_TakesWorstResult_WhenFirstEntryHasNoResult()
        {
            var _ = Schema.Folder;
            var parameter = IntLayer.WizardParameters(MeiwcPlugin().CertificateDefinition).GetById(261);
            // A bare row of a new table; the worst result is read back from the column named after
            // the parameter's Id.
            var row = new System.Data.DataTable().Rows.Add();
            // The first entry has a parameter but no result; the two after it carry results 400
            // and 250 for the same function.
            var items = new[]
            {
                new RowDataValueObject { FunctionId = 5, ParameterId = 108, ParameterValue = "1" },
                new RowDataValueObject { FunctionId = 5, ResultId = 11, ResultValue = "400" },
                new RowDataValueObject { FunctionId = 5, ResultId = 11, ResultValue = "250" },
            };

            // AddWorstResult must pass over the result-less first entry and write 250, the lower
            // of the two results.
            ReportUtils.AddWorstResult(row, parameter, items);

            Assert.Equal("250", row[parameter.Id.ToString()].ToString());
        }

        /// <summary>Two instruments of the same name and serial number are listed once in the GOST instrument table.</summary>
        [Fact]
        public void GostInstrumentTable_ListsInstrumentsOfSameNameAndSerialOnce()
        {
            var _ = Schema.Folder;
            // An empty table with id 2, filled by the GOST plug-in below.
            var table = new WizardTable { TableId = 2 };
            var instruments = new Instruments();
            // each instrument with its own strings, as read from its project file
            foreach (string serial in new[] { "12345", "12345", "67890" })
                instruments.Add(new Instrument(new PhyInterface.BaseStructures.StructureInstrument { MiName = new string("MI 3152".ToCharArray()), SerialNumber = new string(serial.ToCharArray()) }));

            // FillInstrumentTable is non-public on GOSTClass and is invoked on the loaded GOST
            // plug-in instance.
            typeof(Reports.GOST.GOSTClass).GetMethod("FillInstrumentTable", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Plugin("Reports.GOST.GOST_R_50571.dll"), new object[] { table, instruments });

            // Column 188 must list 12345 once and then 67890, in input order.
            Assert.Equal(new[] { "12345", "67890" }, table.Table.Rows.Cast<System.Data.DataRow>().Select(r => r["188"].ToString()));
        }

        /// <summary>The character fields and the rotated text of a certificate page show a shortened or cleared value as it is.</summary>
        [Fact]
        public void CertificateFieldEdits_ShowShortenedOrClearedValue()
        {
            using (var fields = new ComboFieldsEdit())
            using (var rotated = new RotatedTextEdit())
            {
                // Four characters give four field buttons, as the caption check below shows.
                fields.Properties.MaxLength = 4;
                // Reading Handle creates the control's window before any value is set.
                var handle = fields.Handle;

                fields.EditValue = "1234";
                // Shortening 1234 to 12 must clear the last two buttons rather than leave 3 and 4
                // showing.
                fields.EditValue = "12";
                Assert.Equal(new[] { "1", "2", "", "" }, fields.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().Select(b => b.Caption));
                // null clears every caption.
                fields.EditValue = null;
                Assert.All(fields.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>(), b => Assert.Equal("", b.Caption));

                rotated.EditValue = "abc";
                // Clearing after abc must leave NewText empty rather than holding the old text.
                rotated.EditValue = null;
                Assert.Equal("", rotated.NewText);
            }
        }

        /// <summary>A report deleted from the reports view is taken off the report list of its structure object.</summary>
        [Fact]
        public void Report_DeletedFromReportsView_LeavesReportListOfItsObject()
        {
            using (var browser = ReopenedWithReports(Plugin("Reports.BS7671.IET.EIC_A3.dll"), "certificate.xml"))
            using (var view = ReportsViewOf(browser))
            {
                var columns = typeof(ReportsView).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).ToDictionary(f => f.Name, f => f.GetValue(view));
                // Row 0 of the grid is the header of the single saved report.
                var row = (ReportHeaderInformation)((GridView)columns["gridView1"]).GetRow(0);
                // The report's name is put on its structure object's report list, so the delete
                // has an entry to remove.
                row.TvData.Reports.Add(row.Name);
                // The delete click is expected to open a modal dialog. This WinForms timer runs on
                // the UI thread while the modal loop processes messages, so every 300 ms it checks
                // for a modal form and presses its OK button.
                var timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (box == null)
                        return;
                    timer.Stop();
                    // & is stripped because it marks the mnemonic key in button text.
                    box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "OK").PerformClick();
                };
                timer.Start();
                typeof(ReportsView).GetMethod("gridView1_RowCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new[] { columns["gridView1"], new RowCellClickEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0), 0, (GridColumn)columns["colDelete"], null) });
                // Stops the timer in case no dialog appeared.
                timer.Stop();

                // After the confirmed delete, the name must be gone from the object's report list.
                Assert.DoesNotContain(row.Name, row.TvData.Reports);
            }
        }

        /// <summary>A page that a plug-in's page pair names by its base type leaves export on when the paired page follows it.</summary>
        [Fact]
        public void WizardTab_OfPagePairedByBaseType_EnablesExportWhenPairedPageFollows()
        {
            ListTreeViewData project;
            var tree = MeasuredProject(out project);
            var plugin = Plugin("Reports.GOST.GOST_R_50571.dll");
            using (var form = new ReportWizardForm(tree, new GridControl(), project, plugin))
            {
                form.Show();
                Application.DoEvents();
                var fields = typeof(ReportWizardForm).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).ToDictionary(f => f.Name, f => f.GetValue(form));
                // The wizard's pages and tab control are taken from its private fields.
                var pages = (List<Control>)fields["controls"];
                var tabs = (DevExpress.XtraTab.XtraTabControl)fields["tabControl"];
                // The pair names CertificatePage, the base type, together with the actual type of
                // page 1, so the pair can only match through the base type.
                plugin.AddPagesList = new List<Tuple<Type, Type>> { Tuple.Create(typeof(CertificatePage), pages[1].GetType()) };
                // With AddCertPagesList set to null, AddPagesList is the only pair list left.
                plugin.AddCertPagesList = null;
                // Page 1 is selected and then page 0, so the tab change back runs with the paired
                // page following the current one.
                tabs.SelectedTabPageIndex = 1;

                tabs.SelectedTabPageIndex = 0;

                // Export must be left enabled after the change back to page 0.
                Assert.True(((DevExpress.XtraBars.BarButtonItem)fields["exportButton"]).Enabled);
            }
        }
    }
}
