/*
 * Builds a DataTable-backed wizard table from XML and writes it back in the same shape. The
 * XElement constructor reads the table id, creates one typed column per column_definition, then
 * fills cells column by column. The first column that has a definition creates the rows, and later
 * columns write into those rows by position. ToXml emits one column_definition per column, with
 * one table_row per row. WizardTableList collects tables for binding, either as given or as new
 * instances carrying just the id.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;

namespace WData
{
 /// <summary>
 /// Wrapper for table from TBL_REF_TEMPLATE_TABLE_STRUCTURE
 /// </summary>
 public  class WizardTable
 {
     #region Constructors
     public WizardTable()
     {
     }
    /// <summary>
    /// C'Tor of wizzard table with given id from TBL_REF_TEMPLATE_TABLE_STRUCTURE
    /// </summary>
    /// <param name="tableid"></param>
     public WizardTable(int tableid)
     {
         TableId = tableid;
     }
    /// <summary>
    /// WizardTable from Xlement with the table structure
    /// </summary>
    /// <param name="xTable"></param>
     public WizardTable(XElement xTable)
     {
         Boolean first = true;
         DataRow dr = null;
         int index = 0;

         // A null element leaves TableId at 0 and the table without columns or rows.
         if (xTable == null)
             return;

         // Any exception, such as one from a missing child element or a failed conversion, is
         // passed to Debug.Writer. Columns and rows built before the failure stay in place.
         try
         {
             TableId = Int32.Parse(xTable.Element(Strings.Table_id).Value);

             DataColumn column = null;
             this.Table.BeginInit();

             var xCols =
                 from e in xTable.Element(Strings.Table_structure).Elements(Strings.Column_definition)
                 select e;

             foreach (XElement xCol in xCols)
             {
                 // The type name must resolve through Type.GetType, for example "System.Int32".
                 // ToXml writes DataType.FullName, which resolves this way for core types.
                 column = new DataColumn(xCol.Element(Strings.Column_name).Value, Type.GetType(xCol.Element(Strings.Column_type).Value));
                 this.Table.Columns.Add(column);
                
               }

             this.Table.EndInit();

              foreach (DataColumn aggColumn in this.Table.Columns)
             {
                 index = 0;
                 // Finds the definition again by column name so that its table_row values can be
                 // read in document order.
                 XElement xValue = xTable.Element(Strings.Table_structure).Elements(Strings.Column_definition).FirstOrDefault(e => e.Element(Strings.Column_name).Value == aggColumn.ColumnName);
                 if (xValue != null)
                 {
                     var xelements =
                         from e in xValue.Elements(Strings.Table_row)
                         select e;

                     foreach (var xelem in xelements)
                     {

                         // Row count comes from the first column with a definition. If it has 3
                         // entries, rows 0 to 2 are created. A later column with 4 entries would
                         // index Rows[3], which throws and ends up in the catch.
                         if (first == true)
                         {
                             dr = this.Table.NewRow();
                             this.Table.Rows.Add(dr);
                         }
                         else
                         {
                             dr = this.Table.Rows[index];
                         }
                         // Empty entries are skipped and the cell stays DBNull; ToXml writes
                         // DBNull back as an empty string.
                         if (String.IsNullOrEmpty(xelem.Value) == false)
                         {
                             // Converts the text to the column's type, for example "42" to an
                             // Int32 for an Int32 column.
                             dr[xValue.Element(Strings.Column_name).Value] = Convert.ChangeType(xelem.Value, aggColumn.DataType);
                         }
                         index = index + 1;
                     }
                     // Cleared only after a column that had a definition, so a column without a
                     // matching definition does not end row creation.
                     first = false;
                 }
             }
                 

         }
         catch (Exception ex)
         {
             Storyboard.Util.Debug.Writer(new Exception(Strings.Read_error, ex));
         }
     }

     #endregion

    /// <summary>
    /// The table as read by the constructor: its id and per column the name, type and the cell
    /// of each row.
    /// </summary>
     public XElement ToXml()
     {
         XElement structure = new XElement(Strings.Table_structure);
         foreach (DataColumn column in this.Table.Columns)
         {
             XElement definition = new XElement(Strings.Column_definition,
                 new XElement(Strings.Column_name, column.ColumnName),
                 new XElement(Strings.Column_type, column.DataType.FullName));
             foreach (DataRow row in this.Table.Rows)
             {
                 // A deleted row's values cannot be read this way, so it is written as an empty
                 // cell to keep every column's entries aligned by row.
                 object value = row.RowState == DataRowState.Deleted ? null : row[column];
                 definition.Add(new XElement(Strings.Table_row, value == null || value == DBNull.Value ? String.Empty : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)));
             }
             structure.Add(definition);
         }
         // Puts the id before the structure, the same order the constructor reads them in.
         return new XElement(WizardXml.Table, new XElement(Strings.Table_id, TableId), structure);
     }

    #region Public Properties
    /// <summary>
    /// TableId from TBL_REF_TEMPLATE_TABLE_STRUCTURE
    /// </summary>
      public int TableId
      {
          get { return _tableid; }
          set { _tableid = value; }
      }
    /// <summary>
    /// Structure of the table/columns
    /// </summary>
      public DataTable Table
      {
          get { return _table; }
          set { _table = value; }
      }
    #endregion 
    #region Element names
    private static class Strings
    {
        public const string Table_id = "table_id";
        public const string Table_structure = "table_structure";
        public const string Column_definition = "column_definition";
        public const string Column_name = "column_name";
        public const string Column_type = "column_type";
        public const string Table_row = "table_row";
        public const string Column_autoid = "Indexer";
        public const string Read_error = "Error while reading the wizard table";
    }
    #endregion
    #region Private members
    /// <summary>
    /// The table structure to store data (mostly empty table)
    /// </summary>
      private DataTable _table = new DataTable();
      private int _tableid;
    #endregion
     /// <summary>
     /// Adds an int column named "Indexer" that numbers new rows 0, 1, 2 and so on. It becomes the
     /// whole primary key, replacing any earlier key. Calling this twice on one table throws,
     /// because the column name already exists.
     /// </summary>
     public static void addAutoIncrementColumn(DataTable table)
     {
     	DataColumn autoIDColumn = new DataColumn(Strings.Column_autoid, typeof(int));
     
        autoIDColumn.AutoIncrement = true;
        autoIDColumn.AutoIncrementSeed = 0;
        autoIDColumn.AutoIncrementStep = 1;

        table.Columns.Add(autoIDColumn);        
        
        table.PrimaryKey = new DataColumn[] { autoIDColumn };       
       
    
     }
 }
 #region wizard table list
/// <summary>
///  Binding list of wizard tables
/// </summary>
 public class WizardTableList : BindingList<WizardTable>
 {
     public WizardTableList()
     {
     }

  /// <summary>
  /// Adds each table in order through Add, so binding listeners see one change per item.
  /// </summary>
  internal void AddRange(IEnumerable<WizardTable> content)
     {
         foreach (WizardTable t in content)
         {
             Add(t);
         }
     }

     /// <summary>
     /// Each new table copies just TableId, so the source tables' columns and rows are not carried
     /// over.
     /// </summary>
     internal void AddRangeTransformed(IEnumerable<WizardTable> elements)
     {
        foreach(var  t in elements)
         {
             Add (new WizardTable (t.TableId));
         }

     }

 }

     #endregion
}
