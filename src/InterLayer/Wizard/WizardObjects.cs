/*
 * Holds the wizard objects that belong to one certificate and handles their XML loading, saving
 * and tree-view display. The list is flat. Loading reads the direct WizardObject children of the
 * root, saving writes one child per object in list order, and the tree shows one node per object
 * under a synthetic root. SaveList writes the certificate's XML file only after IsSavable reports
 * no errors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Certificates;
using InterLayer.Common.Errors;
using TraceAndConsoleHelper;
using static InterLayer.InterLayer;

namespace InterLayer.Wizard
{
    public class WizardObjects : DataSetsBaseList<WizardObject, WizardObjects>
    {
        public WizardObjects()
        {
            // Calling this constructor always throws, so usable instances must be created with a
            // Certificate.
            throw new Exception("Only for /Generics empty constructor!/");
        }
        public WizardObjects(Certificate certificate)
        {
            Certificate = certificate;
        }
        public Certificate Certificate { get; private set; }

        public override void LoadFromXml(XElement element)
        {
            // Only direct WizardObject children of the element are read, and deeper elements are
            // not visited by this method.
            this.ItterateFromXmlChilds(element, this);
        }
        private void ItterateFromXmlChilds(XElement xNode, List<WizardObject> objIn)
        {
            foreach (XElement wizardObjectXElement in xNode.Elements("WizardObject"))
            {
                // Each object is built by WizardObject.LoadFromXml and added through the base Add
                // overload.
                Add(WizardObject.LoadFromXml(wizardObjectXElement), -1);
            }
        }
        public override void LoadFromSqLite(string path)
        {
            throw new NotImplementedException();
        }
        public override XElement ToXml()
        {
            // The root name matches the empty file made by GenerateEmptyCertificateFile, so that
            // file loads back as a list with no objects.
            XElement xOut = new XElement("WizardObjects");
            ItterateToXmlChilds(xOut, this);
            return xOut;
        }
        private void ItterateToXmlChilds(XElement xNode, List<WizardObject> objIn)
        {
            foreach (WizardObject wo in objIn)
            {
                xNode.Add(wo.ToXml());
            }
        }
        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            // The root node gets a throwaway WizardObject with id -1 as its Tag, so code that
            // reads Tag as WizardObject also works on the root.
            WizardObject treeDataHook = new WizardObject(-1, "DataBaseWizard");
            CTreeNode tnOut = new CTreeNode(treeDataHook.Name);
            tnOut.Tag = treeDataHook;
            ItterateChilds(tnOut, this);
            return tnOut;
        }
        private void ItterateChilds(CTreeNode treeNode, List<WizardObject> objIn)
        {
            foreach (WizardObject wo in objIn)
            {
                var tnData = new CTreeNode(string.Format("{0}", wo.Name));

                // A linked object gets " [DbRef: <id>]" added to its text and the database
                // parameter's own subtree as a child. For example, a link to parameter 12 shows
                // "Name [DbRef: 12]".
                if (wo.DBParameterPointer != null)
                {
                    tnData.Text += string.Format(" [DbRef: {0}]", wo.DBParameterPointer.Id);
                    CTreeNode dbpTreeNode = IntLayer.DbParameters.GetById(wo.DBParameterPointer.Id).ToTreeViewNodes(null, null, null);
                    dbpTreeNode.ForeColor = Color.MediumBlue;
                    tnData.Nodes.Add(dbpTreeNode);
                }
                if (wo.DBParameterPointer != null)
                {
                    tnData.ForeColor = Color.MediumBlue;
                }
                // The node's Name is set from the object's TreeViewName and its Tag holds the
                // object, so the object can be found again from the node.
                tnData.Name = wo.TreeViewName;
                tnData.Tag = wo;
                treeNode.Nodes.Add(tnData);
            }
        }

        public override SavableErrors SaveList()
        {
            // The returned error list is the same whether or not a file was written, so callers
            // check its Count to know whether the save happened.
            SavableErrors savableErrors = this.IsSavable();
            if (savableErrors.Count == 0)//IsSavable ok, save.
            {
                XElement xTreeStructure = this.ToXml();
                // For example, a certificates folder F and a certificate file name "abc" give the
                // path F\abc.xml. XElement.Save overwrites any existing file at that path.
                var path = System.IO.Path.Combine(AppConfigInstance.XmlAppConfig.Certificates.XMLCertificatesFolderPath, Certificate.FileName + ".xml");
                xTreeStructure.Save(path);
            }
            return savableErrors;
        }

        /// <summary>
        /// Generates an empty certificate file
        /// </summary>
        /// <param name="fileName"></param>
        public static void GenerateEmptyCertificateFile(string fileName)
        {
            // Writes a bare WizardObjects root, which is the smallest document that
            // WizardObjects.LoadFromXml accepts.
            XElement xOut = new XElement("WizardObjects");
            xOut.Save(fileName);
        }
    }
}
