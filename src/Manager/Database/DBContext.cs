using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Manager.Database
{
    /// <summary>
    /// The autotest template files used in this session, by the hash of their names.
    /// </summary>
    internal sealed class DBContext
    {
        private static readonly DBContext instance = new DBContext();
        private static readonly Dictionary<int, string> templateFiles = new Dictionary<int, string>();

        public static DBContext Instance
        {
            get { return instance; }
        }

        public static Dictionary<int, string> TemplateFiles
        {
            get { return templateFiles; }
        }

        /// <summary>
        /// Deletes the template files kept in the temporary folder and forgets them.
        /// </summary>
        public void deleteTempFolder()
        {
            string tempFolder = Path.GetFullPath(AppUtility.Constants.PATH_TO_DATABASE_FOLDER);
            foreach (KeyValuePair<int, string> entry in templateFiles.ToList())
            {
                if (Path.GetFullPath(entry.Value).StartsWith(tempFolder, StringComparison.OrdinalIgnoreCase))
                {
                    if (File.Exists(entry.Value))
                        File.Delete(entry.Value);
                    templateFiles.Remove(entry.Key);
                }
            }
        }
    }
}
