/*
 * UI tests that run the program's start once and then drive the shown MainForm in-process, mostly
 * through reflection. Private ribbon handlers are invoked with newly built items, private fields
 * are read, and mouse messages are sent straight to WndProc. Modal dialogs would block the test
 * thread, so AnswerModal answers them from a WinForms timer whose ticks are still dispatched by
 * the dialog's own message loop. ProjectWithCircuit gives several tests the same three-level
 * project to start from. All tests of the class share one form and the static ApplicationSettings,
 * so the test that changes the default scope restores it in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Manager.AppUtility;
using Manager.Autotests;
using Manager.Controls.Browser;
using Manager.Database;
using Manager.Database.Autotests;
using Manager.Database.Interfaces;
using Manager.ExtendedControls;
using ResourceDealer.Properties;
using Xunit;
using static InterLayer.InterLayer;

namespace Manager.Tests
{
    /// <summary>
    /// The program's start (App.OnCreateMainForm: settings, culture, region, MainForm), then the form
    /// shown; once for the class. The user has chosen a scope before, so the first-start scope choice
    /// (a modal dialog) does not come up.
    /// </summary>
    public sealed class StartedProgram : IDisposable
    {
        /// <summary>
        /// Created once for the whole test class and disposed after its last test; tests open their
        /// projects as MDI children of it.
        /// </summary>
        public readonly MainForm Form;

        public StartedProgram()
        {
            // The settings path is set before the start runs, so the start and later Serialize
            // calls use the test file.
            Manager.AppUtility.ApplicationSettings.SerializationFilePath = Schema.PathOf("UserAccesories.xml");
            // ScopeChoice_FromRibbon_BecomesDefaultScope puts this scope back after changing it.
            Manager.AppUtility.ApplicationSettings.SetDefaultScope(ProjectTests.ChildRegion());
            // as the program's configuration (build/App.config) says: the update check asks the stand-in on this machine
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("Manager.Main.Properties.Settings").GetProperty("Default").GetValue(null, null);
            // Written through the settings indexer into memory; nothing here saves it.
            settings["BaseHttpUpdateRepositoryPath"] = "http://127.0.0.1:8765/";
            // The App type is looked up by name and built with false as its single constructor
            // argument.
            var app = Activator.CreateInstance(typeof(MainForm).Assembly.GetType("Manager.App"), new object[] { false });
            // OnCreateMainForm is called directly, without Application.Run, so no message loop
            // runs by itself and the tests pump messages with Application.DoEvents.
            app.GetType().GetMethod("OnCreateMainForm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, null);
            Form = (MainForm)app.GetType().GetProperty("MainForm", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(app, null);
            Form.Show();
            // Lets the form handle its pending messages before any test reads it.
            Application.DoEvents();
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }

    public class MainWindowTests : IClassFixture<StartedProgram>
    {
        private readonly MainForm form;

        public MainWindowTests(StartedProgram program)
        {
            form = program.Form;
        }

        [Fact]
        public void Start_ShowsMainForm_WithAStructureButtonPerObjectType()
        {
            Assert.True(form.Visible);
            var group = (DevExpress.XtraBars.Ribbon.RibbonPageGroup)typeof(MainForm).GetField("editRibbonPgStructure", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            // One StructureButton is expected for each base object whose IsAbsolete is false; with
            // five objects and one of them marked, that is four buttons.
            Assert.Equal(IntLayer.DbBaseObjects.Count(o => !o.IsAbsolete()), group.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Count(l => l.Item is StructureButton));
        }

        [Fact]
        public void NewProject_FromMainWindow_OpensEmptyProjectView()
        {
            form.CreateNewDatabase();
            Application.DoEvents();

            // CreateNewDatabase must leave a BaseBrowser as the active MDI child, with no items in
            // its data and a virtual archive.
            var browser = Assert.IsAssignableFrom<BaseBrowser>(form.ActiveMdiChild);
            Assert.Empty(browser.DatasourceTv);
            Assert.True(browser.DatasourceTv.FileArchiveInfo.IsVirtual);
        }

        /// <summary>
        /// Invokes a private ItemClick handler by name, with the item as sender and in event args
        /// that have no link, then pumps messages; the item is null where the test passes none.
        /// </summary>
        private void Click(string handler, DevExpress.XtraBars.BarItem item = null)
        {
            typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { item, new DevExpress.XtraBars.ItemClickEventArgs(item, null) });
            Application.DoEvents();
        }

        /// <summary>Runs the action while a timer answers the first modal window it opens; gives that window's texts.</summary>
        private static string AnswerModal(Action action, Action<Form> answer = null)
        {
            string seen = null;
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            // The tick runs on the UI thread inside the message loop of the modal window the
            // action opened, so it can inspect and answer that window while the action is still
            // blocked.
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (top == null)
                    return;
                // The timer is stopped before answering, so only the first modal window found is
                // handled; with no answer callback that window is just closed.
                timer.Stop();
                var message = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                // Records the title, the msgbox_text field where the form type has one (empty text
                // otherwise), and the text of every descendant control, all joined by '|'.
                seen = top.Text + "|" + message?.GetValue(top) + "|" + string.Join("|", Descendants(top).Select(c => c.Text));
                (answer ?? (f => f.Close()))(top);
            };
            timer.Start();
            action();
            // This also stops the timer when the action opened no modal window; the result is then
            // null.
            timer.Stop();
            return seen;
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            // Depth-first: each child comes before its own children, and those come before its
            // next sibling.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>A new project with Installation1 &gt; DistributionBoard1 &gt; Circuit1, added by the structure buttons.</summary>
        private BaseBrowser ProjectWithCircuit()
        {
            form.CreateNewDatabase();
            Application.DoEvents();
            var browser = (BaseBrowser)form.ActiveMdiChild;
            var group = (DevExpress.XtraBars.Ribbon.RibbonPageGroup)typeof(MainForm).GetField("editRibbonPgStructure", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            // Each structure button adds an object under the focused node, and focusing the new
            // node named type plus 1 sends the next type one level down: Installation1, then
            // DistributionBoard1 under it, then Circuit1 under that.
            foreach (string type in new[] { "Installation", "DistributionBoard", "Circuit" })
            {
                Click("item_ItemClick", group.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Select(l => l.Item).OfType<StructureButton>().First(b => b.DataObject.Name == type));
                browser.GetTreeList().FocusedNode = browser.GetTreeList().FindNodeByFieldValue("Name", type + "1");
            }
            return browser;
        }

        [Fact]
        public void DeletedCircuit_UndoneAndRedone_NodeBackThenGone()
        {
            var browser = ProjectWithCircuit();
            var tree = browser.GetTreeList();

            // Circuit1 is still focused from ProjectWithCircuit; the confirmation is answered by
            // the button whose text, with the '&' mnemonic removed, is Yes.
            AnswerModal(browser.DeleteSelectedNodes, dialog => Descendants(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick());
            Assert.Null(tree.FindNodeByFieldValue("Name", "Circuit1"));
            Assert.True(browser.UserActionManager.Undo());
            // Undo must put Circuit1 back under DistributionBoard1, and Redo must delete it again.
            Assert.Equal("DistributionBoard1", ((ITreeViewData)tree.GetDataRecordByNode(tree.FindNodeByFieldValue("Name", "Circuit1").ParentNode)).Name);
            Assert.True(browser.UserActionManager.Redo());
            Assert.Null(tree.FindNodeByFieldValue("Name", "Circuit1"));
        }

        [Fact]
        public void NewMeasurement_SavedOnCircuit_ShowsUnderItAndUndoRemovesIt()
        {
            var browser = ProjectWithCircuit();
            var tree = browser.GetTreeList();
            // A new item, not one on the ribbon, carries the Id of the measurement named Riso in
            // its Tag.
            var button = new DevExpress.XtraBars.BarButtonItem { Tag = IntLayer.Measurements.First(m => m.Name == "Riso").Id };

            AnswerModal(() => Click("functionButtonItem_ItemClick", button), dialog => Descendants(dialog).OfType<Button>().First(b => b.Name == "buttonSave").PerformClick());
            // Kept as a function so each call searches the tree again, which matters after the
            // undo below.
            Func<DevExpress.XtraTreeList.Nodes.TreeListNode> added = () => tree.FindNodeByFieldValue("Name", "Riso");
            Assert.Equal("Circuit1", ((ITreeViewData)tree.GetDataRecordByNode(added().ParentNode)).Name);
            var data = browser.DatasourceTv;
            // With a real file set and IsVirtual cleared, Save writes to Riso.padfx; any modal
            // window Save opens is closed.
            data.FileArchiveInfo.FileInfo = new FileInfo(Schema.PathOf("Riso.padfx"));
            data.FileArchiveInfo.IsVirtual = false;
            AnswerModal(data.Save);
            // Reads the saved zip file's contents apart from the browser, to show that Riso was
            // written.
            Assert.Contains("Riso", new Manager.Database.GUIDataHelper.ListTreeViewData(new Manager.Database.GUIDataHelper.ZipFileInfo(data.FileArchiveInfo.FileInfo)).Select(x => x.Name));
            Assert.True(browser.UserActionManager.Undo());
            Assert.Null(added());

            // reopened, the measurement has the program's virtual instrument and the report selection is built over it
            File.Copy(data.FileArchiveInfo.FileInfo.FullName, Schema.PathOf("RisoReopened.padfx"), true);
            // The copy is of the file written by Save before the undo, so the reopened project is
            // expected to hold Riso.
            form.OpenDatabase(Schema.PathOf("RisoReopened.padfx"));
            Application.DoEvents();
            var reopened = ((BaseBrowser)form.ActiveMdiChild).GetTreeList();
            Assert.NotNull(((ITreeViewData)reopened.GetDataRecordByNode(reopened.FindNodeByFieldValue("Name", "Riso"))).GetInstrumentInfo());
            reopened.FocusedNode = reopened.FindNodeByFieldValue("Name", "Circuit1");
            // Replaces the private plugin collection of the shared ReportPluginManager with the
            // plugins from ReportTests, so the selection has report plugins to build over.
            typeof(Reports.ReportPluginManager).GetField("reportsPlugins", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Manager.Utility.ReportUtility.ReportPluginManager, new Reports.ReportPluginCollection(ReportTests.Plugins()));
            // With Circuit1 focused in the reopened tree, the certificate collection must not be
            // empty.
            using (var selection = new Manager.ReportWizard.ReportSelection(reopened, ((BaseBrowser)form.ActiveMdiChild).DatasourceTv))
                Assert.False(selection.IsCertificateCollectionEmpty);
        }

        /// <summary>A left click on a control as the mouse gives it: the button-down and button-up messages.</summary>
        private static void Press(Control control)
        {
            // 0x201 and 0x202 are the Win32 left-button down and up messages. Down carries 1, the
            // left-button flag, in wParam. lParam packs the point (5, 5) with y in the high word
            // and x in the low word: 5 << 16 | 5 = 327685. WndProc is protected, so it is called
            // through reflection.
            foreach (int message in new[] { 0x201, 0x202 })
                control.GetType().GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { Message.Create(control.Handle, message, (IntPtr)(message == 0x201 ? 1 : 0), (IntPtr)(5 << 16 | 5)) });
            Application.DoEvents();
        }

        [Fact]
        public void UserListItem_ThenAnotherGroupClicked_IsSavedToApplicationLists()
        {
            var ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)typeof(MainForm).GetField("ribbonControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            ribbon.SelectedPage = ribbon.Pages.GetPageByName("ListOrganizerPage");
            Application.DoEvents();
            var organizer = (Control)typeof(MainForm).GetField("listOrganizer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            // The Inspectors link is pressed so that the grid holds that list before the new entry
            // is added.
            Press(Descendants(organizer).OfType<LinkLabel>().First(l => l.Text == "Inspectors"));
            var grid = (DevExpress.XtraGrid.GridControl)organizer.GetType().GetField("gridControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(organizer);
            // A fresh Guid ensures the entry cannot already be in ApplicationLists.xml from an
            // earlier run.
            string name = Guid.NewGuid().ToString();
            ((System.ComponentModel.BindingList<StringValue>)grid.DataSource).Add(new StringValue(name));

            // Pressing another group and leaving the page are expected to write the lists; nothing
            // here calls SaveLists.
            Press(Descendants(organizer).OfType<Button>().First(b => b.Text == "Structure Names"));
            ribbon.SelectedPage = ribbon.Pages.GetPageByName("homeRibbonPage");

            Assert.Contains("<V>" + name + "</V>", File.ReadAllText(Path.Combine(Constants.ApplicationDataFolder, "ApplicationLists.xml")));
        }

        [Fact]
        public void UserListItem_AddedAfterGroupCaptionClicked_IsSavedWithTheLists()
        {
            var ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)typeof(MainForm).GetField("ribbonControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            ribbon.SelectedPage = ribbon.Pages.GetPageByName("ListOrganizerPage");
            Application.DoEvents();
            var organizer = (Manager.Controls.ListOrganizer)typeof(MainForm).GetField("listOrganizer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Press(Descendants(organizer).OfType<LinkLabel>().First(l => l.Text == "Inspectors"));
            var grid = (DevExpress.XtraGrid.GridControl)organizer.GetType().GetField("gridControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(organizer);
            // The Custom Lists caption is pressed twice before the entry is added, and the grid's
            // data source is read only after that.
            Press(Descendants(organizer).OfType<Button>().First(b => b.Text == "Custom Lists"));
            Press(Descendants(organizer).OfType<Button>().First(b => b.Text == "Custom Lists"));
            string name = Guid.NewGuid().ToString();
            ((System.ComponentModel.BindingList<StringValue>)grid.DataSource).Add(new StringValue(name));

            organizer.SaveLists();

            Assert.Contains("<V>" + name + "</V>", File.ReadAllText(Path.Combine(Constants.ApplicationDataFolder, "ApplicationLists.xml")));
        }

        [Fact]
        public void ExportToExcel_WithoutLicence_IsRefused()
        {
            form.CreateNewDatabase();
            Application.DoEvents();

            // The export handler is invoked with no item on a new project; the texts of the window
            // it opens must include the privilege message.
            string shown = AnswerModal(() => Click("bbiExportToExcel_ItemClick"));

            Assert.Contains(Messages.NotEnoughPrivileges, shown);
        }

        [Fact]
        public void ScopeChoice_FromRibbon_BecomesDefaultScope()
        {
            // The last child region under the same parent as the default scope.
            var other = ProjectTests.ChildRegion().Parrent.ChildRegions.Cast<InterLayer.BaseClasses.Regions.DataBaseRegion>().Last();
            var item = new DevExpress.XtraBars.BarButtonItem { Tag = other };
            try
            {
                // The item carries the chosen region in its Tag.
                Click("childItem_ItemClick", item);

                // The saved default and Constants.CurrentChildRegion must both be that same
                // instance.
                Assert.Same(other, ApplicationSettings.GetDefaultChildRegion());
                Assert.Same(other, Constants.CurrentChildRegion);
            }
            finally
            {
                // Restores the fixture's default scope so later tests start from it.
                ApplicationSettings.SetDefaultScope(ProjectTests.ChildRegion());
            }
        }

        [Fact]
        public void AutotestEditor_NewGroupWithAnAutotest_SavedAndReopened()
        {
            string file = Schema.PathOf("Group.atmpx");
            int regionKey = InterlayerUtils.ToRegionKey(ProjectTests.ChildRegion());
            // Any remembered group file for this region is dropped first, so the entry asserted
            // below can only come from this save.
            ApplicationSettings.AutotestGroupPicker.Remove(regionKey);
            using (var editor = new AutotestFormContainer(regionKey))
            {
                editor.Show();
                Application.DoEvents();
                // Clicks the New Autotest item in the first menu of the editor's menu strip.
                editor.MainMenuStrip.Items.Cast<ToolStripMenuItem>().First().DropDownItems.Cast<ToolStripItem>().First(i => i.Text == Resources.NewAutotest).PerformClick();

                AnswerModal(() => typeof(AutotestFormContainer).GetMethod("SaveTemplate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, null), dialog =>
                {
                    // The save dialog is filled by typing the path into its editable,
                    // DropDown-style combo box and pressing the button whose text without '&' is
                    // Save.
                    Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    Descendants(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                });
            }

            Assert.Equal(file, ApplicationSettings.AutotestGroupPicker[regionKey]);
            var reopened = new AutotestTemplate(file);
            // The reopened group must hold exactly one autotest and one tree view link, and must
            // not be marked as modified.
            Assert.Single(reopened.AutotestItems);
            Assert.Single(reopened.TreeViewLinks);
            Assert.False(reopened.Modified);
        }

        [Fact]
        public void SecondInstallation_AddedAtRoot_GetsTheNextFreeName()
        {
            var browser = ProjectWithCircuit();
            var group = (DevExpress.XtraBars.Ribbon.RibbonPageGroup)typeof(MainForm).GetField("editRibbonPgStructure", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

            // Circuit1 is still focused, yet the new Installation must go to the root and take the
            // next free number: with Installation1 there, it becomes Installation2.
            Click("item_ItemClick", group.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Select(l => l.Item).OfType<StructureButton>().First(b => b.DataObject.Name == "Installation"));

            Assert.Equal(new[] { "Installation1", "Installation2" }, browser.DatasourceTv.Select(x => x.Name).Where(n => n.StartsWith("Installation")).OrderBy(n => n));
        }

        [Fact]
        public void MeasurementDraggedAsChild_UndoneAndRedone_LandsUnderTheTarget()
        {
            var browser = ProjectWithCircuit();
            var tree = browser.GetTreeList();
            var button = new DevExpress.XtraBars.BarButtonItem { Tag = IntLayer.Measurements.First(m => m.Name == "Riso").Id };
            AnswerModal(() => Click("functionButtonItem_ItemClick", button), dialog => Descendants(dialog).OfType<Button>().First(b => b.Name == "buttonSave").PerformClick());
            var riso = tree.FindNodeByFieldValue("Name", "Riso");
            var board = tree.FindNodeByFieldValue("Name", "DistributionBoard1");

            // Moves Riso as a child of DistributionBoard1 through the action manager, so that the
            // move can be undone and redone.
            browser.UserActionManager.Do(new BaseBrowser.DragDropUserAction((Manager.DevHelper.MyTreeListNode)riso, board, (ITreeViewData)tree.GetDataRecordByNode(riso),
                (ITreeViewData)tree.GetDataRecordByNode(board), DevExpress.XtraTreeList.DragInsertPosition.AsChild, browser, null));
            Assert.True(browser.UserActionManager.Undo());
            Assert.True(browser.UserActionManager.Redo());

            // The node is looked up again after Redo instead of reusing the earlier reference.
            riso = tree.FindNodeByFieldValue("Name", "Riso");
            Assert.Equal("DistributionBoard1", ((ITreeViewData)tree.GetDataRecordByNode(riso.ParentNode)).Name);
            // In the data model, the board element is Riso's grandparent, with one element between
            // them.
            Assert.Same(((ITreeViewData)tree.GetDataRecordByNode(board)).Element, ((ITreeViewData)tree.GetDataRecordByNode(riso)).Element.Parent.Parent);
        }

        [Fact]
        public void ModifiedProject_SaveOnCloseCancelled_StaysOpenWithItsChanges()
        {
            var browser = ProjectWithCircuit();

            // The first modal window is the question Close asks. Its answer starts a second timer,
            // because the first one is already stopped, and then clicks Yes.
            AnswerModal(browser.Close, box =>
            {
                var next = new System.Windows.Forms.Timer { Interval = 300 };
                next.Tick += (s, e) =>
                {
                    // Skips the question box, which may still be open, and closes the save window
                    // that follows Yes; this cancels the close.
                    Form save = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f != box);
                    if (save == null)
                        return;
                    next.Stop();
                    save.Close();
                };
                next.Start();
                Descendants(box).OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick();
            });

            Assert.False(browser.IsDisposed);
            Assert.True(browser.DatasourceTv.Modified);
        }

        [Fact]
        public void OnlyRootObject_Selected_CanNotBeDeleted()
        {
            var browser = ProjectWithCircuit();
            var tree = browser.GetTreeList();
            // Installation1 is the only object at the root.
            tree.FocusedNode = tree.FindNodeByFieldValue("Name", "Installation1");
            Application.DoEvents();

            var delete = (DevExpress.XtraBars.BarItem)typeof(MainForm).GetField("bbiDelete", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.Equal("Installation1", browser.SelectedElement.Name);
            Assert.False(delete.Enabled);
        }

        [Fact]
        public void Splash_AttachedFormLoadedBeforeSplashIsBuilt_StillCloses()
        {
            // Clears the static closing flag, which earlier splash runs may have set, so this test
            // starts from a known state.
            typeof(CustomSplashScreen).GetField("isMarkedForClosing", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            using (var attached = new Form())
            {
                CustomSplashScreen.Form = attached;
                attached.Show();
                // The attached form is already shown when ShowSplash runs; the splash thread must
                // still end within ten seconds.
                CustomSplashScreen.ShowSplash();

                var thread = (Thread)typeof(CustomSplashScreen).GetField("thread", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.True(thread.Join(10000));
            }
        }

        [Fact]
        public void MessageWithDontShowAgain_ConfirmedOnce_NextTimeConfirmedWithoutAsking()
        {
            // A fresh key has no stored answer, so the first call shows the dialog.
            string key = Guid.NewGuid().ToString();
            bool first = false;
            AnswerModal(() => first = Manager.WindowsComponents.Prompt.ShowMessageBoxCheck(key, "Data may be lost.", "Warning", true), dialog =>
            {
                Descendants(dialog).OfType<DevExpress.XtraEditors.CheckEdit>().First().Checked = true;
                Descendants(dialog).OfType<Button>().First(b => b.Name == "btnOK").PerformClick();
            });

            Assert.True(first);
            // The second call must return true without showing a window; a dialog here would go
            // unanswered and block the test.
            Assert.True(Manager.WindowsComponents.Prompt.ShowMessageBoxCheck(key, "Data may be lost.", "Warning", true));
        }
    }
}
