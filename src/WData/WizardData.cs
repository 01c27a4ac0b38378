/*
 * Holds one wizard document in memory and converts it to and from XML: a header, GUI settings,
 * global parameters, structure objects, two binary streams and a structure data source element.
 * The file, path and XDocument constructors first run the parameterless constructor and then Init,
 * which fills each part from lowercase-named elements. ToXml writes the same layout back, so its
 * output can be loaded again by Init. Changes to the structure object list set Modified, which
 * raises ModifiedChanged, and replacing that list raises PropertyChanged. Both events use
 * lock-free accessors so handlers can be added and removed from several threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Storyboard.WData.Funcs;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Manager;
using WData.Interfaces;
using Manager.Util;
using Storyboard.Util;

namespace WData
{
    [Serializable]
    public class WizardData : INotifyPropertyChanged
    {
        #region Member
        /// <summary>
        /// Backing delegate for ModifiedChanged, replaced only through the CompareExchange loops in
        /// the accessors.
        /// </summary>
        event EventHandler modifiedChanged;
        WizardHeader header = new WizardHeader();
        BindingList<StoredData> globalParameterList = new BindingList<StoredData>();
        FileInfo file;

        string fileName;
        /// <summary>
        /// Raw bytes of the tree structure, stored in the XML as base64 text; when null, ToXml
        /// leaves the element out.
        /// </summary>
        MemoryStream treeStructureStream;
        MemoryStream resultTableStream;
        BindingList<GuiSettingData> wizardGuiSettings = new BindingList<GuiSettingData>();
        BindingList<IWizardObject> wizardStructureObjectList = new BindingList<IWizardObject>();
        /// <summary>
        /// Only the Modified setter assigns false here; the list handler can only raise it to true.
        /// </summary>
        bool modified = false;
        bool isTemplateEdit = false;
        /// <summary>
        /// Structure data source element; ToXml writes a copy of it, or an empty element of the
        /// same name when it is null.
        /// </summary>
        XElement structureXML;

        event PropertyChangedEventHandler propertyChanged;
        #endregion member

        #region Constructor
        public WizardData()
        {
            // Starts as an empty element; Init overwrites it with whatever the document holds,
            // null included.
            structureXML = new XElement(Manager.Util.MStructure.Wizard_StructureDataSource.ToLower());
            // Every add, remove or item change in the list marks the instance modified; the copy
            // constructor wires the same handler itself because it does not chain to this
            // constructor.
            this.wizardStructureObjectList.ListChanged += StructureObjectList_ListChanged;
        }

        public WizardData(FileInfo file)
            : this()
        {
            // Stored before Init so FileInfo is set even when loading fails.
            this.file = file;
            // Read and parse errors are logged inside Init and not thrown, so callers get a partly
            // or wholly empty instance rather than an exception.
            Init(file);
        }
        public WizardData(XDocument xdoc): this()
        {
            this.Init(xdoc);
        }

        public WizardData(string fileName)
            : this(new FileInfo(fileName))
        {
        }
        /// <summary>
        /// Builds a copy: the header goes through its copy constructor, the structure XML and
        /// streams are duplicated and structure objects are cloned, while the two parameter lists
        /// are new lists holding the same item references as the source.
        /// </summary>
        public WizardData(WizardData wizardData)
        {
            this.header = new WizardHeader(wizardData.Header);
            if (wizardData.StructureXML != null)
                this.structureXML = new XElement(wizardData.StructureXML);
            this.wizardStructureObjectList = new BindingList<IWizardObject>();
            foreach (var item in wizardData.WizardStructureObjectList)
            {
                this.WizardStructureObjectList.Add(new WizardObject(item).Clone());
            }
            // Attached only after the cloned objects are added, so the copy starts with Modified
            // false.
            this.wizardStructureObjectList.ListChanged += StructureObjectList_ListChanged;
            this.file = wizardData.file;
            this.fileName = wizardData.fileName;
            this.globalParameterList = new BindingList<StoredData>(wizardData.GlobalParameterList.ToList());
            this.wizardGuiSettings = new BindingList<GuiSettingData>(wizardData.WizardGuiSettings.ToList());
            if (wizardData.TreeStructureStream != null)
                this.treeStructureStream = new MemoryStream(wizardData.TreeStructureStream.ToArray());
            if (wizardData.ResultTableStream != null)
                this.resultTableStream = new MemoryStream(wizardData.ResultTableStream.ToArray());
        }
        #endregion Constructor

        #region Events
        /// <summary>
        /// Lock-free add and remove: each accessor reads the current delegate, builds the combined
        /// or reduced one, and retries if another thread replaced the field between the read and
        /// CompareExchange.
        /// </summary>
        public event EventHandler ModifiedChanged
        {
            add
            {
                EventHandler orgHandler;
                EventHandler newHandler;
                do
                {
                    orgHandler = this.modifiedChanged;
                    newHandler = (EventHandler)Delegate.Combine(orgHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref this.modifiedChanged, newHandler, orgHandler) != orgHandler);
            }
            remove
            {
                EventHandler orgHandler;
                EventHandler newHandler;
                do
                {
                    orgHandler = this.modifiedChanged;
                    newHandler = (EventHandler)Delegate.Remove(orgHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref this.modifiedChanged, newHandler, orgHandler) != orgHandler);
            }
        }
        /// <summary>
        /// Same lock-free retry pattern as ModifiedChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler orgHandler;
                PropertyChangedEventHandler newHandler;
                do
                {
                    orgHandler = this.propertyChanged;
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(orgHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, orgHandler) != orgHandler);
            }
            remove
            {
                PropertyChangedEventHandler orgHandler;
                PropertyChangedEventHandler newHandler;
                do
                {
                    orgHandler = this.propertyChanged;
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(orgHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, orgHandler) != orgHandler);
            }
        }
        #endregion Events

        #region Properties
        public FileInfo FileInfo
        {
            get
            {
                return this.file;
            }
        }
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {

                fileName = value;
            }
        }
        public MemoryStream TreeStructureStream
        {
            get
            {
                return this.treeStructureStream;
            }
            set
            {
                this.treeStructureStream = value;
            }
        }
        public MemoryStream ResultTableStream
        {
            get
            {
                return this.resultTableStream;
            }
            set
            {
                this.resultTableStream = value;
            }
        }

        /// <summary>
        /// Runs for every list change, including each Add done by Init, so an instance loaded with
        /// at least one structure object ends up with Modified true and ModifiedChanged raised once
        /// per object.
        /// </summary>
        private void StructureObjectList_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.Modified = true;
            var wList = sender as BindingList<IWizardObject>;
                this.modified |= wList.Any(x => x.ParentObject == null);
        }
        public bool Modified
        {
            get
            {
                return this.modified;
            }
            // Raises ModifiedChanged on every assignment, even when the value does not change.
            set
            {
                this.modified = value;
                OnModifiedChanged(EventArgs.Empty);
            }
        }
        public bool IsTemplateEdit
        {
            get
            {
                return isTemplateEdit;
            }
            set
            {
                isTemplateEdit = value;
            }
        }
        private void OnModifiedChanged(EventArgs e)
        {
            if (this.modifiedChanged != null)
            {
                // Handlers receive the boxed Modified value as sender rather than this instance.
                this.modifiedChanged(this.Modified, e);
            }
        }

        public WizardHeader Header
        {
            get
            {
                return this.header;
            }
        }

        public BindingList<StoredData> GlobalParameterList
        {
            get
            {
                return globalParameterList;
            }
            set
            {
                globalParameterList = value;
            }
        }
        public BindingList<GuiSettingData> WizardGuiSettings
        {
            get
            {
                return this.wizardGuiSettings;
            }
            set
            {
                this.wizardGuiSettings = value;
            }
        }
        /// <summary>
        /// Same list as WizardGuiSettings under a second name.
        /// </summary>
        public BindingList<GuiSettingData> GuiSettings
        {
            get { return WizardGuiSettings; }
        }
        public BindingList<IWizardObject> WizardStructureObjectList
        {
            get
            {
                return this.wizardStructureObjectList;
            }
            // Replacing the list raises PropertyChanged but leaves the ListChanged handler on the
            // old list, so later changes to the new list do not touch Modified.
            set
            {
                this.wizardStructureObjectList = value;
                this.OnPropertyChanged(Manager.Util.MStructure.Wizard_WizardStructureObjectList);
            }
        }
        public XElement StructureXML
        {
            get { return this.structureXML; }
            set { this.structureXML = value; }
        }

        #endregion Properties

        /// <summary>
        /// Reads with DTD processing ignored and no XmlResolver, so DTD references and external
        /// resources are not fetched; a missing or malformed file leaves xdoc null and the instance
        /// keeps its constructor defaults.
        /// </summary>
        private void Init(FileInfo file)
        {
            XDocument xdoc = null;
            try
            {
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                using (var reader = XmlReader.Create(file.FullName, settings))
                    xdoc = XDocument.Load(reader);
            }
            catch (Exception ex)
            {
                Debug.Writer(ex);
            }
            if (xdoc != null)
                Init(xdoc);
            else
                Debug.Writer(String.Format("{0} is not valid wizard-file.", file.FullName));
        }
        /// <summary>
        /// Reads the parts in a fixed order inside one try: a missing root, header or parameter
        /// data element causes a NullReferenceException that is logged, and the parts after it are
        /// skipped while those already loaded stay.
        /// </summary>
        private void Init(XDocument wizardXML)
        {
            try
            {
                var root = wizardXML.Element(Manager.Util.MStructure.Wizard_ROOTElement.ToLower());

                this.InitHeader(root.Element(Manager.Util.MStructure.Header.ToLower()));
                this.InitWizardGUISettings(root.Element(Manager.Util.MStructure.Wizard_ParameterData.ToLower()).Element(Manager.Util.MStructure.Wizard_GuiSettings.ToLower()));
                this.InitWizardGlobalParameters(root.Element(Manager.Util.MStructure.Wizard_ParameterData.ToLower()).Element(Manager.Util.MStructure.Wizard_GlobalParameters.ToLower()));
                // Each stream is optional: any exception from the conversion, such as for a
                // missing or undecodable element, is swallowed so the rest still loads. This
                // element name is used without lowercasing, matching ToXml.
                try
                {
                    this.TreeStructureStream = StreamFuncs.ToMemoryStream((string)root.Element(Manager.Util.MStructure.Wizard_TreeStructure));
                }
                catch
                {
                }
                try
                {
                    this.ResultTableStream = StreamFuncs.ToMemoryStream((string)root.Element(Manager.Util.MStructure.Wizard_ResultTable));
                }
                catch
                {
                }
                // Structure objects sit directly under parameter data, beside the GUI settings and
                // global parameters elements; adding through the property fires ListChanged for
                // each one.
                foreach (var item in root.Element(Manager.Util.MStructure.Wizard_ParameterData.ToLower()).Elements(Manager.Util.MStructure.StructureObject.ToLower())
                    .Select(x => new WizardStructureObject(x)))
                {
                    this.WizardStructureObjectList.Add(item);
                }
                // Becomes null when the document has no such element, which ToXml handles by
                // writing an empty one.
                this.structureXML = wizardXML.Element(Manager.Util.MStructure.Wizard_ROOTElement.ToLower()).Element(Manager.Util.MStructure.Wizard_StructureDataSource.ToLower());
            }
            catch (Exception ex)
            {
                Debug.Writer(ex);
            }
        }
        /// <summary>
        /// A null element means no GUI settings; items are appended to the existing list, which is
        /// not cleared first.
        /// </summary>
        private void InitWizardGUISettings(XElement guiSettingsElement)
        {
            if (guiSettingsElement != null)
            {
                foreach (var item in guiSettingsElement.Elements(Manager.Util.MStructure.Wizard_GuiSetting.ToLower()).Select(x => new GuiSettingData(x)))
                {
                    this.wizardGuiSettings.Add(item);
                }
            }
        }
        /// <summary>
        /// Like the GUI settings, a null element adds nothing, and items are appended without
        /// clearing.
        /// </summary>
        private void InitWizardGlobalParameters(XElement globalParametersElement)
        {
            if (globalParametersElement != null)
            {
                foreach (var item in globalParametersElement.Elements(Manager.Util.MStructure.Wizard_StoredData.ToLower()).Select(x => new StoredData(x)))
                    this.globalParameterList.Add(item);
            }
        }
        /// <summary>
        /// Needs a non-null header element. Id is set only when the certificate id text parses as
        /// an int: "42" sets Id to 42, while "abc" or a missing element leaves it unchanged. String
        /// fields become null when their element is absent.
        /// </summary>
        private void InitHeader(XElement headerElement)
        {
            int id;
            if (headerElement.Element(Manager.Util.MStructure.Wizard_CertificateId.ToLower()) != null)
            {
                if (Int32.TryParse((string)headerElement.Element(Manager.Util.MStructure.Wizard_CertificateId.ToLower()), out id))
                    this.Header.Id = id;
            }
            this.Header.CertificateName = (string)headerElement.Element(Manager.Util.MStructure.Wizard_CertificateName.ToLower());
            this.Header.CertificateCreatorId = (string)headerElement.Element(Manager.Util.MStructure.Wizard_CertificateCreatorId.ToLower());
            this.Header.CertificateDescription = (string)headerElement.Element(WizardXml.CertificateDescription);
            this.Header.ReportName = (string)headerElement.Element(WizardXml.ReportName);
            this.Header.QuestionTypeCode = (string)headerElement.Element(WizardXml.QuestionTypeCode);
            this.Header.ReportTypeCode = (string)headerElement.Element(WizardXml.ReportTypeCode);
            string creationDate = (string)headerElement.Element(Manager.Util.MStructure.Wizard_ReportCreationDate.ToLower());
            DateTime issueDate;
            // An empty or unparsable date leaves both dates unchanged; the round-trip "o" format
            // written by ToXml parses back through DateTime.TryParse.
            if (!String.IsNullOrEmpty(creationDate))
            {
                if (DateTime.TryParse(creationDate, out issueDate))
                {
                    this.header.CerificateIssueDate = issueDate;
                    this.header.CreationDate = issueDate;
                }
            }
        }

        /// <summary>
        /// The wizard file as Init reads it.
        /// </summary>
        public XDocument ToXml()
        {
            // A nonzero CertificateId is written, otherwise Id, which is where InitHeader stores
            // the parsed value; for example CertificateId 0 and Id 7 writes 7.
            XElement header = new XElement(Manager.Util.MStructure.Header.ToLower(),
                new XElement(Manager.Util.MStructure.Wizard_CertificateId.ToLower(), this.header.CertificateId != 0 ? this.header.CertificateId : this.header.Id),
                new XElement(Manager.Util.MStructure.Wizard_CertificateName.ToLower(), this.header.CertificateName),
                new XElement(Manager.Util.MStructure.Wizard_CertificateCreatorId.ToLower(), this.header.CertificateCreatorId),
                new XElement(WizardXml.CertificateDescription, this.header.CertificateDescription),
                new XElement(WizardXml.ReportName, this.header.ReportName),
                new XElement(WizardXml.QuestionTypeCode, this.header.QuestionTypeCode),
                new XElement(WizardXml.ReportTypeCode, this.header.ReportTypeCode),
                new XElement(Manager.Util.MStructure.Wizard_ReportCreationDate.ToLower(), this.header.CreationDate.ToString("o")));
            // Only items that are WizardStructureObject are written; other IWizardObject
            // implementations in the list are left out of the output.
            XElement parameterData = new XElement(Manager.Util.MStructure.Wizard_ParameterData.ToLower(),
                new XElement(Manager.Util.MStructure.Wizard_GuiSettings.ToLower(), this.wizardGuiSettings.Select(g => g.ToXml())),
                new XElement(Manager.Util.MStructure.Wizard_GlobalParameters.ToLower(), this.globalParameterList.Select(d => d.ToXml())),
                this.wizardStructureObjectList.OfType<WizardStructureObject>().Select(o => o.ToXml()));
            XElement root = new XElement(Manager.Util.MStructure.Wizard_ROOTElement.ToLower(), header, parameterData);
            // Streams are written only when present, since Init treats them as optional.
            if (this.treeStructureStream != null)
                root.Add(new XElement(Manager.Util.MStructure.Wizard_TreeStructure, StreamFuncs.ToBase64String(this.treeStructureStream)));
            if (this.resultTableStream != null)
                root.Add(new XElement(Manager.Util.MStructure.Wizard_ResultTable, StreamFuncs.ToBase64String(this.resultTableStream)));
            // Copied so the returned document does not share the element with this instance.
            root.Add(this.structureXML != null ? new XElement(this.structureXML) : new XElement(Manager.Util.MStructure.Wizard_StructureDataSource.ToLower()));
            return new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root);
        }

        /// <summary>
        /// The name the report is saved and shown under.
        /// </summary>
        public string Name
        {
            // Falls back to CertificateName when ReportName is null or empty; with ReportName
            // empty and CertificateName "Audit", the result is "Audit".
            get { return !String.IsNullOrEmpty(this.header.ReportName) ? this.header.ReportName : this.header.CertificateName; }
        }
        public void CreateHeader(string certificateName)
        {
            this.header.CertificateName = certificateName;
        }
        #region PropertyChanged
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.propertyChanged != null)
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion PropertyChanged
    }
}
