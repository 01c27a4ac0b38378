/*
 * Contract of a certificate plug-in: captions and flags, the page types it adds, its Certificate
 * definition, and the two calls that build the wizard. CreateWizardData turns the tree list, grid
 * and helper tree list into WizardData, and GetWizardPageAndData then returns the page controls
 * for one wizard object of that data. The VDE implementation keeps the helper tree list in
 * CreateWizardData and uses it when it builds pages, so that call must come first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using InterLayer.Certificates;
using Manager.DevHelper;
using WData;
using WData.Interfaces;

namespace Reports.Interfaces
{
    /// <summary>
    /// A report plug-in: one certificate type, found by ReportPluginManager in a DLL under the
    /// program's Reports folder.
    /// </summary>
    public interface IReportPlugin : IDisposable
    {
        string CertificateGroup { get; set; }
        string CertificateName { get; set; }
        string CertificateCaption { get; set; }
        string CertificateFolder { get; set; }
        Dictionary<string, string> PdfPageDictionary { get; set; }
        List<Tuple<Type, Type>> AddPagesList { get; set; }
        List<Type> AddCertPagesList { get; set; }
        Certificate CertificateDefinition { get; set; }
        bool IsTextPositionConsider { get; set; }
        bool IsOld { get; }
        bool IsPreprintedReady { get; set; }
        bool IsAddPageReady { get; set; }
        bool IsAddLogoReady { get; set; }
        bool IsFixedLogoReady { get; set; }
        string CertificateOwnerLink { get; }
        Color EditControlBackColor { get; set; }

        WizardData CreateWizardData(MyTreeList treelist, GridControl gridcontrol, MyTreeList treelistHelper);

        List<Control> GetWizardPageAndData(IWizardObject wizardStructureObject, WizardData wizardData);
    }
}
