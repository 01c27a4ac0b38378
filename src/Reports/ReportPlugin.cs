/*
 * An abstract base for a certificate report plugin. It holds the plugin's names, folder, PDF page
 * map, page type lists, readiness flags and certificate definition. Derived classes must build
 * wizard data and the wizard page controls. Shared helpers map database property values onto
 * wizard parameters through the certificate definition's references. Repeated hits on one
 * parameter are merged into a single StoredData entry. Other helpers write values into DataRow
 * columns created on demand. CertificateDefinition must be set before
 * addPropertiesToStoredDataCollection runs, because that method dereferences it.
 */
using Manager.Database;
using Manager.DevHelper;
using Reports.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WData;
using WData.Interfaces;

using InterLayer.Certificates;
using DevExpress.XtraGrid;
using InterLayer.Wizard.WizardParameters;
using InterLayer.Wizard;
using Manager.Database.StructureDefinition.Parameters;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using InterLayer.BaseClasses.Regions;

namespace Reports
{
    public abstract class ReportPlugin : IReportPlugin, IDisposable
    {
        public string CertificateGroup
        {
            get;
            set;
        }

        public string CertificateName
        {
            get;
            set;
        }

        public string CertificateCaption
        {
            get;
            set;
        }

        public string CertificateFolder
        {
            get;
            set;
        }

        public Dictionary<string, string> PdfPageDictionary
        {
            get;
            set;
        }

        public List<Tuple<Type, Type>> AddPagesList
        {
            get;
            set;
        }

        public List<Type> AddCertPagesList
        {
            get;
            set;
        }

        private Certificate certificateDefinition;
        public Certificate CertificateDefinition
        {
            get { return certificateDefinition; }
            set { certificateDefinition = value; }
        }

        private bool isTextPositionConsider;

        public bool IsTextPositionConsider
        {
            get { return isTextPositionConsider; }
            set { isTextPositionConsider = value; }
        }

        /// <summary>
        /// Readable from outside but settable only by derived classes.
        /// </summary>
        protected bool isOld = false;

        public bool IsOld
        {
            get { return isOld; }
        }

        private bool isPreprintedReady;
        public bool IsPreprintedReady
        {
            get { return isPreprintedReady; }
            set { isPreprintedReady = value; }
        }

        private bool isAddPageReady;
        public bool IsAddPageReady
        {
            get { return isAddPageReady; }
            set { isAddPageReady = value; }
        }

        private bool isAddLogoReady;
        public bool IsAddLogoReady
        {
            get { return isAddLogoReady; }
            set { isAddLogoReady = value; }
        }

        private bool isFixedLogoReady;
        public bool IsFixedLogoReady
        {
            get { return isFixedLogoReady; }
            set { isFixedLogoReady = value; }
        }

        /// <summary>
        /// Like isOld, only derived classes can set this value.
        /// </summary>
        protected string certificateOwnerLink = "";

        public string CertificateOwnerLink
        {
            get { return certificateOwnerLink; }
        }

        public abstract WizardData CreateWizardData(MyTreeList treelist, GridControl gridcontrol, MyTreeList treelistHelper);

        public abstract List<Control> GetWizardPageAndData(IWizardObject wizardStructureObject, WizardData wizardData);

        private Color editControlBackColor;

        public Color EditControlBackColor
        {
            get { return editControlBackColor; }
            set { editControlBackColor = value; }
        }

        protected ReportPlugin()
        {
           
        }

        public void Dispose()
        {
        }

        protected void addPropertiesToStoredDataCollection(BindingListStoredData list, PropertyParameterCollection coll)
        {
            InterLayer.Wizard.WizardParameters.WizardParameter wp = null;
            foreach (PropertyParameter property in coll)
            {
                if (property.Value == null)
                    continue;

                int certPropertyId = property.ParameterDefinition.Id;

                List <ReferenceWizardData> refWd = CertificateDefinition.WizardParameters.GetWizardTParameterReferenceById(certPropertyId);
                if (refWd == null || refWd.Count == 0)
                    continue;

                // Keeps only references whose database parameter is the same definition as the
                // property.
                foreach (var refwData in refWd.Where(p => p.DataBaseParameter.Id == property.ParameterDefinition.Id))
                {
                    if (refwData.WizardParameter.IsObjectStandAlone)
                        continue;

                    wp = refwData.WizardParameter;

                    if (refwData.DataBaseAttributeId == null)
                    {
                        addStoredData(wp, list, property.Value.ToString());
                        continue;
                    }
                    
                    // Because null values were skipped at the top of the loop, attribute-bound
                    // references of this value data type are never stored.
                    if (refwData.DataBaseParameter.ValueDataType.Id == 10 /*GenericValueParameter*/ && property.Value != null)
                    {
                        continue;
                    }

                    // For example, a value "Red" passes only if Values has an entry named "Red"
                    // with non-empty text whose Id equals DataBaseAttributeId. So each
                    // attribute-bound reference accepts just the value it was defined for.
                    if (property.ParameterDefinition.Values.GetByName(property.Value.ToString()) == null)
                        continue;

                    if (property.ParameterDefinition.Values.GetByName(property.Value.ToString()).ToString() == "")
                        continue;

                    if (property.ParameterDefinition.Values.GetByName(property.Value.ToString()).Id != refwData.DataBaseAttributeId.Value)
                        continue;

                    addStoredData(refwData.WizardParameter, list, property.Value.ToString());
                }
            }
        }

        private void addStoredData(InterLayer.Wizard.WizardParameters.WizardParameter wizardParameter, BindingListStoredData list, string propertyValue)
        {
            StoredData sd = null;

            if (wizardParameter != null)
            {
                sd = list.FirstOrDefault(x => x.WizardParameterId == wizardParameter.Id);

                if (sd == null)
                {
                    sd = new StoredData();
                    sd.WizardParameterId = wizardParameter.Id;
                    sd.Value = propertyValue;

                    list.Add(sd);
                }
                else
                    sd.Value += ", " + propertyValue;
            }
        }

        protected void fillWizardRowData(InterLayer.Wizard.WizardParameters.WizardParameter wizardParameter, DataRow row, object propertyValue)
        {
            if (!row.Table.Columns.Contains(wizardParameter.Id.ToString()))
                row.Table.Columns.Add(wizardParameter.Id.ToString());

            row[wizardParameter.Id.ToString()] = ReportUtils.ConvertStoredValue(wizardParameter, propertyValue);
        }

        protected void fillWizardRowData(string columnName, DataRow row, object propertyValue)
        {
            if (!row.Table.Columns.Contains(columnName))
                row.Table.Columns.Add(columnName);

            row[columnName] = propertyValue;   
        }
    }
}
