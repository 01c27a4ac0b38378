/*
 * Opens the autotest editor for one region key: the group-of-autotests file remembered for that
 * key in ApplicationSettings.AutotestGroupPicker is reopened, or an empty template is started.
 * ShowTemplate hands the template to both the ATView and the left list. Picking an autotest in the
 * list loads its steps into the view. When the view raises AutotestChangeRequested, the form
 * selects that autotest in the list, which loads it through the same handler. Opening or saving
 * stores the file path under the region key, and closing offers to save a modified template.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Manager.AppUtility;
using Manager.Database.Autotests;
using Manager.Util;
using Manager.Util.UndoRedo;
using Manager.WindowsComponents;
using ResourceDealer.Properties;

namespace Manager.Autotests
{
    /// <summary>
    /// Window of the autotest editor: the autotests of a group file on the left, the steps of the
    /// selected autotest in an ATView on the right.
    /// </summary>
    public class AutotestFormContainer : DevExpress.XtraEditors.XtraForm
    {
        private readonly int regionKey;
        private readonly UserActionManager userActionManager = new UserActionManager(100);
        private ATView atView;
        private ListBox autotestList;
        private AutotestTemplate template;

        public AutotestFormContainer(int regionKey)
        {
            this.regionKey = regionKey;
            InitializeComponent();

            // A remembered path is reopened only while the file still exists; a moved or deleted
            // file falls back to an empty template.
            if (ApplicationSettings.AutotestGroupPicker.ContainsKey(regionKey) && File.Exists(ApplicationSettings.AutotestGroupPicker[regionKey]))
            {
                OpenTemplate(ApplicationSettings.AutotestGroupPicker[regionKey]);
            }
            else
            {
                ShowTemplate(new AutotestTemplate());
            }
        }

        private void InitializeComponent()
        {
            atView = new ATView(userActionManager);
            atView.Dock = DockStyle.Fill;
            atView.AutotestChangeRequested += atView_AutotestChangeRequested;

            autotestList = new ListBox();
            autotestList.Dock = DockStyle.Left;
            autotestList.Width = 220;
            autotestList.DisplayMember = "Name";
            autotestList.SelectedIndexChanged += autotestList_SelectedIndexChanged;

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem(Resources.File);
            file.DropDownItems.Add(Resources.NewGroupOfAutotests, null, (s, e) => ShowTemplate(new AutotestTemplate()));
            file.DropDownItems.Add(Resources.Open, null, (s, e) => OpenTemplate(null));
            file.DropDownItems.Add(Resources.NewFolder, null, (s, e) => template.TreeViewLinks.Add(new AutotestFolder(template, Resources.NewFolder, AutotestTemplate.rootId)));
            file.DropDownItems.Add(Resources.NewAutotest, null, (s, e) => AddAutotest());
            file.DropDownItems.Add(Resources.LocalSave, null, (s, e) => SaveTemplate());
            menu.Items.Add(file);

            Controls.Add(atView);
            Controls.Add(autotestList);
            Controls.Add(menu);
            MainMenuStrip = menu;

            Text = Resources.Autotest;
            Size = new System.Drawing.Size(1000, 700);
            StartPosition = FormStartPosition.CenterScreen;
            FormClosing += AutotestFormContainer_FormClosing;
        }

        private void OpenTemplate(string fileName)
        {
            try
            {
                // A null name means the user picks the file; cancelling the dialog returns with
                // the current template and the remembered path unchanged.
                if (fileName == null)
                {
                    using (OpenFileDialog dialog = new OpenFileDialog())
                    {
                        dialog.Filter = "Autotests (*.atmpx)|*.atmpx";
                        if (dialog.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        fileName = dialog.FileName;
                    }
                }

                ShowTemplate(new AutotestTemplate(fileName));
                // The path is stored only after the template was built and shown, because any
                // exception before this jumps to the catch block.
                ApplicationSettings.AutotestGroupPicker[regionKey] = fileName;
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Can not open Group of Autotests file", ex);
                Prompt.ShowMessageBoxError(Messages.ErrorOccured);
            }
        }

        private void ShowTemplate(AutotestTemplate autotestTemplate)
        {
            template = autotestTemplate;
            atView.SetAutotestTemplate(template);
            // The DataSource is cleared before the new list is bound, and DisplayMember is set
            // again afterwards so the rebound list still shows each autotest's Name.
            autotestList.DataSource = null;
            autotestList.DataSource = template.AutotestItems;
            autotestList.DisplayMember = "Name";
            Text = Resources.Autotest + " - " + template.Name;
        }

        private void AddAutotest()
        {
            // A new autotest starts with a header step and a footer step whose command is a deep
            // copy, so the footer does not share the instance held by ATCommands.Instance.
            Autotest autotest = new Autotest(template, AutotestTemplate.rootId);
            autotest.Steps.Add(new HeaderStep(autotest));
            FooterStep footer = new FooterStep(autotest);
            footer.Commands.Add(ATCommands.Instance.GetById(2016).DeepCopy());
            autotest.Steps.Add(footer);
            template.AutotestItems.Add(autotest);
            // The link puts the new autotest under the root of the template's tree as well as in
            // AutotestItems.
            template.TreeViewLinks.Add(new AutotestLink(template, autotest.Name, AutotestTemplate.rootId, autotest));
            // Selecting the new autotest lets autotestList_SelectedIndexChanged load its steps
            // into atView.
            autotestList.SelectedItem = autotest;
        }

        private void SaveTemplate()
        {
            if (template == null)
            {
                return;
            }

            try
            {
                // A virtual template has no file yet, so a path is asked for first; cancelling
                // leaves everything unsaved.
                if (template.IsVirtual)
                {
                    using (SaveFileDialog dialog = new SaveFileDialog())
                    {
                        dialog.Filter = "Autotests (*.atmpx)|*.atmpx";
                        if (dialog.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        template.FileArchiveInfo.file = new FileInfo(dialog.FileName);
                    }
                }
                // Called before Save, so whatever UpdateAutotest brings from the view into the
                // template is part of the written file.
                atView.UpdateAutotest();
                template.Save(template.TreeViewLinks);
                ApplicationSettings.AutotestGroupPicker[regionKey] = template.FileArchiveInfo.file.FullName;
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Can not save Group of Autotests file", ex);
                Prompt.ShowMessageBoxError(Messages.ErrorOccured);
            }
        }

        private void autotestList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection, or an item that is not an Autotest, leaves the view as it is.
            Autotest autotest = autotestList.SelectedItem as Autotest;
            if (autotest != null)
            {
                atView.FillStepControls(autotest);
            }
        }

        private void atView_AutotestChangeRequested(object sender, ATView.AutotestChangeRequestedEventArgs e)
        {
            // Setting SelectedItem raises SelectedIndexChanged, which fills the view with the
            // requested autotest.
            autotestList.SelectedItem = e.RequestedAutotest;
        }

        private void AutotestFormContainer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (template != null && template.Modified)
            {
                DialogResult result = MessageBox.Show(Messages.WantToSaveAutotestGroup, Resources.WarningCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Cancel keeps the window open, Yes saves before closing, and No closes without
                // saving.
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (result == DialogResult.Yes)
                {
                    SaveTemplate();
                }
            }
        }
    }
}
