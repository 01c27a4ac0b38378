using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;

namespace PhyInterface.StructureTranslator.Instruments.BaseFileOi
{
    /// <summary>
    /// Reads a file of the older PC software as text lines.
    /// </summary>
    public class FileReaderRepository : IInstrumentFile
    {
        public List<string> ReadAllLines(FileInfo fileInfo, Encoding encoding)
        {
            if (fileInfo == null || !fileInfo.Exists)
            {
                return null;
            }

            return File.ReadAllLines(fileInfo.FullName, encoding).ToList();
        }
    }
}
