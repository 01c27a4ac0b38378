/*
 * Keeps the ribbon in step with the active scope (database region) and the active MDI child, and
 * handles the form's closing, its popups and its disposal. MainForm_MdiChildActivate feeds
 * setMainDesign, which stores the region through Constants.SetCurrentRegion and then reads
 * Constants.CurrentChildRegion back to decide button visibility, so the region must be stored
 * before those checks run. setEditButtonsEnabled is shared between setMainDesign and outside
 * callers to recompute paste, copy, cut and delete for the active browser. The scope menu handlers
 * change the default scope, reopen the Welcome page and re-run the activation logic so the ribbon
 * matches the new scope.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using Manager.ApplicationStructureTranslator;
using Manager.AppUtility;
using Manager.Controls;
using Manager.Controls.Browser;
using Manager.Database;
using Manager.Database.Interfaces;
using Manager.Helpers;
using Manager.Main;
using Manager.Main.Updating;
using Manager.ReportWizard;
using Manager.Util;
using Manager.WindowsComponents;
using PhyInterface.BaseStructures;
using Manager.DevHelper;
using DevExpress.XtraBars;
using ResourceDealer.Properties;

namespace Manager
{
  public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
  {
    /// <summary>
    /// Refreshes the region-dependent button sets and the scope caption; sender must be a
    /// DataBaseRegion, otherwise the cast gives null and reading Caption throws.
    /// </summary>
    private void Constants_CurrentChildRegionChanged(object sender, EventArgs e)
    {
      HideShowStructureItemsBtns();
      HideShowFunctionsBtns();
      HideShowInspectionButtons();
      barScopeStaticName.Caption = (sender as DataBaseRegion).Caption;
    }

    /// <summary>
    /// Runs after the form has closed; every persistence step sits in one try, so a failure is
    /// logged and the steps after it are skipped rather than stopping the shutdown.
    /// </summary>
    private void MainForm_close(object sender, FormClosedEventArgs e)
    {
      try
      {
        this.editRibbonPgStructure.ItemLinks.Clear();
        pmFunctions.ItemLinks.Clear();
        pmInspections.ItemLinks.Clear();
        FunctionPageGroup.ItemLinks.Clear();
        this.listOrganizer1.SaveLists();        
        ApplicationSettings.Serialize();
        // The ribbon layout is written only when no debug page is found, which keeps a debug-only
        // page out of the stored layout file.
        if (ribbonControl.Pages.GetPageByName("DebugRibbonPage") == null)
        {
          this.ribbonControl.SaveLayoutToXml(Path.Combine(Constants.ApplicationDataFolder, Constants.LayoutFile));          
        }
        Properties.Settings.Default.Save();
      }
      catch (Exception ex)
      {
        MLogger.WriteError("Can not close application", ex);
      }
    }

    /// <summary>
    /// Two checks can veto closing: declining to abandon an update download that is in progress,
    /// and a report wizard form that stays open after being asked to close.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      UpdateChecker updateChecker = SoftwareUpdateHelper.GetUpdateChecker();
      if (updateChecker.IsUpdateAvailable)
      {       
        if (updateChecker.LatestUpdate.Download.IsDownloadInProgress)
        {
          if (!Prompt.ShowMessageBoxQuestion(Messages.WarningDownloadInProgress + " " + Messages.ShouldContinue))
          {
            e.Cancel = true;
          }
          else 
          {
            // Checked again because the download may have finished while the question dialog was
            // waiting for an answer.
            if (updateChecker.LatestUpdate.Download.IsDownloadInProgress)
            {
              updateChecker.LatestUpdate.Download.Cancel();
            }   
          }
        }
      }
      try
      {
        // Walks backwards because closing a form removes it from OpenForms and shifts the indexes
        // of the forms after it.
        for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
        {
          if (Application.OpenForms[i] is ReportWizardForm)
          {
            Application.OpenForms[i].Close();
            // If the count still equals i + 1, the wizard at index i did not close, so the main
            // form stays open; for example, with three forms and the wizard at index 2, a
            // successful close leaves a count of 2.
            if (Application.OpenForms.Count == i + 1)
            {
              e.Cancel = true;
              return;
            }
          }
        }
      }
      catch (Exception ex)
      {
        MLogger.WriteError("Error on exit", ex);
      }
      finally
      {        
        // A cancelled close also drops any pending Program.CloseAction, whichever branch set
        // Cancel.
        if (e.Cancel && Program.CloseAction != null)
        {
          Program.CloseAction = null;
        }
      }
    }
    
    private void iAbout_ItemClick(object sender, ItemClickEventArgs e)
    {
      aboutBox.ShowDialog();
    }

    /// <summary>
    /// No child or the Welcome page disables the document ribbon groups and falls back to the
    /// default child region; any other child is treated as a BaseBrowser and supplies its own
    /// region.
    /// </summary>
    private void MainForm_MdiChildActivate(object sender, EventArgs e)
    {
      this.SuspendLayout();
      try
      {
        if (this.ActiveMdiChild == null)
        {
          setMainDesign(false, ApplicationSettings.GetDefaultChildRegion());
        }
        else if (this.ActiveMdiChild.Tag != null && this.ActiveMdiChild.Tag.Equals("Welcome"))
        {
          this.setMainDesign(false, ApplicationSettings.GetDefaultChildRegion());
          ((WelcomePage)this.ActiveMdiChild).RecreateRecentlyUsedNames();
        }
        else
        {        
          // A child that is not a BaseBrowser makes this cast null; the resulting exception is
          // caught and logged below.
          setMainDesign(true, (this.ActiveMdiChild as BaseBrowser).DatasourceTv.Header.DatabaseRegion);
        }
      }
      catch(Exception ex)
      {
        MLogger.WriteError("error on Child activate", ex);
      }
      this.ResumeLayout();
    }

    /// <summary>
    /// The region is stored first, because the caption and the parent-Id visibility checks below
    /// all read Constants.CurrentChildRegion.
    /// </summary>
    private void setMainDesign(bool enable, InterLayer.BaseClasses.Regions.DataBaseRegion dataBaseRegion)
    {
      EnableRibbonGroups(enable);
      Constants.SetCurrentRegion(dataBaseRegion);
      barScopeStaticName.Caption = Constants.CurrentChildRegion.Caption;
      if (this.ActiveMdiChild is BaseBrowser)
      {
        bbiPaste.Enabled = DevHelper.SelectedDataHelper.AllowPaste(
          (this.ActiveMdiChild as BaseBrowser).DatasourceTv.Header.DatabaseRegion, 
          (this.ActiveMdiChild as BaseBrowser).SelectedElement, 
          (this.ActiveMdiChild as BaseBrowser).GetTreeList().FocusedNode);

        setEditButtonsEnabled((this.ActiveMdiChild as BaseBrowser).SelectedElement,
          (this.ActiveMdiChild as BaseBrowser).GetTreeList().FocusedNode);
      }

      if (Constants.Nadstandard)
      {//hide showBtn
        // With Nadstandard set, the add-inspections button is hidden whenever the inspections menu
        // has no entries.
        if (pmInspections.ItemLinks.Count == 0)
          bbiAddInspections.Visibility = BarItemVisibility.Never;
        else
          bbiAddInspections.Visibility = BarItemVisibility.Always;
      }

      // The pick-autotest button appears only when the parent region's Id is 3000.
      if (new int[] { 3000 }.Contains(Constants.CurrentChildRegion.Parrent.Id))
      {
        btnPickAutotest.Visibility = BarItemVisibility.Always;
      }
      else
      {
        btnPickAutotest.Visibility = BarItemVisibility.Never;
      }

      // Example: a parent Id of 1000 shows the autotests button only when Nadstandard is true,
      // while 3000 and 5000 show it in both cases.
      List<int> autotestRegionId = new List<int>() { 3000, 5000 };
      if (Constants.Nadstandard)
      {
        autotestRegionId.AddRange(new int[] { 1000, 2000 });
      }
      if (autotestRegionId.Contains(Constants.CurrentChildRegion.Parrent.Id))
      {
        bbiAutotests.Visibility = BarItemVisibility.Always;
      }
      else
      {        
        bbiAutotests.Visibility = BarItemVisibility.Never;
      }      
    }

    /// <summary>
    /// Switches every control that needs an open document; the ribbon layout is suspended so all
    /// changes apply in one pass.
    /// </summary>
    private void EnableRibbonGroups(bool enable)
    {
      ribbonControl.SuspendLayout();
      editGroup.Enabled = enable;
      setStructurePageGroupEnabled(enable);
      setMeasurementPageGroupEnabled(enable);
      reportsRibbonPageGroup.Enabled = enable;
      reportWizardBarButtonItem.Enabled = enable;
      btnPrintResults.Enabled = enable;
      uploadBtn.Enabled = enable;
      iSave.Enabled = enable;
      bbiExport.Enabled = enable;
      ribbonControl.ResumeLayout();
    }

    public void setMeasurementPageGroupEnabled(bool enable)
    {
      FunctionPageGroup.Enabled = enable;
    }

    public void setStructurePageGroupEnabled(bool enable)
    {      
      editRibbonPgStructure.Enabled = enable;
    }

    /// <summary>
    /// Paste follows SelectedDataHelper.AllowPaste for the browser's region, the element and the
    /// target node, and paste-as-same mirrors it; without a browser only paste is switched off.
    /// </summary>
    internal void setEditButtonsEnabled(Manager.Database.Interfaces.ITreeViewData selectedElement,
      DevExpress.XtraTreeList.Nodes.TreeListNode targetNode)
    {
      if (this.ActiveMdiChild is BaseBrowser)
      {
        bbiPaste.Enabled = DevHelper.SelectedDataHelper.AllowPaste(
          (this.ActiveMdiChild as BaseBrowser).DatasourceTv.Header.DatabaseRegion,
          selectedElement, targetNode);
        btnPasteAsSame.Enabled = bbiPaste.Enabled;
        if (selectedElement is TVDStructureObject && selectedElement.ObjectID == 0)
        {
          // A structure object with ObjectID 0 is deletable only while the datasource holds more
          // than one such object; for example, two give a count of 2 and enable delete, while one
          // disables it.
          bbiDelete.Enabled = (this.ActiveMdiChild as BaseBrowser).DatasourceTv.Where(y => y is TVDStructureObject && y.ObjectID == 0).Count() > 1;
        }
        else
        {
          bbiDelete.Enabled = true;
        }
        // True unless the browser's own selected element is a measurement whose parent node record
        // is a TVDAutotest; in that case copy, cut and delete are all disabled.
        bool isMeasurementsChange = !((this.ActiveMdiChild as BaseBrowser).SelectedElement is TVDMeasurement) ||
          !((this.ActiveMdiChild as BaseBrowser).GetTreeList().GetDataRecordByNode((this.ActiveMdiChild as BaseBrowser).GetTreeList().FindNodeByKeyID((this.ActiveMdiChild as BaseBrowser).SelectedElement.ParentID)) is TVDAutotest);
        bbiCopy.Enabled = isMeasurementsChange;
        bbiCut.Enabled = isMeasurementsChange;
        bbiDelete.Enabled = bbiDelete.Enabled && isMeasurementsChange;
      }
      else
      {
        bbiPaste.Enabled = false;
      }
    }

    internal void EnablePrintOutButton(bool enable)
    {
      this.btnPrintResults.Enabled = enable;    
    }

    protected override CreateParams CreateParams
    {
      get
      {
        return base.CreateParams;
      }
    }

    /// <summary>
    /// Replaces the ribbon's customization menu: right-clicking btnPickAutotest opens the autotest
    /// group popup at the top-right corner of the link.
    /// </summary>
    private void ribbonControl_ShowCustomizationMenu(object sender, DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventArgs e)
    {
      e.ShowCustomizationMenu = false;
      if (e.Link != null)
      {
        if (e.Link.Item.Name.Equals("btnPickAutotest"))
        {
          groupOfAutotestaPopup.ShowPopup(
              new Point(
                e.Link.Bounds.Right,
                e.Link.Bounds.Top
              )
            );
        }
      }
    }

    /// <summary>
    /// Each time the popup opens, any earlier scope tree in the container is disposed and a new one
    /// is added, so the container hosts one tree built fresh.
    /// </summary>
    private void popupScope_Popup(object sender, EventArgs e)
    {
      DevExpress.XtraBars.PopupControlContainer popupControl = sender as DevExpress.XtraBars.PopupControlContainer;
      foreach (TreeListScopes oldTv in popupControl.Controls.OfType<TreeListScopes>().ToList())
      {
        oldTv.Dispose();
      }
      TreeListScopes tv = new TreeListScopes();
      popupControl.Controls.Add(tv);
      tv.setFocused();      
    }

    private void btnDeafultScope_ItemClick(object sender, ItemClickEventArgs e)
    {
    }

    /// <summary>
    /// Only regions that have a parent become the default scope; afterwards the Welcome page is
    /// shown and the activation logic is re-run to apply the region to the ribbon.
    /// </summary>
    private void childItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (e.Item != null)
      {
        DataBaseRegion region = e.Item.Tag as DataBaseRegion;
        if (region.Parrent != null)
        {
          ApplicationSettings.SetDefaultScope(region);
          AddNewMDI("Welcome");
          MainForm_MdiChildActivate(null, null);
        }
      }
    }

    /// <summary>
    /// A base scope is applied only when ScopeWorkDictionary records a child region for its Id;
    /// otherwise the click does nothing.
    /// </summary>
    private void scopeItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (e.Item != null)
      {
        DataBaseRegion baseScope = e.Item.Tag as DataBaseRegion;
        if (ApplicationSettings.ScopeWorkDictionary.GetChildRegion(baseScope.Id).HasValue)
        {
          ApplicationSettings.SetDefaultScope(baseScope.Id);
          this.pmScopeWork.HidePopup();
          AddNewMDI("Welcome");
          MainForm_MdiChildActivate(null, null);
        }
      }
    }

    /// <summary>
    /// Marks the current default scope and, under each scope, its recorded child region in bold,
    /// and sets every other item to regular; each font is rebuilt from the item's current font.
    /// </summary>
    private void pmScopeWork_Popup(object sender, EventArgs e)
    {
      foreach (BarSubItemLink link in this.pmScopeWork.ItemLinks)
      {
        int scopeId = (link.Item.Tag as DataBaseRegion).Id;
        if (scopeId == ApplicationSettings.DefaultScope)
        {
          link.Item.ItemAppearance.Normal.Font = new System.Drawing.Font(link.Item.ItemAppearance.Normal.Font, FontStyle.Bold);
        }
        else
        {
          link.Item.ItemAppearance.Normal.Font = new System.Drawing.Font(link.Item.ItemAppearance.Normal.Font, FontStyle.Regular);
        }
        
        foreach (BarItemLink link1 in link.Item.ItemLinks)
        {
          // When no child region is recorded, the null result never equals an Id, so every child
          // of that scope is drawn regular.
          if (ApplicationSettings.ScopeWorkDictionary.GetChildRegion(scopeId) == (link1.Item.Tag as DataBaseRegion).Id)
          {
            link1.Item.ItemAppearance.Normal.Font = new System.Drawing.Font(link1.Item.ItemAppearance.Normal.Font, FontStyle.Bold);
          }
          else
          {
            link1.Item.ItemAppearance.Normal.Font = new System.Drawing.Font(link1.Item.ItemAppearance.Normal.Font, FontStyle.Regular);
          }
        }
      }
    }

    /// <summary>
    /// Child items are rebuilt on each request from the tagged region's ChildRegions; clearing
    /// first keeps repeated openings from adding duplicates, and the items are created disabled.
    /// </summary>
    private void item_GetItemData(object sender, EventArgs e)
    {
      BarLinkContainerItem barItem = sender as BarLinkContainerItem;
      List<DataBaseRegion> children = (barItem.Tag as DataBaseRegion).ChildRegions;
      barItem.ItemLinks.Clear();
      foreach (DataBaseRegion childRegion in children)
      {
        BarButtonItem childItem = new BarButtonItem();
        childItem.ItemAppearance.Normal.Font = new System.Drawing.Font("Helvetica", 8F);
        childItem.Name = childRegion.Name;
        childItem.Caption = childRegion.Caption;
        childItem.Tag = childRegion;
        childItem.Enabled = false;
        barItem.ItemLinks.Add(childItem);
      }
    }

    /// <summary>
    /// Cancels the context menu on document tabs.
    /// </summary>
    private void tabbedView1_PopupMenuShowing(object sender, DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventArgs e)
    {
      if (e.HitInfo.Document != null)
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Closing the alert first, then showing the about dialog only if it is not already open
    /// modally, avoids calling ShowDialog on a dialog that is already showing.
    /// </summary>
    private void OnAlertControlAlertClick(object sender, DevExpress.XtraBars.Alerter.AlertClickEventArgs e)
    {
      e.AlertForm.Close();
      if (!this.aboutBox.Modal)
      {
        aboutBox.ShowDialog();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
