namespace PhyInterface.StructureTranslator.SqliteManipulator
{
    /// <summary>
    /// The SQLite connection helper under the name the translator database code uses.
    /// </summary>
    public class SqliteBaseInterface : SqlLitePhyInterface.SqlLitePhyInterface
    {
        public SqliteBaseInterface(string inputFile, bool createFile = false)
            : base(inputFile, createFile)
        {
        }
    }
}
