/*
 * Loads the structure of a zip-archived file into this list, and moves or copies its nodes.
 * SetDataSource opens the archive unless it is already open, parses the FileStructure entry into
 * XDataSource, checks its CRC and file owner outside debug mode, and then builds the header,
 * instruments and structure objects from the parsed document. MoveFunction rehangs a node's XML
 * under another node's Measurements container, while UpdateData and UpdateFunction only change
 * ParentID. CopyData and CopyFunction clone a node's element under a new Id, reset status and
 * results as needed, and pass the clone to Add so it becomes a new list node.
 */
namespace Manager.Database.GUIDataHelper
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Ionic.Zip;
    using Manager.Database.Exceptions;
    using Manager.Database.Interfaces;
    using Manager.Database.Properties;
    using Manager.Util;
    using PhyInterface.StructureTranslator.Helpers;

    /// <summary>
    /// Function DataBase, stores a BindingList of <see cref="ITreeViewData"/> in database.
    /// </summary>
    public partial class ListTreeViewData : BindingList<Manager.Database.Interfaces.ITreeViewData>, INotifyPropertyChanged
    {
        public void SetDataSource(ZipFileInfo zfile)
        {
            // The archive info is stored first, and an archive that is already open is reused
            // instead of being read again.
            this.FileArchiveInfo = zfile;
            bool ignoreCrcMismatch = false;
            try
            {
                if (this.FileArchiveInfo.ZipArchive == null)
                {
                    this.FileArchiveInfo.ZipArchive = ZipFile.Read(zfile.FileInfo.FullName);
                    // Entry names are always read as UTF-8, so names with non-ASCII characters can
                    // match.
                    this.FileArchiveInfo.ZipArchive.AlternateEncodingUsage = ZipOption.Always;
                    this.FileArchiveInfo.ZipArchive.AlternateEncoding = Encoding.UTF8;
                }
            }
            catch
            {
                throw new DbDataAccessException(Resources.ErrorPrintingFile);
            }

            #region find old struktur and xml struktur

            try
            {
                foreach (ZipEntry ze in this.FileArchiveInfo.ZipArchive.Entries)
                {
                    // The entry name must equal the Folder enum member name exactly; if no entry
                    // matches, nothing is parsed and the steps below work on the XDataSource as it
                    // already is.
                    if (ze.FileName.Equals(Enum.GetName(typeof(Folder), Folder.FileStructure)))
                    {
                        ze.AlternateEncoding = Encoding.UTF8;
                        // an entry of a new, not yet saved archive is read from its source stream
                        bool unsaved = ze.Source != ZipEntrySource.ZipFile;
                        // An entry whose source is not the zip file is read from its in-memory
                        // input stream. It is copied so that disposing the reader leaves the
                        // entry's own stream open, and an input stream that is not a MemoryStream
                        // fails the cast.
                        using (Stream readstream = unsaved ? (Stream)new MemoryStream(((MemoryStream)ze.InputStream).ToArray()) : ze.OpenReader())
                        {
                            using (System.IO.StreamReader sr = new StreamReader(readstream, Encoding.UTF8))
                            {
                                string buffer = sr.ReadToEnd();

                                // XDoc is replaced before the checks, so it holds the new document
                                // even when a check below rejects the file.
                                this.XDataSource.XDoc = XDocument.Parse(buffer);

                                Manager.Util.CRCheck crc = new Manager.Util.CRCheck();
                                // The CRC is computed over the whole entry text and compared with
                                // the root element's Id attribute.
                                string xmlcrcres = crc.OnlyCalc(buffer);

                                // Debug mode skips both this CRC check and the owner check below.
                                if (!AppSettings.DebugMode)
                                {
                                    if (!crc.IsEqual((string)this.XDataSource.XDoc.Root.Attribute(MStructure.Id.ToName()), xmlcrcres))
                                    {
                                        // A second calculation covers files in the older format; a
                                        // match there is accepted with a warning and also waives
                                        // the owner check.
                                        xmlcrcres = crc.CalcThisTree(buffer);
                                        if (crc.IsEqual((string)this.XDataSource.XDoc.Root.Attribute(MStructure.Id.ToName()), xmlcrcres))
                                        {
                                            ignoreCrcMismatch = true;
                                            MTrace.Write(Resources.CrcOfOldFormat, MTraceLevel.Warning);
                                        }
                                        else
                                        {
                                            // Falscher CRC Wert in der Datei entdeckt
                                            MTrace.Warning(Resources.WrongCrc);
                                            throw new DbPrintReadingException(Resources.ErrorReadingFile);
                                        }
                                    }
                                }

                                if (!AppSettings.DebugMode)
                                {
                                    // A missing FileOwner attribute counts as an empty name, and
                                    // surrounding spaces are trimmed before matching.
                                    string fileOwner = ((string)this.XDataSource.XHeader
                                        .Attribute(MStructure.FileOwner.ToName()) ?? string.Empty).Trim();

                                    // The owner name is mapped back to its key through the
                                    // constant table, and that key is then compared with the
                                    // configured owner.
                                    int ownerId = AppUtility.Constants.FileOwners
                                        .FirstOrDefault(entry => entry.Value == fileOwner).Key;

                                    if (AppSettings.Default.FileOwner != ownerId
                                        && !ignoreCrcMismatch)
                                    {
                                        // This exception, like the CRC one, is caught below and
                                        // reaches the caller as a reading error.
                                        throw new DbDataAccessException(Resources.WrongFileOwner);
                                    }
                                }
                            }
                            // Only the first matching entry is read.
                            break;
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                MTrace.Exception("true", exc);
                // Every failure in the search, parse and checks is traced and then rethrown as the
                // same reading exception.
                throw new DbPrintReadingException(Resources.ErrorReadingFile);
            }

            #endregion

            try
            {
                this.Header = new Header(this.XDataSource.XHeader);
                // Instruments are filled before the structure objects, and both parsers are given
                // this list. Name is set only after all three steps succeed.
                this.Instruments.AddRange(global::Manager.Database.Parser.StructureParser.ParseInstruments(this));
                this.AddRange(global::Manager.Database.Parser.StructureParser.ParseStructureObjects(this));
                this.Name = zfile.FileInfo.Name;
            }
            catch (System.Exception exc)
            {
                MTrace.Exception("true", exc);
                throw new DbPrintReadingException(Resources.ErrorReadingFile);
            }

        }

        /// <summary>
        /// Function to change the parent of a <see cref="TVDFunction"/>
        /// </summary>
        /// <param name="sourceFunctionTvd">Function TreeViewData to move</param>
        /// <param name="targetObjectTvd">TreeViewData the function is dropped on</param>
        /// <param name="direction">Drag and drop direction</param>
        public void MoveFunction(ITreeViewData sourceFunctionTvd, ITreeViewData targetObjectTvd, DragDropDirection direction)
        {

            #region Search objects in this.Database
            try
            {
                // Nothing happens when both nodes have the same runtime type. Otherwise only the
                // XML changes, and the list items and ParentID stay as they were.
                if (sourceFunctionTvd.GetType() != targetObjectTvd.GetType())
                {
                    // detach XElement from its old parent
                    if (sourceFunctionTvd.Element.Parent != null)
                        sourceFunctionTvd.Element.Remove();

                    // create Element <Measurements> in output Element Parent
                    if (targetObjectTvd.Element.Element(MStructure.Measurements.ToName()) == null)
                        targetObjectTvd.Element.SetElementValue(MStructure.Measurements.ToName(), "");

                    targetObjectTvd.Element
                        .Element(MStructure.Measurements.ToName()).Add(sourceFunctionTvd.Element);
                }
            }
            catch (Exception exc)
            {
                // Errors are traced and swallowed, so the caller is not told when a move fails.
                MTrace.Exception("false", exc);
            }
            #endregion
        }

        /// <summary>
        /// Function to update a <see cref="TVDFunction"/> in database.
        /// </summary>
        /// <param name="sourcetvd">TreeViewData to update.</param>
        /// <param name="parent">New parent TreeViewData.</param>
        public void UpdateData(ITreeViewData sourcetvd, ITreeViewData parent)
        {
            // Only the parent id changes; the node keeps its place in the list, and its XML is
            // untouched.
            sourcetvd.ParentID = parent.Id;
        }

        /// <summary>
        /// Function to copy a <see cref="ITreeViewData"/> in database with a new id
        /// </summary>
        /// <param name="sourcetvd">Object to copy</param>
        /// <param name="parent">Parent of the copy</param>
        /// <param name="pasteMeasurements">True to paste measurements</param>
        public ITreeViewData CopyData(ITreeViewData sourcetvd, ITreeViewData parent, bool pasteMeasurements)
        {
            if (sourcetvd.Element == null)
                throw new DbDataObjectsNotLoadedException(Resources.DataObjectsNotLoaded);
            XElement xe = new XElement(sourcetvd.Element);
            try
            {
                // A fresh GUID gives the copy its own Id, so it cannot clash with the source.
                xe.SetAttributeValue(MStructure.Id.ToName(), Guid.NewGuid());

                // Copy Measurements?
                if (pasteMeasurements && sourcetvd.GetType() == typeof(TVDMeasurement))
                {
                    xe.SetElementValue(MStructure.Status.ToName(), (int)LoadStatus.Loaded);
                    if (!AppSettings.DebugMode)
                    {
                        ResetResults(xe);
                    }
                    // CheckState.Unchecked is 0, the same value Add writes for a loaded
                    // measurement.
                    xe.SetElementValue(MStructure.MeasurementParameter.ToName(), (int)CheckState.Unchecked);
                }
                else if (sourcetvd.GetType() == typeof(TVDStructureObject))
                {
                    // parent must not be null for a structure object copy, because its Id becomes
                    // the copy's ParentID.
                    xe.SetElementValue(MStructure.ParentID.ToName(), parent.Id);

                    //Delete Measurments
                    foreach (XElement lxe in xe.Descendants(MStructure.Measurements.ToName()).ToList())
                        lxe.Remove();
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }

            // Add builds the node from the prepared clone and appends it, with no further result
            // stripping.
            return
                sourcetvd = this.Add(xe, parent, false);
        }

        /// <summary>
        /// Function to update a <see cref="TVDFunction"/> in database.
        /// </summary>
        /// <param name="sourcetvd">Function TreeViewData</param>
        /// <param name="parent">New parent TreeViewData</param>
        public void UpdateFunction(ITreeViewData sourcetvd, ITreeViewData parent)
        {
            try
            {
                // Removing the node and adding it again moves it to the end of the list and raises
                // a delete event and an add event, unlike UpdateData.
                this.Remove(sourcetvd);
                sourcetvd.ParentID = parent.Id;
                this.Add(sourcetvd);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }


        /// <summary>
        /// Clears the measured values and statuses of the results of a copied measurement.
        /// </summary>
        private static void ResetResults(XElement measurement)
        {
            // Setting a child to null removes it, so every Result descendant loses its Value and
            // Status elements; a Result without them stays as it is.
            foreach (XElement result in measurement.Descendants(MStructure.Result.ToName()))
            {
                result.SetElementValue(MStructure.Value.ToName(), null);
                result.SetElementValue(MStructure.Status.ToName(), null);
            }
        }

        public void CopyFunction(ITreeViewData sourcetvd, ITreeViewData parent)
        {
            // Unlike CopyData, the clone is treated as a measurement whatever the node type is,
            // and its status becomes Saved instead of Loaded.
            if (sourcetvd.Element == null)
                throw new DbDataObjectsNotLoadedException(Resources.DataObjectsNotLoaded);
            try
            {
                var xe = new XElement(sourcetvd.Element);
                xe.SetAttributeValue(MStructure.Id.ToName(), Guid.NewGuid());
                xe.SetElementValue(MStructure.Status.ToName(), (int)LoadStatus.Saved);
                if (!AppSettings.DebugMode)
                {
                    ResetResults(xe);
                }
                xe.SetElementValue(MStructure.MeasurementParameter.ToName(), (int)CheckState.Unchecked);
                var xe2 = this.Add(xe, parent, false);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }
}
