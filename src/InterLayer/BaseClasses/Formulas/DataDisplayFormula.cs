/*
 * Holds display formulas and the list type that collects them. A formula's text lives in one of
 * two places, chosen by how the object was built. When built from XML or by Id and name, the text
 * is a file in the configured formulas folder. When built from a database row, the text is held in
 * memory. The read, write and content-setting methods each branch on the private _loadedFromSqlite
 * flag. IsSavable may create a placeholder file before it reports errors. IsFormulaConnected scans
 * the application's global entity collections for items whose Formulas list holds this formula's
 * Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using InterLayer.Common.Errors;
using InterLayer.DBParameters.DataSets.DataBaseBase;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using InterLayer.Measurements.DataSets.Limits;
using InterLayer.Measurements.DataSets.Measurement;
using InterLayer.Measurements.DataSets.Parameter;
using InterLayer.Measurements.DataSets.Result;
using SmartHelpers;

using static InterLayer.InterLayer;

namespace InterLayer.BaseClasses.Formulas
{
    /// <summary>
    /// Wraps a private List and keeps one rule in Add, Insert and AddRange: a null item, or an item
    /// whose Id is already present, is silently dropped. Contains, IndexOf and Remove use the
    /// list's own equality, not the Id.
    /// </summary>
    [Serializable]
    public class BaseObjectFormulas : IList<DataDisplayFormula>
    {
        #region Implementation of special List
        public IEnumerator<DataDisplayFormula> GetEnumerator()
        {
            return this._list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void AddRange(IEnumerable<DataDisplayFormula> items)
        {
            // Each item goes through Add, so duplicates inside items are dropped as well. For
            // example, Ids 3, 3, 5 added to an empty list leave two entries.
            if (items == null || !items.Any()) return;
            foreach (DataDisplayFormula item in items)
            {
                this.Add(item);
            }
        }

        public void Add(DataDisplayFormula item)
        {
            if (item == null) return;
            // The duplicate test is a linear scan by Id, so each Add costs O(n).
            if (this._list.Any(x => x.Id == item.Id)) return;
            this._list.Add(item);
        }

        public void Clear()
        {
            this._list.Clear();
        }

        public bool Contains(DataDisplayFormula item)
        {
            return this._list.Contains(item);
        }

        public void CopyTo(DataDisplayFormula[] array, int arrayIndex)
        {
            this._list.CopyTo(array, arrayIndex);
        }

        public bool Remove(DataDisplayFormula item)
        {
            return this._list.Remove(item);
        }

        public int RemoveAll(Predicate<DataDisplayFormula> match)
        {
            return this._list.RemoveAll(match);
        }

        public int Count
        {
            get { return this._list.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public int IndexOf(DataDisplayFormula item)
        {
            return this._list.IndexOf(item);
        }

        public void Insert(int index, DataDisplayFormula item)
        {
            if (item == null) return;
            // The same null and Id rules as Add apply. When the item is skipped, the index is
            // never checked.
            if (this._list.Any(x => x.Id == item.Id)) return;
            this._list.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            this._list.RemoveAt(index);
        }

        public DataDisplayFormula this[int index]
        {
            get
            {
                return this._list[index];
            }
            // The setter writes straight through with no null or Id check, so it can store a
            // duplicate Id that Add would refuse.
            set { this._list[index] = value; }
        }
        #endregion

        private readonly List<DataDisplayFormula> _list = new List<DataDisplayFormula>();
    }

    [Serializable]
    public class DataDisplayFormula : DataSetsBaseObject<DataDisplayFormula>
    {
        public FileInfo FormulaFile { get; set; }
        /// <summary>
        /// Formula text for database-loaded formulas. It is filled only through SetFormulaContent
        /// and stays empty for file-backed ones.
        /// </summary>
        private string _formulaContent = "";
        /// <summary>
        /// True when built from a DataRow. It makes GetFormulaFileContent return the in-memory text
        /// and makes every file-writing method refuse to act.
        /// </summary>
        private bool _loadedFromSqlite;

        public DataDisplayFormula(int id, string name) : base(id, name)
        {
        }

        public DataDisplayFormula(int id, string name, DataDisplayFormula parrent) : base(id, name, parrent)
        {
        }

        public DataDisplayFormula(XElement xElement) : base(xElement)
        {
            // The element holds a file name relative to the formulas folder. If the resolved file
            // does not exist, FormulaFile is left null, which makes IsSavable create a new file
            // later.
            if (!xElement.Element("FormulaFile").IsObjNullOrEmpty())
            {
                string path = Path.Combine(AppConfigInstance.XmlAppConfig.Formulas.XMLFormulasFolderPath, xElement.Element("FormulaFile").Value);
                this.FormulaFile = new FileInfo(path);
                if (!this.FormulaFile.Exists) this.FormulaFile = null;
            }
        }

        public DataDisplayFormula(DataRow row) : base(row)
        {
            this._loadedFromSqlite = true;
            // The FileName column is used as the path exactly as stored, without the formulas
            // folder. For this kind of formula the file is not read or written here.
            this.FormulaFile = new FileInfo(row["FileName"].ToString());
        }

        public string GetFormulaFileContent()
        {
            if (this._loadedFromSqlite == false)
            {
                // A file-backed formula with no file or a missing file yields null, not an empty
                // string.
                if (this.FormulaFile == null || !this.FormulaFile.Exists) return null;
            }
            if (!this._loadedFromSqlite)
            {
                string dataIn = "";
                // FileShare.ReadWrite lets the read succeed while another handle has the file open
                // for writing.
                using (FileStream fs = File.Open(this.FormulaFile.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (BufferedStream bs = new BufferedStream(fs))
                using (StreamReader sr = new StreamReader(bs))
                {
                    string str;
                    while ((str = sr.ReadLine()) != null)
                    {
                        // Every line gets Environment.NewLine appended, so line endings are
                        // normalised and the result always ends with a newline. For example,
                        // "a\nb" becomes "a", newline, "b", newline.
                        dataIn += (str + Environment.NewLine);
                    }
                }
                return dataIn;
            }
            else
            {
                return this._formulaContent;
            }
        }

        public bool WriteFormulaFileContent(string dataIn)
        {
            // Returns false for database-loaded formulas or when there is no file. Otherwise the
            // file is overwritten, not appended to.
            if (this._loadedFromSqlite) return false;
            if (this.FormulaFile == null) return false;
            using (StreamWriter sw = new StreamWriter(this.FormulaFile.FullName, false))
            {
                sw.Write(dataIn);
                sw.Flush();
            }
            return true;
        }

        internal string CreateNewFormulaFile()
        {
            if (this._loadedFromSqlite) return null;
            // The name is built from Id and Name. For example, Id 7 and Name "Gain" give
            // "7_Gain.ba" in the formulas folder. An existing file is neither overwritten nor
            // assigned to FormulaFile, but its path is still returned.
            FileInfo fInfo = new FileInfo(Path.Combine(AppConfigInstance.XmlAppConfig.Formulas.XMLFormulasFolderPath, $@"{this.Id}_{this.Name}.ba"));
            if (!fInfo.Exists)
            {
                this.FormulaFile = fInfo;
                WriteFormulaFileContent("#New formula file");
            }
            return fInfo.FullName;
        }

        public override SavableErrors IsSavable()
        {
            SavableErrors retErrors = new SavableErrors();
            retErrors.AddRange(base.IsSavable());
            if (this.FormulaFile == null || !this.FormulaFile.Exists)
            {
                string newFilePath = this.CreateNewFormulaFile();
                // A fresh FileInfo is built from the returned path because FileInfo caches Exists.
                // The instance stored by CreateNewFormulaFile was checked before the file was
                // written, so it would still report that the file is missing.
                if (newFilePath != null) this.FormulaFile = new FileInfo(newFilePath);
            }
            // Database-loaded formulas get null from CreateNewFormulaFile, so they reach this
            // error whenever their stored path does not exist on disk.
            if (this.FormulaFile == null || !this.FormulaFile.Exists)
            {
                retErrors.Add(new SavableError(nameof(DataDisplayFormula), null, this.Id, -1, SavableErrorEnum.IoError, "File not written!"));
            }
            return retErrors;
        }

        public XElement ToXml(string baseElement, int possitionIndex, int groupPossitionIndex)
        {
            XElement tmpRet = new XElement(baseElement, new XAttribute("Id", this.Id));
            if (!ToXmlBase(tmpRet, possitionIndex, groupPossitionIndex)) throw new Exception("Error in base.ToXmlBase - Formula");

            // Only the file name is written, which is the form the XElement constructor combines
            // with the formulas folder when reading it back.
            tmpRet.Add(new XElement("FormulaFile", this.FormulaFile?.Name));
            return tmpRet;
        }

        public void SetFormulaContent(string data)
        {
            // Only database-loaded formulas accept in-memory content. For file-backed ones the
            // call does nothing.
            if (!this._loadedFromSqlite) return;
            this._formulaContent = data;
        }

        public List<EntityDependedConnections> IsFormulaConnected()
        {
            List<EntityDependedConnections> retRelations = new List<EntityDependedConnections>();

            retRelations.AddRange(this.GetFormulaConnections<DataBaseBaseObject>(EntityType.BaseBaseObject, IntLayer.DbBaseObjects));
            retRelations.AddRange(this.GetFormulaConnections<DataBaseParameter>(EntityType.Parameter, IntLayer.DbParameters));
            retRelations.AddRange(this.GetFormulaConnections<Measurement>(EntityType.Measurement, IntLayer.Measurements));
            retRelations.AddRange(this.GetFormulaConnections<MeasurementParameter>(EntityType.MeasurementParameter, IntLayer.MeasurementParameters));
            retRelations.AddRange(this.GetFormulaConnections<MeasurementResultLimit>(EntityType.MeasurementLimit, IntLayer.MeasurementResultLimits));
            retRelations.AddRange(this.GetFormulaConnections<MeasurementResult>(EntityType.MeasurementResult, IntLayer.MeasurementResults));
            return retRelations;
        }

        private List<EntityDependedConnections> GetFormulaConnections<T>(EntityType typeIn, IEnumerable<DataSetsBaseObject<T>> enumerable) where T : DataSetsBaseObject<T>
        {
            List<EntityDependedConnections> retRelations = new List<EntityDependedConnections>();

            foreach (DataSetsBaseObject<T> item in enumerable)
            {
                // A connection is recorded when the item's Formulas hold an entry with this
                // formula's Id. Object identity is not used.
                if (item.Formulas.Any(x => x.Id == this.Id)) retRelations.Add(new EntityDependedConnections(typeIn, item));
            }

            return retRelations;
        }
    }
}
