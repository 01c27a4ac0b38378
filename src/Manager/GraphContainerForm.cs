/*
 * Hosts chart windows as tabs inside a ribbon form and lets the user print them or save them all
 * into one PDF file. The tabs are MDI child forms, and each handler reaches the charts through
 * ActiveMdiChild or MdiChildren, read as GraphForm and taken from its Chart property. A new
 * PrintHelper is made for each click and hands the charts to print preview or PDF export. The
 * export groups on the ribbon start hidden, so only the print group shows unless Visible is set at
 * run time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;

using Manager.Database.DataSets;
using Manager.Database.GUIDataHelper;
using Manager.Util;
using Manager.AppUtility;
using InterLayer.Common.UnitsAndPrefixes;
using Manager.Database.Graphs;
using Manager.WindowsComponents;
using Manager.DevHelper;
using DevExpress.XtraPrinting;
using System.Drawing.Printing;

namespace Manager
{
    public class GraphContainerForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup PrintGroup;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        /// <summary>
        /// Turns MDI children into tabs of tabbedView1, whose tabs cannot be closed or floated by
        /// the user.
        /// </summary>
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private DevExpress.XtraBars.BarButtonItem btnPrint;
        private DevExpress.XtraBars.BarButtonItem btnPrintAll;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ExportGroup;
        private DevExpress.XtraBars.BarButtonItem btnToPDF;
        private DevExpress.XtraBars.BarButtonItem btnToImage;
        private DevExpress.XtraBars.BarButtonItem btnToPdfAll;
        private DevExpress.XtraBars.BarButtonItem btnToImageAll;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ExportAllGroup;
        /// <summary>
        /// Large ribbon images: index 0 is used by both print buttons, 1 by both PDF buttons and 2
        /// by both image buttons.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection1;

        private GraphContainerForm()
        {
            InitializeComponent();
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
        /// Every component sits between BeginInit and EndInit so its settings apply together.
        /// MaxItemId is 8, above the highest button Id of 7, so items added later get unused ids.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphContainerForm));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnPrint = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrintAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnToPDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnToImage = new DevExpress.XtraBars.BarButtonItem();
            this.btnToPdfAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnToImageAll = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.PrintGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ExportGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ExportAllGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.AllowMinimizeRibbon = false;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btnPrint,
            this.btnPrintAll,
            this.btnToPDF,
            this.btnToImage,
            this.btnToPdfAll,
            this.btnToImageAll});
            this.ribbon.LargeImages = this.imageCollection1;
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.MaxItemId = 8;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Id = 1;
            this.btnPrint.LargeImageIndex = 0;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrint_ItemClick);
            // 
            // btnPrintAll
            // 
            resources.ApplyResources(this.btnPrintAll, "btnPrintAll");
            this.btnPrintAll.Id = 2;
            this.btnPrintAll.LargeImageIndex = 0;
            this.btnPrintAll.Name = "btnPrintAll";
            this.btnPrintAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrintAll_ItemClick);
            // 
            // btnToPDF
            // 
            resources.ApplyResources(this.btnToPDF, "btnToPDF");
            this.btnToPDF.Id = 3;
            this.btnToPDF.LargeImageIndex = 1;
            this.btnToPDF.Name = "btnToPDF";
            this.btnToPDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnToPDF_ItemClick);
            // 
            // btnToImage
            // 
            resources.ApplyResources(this.btnToImage, "btnToImage");
            this.btnToImage.Id = 4;
            this.btnToImage.LargeImageIndex = 2;
            this.btnToImage.Name = "btnToImage";
            this.btnToImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnToImage_ItemClick);
            // 
            // btnToPdfAll
            // 
            resources.ApplyResources(this.btnToPdfAll, "btnToPdfAll");
            this.btnToPdfAll.Id = 5;
            this.btnToPdfAll.LargeImageIndex = 1;
            this.btnToPdfAll.Name = "btnToPdfAll";
            this.btnToPdfAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnToPdfAll_ItemClick);
            // 
            // btnToImageAll
            // 
            resources.ApplyResources(this.btnToImageAll, "btnToImageAll");
            this.btnToImageAll.Id = 7;
            this.btnToImageAll.LargeImageIndex = 2;
            this.btnToImageAll.Name = "btnToImageAll";
            this.btnToImageAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnToImageAll_ItemClick);
            // 
            // imageCollection1
            // 
            resources.ApplyResources(this.imageCollection1, "imageCollection1");
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "print.png");
            this.imageCollection1.Images.SetKeyName(1, "acrobat.png");
            this.imageCollection1.Images.SetKeyName(2, "picture_landscape_32.png");
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.PrintGroup,
            this.ExportGroup,
            this.ExportAllGroup});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // PrintGroup
            // 
            this.PrintGroup.AllowTextClipping = false;
            this.PrintGroup.ItemLinks.Add(this.btnPrint);
            this.PrintGroup.ItemLinks.Add(this.btnPrintAll);
            this.PrintGroup.Name = "PrintGroup";
            this.PrintGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.PrintGroup, "PrintGroup");
            // 
            // ExportGroup
            // 
            this.ExportGroup.AllowTextClipping = false;
            this.ExportGroup.ItemLinks.Add(this.btnToPDF);
            this.ExportGroup.ItemLinks.Add(this.btnToImage);
            this.ExportGroup.Name = "ExportGroup";
            resources.ApplyResources(this.ExportGroup, "ExportGroup");
            this.ExportGroup.Visible = false;
            // 
            // ExportAllGroup
            // 
            this.ExportAllGroup.AllowTextClipping = false;
            this.ExportAllGroup.ItemLinks.Add(this.btnToPdfAll);
            this.ExportAllGroup.ItemLinks.Add(this.btnToImageAll);
            this.ExportAllGroup.Name = "ExportAllGroup";
            resources.ApplyResources(this.ExportAllGroup, "ExportAllGroup");
            this.ExportAllGroup.Visible = false;
            // 
            // ribbonStatusBar
            // 
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            // 
            // documentManager1
            // 
            this.documentManager1.MdiParent = this;
            this.documentManager1.MenuManager = this.ribbon;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            // 
            // tabbedView1
            // 
            this.tabbedView1.DocumentGroupProperties.CloseTabOnMiddleClick = DevExpress.XtraTabbedMdi.CloseTabOnMiddleClick.OnMouseUp;
            this.tabbedView1.DocumentGroupProperties.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
            this.tabbedView1.DocumentGroupProperties.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.WhenNeeded;
            this.tabbedView1.DocumentProperties.AllowClose = false;
            this.tabbedView1.DocumentProperties.AllowFloat = false;
            this.tabbedView1.DocumentProperties.AllowFloatOnDoubleClick = false;
            // 
            // GraphContainerForm
            // 
            this.AllowMdiBar = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.IsMdiContainer = true;
            this.MinimizeBox = false;
            this.Name = "GraphContainerForm";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Prints only the active tab; with no MDI child open the click does nothing.
            if (this.ActiveMdiChild != null)
            {
                // The wait cursor lasts until the using block ends, so it covers building and
                // showing the preview.
                using (new WaitCursor())
                {
                    GraphForm gform = this.ActiveMdiChild as GraphForm;
                    PrintHelper helper = new PrintHelper();
                    helper.ShowPrintPreview(gform.Chart,this.LookAndFeel);
                }
            }
        }

        private void btnPrintAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (new WaitCursor())
            {
                PrintHelper helper = new PrintHelper();
                // Hands over the charts of all MDI children, in MdiChildren order, as one preview
                // job.
                helper.ShowPrintPreview(
                      this.MdiChildren.Select(x => (x as GraphForm).Chart),true,this.LookAndFeel);
            }
        }

        private void btnToPDF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            
        }

        private void btnToImage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            
        }

        private void btnToPdfAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string path = "";
            using (SaveFileDialog filedialog = new SaveFileDialog())
            {
                filedialog.DefaultExt = ".pdf";
                filedialog.AddExtension = true;
                // The format call yields "Pdf Files (pdf)|*.pdf".
                filedialog.Filter = string.Format("Pdf Files ({0})|*.{0}", "pdf");
                // The suggested name is the form caption without asterisks, which Windows does not
                // allow in file names.
                filedialog.FileName = this.Text.Replace("*", "");
                filedialog.InitialDirectory = CommonData.GetMyDocumentsFolder();
                // If the dialog is cancelled, no export runs and no file is written.
                if (filedialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    path = filedialog.FileName;
                    using (new WaitCursor())
                    {
                        PrintHelper helper = new PrintHelper();
                        // The helper returns a stream holding one PDF of every chart on A4 pages,
                        // which is then copied byte for byte to the chosen path.
                        Stream toRead = helper.ExportToPdf(
                              this.MdiChildren.Select(x => (x as GraphForm).Chart), true, PaperKind.A4);
                        // File.Create replaces any file already at that path.
                        using (Stream toWrite = File.Create(path))
                        {
                            MStream.CopyStream(toRead, toWrite);
                        }    
                    }
                }

            }
        }

        private void btnToImageAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            
        }

       
     }
}
