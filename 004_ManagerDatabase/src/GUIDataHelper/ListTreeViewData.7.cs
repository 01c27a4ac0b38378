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
        public void Save()
        {
            try
            {
                foreach (ZipEntry entry in this.Store.FileStore.Entries)
                {
                    if (entry.FileName.EndsWith(MStructure.ROOT_DIRECTORY))
                    {
                        StringWriter sw = new StringWriter();
                        XElement element = this.ToXML();

                        CRCheck crCheck = new CRCheck();
                        string dbCRC = crCheck.GetCRCString(element.ToString());
                        string crc = crCheck.GetCRCId(dbCRC);

                        //Databasefile id Attribute
                        element.SetAttributeValue(MStructure.Id.ToString(), crc);

                        element.Save(sw, SaveOptions.DisableFormatting);
                        this.Store.FileStore.UpdateEntry(entry.FileName, sw.ToString(), Encoding.UTF8);
                        break;
                    }
                }

                this.Store.Save();
            }
            catch (Exception ex)
            {
                Logger.Error("ListTreeViewdata", ex);
            }
        }

        public void SaveDemoFile()
        {

        }

        public void AddInstrumentsToXML()
        {

            try
            {
                this.InstrumentXml.Element.RemoveAll();

                var instruments = Instruments.Where(IsInstrumentFlagged);

                foreach (Instrument instrument in instruments)
                {
                    this.InstrumentXml.Element.Add(instrument.ToXml());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to get Instruments", ex);
            }

        }

        public void AddDownloadedData(string rootId, ListTreeViewData list, bool merge)
        {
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

                        if (idDictionary.Any(a => a.Key == structure.Id))
                        {
                            throw new Exception("ListTreeView.AddDownloadedData: Duplicate Id found:" + structure.ExternalId);
                        }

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
                                    if (structure.ParentID == MStructure.ROOT_DIRECTORY)
                                    {
                                        structure.ParentID = rootId;
                                    }
                                    else if (idDictionary[structure.ParentID] != null)
                                    {
                                        structure.ParentID = idDictionary[structure.ParentID];
                                    }

                                    idDictionary.Add(structure.Id, structure.ExternalId);
                                    structure.Id = structure.ExternalId;

                                    structure.Element.Attribute(MStructure.Id.ToString()).Value = structure.Id;

                                    this.Add(structure);
                                }
                            }
                            catch
                            {

                            }

                            continue;
                        }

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
                            if (idDictionary.Any(a => a.Key == TVD_measurement.Id))
                            {
                                throw new Exception("ListTreeView.AddDownloadedData: Duplicate Id found:" + TVD_measurement.ExternalId);
                            }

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
                        catch
                        {

                        }
                    }
                    #endregion
                }
                else
                {
                    #region Override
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

        public XElement ToXML()
        {
            //Add XML header
            XElement dbXML = new XElement(MStructure.Database.ToString());

            dbXML.Add(this.FilterController.ToXml());
            dbXML.Add(this.InstrumentXml.GetXELementObject());
            dbXML.Add(this.Instruments.BuildXml());

            return dbXML;
        }





        public string GetStructurePath(string id, bool includeMyself)
        {
            if (includeMyself)
            {
                return GetStructurePath(id);
            }

            var tvdObject = this.FirstOrDefault(a => a.Id == id);

            return GetStructurePath(tvdObject.ParentID);
        }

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
                    tree = tvdObject.Name + MStructure.ROOT_DIRECTORY + tree;
                }

                id = tvdObject.ParentID;

                tvdObject = this.FirstOrDefault(a => a.Id == id);
            }

            return tree;
        }

    }
}
