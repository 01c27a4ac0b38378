/*
 * Holds the three Kopa text fields of an instrument or variant and copies them to and from XML
 * elements and SQLite rows. Empty values are skipped in both directions. ToXml omits empty fields,
 * and the readers set a property only when its source has a non-empty value. WriteFromSqlite fills
 * an existing object instead of creating one, so the loaders can write straight into an
 * instrument's or variant's KopaInfoData.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using SmartHelpers;
namespace InterLayer.Instruments
{
    [Serializable]
    public class KopaData
    {
        #region Properties
        public string KopaItemCode { get; set; }
        public string KopaItemName { get; set; }
        public string KopaShortItemName { get; set; }
        #endregion //!Properties

        #region Constructors
        /// <summary>
        /// Kopa constructor
        /// </summary>
        public KopaData()
        {

        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="kopaData"></param>
        public KopaData(KopaData kopaData)
        {
            // Strings are immutable, so sharing the references still leaves the copy independent
            // of the source.
            KopaItemCode = kopaData.KopaItemCode;
            KopaItemName = kopaData.KopaItemName;
            KopaShortItemName = kopaData.KopaShortItemName;
        }
        #endregion //!Constructors

        /// <summary>
        /// Xml output method
        /// </summary>
        /// <returns></returns>
        public XElement ToXml()
        {
            // A KopaData element is always returned, so an object with all three fields null or
            // empty produces an empty KopaData element.
            var retNode = new XElement("KopaData");
            //Add only if needed. (not empty or null)
            if (!string.IsNullOrEmpty(KopaItemCode))
            {
                retNode.Add(new XElement("KopaItemCode", KopaItemCode));
            }
            if (!string.IsNullOrEmpty(KopaItemName))
            {
                retNode.Add(new XElement("KopaItemName", KopaItemName));
            }
            if (!string.IsNullOrEmpty(KopaShortItemName))
            {
                retNode.Add(new XElement("KopaShortItemName", KopaShortItemName));
            }
            return retNode;
        }
        /// <summary>
        /// Xml input method 
        /// </summary>
        /// <param name="xElement"></param>
        /// <returns></returns>
        public static KopaData FromXml(XElement xElement)
        {
            // Any property whose check below fails keeps the null it gets from the parameterless
            // constructor.
            KopaData retValue = new KopaData();
            if (!xElement.Element("KopaItemCode").IsObjNullOrEmpty())
            {
                retValue.KopaItemCode = xElement.Element("KopaItemCode").Value;
            }
            if (!xElement.Element("KopaItemName").IsObjNullOrEmpty())
            {
                retValue.KopaItemName = xElement.Element("KopaItemName").Value;
            }
            if (!xElement.Element("KopaShortItemName").IsObjNullOrEmpty())
            {
                retValue.KopaShortItemName = xElement.Element("KopaShortItemName").Value;
            }
            return retValue;
        }
        /// <summary>
        /// Sqlite input
        /// </summary>
        /// <param name="kopaData"></param>
        /// <param name="row"></param>
        public static void WriteFromSqlite(KopaData kopaData, DataRow row)
        {

            // Checking the column first lets tables without a given Kopa column be read. A
            // database NULL turns into an empty string through ToString, so it leaves the current
            // value unchanged.
            if (row.Table.Columns.Contains("KopaItemCode") && !string.IsNullOrEmpty(row["KopaItemCode"].ToString()))
            {
                kopaData.KopaItemCode = row["KopaItemCode"].ToString();
            }
            if (row.Table.Columns.Contains("KopaItemName") && !string.IsNullOrEmpty(row["KopaItemName"].ToString()))
            {
                kopaData.KopaItemName = row["KopaItemName"].ToString();
            }

            if (row.Table.Columns.Contains("KopaShortItemName") && !string.IsNullOrEmpty(row["KopaShortItemName"].ToString()))
            {
                kopaData.KopaShortItemName = row["KopaShortItemName"].ToString();
            }

        }
    }
}
