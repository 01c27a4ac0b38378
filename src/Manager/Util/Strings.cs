/*
 * Fixed texts: Manager.Util.Strings holds the messages and owner name of database files,
 * WData.Strings the element names of report-wizard tables.
 */
namespace Manager.Util
{
    public static class Strings
    {
        public static class Database
        {
            public const string DATABASE_FILE_INVALID = "The database file is invalid or damaged.";
            public const string DATABASE_VERSION_OWNER_MISMATCH = "The database file was written by another program version or owner.";
            /// <summary>
            /// Read from the application info when the class is first used, so it is static
            /// readonly rather than const; a null company gives an empty string, so this field is
            /// never null.
            /// </summary>
            public static readonly string DATABASE_VERSION_OWNER_COMPANY = Manager.AppUtility.ApplicationInfoMask.AppInfo.Company ?? string.Empty;
        }
    }
}

namespace WData
{
    public static class Strings
    {
        public const string Table_id = "Table_id";
        public const string Table_structure = "Table_structure";
        public const string Column_definition = "Column_definition";
        public const string Column_name = "Column_name";
        public const string Column_type = "Column_type";
        public const string Table_row = "Table_row";
        public const string Column_autoid = "Column_autoid";
        /// <summary>
        /// Unlike the other members, whose values equal their own names, this one holds an error
        /// message text.
        /// </summary>
        public const string include_data_aggregations = "Error while including the data aggregations";
    }
}
