/*
 * Wraps one SQLite connection behind string-based helpers for queries, inserts, updates, deletes,
 * table creation and clearing. The constructors only build a connection string. The first call
 * that runs SQL opens the connection, and every later call shares it until Dispose closes it.
 * Insert and Update double single quotes in values, while table names, column names and where
 * clauses go into the SQL text unchanged. The bool helpers turn a failing statement into false,
 * whereas GetDataTable, ExecuteNonQuery and ExecuteScalar let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SQLiteConnection = Mono.Data.Sqlite.SqliteConnection;
using SQLiteCommand = Mono.Data.Sqlite.SqliteCommand;
using SQLiteDataReader = Mono.Data.Sqlite.SqliteDataReader;

namespace SqlLitePhyInterface
{
    public class SqlLitePhyInterface : IDisposable
    {
        private SQLiteConnection _cnn;
        private string dbConnection = string.Empty;

        public const string SqLitePassword = "<GENERAL_DATABASE_PASSWORD>";
        public const string SqlLiteLanguagePassword = "<LANGUAGE_DATABASE_PASSWORD>";

        public enum DataBaseType
        {
            GeneralDataBase = 0,
            LanguageTranslationDataBase = 1,
        }


        #region constructors
        public SqlLitePhyInterface()
        {
            dbConnection = string.Empty;
        }

        /// <summary>
        /// The password is chosen by database type but added only when passwordProtected is true.
        /// Opening is deferred, so a bad path or password surfaces on the first SQL call, not here.
        /// </summary>
        public SqlLitePhyInterface(string inputFile, bool createFile = false, bool passwordProtected = false, DataBaseType dataBaseType = DataBaseType.GeneralDataBase)
        {
            string password = SqLitePassword;
            if (dataBaseType == DataBaseType.LanguageTranslationDataBase)
                password = SqlLiteLanguagePassword;
            if (createFile)
                CreateFile(inputFile);



            dbConnection = String.Format("Data Source={0}", inputFile);
            if (passwordProtected)
                dbConnection += String.Format(";Password={0}", password);
        }

        /// <summary>
        /// Each pair is joined as "key=value; " and the trailing space trimmed, so {Data Source:
        /// a.db, Version: 3} becomes "Data Source=a.db; Version=3;". An empty dictionary makes the
        /// Substring call throw.
        /// </summary>
        public SqlLitePhyInterface(Dictionary<string, string> connectionOpts)
        {
            string str = "";
            foreach (var kvp in connectionOpts)
            {
                str += String.Format("{0}={1}; ", kvp.Key, kvp.Value);
            }
            str = str.Trim().Substring(0, str.Length - 1);
            dbConnection = str;
        }
        #endregion
        private void CreateFile(string fileName)
        {
            SQLiteConnection.CreateFile(fileName);
        }
        /// <summary>
        /// Opens only when _cnn is null, so after Dispose the next SQL call opens a fresh
        /// connection from the same string.
        /// </summary>
        private void TryOpenConnection()
        {
            if ( _cnn == null)
            {
                _cnn = new SQLiteConnection(dbConnection);
                _cnn.Open();
            }
        }

        /// <summary>
        /// Any failure, from opening through loading, is rethrown as a plain Exception carrying
        /// only the original message.
        /// </summary>
        public DataTable GetDataTable(string sql)
        {
            DataTable dt = new DataTable();
            try
            {
                TryOpenConnection();
                using (SQLiteCommand mycommand = new SQLiteCommand(_cnn) { CommandText = sql })
                using (SQLiteDataReader reader = mycommand.ExecuteReader())
                {
                    dt.Constraints.Clear();
                    dt.Load(reader);
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            return dt;
        }
        public int ExecuteNonQuery(string sql)
        {
            TryOpenConnection();
            using (SQLiteCommand mycommand = new SQLiteCommand(_cnn))
            {
                mycommand.CommandText = sql;
                return mycommand.ExecuteNonQuery();
            }
        }

        public string ExecuteScalar(string sql)
        {
            TryOpenConnection();
            using (SQLiteCommand mycommand = new SQLiteCommand(_cnn))
            {
                mycommand.CommandText = sql;
                object value = mycommand.ExecuteScalar();
                if (value != null)
                {
                    return value.ToString();
                }
                return "";
            }
        }
        /// <summary>
        /// Each pair becomes " key = 'value',", and the last comma is then cut; {Name: O'Hara}
        /// gives "set  Name = 'O''Hara'". With an empty dictionary the set list stays empty, the
        /// statement fails and false is returned.
        /// </summary>
        public bool Update(String tableName, Dictionary<String, String> data, String where)
        {
            String vals = "";
            Boolean returnCode = true;
            if (data.Count >= 1)
            {
                foreach (KeyValuePair<String, String> val in data)
                {
                    vals += String.Format(" {0} = '{1}',", val.Key.ToString(), val.Value.ToString().Replace("'", "''"));
                }
                vals = vals.Substring(0, vals.Length - 1);
            }
            try
            {
                this.ExecuteNonQuery(String.Format("update {0} set {1} where {2};", tableName, vals, where));
            }
            catch
            {
                returnCode = false;
            }
            return returnCode;
        }

        public bool Delete(String tableName, String where)
        {
            Boolean returnCode = true;
            try
            {
                this.ExecuteNonQuery(String.Format("delete from {0} where {1};", tableName, where));
            }
            catch (Exception)
            {
                returnCode = false;
            }
            return returnCode;
        }
        /// <summary>
        /// A null or empty value is written as '' rather than NULL. An empty dictionary makes
        /// Substring throw before the try block, so that case raises an exception instead of
        /// returning false.
        /// </summary>
        public bool Insert(String tableName, Dictionary<String, String> data)
        {
            String columns = "";
            String values = "";
            Boolean returnCode = true;
            foreach (KeyValuePair<String, String> val in data)
            {
                columns += String.Format(" {0},", val.Key.ToString());
                values += string.Format(" '{0}',", string.IsNullOrEmpty(val.Value) ? null : val.Value.Replace("'", "''"));
            }
            columns = columns.Substring(0, columns.Length - 1);
            values = values.Substring(0, values.Length - 1);
            try
            {
                this.ExecuteNonQuery(String.Format("insert into {0}({1}) values({2});", tableName, columns, values));
            }
            catch (Exception)
            {
                returnCode = false;
            }
            return returnCode;
        }


        /// <summary>
        /// Deletes all rows of every table listed in SQLITE_MASTER but keeps the tables.
        /// ClearTable's result is ignored, so this returns false only when listing the tables
        /// fails.
        /// </summary>
        public bool ClearDB()
        {
            try
            {
                DataTable tables;
                tables = this.GetDataTable("select NAME from SQLITE_MASTER where type='table' order by NAME;");
                foreach (DataRow table in tables.Rows)
                {
                    this.ClearTable(table["NAME"].ToString());
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool ClearTable(String table)
        {
            try
            {
                this.ExecuteNonQuery(String.Format("delete from {0};", table));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Each item must be a full column definition such as "Id INTEGER". An empty list throws
        /// from Substring rather than returning false.
        /// </summary>
        public bool CreateTable(String tableName, List<string> data)
        {
            Boolean returnCode = true;
            string columns = Enumerable.Aggregate(data, "", (current, val) => current + String.Format(" {0},", val));

            columns = columns.Substring(0, columns.Length - 1);
            try
            {
                this.ExecuteNonQuery(String.Format("CREATE TABLE {0}({1});", tableName, columns));
            }
            catch (Exception)
            {
                returnCode = false;
            }
            return returnCode;
        }

        /// <summary>
        /// _cnn is null until a SQL call has opened it, so one must run first.
        /// </summary>
        public void ChangePassword(string password)
        {
            _cnn.ChangePassword(password);
        }

     
        

        /// <summary>
        /// Exceptions while closing are swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_cnn != null)
                {
                    _cnn.Close();
                    _cnn = null;
                    GC.Collect();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
