/*
 * Keeps a tree of structure and measurement nodes in sync with a zip-backed database file and
 * merges downloaded nodes into it. Save builds one XML document with ToXML, stamps it with a
 * checksum-based id, writes it into the archive entry named after Folder.FileStructure, saves the
 * archive and clears Modified. AddDownloadedData puts a downloaded list into this one, either by
 * merging or by appending everything. Merging keeps a map from downloaded ids to ids in this list,
 * so structures must be handled before the measurements that point at them. GetStructurePath
 * climbs ParentID links to build a readable path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Manager.Util;
using Manager.Database.Interfaces;
using AppUtility;
using Ionic.Zip;


namespace Manager.Database.GUIDataHelper
{
    public partial class ListTreeViewData : BindingList<ITreeViewData>, INotifyPropertyChanged
    {
        /// <summary>
        /// Replaces the XML text of the file-structure entry and then saves the whole archive. Any
        /// exception is logged and swallowed, so Modified stays true when saving fails.
        /// </summary>
        public void Save()
        {
            try
            {
                foreach (ZipEntry entry in this.FileArchiveInfo.ZipArchive.Entries)
                {
                    // Only the entry whose file name equals the enum member's name is rewritten,
                    // for example an entry named "FileStructure".
                    if (entry.FileName.Equals(Enum.GetName(typeof(Folder), Folder.FileStructure)))
                    {
                        StringWriter sw = new StringWriter();
                        XElement element = this.ToXML();

                        CRCheck crCheck = new CRCheck();
                        // The checksum is taken over the XML before the Id attribute is set, so
                        // the stored id does not feed back into its own value.
                        string dbCRC = crCheck.GetCRCString(element.ToString());
                        string crc = crCheck.GetCRCId(dbCRC);

                        //Databasefile id Attribute
                        element.SetAttributeValue(MStructure.Id.ToString(), crc);

                        // The document is written without indentation, and that exact text becomes
                        // the entry content.
                        element.Save(sw, SaveOptions.DisableFormatting);
                        this.FileArchiveInfo.ZipArchive.UpdateEntry(entry.FileName, sw.ToString(), Encoding.UTF8);
                        // Only one entry is replaced, and the loop does not keep walking the
                        // archive's entries after one has been updated.
                        break;
                    }
                }

                // This runs even when no entry matched, in which case the archive is saved without
                // new XML and Modified is still cleared.
                this.FileArchiveInfo.Save(true);
                this.Modified = false;
            }
            catch (Exception ex)
            {
                Logger.Error("ListTreeViewdata", ex);
            }
        }

        public void SaveDemoFile()
        {

        }

        /// <summary>
        /// Rebuilds the instrument XML in the data source from scratch: old elements are removed
        /// first, so calling this twice does not duplicate entries. Any failure is rethrown wrapped
        /// with a fixed message.
        /// </summary>
        public void AddInstrumentsToXML()
        {

            try
            {
                this.XDataSource.XInstruments.RemoveAll();

                foreach (Instrument instrument in Instruments)
                {
                    this.XDataSource.XInstruments.Add(instrument.ToXML());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to get Instruments", ex);
            }

        }

        /// <summary>
        /// With merge false, every node of list is appended, and only root or empty parents are
        /// redirected to rootId. With merge true, structures are handled first, then measurements,
        /// using idDictionary to re-point children at the ids their parents got in this list.
        /// </summary>
        public void AddDownloadedData(string rootId, ListTreeViewData list, bool merge)
        {
            // Maps each downloaded node id to the id that node has in this list after the merge.
            Dictionary<string, string> idDictionary = new Dictionary<string, string>();
            try
            {
                if (merge)
                {
                    #region Merge
                    //Merge: Keep old Element and just add new ones

                    //Create new Nodes - Structures
                    foreach (var item in list.Where(a => a is TVDStructureObject))
                    {
                        TVDStructureObject structure = (TVDStructureObject)item;

                        // This throw sits outside the inner try, so a duplicate structure id is
                        // caught by the outer handler and ends the whole merge, measurements
                        // included.
                        if (idDictionary.Any(a => a.Key == structure.Id))
                        {
                            throw new Exception("ListTreeView.AddDownloadedData: Duplicate Id found:" + structure.ExternalId);
                        }

                        // A structure with an external id either already exists here, and only its
                        // comment is copied, or it is added under its external id.
                        if (structure.ExternalId != null)
                        {
                            try
                            {
                                var existing = this.FirstOrDefault(a => a.Id == structure.ExternalId);
                                if (existing != null)
                                {
                                    existing.Comment = structure.Comment;
                                    idDictionary.Add(structure.Id, structure.ExternalId);
                                }
                                else
                                {
                                    // A parent id missing from idDictionary makes the indexer
                                    // throw KeyNotFoundException; the inner catch logs it and this
                                    // structure is skipped. Parents must therefore come before
                                    // their children in list.
                                    if (structure.ParentID == MStructure.ROOT_DIRECTORY)
                                    {
                                        structure.ParentID = rootId;
                                    }
                                    else if (idDictionary[structure.ParentID] != null)
                                    {
                                        structure.ParentID = idDictionary[structure.ParentID];
                                    }

                                    idDictionary.Add(structure.Id, structure.ExternalId);
                                    // The node takes its external id, and the XML Id attribute is
                                    // set to match so the element and the object agree.
                                    structure.Id = structure.ExternalId;

                                    structure.Element.Attribute(MStructure.Id.ToString()).Value = structure.Id;

                                    this.Add(structure);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Error("Adding downloaded structure failed.", ex);
                            }

                            continue;
                        }

                        // A structure without an external id keeps its own id, which is mapped to
                        // itself. It hangs under an existing node with its ParentID if one is
                        // found, otherwise under rootId.
                        var parent = this.FirstOrDefault(a => a.Id == structure.ParentID);
                        if (parent != null)
                        {
                            structure.ParentID = parent.Id;
                        }
                        else
                        {
                            structure.ParentID = rootId;
                        }

                        idDictionary.Add(structure.Id, structure.Id);

                        this.Add(structure);
                    }

                    //Create new Nodes - Measurements
                    foreach (var item in list.Where(a => a is TVDMeasurement))
                    {
                        TVDMeasurement TVD_measurement = (TVDMeasurement)item;

                        try
                        {
                            // Unlike the structure loop, this check is inside the per-item try, so
                            // a duplicate measurement is only logged and the loop goes on.
                            if (idDictionary.Any(a => a.Key == TVD_measurement.Id))
                            {
                                throw new Exception("ListTreeView.AddDownloadedData: Duplicate Id found:" + TVD_measurement.ExternalId);
                            }

                            // Measurements are keyed on their own Id here. An existing one only
                            // gets its comment, and a new one is re-parented through idDictionary.
                            if (TVD_measurement.Id != null)
                            {
                                var existing = this.FirstOrDefault(a => a.Id == TVD_measurement.Id);
                                if (existing != null)
                                {
                                    existing.Comment = TVD_measurement.Comment;
                                    idDictionary.Add(TVD_measurement.Id, TVD_measurement.ExternalId);
                                }
                                else
                                {
                                    // The parent must have been recorded by the structure pass,
                                    // otherwise the indexer throws and the measurement is logged
                                    // and skipped.
                                    if (idDictionary[TVD_measurement.ParentID] != null)
                                    {
                                        TVD_measurement.ParentID = idDictionary[TVD_measurement.ParentID];
                                    }

                                    idDictionary.Add(TVD_measurement.Id, TVD_measurement.ExternalId);

                                    //Measurements can't have a record in the external db.
                                    TVD_measurement.Id = TVD_measurement.ExternalId ?? TVD_measurement.Id;

                                    TVD_measurement.Element.Attribute(MStructure.Id.ToString()).Value = TVD_measurement.Id;
                                    this.Add(TVD_measurement);
                                }
                            }
                            else
                            {
                                // A measurement with a null Id is never entered in idDictionary.
                                // It is attached to an existing parent or to rootId.
                                var parent = this.FirstOrDefault(a => a.Id == TVD_measurement.ParentID);
                                if (parent != null)
                                {
                                    TVD_measurement.ParentID = parent.Id;
                                }
                                else
                                {
                                    TVD_measurement.ParentID = rootId;
                                }

                                this.Add(TVD_measurement);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("Adding downloaded measurement failed.", ex);
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Override
                    // Override mode does no id checks or remapping, so nodes whose ids already
                    // exist in this list are added a second time.
                    foreach (var item in list)
                    {
                        if (item.ParentID == MStructure.ROOT_DIRECTORY || string.IsNullOrEmpty(item.ParentID))
                        {
                            item.ParentID = rootId;
                        }

                        this.Add(item);
                    }
                    #endregion
                }
            }

            catch (Exception ex)
            {
                Logger.Error("Adding downloaded Data failed.", ex);
            }
        }

        /// <summary>
        /// Builds the database document: a header, then a flat Data element with one element per
        /// structure, then instruments, then users.
        /// </summary>
        public XElement ToXML()
        {
            //Add XML header
            XElement dbXML = new XElement(MStructure.Database.ToString());

            // When no Header object is set, a copy of the header element already in the data
            // source is used instead.
            dbXML.Add(this.Header != null ? this.Header.ToXML() : new XElement(this.XDataSource.XHeader));

            // structure objects in a flat list, each with its measurements, inspections and autotests
            XElement data = new XElement(MStructure.Data.ToString());
            foreach (ITreeViewData structure in this.Where(a => a is TVDStructureObject))
            {
                if (structure.Element == null)
                    structure.CreateXMLElement();
                // The structure's element is copied, so the edits below leave the node's own
                // element untouched.
                XElement so = new XElement(structure.Element);
                so.SetAttributeValue(MStructure.Id.ToString(), structure.Id);
                so.SetElementValue(MStructure.Name.ToString(), structure.Name);
                so.SetElementValue(MStructure.ParentID.ToString(), structure.ParentID);
                so.SetElementValue(MStructure.ObjectID.ToString(), structure.ObjectID);
                so.SetElementValue(MStructure.Comment.ToString(), structure.Comment);
                // Old Measurements children are dropped and rebuilt from the list. A structure
                // with no children ends up with no Measurements element at all.
                so.Elements(MStructure.Measurements.ToString()).Remove();
                // Children are the non-structure nodes whose ParentID equals this structure's Id
                // and that have an element. A node without an element, or one whose parent is not
                // a structure, is not written.
                var children = this.Where(a => !(a is TVDStructureObject) && a.ParentID == structure.Id && a.Element != null).ToList();
                if (children.Count > 0)
                    so.Add(new XElement(MStructure.Measurements.ToString(), children.Select(a => new XElement(a.Element))));
                data.Add(so);
            }
            dbXML.Add(data);
            dbXML.Add(this.Instruments.BuildXml());
            dbXML.Add(this.Users.ToXElement());

            return dbXML;
        }





        /// <summary>
        /// With includeMyself false, the path ends at the parent, so the node's own name is left
        /// out. The id must exist in the list, because the found node is read without a null check.
        /// </summary>
        public string GetStructurePath(string id, bool includeMyself)
        {
            if (includeMyself)
            {
                return GetStructurePath(id);
            }

            var tvdObject = this.FirstOrDefault(a => a.Id == id);

            return GetStructurePath(tvdObject.ParentID);
        }

        /// <summary>
        /// Walks upward and puts each ancestor's name in front. For example, Pump (parent Line)
        /// under Line (parent Plant) gives "Plant//Line//Pump". An unknown id gives an empty
        /// string.
        /// </summary>
        public string GetStructurePath(string id)
        {
            ITreeViewData tvdObject;

            string tree = string.Empty;
            tvdObject = this.FirstOrDefault(a => a.Id == id);
            while (tvdObject != null)
            {
                if (tree == string.Empty)
                {
                    tree = tvdObject.Name;
                }
                else
                {
                    tree = tvdObject.Name + "//" + tree;
                }

                // The walk ends at the first ParentID that matches no node in the list, such as
                // the root's parent.
                id = tvdObject.ParentID;

                tvdObject = this.FirstOrDefault(a => a.Id == id);
            }

            return tree;
        }

    }
}
