using System.IO;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces
{
    public enum InstrumentStorageBlockType
    {
        ProjectFile,
        XmlFile,
        AutotestFile,
        FolderFile
    }

    /// <summary>
    /// A project, xml file, autotest or folder in the instrument's memory, by its path there (backslash separated).
    /// </summary>
    public class InstrumentStorageBlock
    {
        public string WholePath { get; private set; }
        public InstrumentStorageBlockType Type { get; private set; }

        /// <summary>
        /// The project is the one open on the instrument.
        /// </summary>
        public bool IsOpened { get; set; }

        public InstrumentStorageBlock(string wholePath, InstrumentStorageBlockType type)
        {
            WholePath = wholePath;
            Type = type;
        }

        /// <summary>
        /// The last part of the path, without its extension.
        /// </summary>
        public string GetProjectName()
        {
            return Path.GetFileNameWithoutExtension(GetFileName());
        }

        /// <summary>
        /// The name of the folder the instrument converts the project into.
        /// </summary>
        public string GetTemporaryProjectName()
        {
            return GetProjectName() + ".tmp";
        }

        public string GetFullProjectPathAndName()
        {
            return WholePath;
        }

        private string GetFileName()
        {
            var parts = WholePath.Split('\\', '/');
            return parts[parts.Length - 1];
        }

        public override string ToString()
        {
            return GetFileName();
        }
    }
}
