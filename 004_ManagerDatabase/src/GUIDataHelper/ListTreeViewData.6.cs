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
            this.DataSource = zfile;
            try
            {
                if (this.DataSource.ZipFile == null)
                {
                    this.DataSource.ZipFile = ZipFile.Read(zfile.FileInfo.FullName);
                    this.DataSource.ZipFile.AlternateEncodingUsage = ZipOption.Always;
                    this.DataSource.ZipFile.AlternateEncoding = Encoding.UTF8;
                }
            }
            catch
            {
                throw new DbDataAccessException(Resources.ErrorPrintingFile);
            }

            #region find old struktur and xml struktur

            try
            {
                foreach (ZipEntry ze in this.DataSource.ZipFile.Entries)
                {
                    if (ze.FileName.Equals(Enum.GetName(typeof(Folder), Folder.FileStructure)))
                    {
                        ze.AlternateEncoding = Encoding.UTF8;
                        using (Ionic.Crc.CrcCalculatorStream readstream = ze.OpenReader())
                        {
                            using (System.IO.StreamReader sr = new StreamReader(readstream, Encoding.UTF8))
                            {
                                string buffer = sr.ReadToEnd();

                                this.XMLProperty.Document = XDocument.Parse(buffer);

                                Manager.Util.CRCheck crc = new Manager.Util.CRCheck();
                                string xmlcrcres = crc.OnlyCalc(buffer);

                                if (!AppSettings.DebugMode)
                                {
                                    if (!crc.IsEqual(this.XMLProperty.Document.Root.Element(MStructure.Id.ToName()).Value, xmlcrcres))
                                    {
                                        xmlcrcres = crc.CalcThisTree(buffer);
                                        if (crc.IsEqual(this.XMLProperty.Document.Root.Element(MStructure.Id.ToName()).Value, xmlcrcres))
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
                                    string fileOwner = this.XMLProperty.Document.Root
                                        .Element(MStructure.Header.ToName())
                                        .Element(MStructure.FileOwner.ToName()).Value.Trim();

                                    int ownerId = FileOwners.All
                                        .FirstOrDefault(entry => entry.Value == fileOwner).Key;

                                    if (int.Parse(Convert.ToString(AppSettings.Default.FileOwner)) != ownerId
                                        && !ignoreCrcMismatch)
                                    {
                                        throw new DbDataAccessException(Resources.WrongFileOwner);
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                MTrace.Exception("true", exc);
                throw new DbPrintReadingException(Resources.ErrorReadingFile);
            }

            #endregion

            try
            {
                this.MoveListToSQL(this.XMLProperty.Functions.ToList());
                this.Structure.Load(this.GetStructure());
                this.LastIndex = this.GetLastIndex();
                this.FileName = zfile.FileInfo.Name;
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
                xe.Element(MStructure.Id.ToName()).SetValue(Guid.NewGuid());

                // Copy Measurements?
                if (pasteMeasurements && sourcetvd.GetType() == typeof(TVDMeasurement))
                {
                    xe.SetElementValue(MStructure.Status.ToName(), (int)LoadStatus.Loaded);
                    if (!AppSettings.DebugMode)
                    {
                        ResetResults(xe);
                    }
                    xe.SetChildValue(MStructure.MeasurementParameter.ToName(), (int)CheckState.Unchecked);
                }
                else if (sourcetvd.GetType() == typeof(TVDStructureObject))
                {
                    xe.SetElementValue(MStructure.ParentID.ToName(), parent.Id);

                    //Delete Measurments
                    foreach (XElement lxe in xe.Descendants(MStructure.Measurements.ToName()))
                        lxe.Remove();
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }

            return
                sourcetvd = this.AddItem(xe, parent, (int)LoadStatus.Saved != 0);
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
                this.Remove(sourcetvd);
                sourcetvd.Parent = parent;
                this.Add(sourcetvd);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }


        public void CopyFunction(ITreeViewData sourcetvd, ITreeViewData parent)
        {
            if (sourcetvd.Element == null)
                throw new DbDataObjectsNotLoadedException(Resources.DataObjectsNotLoaded);
            try
            {
                var xe = new XElement(sourcetvd.Element);
                xe.Element(MStructure.Id.ToName()).SetValue(Guid.NewGuid());
                xe.SetElementValue(MStructure.Status.ToName(), (object)(int)LoadStatus.Saved);
                if (!AppSettings.DebugMode)
                {
                    ResetResults(xe);
                }
                xe.SetChildValue(MStructure.MeasurementParameter.ToName(), (int)CheckState.Unchecked);
                var xe2 = this.AddItem(xe, parent, (int)LoadStatus.Saved != 0);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }
}
