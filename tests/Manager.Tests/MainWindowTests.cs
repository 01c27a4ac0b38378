using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Manager.Controls.Browser;
using Manager.ExtendedControls;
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
        public readonly MainForm Form;

        public StartedProgram()
        {
            Manager.AppUtility.ApplicationSettings.SerializationFilePath = Schema.PathOf("UserAccesories.xml");
            Manager.AppUtility.ApplicationSettings.SetDefaultScope(ProjectTests.ChildRegion());
            // as the program's configuration (build/App.config) says: the update check asks the stand-in on this machine
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("Manager.Main.Properties.Settings").GetProperty("Default").GetValue(null, null);
            settings["BaseHttpUpdateRepositoryPath"] = "http://127.0.0.1:8765/";
            var app = Activator.CreateInstance(typeof(MainForm).Assembly.GetType("Manager.App"), new object[] { false });
            app.GetType().GetMethod("OnCreateMainForm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, null);
            Form = (MainForm)app.GetType().GetProperty("MainForm", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(app, null);
            Form.Show();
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
            Assert.Equal(IntLayer.DbBaseObjects.Count(o => !o.IsAbsolete()), group.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Count(l => l.Item is StructureButton));
        }

        [Fact]
        public void NewProject_FromMainWindow_OpensEmptyProjectView()
        {
            form.CreateNewDatabase();
            Application.DoEvents();

            var browser = Assert.IsAssignableFrom<BaseBrowser>(form.ActiveMdiChild);
            Assert.Empty(browser.DatasourceTv);
            Assert.True(browser.DatasourceTv.FileArchiveInfo.IsVirtual);
        }
    }
}
