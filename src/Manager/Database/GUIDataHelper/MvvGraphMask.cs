/*
 * Wraps the MvvGraph given at construction and exposes it read-only; nothing here changes it.
 */
using System.Drawing.Imaging;
using Manager.Util;
using PhyInterface.BaseStructures;

namespace Manager.Database.GUIDataHelper
{
    public class MvvGraphMask
    {
        MvvGraph _mvvGraph;

        public MvvGraphMask(MvvGraph mvvGraph)
        {
            this._mvvGraph = mvvGraph;
        }

        public MvvGraph MvvGraph { get { return _mvvGraph; } }
    }
}
