using System.Collections.Generic;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp
{
    /// <summary>
    /// A command for the instrument with the reply beginnings that end it well or with an error.
    /// </summary>
    public class IppCommand
    {
        public string CommandText { get; private set; }
        public List<string> PosSucfulEndings { get; private set; }
        public List<string> PosErrEndings { get; private set; }
        public bool IsProgressSupported { get; private set; }

        /// <summary>
        /// The package that ends the command is dropped from the reply.
        /// </summary>
        public bool RemoveSucEnding { get; private set; }

        public IppCommand(string commandText, List<string> posSucfulEndings, List<string> posErrEndings = null, bool isProgressSupported = false, bool removeSucEnding = true)
        {
            CommandText = commandText;
            PosSucfulEndings = posSucfulEndings ?? new List<string>();
            PosErrEndings = posErrEndings;
            IsProgressSupported = isProgressSupported;
            RemoveSucEnding = removeSucEnding;
        }
    }
}
