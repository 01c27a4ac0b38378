/*
 * Holds one autotest template: its autotests, the folder and link tree shown for them, and the zip
 * archive whose "AutotestTemplate.xml" entry stores both. The parameterless constructor makes an
 * in-memory, virtual template bound to a new GUID-named archive path. The path constructor opens
 * an existing archive, where SetDataSource parses and checks the XML and AddListFromXml turns it
 * into autotests and tree nodes. Save rebuilds the XML from a tree list, stamps a checksum-derived
 * Id on the root, prunes unreferenced images, writes the archive and records its path in
 * DBContext.TemplateFiles. A shared Modified flag, raised on each set through ModifiedChanged, is
 * set by property changes and tree list changes and cleared by a successful Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using Ionic.Zip;
using Manager.Util;
using AppUtility = Manager.AppUtility;
using Manager.Database.GUIDataHelper;
using System.ComponentModel;
using System.Reflection;

namespace Manager.Database.Autotests
{
    [Serializable]
    public class AutotestTemplate : INotifyPropertyChanged, IDisposable
    {
        public const string rootId = "-1";

        private const string fileExtension = "ATs.atmp";

        private bool isVirtual = false;

        private string name;

        private bool mustSaveBeforeAction;

        private IAutotestTreeListItemCollection links;

        public string crc { set; get; }

        public AutotestTemplate()
        {
            // Sets the field directly, so ModifiedChanged is not raised during construction.
            modified = false;
            links = new IAutotestTreeListItemCollection();

            this.AutotestItems = new AutotestCollection();

            this.Header = new Header(AppUtility.Constants.CurrentChildRegion);
            // The GUID is kept as 32 hex digits without dashes; ImagePath builds the image folder
            // from it.
            this.Header.GUID = Guid.NewGuid().ToString().Replace("-", "");

            this.IsVirtual = true;

            // The archive file name is a fresh dashless GUID in the database folder, separate from
            // the header GUID above.
            FileInfo file = new FileInfo(Path.Combine(AppUtility.Constants.PATH_TO_DATABASE_FOLDER,
                Guid.NewGuid().ToString().Replace("-", "")));
            this.FileArchiveInfo = new ZipFileInfo(file);

            this.FileArchiveInfo.Zip = new ZipFile(file.FullName);

            this.Header.FileCreator = AppUtility.Constants.ManagerVersion;

            // Any later add, remove or change in the tree list marks the template as modified.
            this.TreeViewLinks.ListChanged += ListChanged_Event;

            // Setting Name goes through Notify_PropertyChanged, which sets Modified to true, so a
            // newly created template starts out modified.
            this.Name = AppUtility.Constants.DefaultTemplateName;
        }

        public AutotestTemplate(string autotestfileName)
        {
            modified = false;

            links = new IAutotestTreeListItemCollection();

            // The ZipFileInfo is built from the path alone, so SetDataSource is the step that
            // reads the archive.
            ZipFileInfo file = new ZipFileInfo (new FileInfo(autotestfileName));

            // This Name assignment sets Modified to true as a side effect; the check below clears
            // it again.
            this.Name = file.file.Name;

            this.SetDataSource(file);

            this.AutotestItems = new AutotestCollection();

            // Requires XDoc, which SetDataSource has just parsed, and fills AutotestItems, Header
            // and the tree.
            AddListFromXml(this.XDoc.Root);

            // Loading sets MustSaveBeforeAction when a footer lacked command 2016 and one was
            // added, so in that case the template stays modified and must be saved.
            if (!this.MustSaveBeforeAction)
            {
                this.Modified = false;
            }

            this.IsVirtual = false;

            // Subscribed only after the tree is built, so the nodes added while loading do not
            // count as changes.
            this.TreeViewLinks.ListChanged += ListChanged_Event;
        }

        private void ListChanged_Event(object sender, ListChangedEventArgs e)
        {
            this.Modified = true;
        }

        public event EventHandler<Manager.Util.EventArgs<bool>> ModifiedChanged;
        /// <summary>
        /// Raised on every assignment to Modified, even when the value does not change.
        /// </summary>
        void triggerModifedChange(Manager.Util.EventArgs<bool> e)
        {
            if (ModifiedChanged != null)
                ModifiedChanged(this, e);
        }

        private bool modified;
        public bool Modified
        {
            get
            {
                return modified;
            }
            set
            {
                modified = value;
                triggerModifedChange(new Manager.Util.EventArgs<bool>(modified));
            }
        }

        private ZipFileInfo fileArchiveInfo;
        public ZipFileInfo FileArchiveInfo
        {
            get
            {
                return fileArchiveInfo;
            }

            set
            {
                fileArchiveInfo = value;
            }
        }

        //涵蓋整個 autotest list 的 XML
        public XDocument XDoc { set; get; }

        public Header Header { get; set; }

        //單一的 autotest
        public AutotestCollection AutotestItems { get; set; }

        public bool IsVirtual
        {
            get
            {
                return isVirtual;
            }
            private set
            {
                isVirtual = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                Notify_PropertyChanged("Name");
            }
        }

        public bool MustSaveBeforeAction
        {
            get
            {
                return mustSaveBeforeAction;
            }
            set
            {
                mustSaveBeforeAction = value;
                Notify_PropertyChanged("MustSaveBeforeAction");
            }
        }

        public string ImagePath
        {
            get
            {
                // A template without a GUID has no image folder, so this throws instead of
                // returning a path.
                if (string.IsNullOrEmpty(this.Header.GUID))
                    throw new Exception("還沒有實作");

                return Path.Combine(AppUtility.Constants.AUTOTEST_IMAGE_FOLDER, this.Header.GUID);
            }
        }

        public IAutotestTreeListItemCollection TreeViewLinks
        {
            get
            {
                return links;
            }
            set
            {
                links = value;
            }
        }

        /// <summary>
        /// Binds the template to an archive and loads its XML into XDoc. Not in debug mode, it also
        /// checks the root checksum and that the file owner matches this assembly's major version.
        /// </summary>
        public void SetDataSource(ZipFileInfo zfile)
        {
            this.FileArchiveInfo = zfile;
            try
            {
                // An archive that is already open is reused; otherwise it is read from disk, and
                // any read failure becomes a generic exception.
                if (this.FileArchiveInfo.Zip == null)
                {
                    this.FileArchiveInfo.Zip = ZipFile.Read(zfile.file.FullName);
                }
            }
            catch
            {
                throw new Exception("Unable to open the autotest template file.");
            }

            try
            {
                // Looks up the XML entry by its fixed name. If the entry is missing, the failure
                // is caught below and reported as an invalid database file.
                ZipEntry xmlEntry = this.FileArchiveInfo.Zip["AutotestTemplate.xml"];
                if (xmlEntry.FileName.EndsWith(".xml"))
                {
                    xmlEntry.AlternateEncoding = Encoding.UTF8;
                    using (Ionic.Crc.CrcCalculatorStream stream = xmlEntry.OpenReader())
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        string content = reader.ReadToEnd();
                        this.XDoc = XDocument.Parse(content);

                        CRCheck check = new CRCheck();
                        // The checksum is computed over the raw entry text, with the root tag name
                        // as a second input, and compared with the root Id attribute that Save
                        // writes.
                        string contentCrc = check.getCRC(content, Util.MStructure.AT_RootTemplates.ToString());
                        if (!AppUtility.Debug.IsDebugMode)
                        {
                            if (!check.checkCRCHostID(this.XDoc.Root.Attribute(Util.MStructure.Id.ToString()).Value, contentCrc))
                            {
                                AppUtility.Debug.Error("Autotest template checksum does not match.");
                                throw new InvalidDataException(Util.Strings.Database.DATABASE_FILE_INVALID);
                            }
                        }

                        if (!AppUtility.Debug.IsDebugMode)
                        {
                            // Header and FileOwner elements are required here; if either is
                            // missing, the catch below reports the file as invalid.
                            string fileOwner = this.XDoc.Root.Element(Util.MStructure.Header.ToString())
                                .Element(Util.MStructure.FileOwner.ToString()).Value.Trim();
                            int ownerVersion = AppUtility.Constants.FileOwners
                                .FirstOrDefault((pair) => { return pair.Value == fileOwner; }).Key;
                            // The owner string is mapped to a version key through FileOwners, and
                            // the assembly's major version must equal it. For example, a file from
                            // an owner paired with key 2 loads only in a build whose major version
                            // is 2.
                            if (Assembly.GetExecutingAssembly().GetName().Version.Major != ownerVersion)
                            {
                                throw new Exception(Util.Strings.Database.DATABASE_VERSION_OWNER_MISMATCH);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AppUtility.Debug.Error("Load autotest template error", e);
                // Every failure in this block, including the checksum and owner-version errors
                // thrown above, reaches the caller as the same InvalidDataException with the
                // invalid-file message.
                throw new InvalidDataException(Util.Strings.Database.DATABASE_FILE_INVALID);
            }
        }

        public void SetModified()
        {
            this.Modified = true;
        }

        public void SetModifiedFalse()
        {
            this.Modified = false;
        }

        /// <summary>
        /// Reports whether any autotest still uses the image path, either as the image of a header
        /// step or as the first parameter of a flow command. Paths are compared after FileInfo
        /// resolves them to full paths, so relative names are resolved against the current
        /// directory.
        /// </summary>
        public bool ImageHasReference(string imagePath)
        {
            //Only each row was build by autotest it can be found in database.
            foreach (var autotest in this.AutotestItems.Where((item) => { return item.GetType() == typeof(Autotest); }))
            {
                // Only items whose exact type is Autotest are searched, because of the type test
                // above; subclasses are skipped.
                foreach (var step in autotest.Steps)
                {
                    //header reference
                    if (step is HeaderStep)
                        if (((HeaderStep)step).Image != null)
                            if (!string.IsNullOrEmpty(((HeaderStep)step).Image.rName))
                                if (new FileInfo(((HeaderStep)step).Image.rName).FullName == new FileInfo(imagePath).FullName)
                                    return true;

                    foreach (var command in step.Commands)
                    {
                        if (command is ATCFlowCommand)
                        {
                            // Only the first parameter of a flow command is taken as an image
                            // path.
                            CommandParameter cp = (command as ATCFlowCommand).Parameters.FirstOrDefault();
                            if (cp != null)
                                if (!string.IsNullOrEmpty(cp.Value))
                                    if (new FileInfo(cp.Value).FullName == new FileInfo(imagePath).FullName)
                                        return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Nulls the archive after disposing it, so a second Dispose does nothing and a later
        /// SetDataSource reads the file again.
        /// </summary>
        public void Dispose()
        {
            if (this.FileArchiveInfo != null && this.FileArchiveInfo.Zip != null)
            {
                this.FileArchiveInfo.Zip.Dispose();
                this.FileArchiveInfo.Zip = null;
            }
        }

        /// <summary>
        /// Appends deep copies of another template's autotests and tree items to this one. Existing
        /// items are kept, and the Name change and the tree additions both mark this template as
        /// modified.
        /// </summary>
        public void UpdateWithTemplate(AutotestTemplate defaultAutotests)
        {
            this.Name = AppUtility.Constants.DefaultTemplateName;

            foreach (var autotest in defaultAutotests.AutotestItems)
            {
                this.AutotestItems.Add(autotest.DeepCopy(true) as Autotest);
            }

            foreach (var autotestTreeItem in defaultAutotests.links)
            {
                this.links.Add(autotestTreeItem.DeepCopy(true));
            }
        }

        //**********The Xml zone of AutotestTemplate**********

        //載入
        private void AddListFromXml(XElement root)
        {
            try
            {
                // A header without a GUID gets a new one, so ImagePath and the saved header always
                // have a value.
                this.Header = new Header(root.Element(Util.MStructure.Header.ToString()));
                if (string.IsNullOrEmpty(this.Header.GUID))
                {
                    this.Header.GUID = Guid.NewGuid().ToString().Replace("-", "");
                }

                // Every Autotests block under the data element is loaded with the "...DB..."
                // source. A missing data element fails here and the error is logged and rethrown.
                foreach (XElement autotests in root.Element(Util.MStructure.AT_DataTag.ToString())
                    .Elements(Util.MStructure.Autotests.ToString()))
                {
                    this.AutotestItems.AddRange(getAutotests(autotests, "...DB..."));
                }

                // The tree element may be absent; CreateTree then builds a flat list of links.
                CreateTree(root.Element(Util.MStructure.AT_TreeVIew.ToString()), this.AutotestItems);
            }
            catch (Exception e)
            {
                AppUtility.Debug.Error("Add autotest list from XML error", e);
                throw e;
            }
        }

        /// <summary>
        /// 建立tree
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="autotests"></param>
        private void CreateTree(XElement treeView, IEnumerable<Autotest> autotests)
        {
            //load tree items
            if (treeView != null)
            {
                // Only the direct AT_Node children of the tree element are read here.
                IEnumerable<XElement> itemXmls = treeView.Elements(Util.MStructure.AT_Node.ToString());

                foreach (XElement item in itemXmls)
                {
                    LinkNodeType ltype;
                    // Each node must have a type that parses as LinkNodeType. Parsed types other
                    // than Folder and Autotest are skipped without error.
                    if (!(Enum.TryParse(item.Element(Util.MStructure.AT_Type.ToString()).Value, out ltype)))
                        throw new Exception("Invalid implicit list.");
                    if (LinkNodeType.Folder == ltype)
                    {
                        AutotestFolder f = new AutotestFolder(this, item);
                        this.links.Add(f);
                    }
                    else if (LinkNodeType.Autotest == ltype)
                    {
                        AutotestLink l = new AutotestLink(this, item);
                        try
                        {
                            // The link's AT_Link value must equal the Id of a loaded autotest.
                            // When no autotest matches, First throws and the error is replaced by
                            // the message below.
                            l.Autotest = autotests.First((Autotest a) => { return a.Id == (string)item.Element(Util.MStructure.AT_Link.ToString()); });
                        }
                        catch
                        {
                            throw new Exception("Autotest linked in tree was removed !!");
                        }
                        this.links.Add(l);
                    }
                }
            }
            else
            {
                // Without a stored tree, one link per autotest is created, named after the
                // autotest and in collection order.
                foreach (var autotest in autotests)
                {
                    AutotestLink link = new AutotestLink(this, autotest.Name, "...DB...");
                    link.Autotest = autotest;
                    this.links.Add(link);
                }
            }
        }

        /// <summary>
        /// Builds one Autotest per Autotest element, with its steps in order: header step if
        /// present, then general steps, then footer step if present. The Id attribute and the
        /// AT_Steps element are required; properties, header and footer are optional.
        /// </summary>
        private IEnumerable<IAutotestTreeListItem> getAutotests(XElement autotestsNode, string source)
        {
            List<IAutotestTreeListItem> items = new List<IAutotestTreeListItem>();
            try
            {
                Autotest newItem;
                foreach (XElement root in autotestsNode.Elements(Util.MStructure.Autotest.ToString()))
                {
                    newItem = new Autotest(this, source);
                    newItem.Id = root.Attribute(Util.MStructure.Id.ToString()).Value;

                    getProperties(newItem, root.Element(Util.MStructure.AT_Properties.ToString()));

                    if (root.Element(Util.MStructure.AT_Header.ToString()) != null)
                    {
                        newItem.Steps.Add(new HeaderStep(newItem, root.Element(Util.MStructure.AT_Header.ToString())));
                    }

                    if (root.Element(Util.MStructure.AT_Steps.ToString()).Elements().Count() > 0)
                    {
                        foreach (XElement step in root.Element(Util.MStructure.AT_Steps.ToString()).Elements(Util.MStructure.AT_step.ToString()))
                        {
                            newItem.Steps.Add(new GeneralStep(step, newItem));
                        }
                    }

                    if (root.Element(Util.MStructure.AT_Footer.ToString()) != null)
                    {
                        FooterStep footerStep = new FooterStep(newItem, root.Element(Util.MStructure.AT_Footer.ToString()));
                        // A footer without command 2016 gets a copy of that command from
                        // ATCommands, and the template is flagged so that it must be saved before
                        // further actions.
                        if (footerStep.Commands.Any((IATCommand cm) => { return cm.Id == 2016; }) == false)
                        {
                            newItem.AutotestTemplate.Modified = true;
                            newItem.AutotestTemplate.MustSaveBeforeAction = true;
                            footerStep.Commands.Add(ATCommands.Instance.GetById(2016).DeepCopy());
                        }
                        newItem.Steps.Add(footerStep);
                    }

                    items.Add(newItem);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return items;
        }

        /// <summary>
        /// A missing properties element leaves the autotest with its default property values.
        /// </summary>
        private void getProperties(Autotest testItem, XElement properties)
        {
            //This func use to get value from xml and set it to autotest item.
            if (properties == null)
                return;
            foreach (XElement prop in properties.Elements(Util.MStructure.AT_Property.ToString()))
            {
                this.getProperty(testItem, prop);
            }
        }

        private void getProperty(Autotest testItem, XElement prop)
        {
            String type = prop.Attribute(Util.MStructure.AT_Type.ToString()).Value;
            bool value = false, isChange = false;
            // Lock and Readonly accept only values that bool.TryParse understands; any other text
            // is ignored and the autotest keeps its current value.
            if (type == Util.MStructure.ATProp_Lock.ToString())
            {
                if (bool.TryParse(prop.Value, out value))
                {
                    testItem.Lock = value;
                    return;
                }
            }
            else if (type == Util.MStructure.ATProp_Readonly.ToString())
            {
                if (bool.TryParse(prop.Value, out isChange))
                {
                    testItem.Readonly = isChange;
                    return;
                }
            }
            else if (type == Util.MStructure.ATProp_ShortcutCode.ToString())
            {
                string single_key = prop.Value;
                // A leading "+0" is removed from shortcut codes, so "+0F5" is stored as "F5" and
                // "+012" as "12"; other values are kept unchanged.
                if (single_key.StartsWith("+0"))
                {
                    single_key = single_key.Substring(2);
                }
                testItem.ShortcutCode = single_key;
            }
            return;
        }

        //存檔
        public void CreateAutotestTemplateXML(IEnumerable<IAutotestTreeListItem> list)
        {
            try
            {
                //Recode which the item of table is an autotest to create autotest link xml.
                List<String> hidItems = new List<string>();

                XElement gathering = new XElement(Util.MStructure.AT_RootTemplates.ToString(), "");
                gathering.Add(getStreamHeader());

                XElement treexml = new XElement(Util.MStructure.AT_TreeVIew.ToString(), "");
                XElement datatag = new XElement(Util.MStructure.AT_DataTag.ToString(), "");

                XElement autotests;

                foreach (IAutotestTreeListItem node in list)
                {
                    treexml.Add(node.ToXML());
                    // Only AutotestLink items that sit directly in the list add their autotest ids
                    // here; the XML of other nodes is written to the tree only.
                    if (node is AutotestLink)
                    {
                        //if id duplicate in items, just use one.
                        hidItems.Add((node as AutotestLink).Autotest.Id);
                    }
                }
                gathering.Add(treexml);

                //Save all autotest.
                autotests = new XElement(Util.MStructure.Autotests.ToString(), "");

                // Each id is written once, even when several links point to the same autotest. Ids
                // with no matching autotest in AutotestItems are skipped, and autotests that no id
                // refers to are left out of the file.
                foreach (string id in hidItems.Distinct())
                {
                    Autotest at = this.AutotestItems.FirstOrDefault((Autotest a) => { return a.Id == id; });
                    if (at != null)
                        autotests.Add(at.ToXML());
                }

                datatag.Add(autotests);
                gathering.Add(datatag);

                this.XDoc = new XDocument();

                this.XDoc.Add(gathering);
            }
            catch (Exception e)
            {
                AppUtility.Debug.Error("Create autotest template XML error", e);
                throw e;
            }
        }

        /// <summary>
        /// Builds the Header element that Save writes. SetDataSource later reads FileOwner from it,
        /// and AddListFromXml passes it to Header.
        /// </summary>
        private XElement getStreamHeader()
        {
            XElement headerInfo = new XElement(Util.MStructure.Header.ToString());
            // header and region are the same element as headerInfo, so every value below becomes a
            // child of one Header element.
            XElement header = headerInfo;
            // RegionId comes from the parent of the database region, and ChildRegionId from the
            // region itself.
            header.SetElementValue(Util.MStructure.RegionId.ToString(), this.Header.DatabaseRegion.Parrent.Id.ToString());
            XElement region = headerInfo;
            region.SetElementValue(Util.MStructure.ChildRegionId.ToString(), this.Header.DatabaseRegion.Id.ToString());

            Assembly assembly = Assembly.GetExecutingAssembly();
            if (!string.IsNullOrEmpty(this.Header.GUID))
            {
                header.SetElementValue(Util.MStructure.Guid.ToString(), this.Header.GUID);
            }

            string version = assembly.GetName().Version.ToString();
            header.SetElementValue(Util.MStructure.FileCreator.ToString(), "Manager");
            header.SetElementValue(Util.MStructure.AssemblyVersion.ToString(), version);
            // The owner written here must be a value in FileOwners for the owner check in
            // SetDataSource to pass on load.
            header.SetElementValue(Util.MStructure.FileOwner.ToString(), Util.Strings.Database.DATABASE_VERSION_OWNER_COMPANY);
            header.SetElementValue(Util.MStructure.DatabaseVersion.ToString(), "1.0");
            return headerInfo;
        }

        /// <summary>
        /// Writes the template to its archive, in this order: build the XML, ensure the XML entry
        /// exists, stamp and store the XML, prune unused images, save the file, and register its
        /// path. Modified and IsVirtual are cleared only when every step succeeds.
        /// </summary>
        public void Save(IEnumerable<IAutotestTreeListItem> list)
        {
            try
            {
                CreateAutotestTemplateXML(list);
                ICollection<ZipEntry> zipEntries = this.FileArchiveInfo.Zip.Entries;

                // A new archive has no XML entry yet, so an empty one is added first; UpdateEntry
                // below then fills it.
                if (zipEntries.FirstOrDefault((item) => { return (item.FileName == "AutotestTemplate.xml"); }) == null)
                {
                    this.FileArchiveInfo.Zip.AddEntry("AutotestTemplate.xml", "");
                }

                ZipEntry xmlEntry = this.FileArchiveInfo.Zip["AutotestTemplate.xml"];

                if (xmlEntry.FileName.EndsWith(".xml"))
                {
                    using (StringWriter writer = new StringWriter())
                    {
                        XElement root = this.XDoc.Root;
                        CRCheck check = new CRCheck();
                        // The checksum is taken over the root text before the Id attribute is set.
                        // The host id derived from it is then stored as that attribute, which
                        // SetDataSource checks on load.
                        string contentCrc = check.getCRC(root.ToString(), Util.MStructure.AT_RootTemplates.ToString());
                        string hostId = check.getCRCHostID(contentCrc);
                        root.SetAttributeValue(Util.MStructure.Id.ToString(), hostId);
                        root.Save(writer, SaveOptions.None);
                        this.FileArchiveInfo.Zip.UpdateEntry(xmlEntry.FileName, writer.ToString(), Encoding.UTF8);
                    }
                }

                // The image entry names are copied with ToList first, so that removing entries
                // does not change the collection being enumerated.
                foreach (string path in (from item in this.FileArchiveInfo.Zip.Entries
                                         where (!item.IsDirectory && item.FileName.StartsWith(AppUtility.Constants.AUTOTEST_IMAGE_FOLDER + "/"))
                                         select item.FileName).ToList())
                {
                    // Image entries are removed only when no autotest still references them, as
                    // decided by ImageHasReference.
                    if (!ImageHasReference(path))
                        this.FileArchiveInfo.Zip.RemoveEntry(path);
                }

                this.FileArchiveInfo.Save(false);
                this.FileArchiveInfo.RefreshVirtualFlag();

                // The key is the sum of the region id and its parent's id; for example, child
                // region 3 under parent 10 gives key 13.
                int key = this.Header.DatabaseRegion.Id + this.Header.DatabaseRegion.Parrent.Id;
                // Adds or replaces the archive path for this key, so the latest saved file is the
                // one recorded.
                if (DBContext.TemplateFiles.ContainsKey(key))
                {
                    DBContext.TemplateFiles[key] = this.FileArchiveInfo.file.FullName;
                }
                else
                {
                    DBContext.TemplateFiles.Add(key, this.FileArchiveInfo.file.FullName);
                }

                this.Modified = false;

                this.IsVirtual = false;
            }
            catch (Exception e)
            {
                AppUtility.Debug.Error(e.Message, e);
                //刪除暫存檔
                DBContext.Instance.deleteTempFolder();
                throw;
            }
        }

        #region INotifyPropertyChanged Members
        /// <summary>
        /// The field target keeps the event's subscribers out of serialization.
        /// </summary>
        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        /// <summary>
        /// Raises PropertyChanged and then sets Modified to true, so each property set through here
        /// also raises ModifiedChanged.
        /// </summary>
        private void Notify_PropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            this.Modified = true;
        }
    }
}
