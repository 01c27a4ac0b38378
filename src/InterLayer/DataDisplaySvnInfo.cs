/*
 * Holds a local and an online repository revision number. Both start at -1 until a caller sets
 * them.
 */
namespace InterLayer
{
    public class DataDisplaySvnInfo
    {
        public long LocalRepositoryRevision { get; set; }
        public long OnLineRepositoryRevision { get; set; }

        public DataDisplaySvnInfo()
        {
            LocalRepositoryRevision = -1;
            OnLineRepositoryRevision = -1;
        }
    }
}
