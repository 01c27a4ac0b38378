/*
 * Builds DevExpress printing output for printable components: ribbon print previews for one or
 * many components, and PDF streams. Every path starts from GetCustomPrintingSystem, which returns
 * a printing system with a fixed set of commands hidden. It then wraps each component in a
 * PrintableComponentLink, either directly or inside a CompositeLink for several components. Each
 * link gets the same page-header handler, which prints a page counter. The export methods dispose
 * their links and printing system before returning, and hand back an in-memory PDF that the caller
 * reads and owns.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;

namespace Manager.DevHelper
{
    public class PrintHelper : IDisposable
    {
        public void ShowPrintPreview(IPrintable component, DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            DocumentViewer printPreviewControl = new DocumentViewer();
            PrintingSystem ps = GetCustomPrintingSystem();
            // The link is registered with the printing system before its component is set, so the
            // preview is built on the customized command set.
            var printableComponentLink1 = new PrintableComponentLink();
            ps.Links.AddRange(new object[] { printableComponentLink1 });
            printableComponentLink1.Component = component;

            // The header handler must be attached before the preview is shown, because pages are
            // created when the preview opens.
            printableComponentLink1.CreateMarginalHeaderArea += new CreateAreaEventHandler(printableComponentLink1_CreateMarginalHeaderArea);
            printPreviewControl.PrintingSystem = ps;
            printableComponentLink1.ShowRibbonPreview(lookAndFeel);
        }

        public void ShowPrintPreview(IEnumerable<IPrintable> components, bool landscape, DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            DocumentViewer printPreviewControl = new DocumentViewer();
            PrintingSystem ps = GetCustomPrintingSystem();
            // The composite link holds one sub-link per component, so all the components appear in
            // a single preview document.
            var link = new DevExpress.XtraPrintingLinks.CompositeLink(ps);

            link.Landscape = landscape;

            // Paper size is fixed to A4 here, while the export overload takes the paper kind as an
            // argument.
            link.PaperKind = System.Drawing.Printing.PaperKind.A4;

            foreach (var component in components) {
                var printableComponentLink1 = new PrintableComponentLink();
                link.Links.AddRange(new object[] { printableComponentLink1 });
                printableComponentLink1.Component = component;
            }
            printPreviewControl.PrintingSystem = ps;
            // The header handler is attached to the composite link, not to each sub-link.
            link.CreateMarginalHeaderArea += new CreateAreaEventHandler(printableComponentLink1_CreateMarginalHeaderArea);
            link.ShowRibbonPreviewDialog(lookAndFeel);
            
        }

        /// <summary>
        /// Draws a page counter in the marginal header, in a 300 by 20 area at the top-left.
        /// NumberOfTotal fills {0} with the current page and {1} with the page count, so page 2 of
        /// 5 reads "Page 2 of Pages 5".
        /// </summary>
        void printableComponentLink1_CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            PageInfoBrick brick = new PageInfoBrick();
            brick.PageInfo = PageInfo.NumberOfTotal;
            brick.Rect = new System.Drawing.RectangleF(0, 0, 300, 20);
            brick.Format = "Page {0} of Pages {1}";
            e.Graph.DrawBrick(brick);

        }

        public Stream ExportToPdf(IPrintable component, PaperKind paperKind)
        {
            PrintingSystem ps = GetCustomPrintingSystem();
            PrintableComponentLink link = new PrintableComponentLink();

            // Margins are left 10, top 5, bottom 0 and right 5; the composite export below applies
            // the same values to each sub-link.
            link.Margins.Left = 10;
            link.Margins.Top = 5;
            link.Margins.Bottom = 0;
            link.Margins.Right = 5;

            link.PaperKind = paperKind;

            ps.Links.AddRange(new object[] { link });

            link.Component = component;
            link.CreateMarginalHeaderArea += new CreateAreaEventHandler(printableComponentLink1_CreateMarginalHeaderArea);
            
            var stream = new MemoryStream();
            // The finally block releases the link and the printing system even when the export
            // throws. In that case the exception propagates and the stream is never returned.
            try
            {
                link.ExportToPdf(stream, new PdfExportOptions());
            }
            finally
            {
                link.Dispose();
                ps.Dispose();
            }
            // The stream is rewound so the caller can read the PDF from the start without seeking.
            stream.Position = 0;
            return stream;
        }

        public Stream ExportToPdf(IEnumerable<IPrintable> components, bool landscape, PaperKind paperKind)
        {
            PrintingSystem ps = GetCustomPrintingSystem();
            var link = new DevExpress.XtraPrintingLinks.CompositeLink(ps);

            // Orientation is set only on the composite link. Paper kind is set on the composite
            // link and also on each sub-link below.
            link.Landscape = landscape;

            link.PaperKind = paperKind;
            foreach (var component in components) {
                var printableComponentLink1 = new PrintableComponentLink();
                printableComponentLink1.Margins.Left = 10;
                printableComponentLink1.Margins.Top = 5;
                printableComponentLink1.Margins.Bottom = 0;
                printableComponentLink1.Margins.Right = 5;

                printableComponentLink1.PaperKind = paperKind;

                link.Links.AddRange(new object[] { printableComponentLink1 });
                printableComponentLink1.Component = component;
            }
            
            link.CreateMarginalHeaderArea += new CreateAreaEventHandler(printableComponentLink1_CreateMarginalHeaderArea);
            var stream = new MemoryStream();
            try
            {
                link.ExportToPdf(stream, new PdfExportOptions());
            }
            finally
            {
                link.Dispose();
                ps.Dispose();
            }
            stream.Position = 0;
            return stream;
        }


        /// <summary>
        /// Creates a new printing system and hides a fixed group of commands, given as numeric enum
        /// values. SetPrintingCommand applies the same list to an existing printing system, so a
        /// change here has to be repeated there to keep the two in step.
        /// </summary>
        public static PrintingSystem GetCustomPrintingSystem()
        {
            PrintingSystem Ps = new PrintingSystem();
            Ps.SetCommandVisibility((PrintingSystemCommand)9, CommandVisibility.None);
            Ps.SetCommandVisibility((PrintingSystemCommand)26, CommandVisibility.None);
            Ps.SetCommandVisibility((PrintingSystemCommand)1, CommandVisibility.None);
            Ps.SetCommandVisibility((PrintingSystemCommand)63, CommandVisibility.None);
            Ps.SetCommandVisibility((PrintingSystemCommand)62, CommandVisibility.None);
            Ps.SetCommandVisibility(new PrintingSystemCommand[] { (PrintingSystemCommand)5, (PrintingSystemCommand)33, (PrintingSystemCommand)32, (PrintingSystemCommand)37, (PrintingSystemCommand)36, (PrintingSystemCommand)31, (PrintingSystemCommand)34, (PrintingSystemCommand)35, (PrintingSystemCommand)38 }, CommandVisibility.None);
            Ps.SetCommandVisibility(new PrintingSystemCommand[] { (PrintingSystemCommand)42, (PrintingSystemCommand)43, (PrintingSystemCommand)46, (PrintingSystemCommand)41, (PrintingSystemCommand)44, (PrintingSystemCommand)45, (PrintingSystemCommand)47 }, CommandVisibility.None);
            return Ps;
        }


        /// <summary>
        /// PrintHelper keeps no fields, so Dispose has nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Applies the hidden-command list from GetCustomPrintingSystem to a printing system that
        /// was created elsewhere.
        /// </summary>
        public static void SetPrintingCommand(PrintingSystemBase ps)
        {
            ps.SetCommandVisibility((PrintingSystemCommand)9, CommandVisibility.None);
            ps.SetCommandVisibility((PrintingSystemCommand)26, CommandVisibility.None);
            ps.SetCommandVisibility((PrintingSystemCommand)1, CommandVisibility.None);
            ps.SetCommandVisibility((PrintingSystemCommand)63, CommandVisibility.None);
            ps.SetCommandVisibility((PrintingSystemCommand)62, CommandVisibility.None);
            ps.SetCommandVisibility(new PrintingSystemCommand[] { (PrintingSystemCommand)5, (PrintingSystemCommand)33, (PrintingSystemCommand)32, (PrintingSystemCommand)37, (PrintingSystemCommand)36, (PrintingSystemCommand)31, (PrintingSystemCommand)34, (PrintingSystemCommand)35, (PrintingSystemCommand)38 }, CommandVisibility.None);
            ps.SetCommandVisibility(new PrintingSystemCommand[] { (PrintingSystemCommand)42, (PrintingSystemCommand)43, (PrintingSystemCommand)46, (PrintingSystemCommand)41, (PrintingSystemCommand)44, (PrintingSystemCommand)45, (PrintingSystemCommand)47 }, CommandVisibility.None);
        }
    }

}
