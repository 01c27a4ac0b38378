/*
 * Edits application settings across a set of tabs: a database folder, global parameters in a
 * property grid, one child-region choice per region, the UI language, and the operator and
 * location text for printout headers. On Load (outside design mode) it reads the folder settings,
 * then builds the region and language tabs from IntLayer.DbRegions and the supported cultures.
 * Radio selections write straight into shared static state
 * (ApplicationSettings.ScopeWorkDictionary, Constants.CurrentChildRegion) as they change.
 * SaveSettings rebuilds the scope dictionary from the radio groups and persists both settings
 * stores; it runs on every main-tab switch and on Save, while both buttons raise BtnCloseClicked
 * for the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Manager.Util;
using System.Diagnostics;
using Manager.WindowsComponents;
using static InterLayer.InterLayer;
using InterLayer.BaseClasses.Regions;
using Manager.Database.StructureDefinition.Parameters;
using Manager.AppUtility;
using System.Globalization;
using System.Threading;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using ResourceDealer.Properties;
using System.ComponentModel;


namespace Manager.Controls
{
    public class SettingsControl : DevExpress.XtraEditors.XtraUserControl
    {
		#region members

		/// <summary>
		/// Backing delegate for BtnCloseClicked; it stays null while nothing subscribes, which is
		/// why both button handlers check it before invoking.
		/// </summary>
		private EventHandler btnCloseHandler;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton btnSave;
		private DevExpress.XtraTab.XtraTabPage tabPageLicense;
		private LicenseManager licenseManager1;
		private DevExpress.XtraTab.XtraTabPage tabPageScope;
		private DevExpress.XtraTab.XtraTabPage xtbDatabase;
		private DevExpress.XtraEditors.CheckEdit checkUsedatabasePath;
		private DevExpress.XtraEditors.SimpleButton btnDatabasePath;
		private DevExpress.XtraEditors.TextEdit textEditDatabasePath;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabControl xtraTabRegionSettings;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraTab.XtraTabPage tabPageGlobal;
		private DevExpress.XtraVerticalGrid.PropertyGridControl globalSettingsPropertyGrid;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryCombo;
		private DevExpress.XtraTab.XtraTabPage tabLanguage;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.RadioGroup radioGroupLanguages;
		private DevExpress.XtraTab.XtraTabPage xtraTabHeader;
		private DevExpress.XtraEditors.LabelControl lblLocation;
		private DevExpress.XtraEditors.LabelControl lblOperator;
		private DevExpress.XtraEditors.MemoEdit memoLocation;
		private DevExpress.XtraEditors.MemoEdit memoOperator;
		private DevExpress.XtraEditors.ButtonEdit btnGetOperator;
		private DevExpress.XtraEditors.ButtonEdit btnGetLocation;

		public event EventHandler BtnCloseClicked
		{
			add { btnCloseHandler += value; }
			remove { btnCloseHandler -= value; }
		}
		/// <summary>
		/// Stays true until SettingsControl_Load has finished. Adding region tab pages and
		/// selecting one during loading raise SelectedPageChanged, and this flag keeps those events
		/// from changing the current child region.
		/// </summary>
		private bool isLoading = true;
		#endregion

		public SettingsControl()
		{
			InitializeComponent();

			ShowHideComponents();
		}

		#region private methods

		private void ShowHideComponents()
		{
			
		}

		/// <summary>
		/// Seeds the scope dictionary when it is empty, pairing each region with its first child
		/// region; a region with no children throws here. Any exception is logged and skips every
		/// later step, including filling the header memos.
		/// </summary>
		private void loadSettings()
        {
            try
            {
				if (ApplicationSettings.ScopeWorkDictionary.Count == 0)
				{
					foreach (DataBaseRegion region in IntLayer.DbRegions)
					{
						ApplicationSettings.ScopeWorkDictionary.Add(new ScopeWork(region.Id, region.ChildRegions[0].Id));
					}
				}
				ApplicationSettings.GlobalParameterColl.GetByRegion(Constants.CurrentChildRegion);
				// The global tab is shown only when at least one parameter is visible in the
				// current region, but the grid is bound to the whole collection.
				if (ApplicationSettings.GlobalParameterColl.Where(x => x.VisibleInCurrentRegion).Count() > 0)
				{
					this.globalSettingsPropertyGrid.SelectedObject = ApplicationSettings.GlobalParameterColl;
					this.globalSettingsPropertyGrid.Refresh();
					this.tabPageGlobal.PageVisible = true;

				}
				else
				{
					this.tabPageGlobal.PageVisible = false;
				}
                this.createRegionContainer();
                this.createLanguageContainer();
				// Selects the tab whose region is the parent of the default child region, or none
				// if nothing matches. Because isLoading is still true, this selection does not
				// update CurrentChildRegion or DefaultScope.
				this.xtraTabRegionSettings.SelectedTabPage = this.xtraTabRegionSettings.TabPages.FirstOrDefault(p => (p.Tag as DataBaseRegion).Id == ApplicationSettings.GetDefaultChildRegion().Parrent.Id);

				fillPrintoutHeaderFields();
            }
            catch (Exception e)
            {
                MLogger.WriteError("Error loading settings", e);
            }
		}

		/// <summary>
		/// Splits the stored text on '\n' into memo lines, so "A\nB" shows as two lines;
		/// AddValuesToApplicationSettings joins them back the same way.
		/// </summary>
		private void fillPrintoutHeaderFields()
		{
			memoOperator.Lines = ApplicationSettings.Operator.Split('\n');
			memoLocation.Lines = ApplicationSettings.Location.Split('\n');

		}

        /// <summary>
        /// Each radio item carries its CultureInfo as the value. The initial selection is the
        /// culture whose LCID matches the current culture, or null (no selection) if none matches.
        /// </summary>
        private void createLanguageContainer()
        {
            List<CultureInfo> cultures = DealerSpecificProperties.GetSupportedCultures();
            foreach (CultureInfo culture in cultures)
            {
				var radioItem = new DevExpress.XtraEditors.Controls.RadioGroupItem();
				radioItem.Value = culture;
				radioItem.Description = culture.NativeName;
				this.radioGroupLanguages.Properties.Items.Add(radioItem);
            }

            this.radioGroupLanguages.EditValue = cultures.FirstOrDefault(x => x.LCID == CultureInfo.CurrentCulture.LCID);
            this.UpdateRadioGroupSize(this.radioGroupLanguages, this.radioGroupLanguages.Width);
        }

        /// <summary>
        /// Builds one tab per region, each tagged with its DataBaseRegion, holding a radio group
        /// whose items are that region's child regions. The group is named "region" so
        /// xtraTabRegionSettings_SelectedPageChanged can find it with Controls.Find.
        /// </summary>
        private void createRegionContainer()
        {
            //get all regions
            DevExpress.XtraTab.XtraTabPage regionTabPage=null;
            DevExpress.XtraEditors.RadioGroup rGroup=null;
			foreach (var region in IntLayer.DbRegions)
            {
                regionTabPage = xtraTabRegionSettings.TabPages.Add(region.Caption);
                regionTabPage.Tag = region;

                rGroup = new DevExpress.XtraEditors.RadioGroup();
                rGroup.Tag = region;
                rGroup.Name = "region";
                foreach (var childregion in region.ChildRegions)
                {
                    rGroup.Properties.Items.Add(this.createRadioGroupItem(childregion));
                }
                // The group must be added to the page before UpdateRadioGroupSize runs, because
                // that method copies Parent.BackColor.
                regionTabPage.Controls.Add(rGroup);
                SetEditValue(rGroup, region, ApplicationSettings.ScopeWorkDictionary.GetChildRegion(region.Id));
                // The handler is attached only after the initial value is set, so restoring the
                // stored choice does not write back into the dictionary or CurrentChildRegion.
                rGroup.EditValueChanged +=new EventHandler(radioGroup_EditValueChanged);
                UpdateRadioGroupSize(rGroup, 200);
            }

            
        }

		/// <summary>
		/// Stores the chosen child's Id in the ScopeWork entry for this group's region, if one
		/// exists, and makes that child the current child region immediately, before any save.
		/// </summary>
		private void radioGroup_EditValueChanged(object sender, EventArgs e)
		{
			var rGroup = sender as DevExpress.XtraEditors.RadioGroup;
			var sc = ApplicationSettings.ScopeWorkDictionary.FirstOrDefault(r => r.Region == (rGroup.Tag as InterLayer.BaseClasses.Regions.DataBaseRegion).Id);
			if(sc != null)
			{
				sc.ChildRegion = (rGroup.EditValue as InterLayer.BaseClasses.Regions.DataBaseRegion).Id;
			}
			Constants.CurrentChildRegion = rGroup.EditValue as DataBaseRegion;
		}

        /// <summary>
        /// A null id leaves the group without a selection. If GetById throws for the stored id, the
        /// group falls back to the region's first child.
        /// </summary>
        private void SetEditValue(DevExpress.XtraEditors.RadioGroup rGroup,  DataBaseRegion region, int? childRegionId)
        {
			if(childRegionId == null)
			{
				return;
			}
            try
            {
				rGroup.EditValue = region.ChildRegions.GetById((int)childRegionId);
            }
            catch
            {
                rGroup.EditValue = region.ChildRegions[0];
            }
        }

        private DevExpress.XtraEditors.Controls.RadioGroupItem createRadioGroupItem(DataBaseRegion childregion)
        {
			return new DevExpress.XtraEditors.Controls.RadioGroupItem(childregion, childregion.Caption);
		}

        /// <summary>
        /// Sizes the group to 24 pixels per item; for example, three child regions at width 200
        /// give a 200×72 group.
        /// </summary>
        private void UpdateRadioGroupSize(DevExpress.XtraEditors.RadioGroup rGroup, int width)
        {
            rGroup.SuspendLayout();
            int ySpace = 24;
            rGroup.Width = width;
            rGroup.BackColor = rGroup.Parent.BackColor;
            rGroup.Height = rGroup.Properties.Items.Count * ySpace;
            rGroup.ResumeLayout(true);
        }

        /// <summary>
        /// Places the group at a fixed 10,10 offset from its parent's corner rather than computing
        /// a center.
        /// </summary>
        private void CenterRadioGroup(DevExpress.XtraEditors.RadioGroup rGroup)
        {
            rGroup.Left = 10;
            rGroup.Top = 10;
        }

        /// <summary>
        /// Fills the database fields from AppUtility settings. It must run after
        /// InitializeComponent has created the controls, and Load calls it before loadSettings.
        /// </summary>
        private void InitializeComponent2()
		{

			this.textEditDatabasePath.Text = Manager.AppUtility.Settings.Default.DatabasePathFolder;
			this.checkUsedatabasePath.Checked = Manager.AppUtility.Settings.Default.UseDatabasePathFolder;

		}

		/// <summary>
		/// Copies the database fields into AppUtility settings, rebuilds the scope dictionary from
		/// the radio groups, then saves both the Properties and the AppUtility settings stores.
		/// Failures are shown in a message box instead of being thrown.
		/// </summary>
		public void SaveSettings()
		{
			try
			{
				Manager.AppUtility.Settings.Default.DatabasePathFolder = this.textEditDatabasePath.Text;
				Manager.AppUtility.Settings.Default.UseDatabasePathFolder = this.checkUsedatabasePath.Checked;

                // The dictionary is rebuilt from scratch. A group with no selected child produces
                // no entry, so that region disappears from the dictionary until loadSettings
                // reseeds it, which happens only when the whole dictionary is empty.
                ApplicationSettings.ScopeWorkDictionary.Clear();
                foreach (DevExpress.XtraTab.XtraTabPage tabpage in this.xtraTabRegionSettings.TabPages)
                {
                    foreach (Control c in tabpage.Controls)
                    {
                        if (c is DevExpress.XtraEditors.RadioGroup)
                        {
							var parent = (((DevExpress.XtraEditors.RadioGroup)c).EditValue as InterLayer.BaseClasses.Regions.DataBaseRegion);
							if(parent != null)
							{
								// The entry's region key is taken from the selected child's
								// Parrent, not from the tab's Tag.
								ApplicationSettings.ScopeWorkDictionary.Add(new ScopeWork(parent.Parrent.Id, parent.Id));
							}
						}
                    }
                }

				

				Manager.Properties.Settings.Default.Save();
				Manager.AppUtility.Settings.Default.Save();
			}
			catch (NullReferenceException nulex)
			{
				MessageBox.Show("null value Ex: " + nulex.StackTrace);
			}
			catch(Exception ex)
			{
				MessageBox.Show("ex.InnerException.StackTrace: " + (ex.InnerException != null ? ex.InnerException.StackTrace : ex.StackTrace));
				MLogger.Logger.Error("InstrumentSettingsForm: Can not write to Settings -- " + ex.StackTrace);
			}
		}

		#endregion

		#region events

		/// <summary>
		/// The dialog starts at the saved folder, not at the text box contents. Only an OK result
		/// updates the text box, and the new path is persisted only when SaveSettings runs.
		/// </summary>
		private void btnDatabasePath_Click(object sender, EventArgs e)
		{
			try
			{
				FolderBrowserDialog folderDialog = new FolderBrowserDialog();
				folderDialog.SelectedPath = Manager.AppUtility.Settings.Default.DatabasePathFolder;
				if (folderDialog.ShowDialog() == DialogResult.OK)
				{
					this.textEditDatabasePath.Text = folderDialog.SelectedPath;
				}
			}
			catch (Exception ex)
			{
				MLogger.Logger.Error("UserSettingsForm: Can not open folder dialog -- " + ex.StackTrace);
			}
		}

		#endregion

		/// <summary>
		/// Selects the main tab whose Tag string equals settingsGroup; the tags set in
		/// InitializeComponent are "Database", "GUI" and "Licenses". Tabs without a Tag can never
		/// match.
		/// </summary>
		internal void ExpandTabControl(string settingsGroup)
		{
			foreach(DevExpress.XtraTab.XtraTabPage tabPage in xtraTabControl1.TabPages)
			{
				if(tabPage.Tag != null && tabPage.Tag.ToString().Equals(settingsGroup))
				{
					xtraTabControl1.SelectedTabPage = tabPage;

				}
			}
		}

		/// <summary>
		/// Every switch between main tabs persists the current settings.
		/// </summary>
		private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			SaveSettings();
		}

		private void SettingsControl_Load(object sender, EventArgs e)
		{
			// The designer also raises Load, so runtime data sources such as IntLayer and the
			// settings stores are touched only at run time.
			if(!this.DesignMode)
			{
				InitializeComponent2();
				loadSettings();
				isLoading = false;
			}
		}

		/// <summary>
		/// Cancel only raises the close event. Region choices already written to the shared state
		/// and any saves made on tab switches are not reverted.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			if(btnCloseHandler != null)
			{
				btnCloseHandler(this, e);
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			SaveSettings();
			if (btnCloseHandler != null)
			{
				btnCloseHandler(this, e);
			}
		}

        /// <summary>
        /// After loading, switching region tabs makes that tab's selected child the current child
        /// region and stores its parent's Id as DefaultScope. A page without a "region" group falls
        /// back to the first region's first child.
        /// </summary>
        private void xtraTabRegionSettings_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
			if(!isLoading)
			{
				var r = (DataBaseRegion)e.Page.Tag;
				var tempControl = e.Page.Controls.Find("region", false);
				if (tempControl.Count() > 0)
				{
					Constants.CurrentChildRegion = (tempControl[0] as DevExpress.XtraEditors.RadioGroup).EditValue as DataBaseRegion;

					ApplicationSettings.DefaultScope = Constants.CurrentChildRegion.Parrent.Id;
				}
                else
                {
					Constants.CurrentChildRegion = IntLayer.DbRegions[0].ChildRegions[0];
                }
				
			}

        }

        /// <summary>
        /// Every row displays through the shared combo editor; rows whose descriptor is a read-only
        /// GlobalParameterDescriptor are locked.
        /// </summary>
        private void globalSettingsPropertyGrid_CustomRecordCellEdit(object sender, DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs e)
        {
			PropertyDescriptor desc = (sender as DevExpress.XtraVerticalGrid.PropertyGridControl).GetPropertyDescriptor(e.Row) as PropertyDescriptor;
			e.RepositoryItem = this.repositoryCombo;
			var test = desc as GlobalParameterDescriptor;
			if((test != null) && test.IsReadOnly)
            {
				e.Row.Properties.ReadOnly = true;
			}
		}

		/// <summary>
		/// Configures the shared combo for the row being edited. If AllowCustomValues is false, the
		/// text box is hidden so only list picks are allowed. The item list is replaced only when
		/// the property defines values.
		/// </summary>
		private void globalSettingsPropertyGrid_CustomRecordCellEditForEditing(object sender, DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs e)
		{

			PropertyDescriptor desc = (sender as DevExpress.XtraVerticalGrid.PropertyGridControl).GetPropertyDescriptor(e.Row) as PropertyDescriptor;

			e.RepositoryItem = this.repositoryCombo;
			var test = desc as GlobalParameterDescriptor;
			if (test != null)
			{
				if(!test.m_Property.AllowCustomValues)
                {
					(e.RepositoryItem  as DevExpress.XtraEditors.Repository.RepositoryItemComboBox).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
				}
				else
                {
					(e.RepositoryItem as DevExpress.XtraEditors.Repository.RepositoryItemComboBox).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
				}
				if (test.m_Property.Values.Count > 0)
				{
					(e.RepositoryItem as DevExpress.XtraEditors.Repository.RepositoryItemComboBox).Items.Clear();
					(e.RepositoryItem as DevExpress.XtraEditors.Repository.RepositoryItemComboBox).Items.AddRange(test.m_Property.Values);
				}
				
			}
		}

		/// <summary>
		/// Applies the chosen culture to the current thread, then writes its Name under "Language"
		/// in Program.ini and asks for a restart only when it differs from the stored value. For
		/// example, choosing de-DE while the file holds en-US triggers the write and the prompt.
		/// </summary>
		private void radioGroupLanguages_EditValueChanged(object sender, EventArgs e)
        {
			DevExpress.XtraEditors.RadioGroup rGroup = sender as DevExpress.XtraEditors.RadioGroup;

			try
			{
				if(rGroup != null)
				{
					using (new WaitCursor())
					{
						Thread.CurrentThread.CurrentCulture = rGroup.EditValue as CultureInfo;
						Thread.CurrentThread.CurrentUICulture = rGroup.EditValue as CultureInfo;
						var iniFile = new IniFile(System.IO.Path.Combine(Constants.ApplicationDataFolder, "Program.ini"));
						if (iniFile.Read("Language") != (rGroup.EditValue as CultureInfo).Name)
						{
							iniFile.Write("Language", (rGroup.EditValue as CultureInfo).Name);
							Prompt.ShowMessageBoxInfo(Messages.PleaseRestart);
						}
					}
				}
				
			}
			catch
			{
				MLogger.WriteError("Error setting culture");
			}
		}

		/// <summary>
		/// Joins the memo lines with '\n', so the lines "Lab 1" and "Room 2" become "Lab 1\nRoom 2"
		/// and an empty memo gives "". SaveSettings does not call this, so memo edits reach
		/// ApplicationSettings only when it is invoked.
		/// </summary>
		internal void AddValuesToApplicationSettings()
		{
			String fullOperator = "";
			for (int i = 0; i < memoOperator.Lines.Length; i++)
			{
				if(i != 0)
				{
					fullOperator += "\n";
				}
				fullOperator += memoOperator.Lines[i];
			}
			ApplicationSettings.Operator = fullOperator;

			String fullLocation = "";
			for (int i = 0; i < memoLocation.Lines.Length; i++)
			{
				if (i != 0)
				{
					fullLocation += "\n";
				}
				fullLocation += memoLocation.Lines[i];
			}
			ApplicationSettings.Location = fullLocation;
		}

        /// <summary>
        /// Opens a non-modal picker form built on data set 2. The form is disposed either when it
        /// loses activation or when a grid row is clicked.
        /// </summary>
        private void btnGetOperator_Click(object sender, EventArgs e)
        {
			DevExpress.XtraEditors.XtraForm f = new DevExpress.XtraEditors.XtraForm();
            f.ShowInTaskbar = false;
            f.Deactivate += form_Deactivate;

			AffiliationFromFileControl afControl = createControl(2);
            // The form width follows the grid's size after createControl has bound the data.
            f.Width = afControl.gridControl1.Size.Width;
			f.Controls.Add(afControl);
            f.StartPosition = FormStartPosition.CenterScreen;
            afControl.gridView1.RowClick += (sender1, e1) => RowClick(sender1, e1, f, memoOperator);

            f.Visible = true;

        }

        private void btnGetLocation_Click(object sender, EventArgs e)
        {
			DevExpress.XtraEditors.XtraForm f = new DevExpress.XtraEditors.XtraForm();
			f.ShowInTaskbar = false;
            f.Deactivate += form_Deactivate;

			// Same picker flow as the operator button, but built on data set 0.
			AffiliationFromFileControl afControl = createControl(0);
			f.Width = afControl.gridControl1.Size.Width;
			f.Controls.Add(afControl);
            f.StartPosition = FormStartPosition.CenterScreen;
			afControl.gridView1.RowClick += (sender1, e1) => RowClick(sender1, e1, f, memoLocation);

			f.Visible = true;
        }

		/// <summary>
		/// Binds the grid to the given data set and makes it read-only with whole-row focus on the
		/// first row, so a single click selects a row instead of opening an editor.
		/// </summary>
		private static AffiliationFromFileControl createControl(int paramid)
        {
			AffiliationFromFileControl afControl = new AffiliationFromFileControl
			{
				AutoSize = true
			};
			afControl.SetDataSource(paramid);
			afControl.HideUpperPanelControl();
			afControl.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			afControl.gridView1.OptionsSelection.EnableAppearanceFocusedRow = true;
			afControl.gridView1.OptionsSelection.EnableAppearanceHideSelection = false; // maintain the focus style when focus is killed in the editor
			afControl.gridView1.OptionsBehavior.EditorShowMode = EditorShowMode.Click; // to respond to mouse single click
			afControl.gridView1.OptionsBehavior.Editable = false;
			
			afControl.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus; // draw a focus frame around the entire row
			afControl.gridView1.FocusedRowHandle = 0;
			afControl.gridView1.Focus();
			afControl.gridView1.OptionsBehavior.ReadOnly = true;
			afControl.Dock = DockStyle.Fill;
			afControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;

			return afControl;
		}

		/// <summary>
		/// Closes the picker as soon as the user activates another window.
		/// </summary>
		private void form_Deactivate(object sender, EventArgs e)
		{
			(sender as DevExpress.XtraEditors.XtraForm).Dispose();
		}

		/// <summary>
		/// A row click only disposes the picker form; the memo passed in is left unchanged.
		/// </summary>
		private void RowClick(object sender1, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e1, DevExpress.XtraEditors.XtraForm form, DevExpress.XtraEditors.MemoEdit memoEdit)
		{
			form.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout and event wiring. The main tab control's handler is attached
		/// after its initial SelectedTabPage is set, so building the control does not trigger
		/// SaveSettings. The scope tab is created hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsControl));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnSave = new DevExpress.XtraEditors.SimpleButton();
			this.tabPageLicense = new DevExpress.XtraTab.XtraTabPage();
			this.licenseManager1 = new LicenseManager();
			this.tabPageScope = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabRegionSettings = new DevExpress.XtraTab.XtraTabControl();
			this.xtbDatabase = new DevExpress.XtraTab.XtraTabPage();
			this.checkUsedatabasePath = new DevExpress.XtraEditors.CheckEdit();
			this.btnDatabasePath = new DevExpress.XtraEditors.SimpleButton();
			this.textEditDatabasePath = new DevExpress.XtraEditors.TextEdit();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.tabPageGlobal = new DevExpress.XtraTab.XtraTabPage();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.globalSettingsPropertyGrid = new DevExpress.XtraVerticalGrid.PropertyGridControl();
			this.repositoryCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.tabLanguage = new DevExpress.XtraTab.XtraTabPage();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.radioGroupLanguages = new DevExpress.XtraEditors.RadioGroup();
			this.xtraTabHeader = new DevExpress.XtraTab.XtraTabPage();
			this.btnGetLocation = new DevExpress.XtraEditors.ButtonEdit();
			this.btnGetOperator = new DevExpress.XtraEditors.ButtonEdit();
			this.memoLocation = new DevExpress.XtraEditors.MemoEdit();
			this.memoOperator = new DevExpress.XtraEditors.MemoEdit();
			this.lblLocation = new DevExpress.XtraEditors.LabelControl();
			this.lblOperator = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.tabPageLicense.SuspendLayout();
			this.tabPageScope.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabRegionSettings)).BeginInit();
			this.xtbDatabase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkUsedatabasePath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditDatabasePath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.tabPageGlobal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.globalSettingsPropertyGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryCombo)).BeginInit();
			this.tabLanguage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupLanguages.Properties)).BeginInit();
			this.xtraTabHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnGetLocation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnGetOperator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoLocation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoOperator.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.btnCancel);
			this.panelControl1.Controls.Add(this.btnSave);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// tabPageLicense
			// 
			this.tabPageLicense.Controls.Add(this.licenseManager1);
			this.tabPageLicense.Name = "tabPageLicense";
			resources.ApplyResources(this.tabPageLicense, "tabPageLicense");
			this.tabPageLicense.Tag = "Licenses";
			// 
			// licenseManager1
			// 
			resources.ApplyResources(this.licenseManager1, "licenseManager1");
			this.licenseManager1.Name = "licenseManager1";
			// 
			// tabPageScope
			// 
			this.tabPageScope.Controls.Add(this.xtraTabRegionSettings);
			this.tabPageScope.Name = "tabPageScope";
			this.tabPageScope.PageVisible = false;
			resources.ApplyResources(this.tabPageScope, "tabPageScope");
			this.tabPageScope.Tag = "GUI";
			// 
			// xtraTabRegionSettings
			// 
			resources.ApplyResources(this.xtraTabRegionSettings, "xtraTabRegionSettings");
			this.xtraTabRegionSettings.Name = "xtraTabRegionSettings";
			this.xtraTabRegionSettings.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabRegionSettings_SelectedPageChanged);
			// 
			// xtbDatabase
			// 
			this.xtbDatabase.Controls.Add(this.checkUsedatabasePath);
			this.xtbDatabase.Controls.Add(this.btnDatabasePath);
			this.xtbDatabase.Controls.Add(this.textEditDatabasePath);
			this.xtbDatabase.Name = "xtbDatabase";
			resources.ApplyResources(this.xtbDatabase, "xtbDatabase");
			this.xtbDatabase.Tag = "Database";
			// 
			// checkUsedatabasePath
			// 
			resources.ApplyResources(this.checkUsedatabasePath, "checkUsedatabasePath");
			this.checkUsedatabasePath.Name = "checkUsedatabasePath";
			this.checkUsedatabasePath.Properties.Caption = resources.GetString("checkUsedatabasePath.Properties.Caption");
			// 
			// btnDatabasePath
			// 
			resources.ApplyResources(this.btnDatabasePath, "btnDatabasePath");
			this.btnDatabasePath.Name = "btnDatabasePath";
			this.btnDatabasePath.Click += new System.EventHandler(this.btnDatabasePath_Click);
			// 
			// textEditDatabasePath
			// 
			resources.ApplyResources(this.textEditDatabasePath, "textEditDatabasePath");
			this.textEditDatabasePath.Name = "textEditDatabasePath";
			this.textEditDatabasePath.Properties.AllowFocused = false;
			// 
			// xtraTabControl1
			// 
			resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtbDatabase;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtbDatabase,
            this.tabPageGlobal,
            this.tabPageScope,
            this.tabPageLicense,
            this.tabLanguage,
            this.xtraTabHeader});
			this.xtraTabControl1.Tag = "";
			this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControl_SelectedPageChanged);
			// 
			// tabPageGlobal
			// 
			this.tabPageGlobal.Controls.Add(this.labelControl1);
			this.tabPageGlobal.Controls.Add(this.globalSettingsPropertyGrid);
			this.tabPageGlobal.Name = "tabPageGlobal";
			resources.ApplyResources(this.tabPageGlobal, "tabPageGlobal");
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// globalSettingsPropertyGrid
			// 
			resources.ApplyResources(this.globalSettingsPropertyGrid, "globalSettingsPropertyGrid");
			this.globalSettingsPropertyGrid.Name = "globalSettingsPropertyGrid";
			this.globalSettingsPropertyGrid.OptionsView.ShowRootCategories = false;
			this.globalSettingsPropertyGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryCombo});
			this.globalSettingsPropertyGrid.CustomRecordCellEdit += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.globalSettingsPropertyGrid_CustomRecordCellEdit);
			this.globalSettingsPropertyGrid.CustomRecordCellEditForEditing += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.globalSettingsPropertyGrid_CustomRecordCellEditForEditing);
			// 
			// repositoryCombo
			// 
			resources.ApplyResources(this.repositoryCombo, "repositoryCombo");
			this.repositoryCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryCombo.Buttons"))))});
			this.repositoryCombo.Name = "repositoryCombo";
			// 
			// tabLanguage
			// 
			this.tabLanguage.Controls.Add(this.labelControl2);
			this.tabLanguage.Controls.Add(this.radioGroupLanguages);
			this.tabLanguage.Name = "tabLanguage";
			resources.ApplyResources(this.tabLanguage, "tabLanguage");
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Name = "labelControl2";
			// 
			// radioGroupLanguages
			// 
			resources.ApplyResources(this.radioGroupLanguages, "radioGroupLanguages");
			this.radioGroupLanguages.Name = "radioGroupLanguages";
			this.radioGroupLanguages.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupLanguages.Properties.Appearance.BackColor")));
			this.radioGroupLanguages.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupLanguages.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupLanguages.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.radioGroupLanguages.EditValueChanged += new System.EventHandler(this.radioGroupLanguages_EditValueChanged);
			// 
			// xtraTabHeader
			// 
			this.xtraTabHeader.Controls.Add(this.btnGetLocation);
			this.xtraTabHeader.Controls.Add(this.btnGetOperator);
			this.xtraTabHeader.Controls.Add(this.memoLocation);
			this.xtraTabHeader.Controls.Add(this.memoOperator);
			this.xtraTabHeader.Controls.Add(this.lblLocation);
			this.xtraTabHeader.Controls.Add(this.lblOperator);
			this.xtraTabHeader.Name = "xtraTabHeader";
			resources.ApplyResources(this.xtraTabHeader, "xtraTabHeader");
			// 
			// btnGetLocation
			// 
			resources.ApplyResources(this.btnGetLocation, "btnGetLocation");
			this.btnGetLocation.Name = "btnGetLocation";
			this.btnGetLocation.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("btnGetLocation.Properties.Appearance.BackColor")));
			this.btnGetLocation.Properties.Appearance.Options.UseBackColor = true;
			this.btnGetLocation.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.btnGetLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("btnGetLocation.Properties.Buttons"))))});
			this.btnGetLocation.Click += new System.EventHandler(this.btnGetLocation_Click);
			// 
			// btnGetOperator
			// 
			resources.ApplyResources(this.btnGetOperator, "btnGetOperator");
			this.btnGetOperator.Name = "btnGetOperator";
			this.btnGetOperator.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("btnGetOperator.Properties.Appearance.BackColor")));
			this.btnGetOperator.Properties.Appearance.Options.UseBackColor = true;
			this.btnGetOperator.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.btnGetOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("btnGetOperator.Properties.Buttons"))))});
			this.btnGetOperator.Click += new System.EventHandler(this.btnGetOperator_Click);
			// 
			// memoLocation
			// 
			resources.ApplyResources(this.memoLocation, "memoLocation");
			this.memoLocation.Name = "memoLocation";
			this.memoLocation.Properties.LinesCount = 5;
			this.memoLocation.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			// 
			// memoOperator
			// 
			resources.ApplyResources(this.memoOperator, "memoOperator");
			this.memoOperator.Name = "memoOperator";
			this.memoOperator.Properties.LinesCount = 5;
			this.memoOperator.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			// 
			// lblLocation
			// 
			resources.ApplyResources(this.lblLocation, "lblLocation");
			this.lblLocation.Name = "lblLocation";
			// 
			// lblOperator
			// 
			resources.ApplyResources(this.lblOperator, "lblOperator");
			this.lblOperator.Name = "lblOperator";
			// 
			// SettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.panelControl1);
			this.Name = "SettingsControl";
			this.Load += new System.EventHandler(this.SettingsControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.tabPageLicense.ResumeLayout(false);
			this.tabPageScope.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabRegionSettings)).EndInit();
			this.xtbDatabase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkUsedatabasePath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditDatabasePath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.tabPageGlobal.ResumeLayout(false);
			this.tabPageGlobal.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.globalSettingsPropertyGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryCombo)).EndInit();
			this.tabLanguage.ResumeLayout(false);
			this.tabLanguage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupLanguages.Properties)).EndInit();
			this.xtraTabHeader.ResumeLayout(false);
			this.xtraTabHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnGetLocation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnGetOperator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoLocation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoOperator.Properties)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
