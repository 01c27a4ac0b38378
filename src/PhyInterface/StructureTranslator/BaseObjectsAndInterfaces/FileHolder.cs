using System.Collections.Generic;
using PhyInterface.StructureTranslator.Helpers;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces
{
    /// <summary>
    /// A file or, with an empty file name, a folder of the instrument's memory, with what it holds.
    /// </summary>
    public class FileHolder
    {
        public string FolderName { get; private set; }
        public string FileName { get; private set; }
        public List<FileHolder> ChildList { get; private set; }
        public ByteArrayBuilder FileContent { get; set; }

        public FileHolder(string folderName, string fileName)
        {
            FolderName = folderName;
            FileName = fileName;
            ChildList = new List<FileHolder>();
        }

        /// <summary>
        /// The path on the instrument: folder and file name joined with a backslash.
        /// </summary>
        public string FullName
        {
            get { return string.IsNullOrEmpty(FileName) ? FolderName : FolderName + "\\" + FileName; }
        }
    }
}
