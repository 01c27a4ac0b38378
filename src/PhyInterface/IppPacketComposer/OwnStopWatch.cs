using System.Diagnostics;

namespace PhyInterface.IppPacketComposer
{
    /// <summary>
    /// The own stop watch.
    /// </summary>
    internal class OwnStopWatch : Stopwatch
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        private int Id { get; set; }

        /// <summary>
        /// Gets or sets the guid.
        /// </summary>
        private string guid { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OwnStopWatch"/> class.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        public OwnStopWatch(int id)
        {
            this.Id = id;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OwnStopWatch"/> class.
        /// </summary>
        /// <param name="guid">
        /// The guid.
        /// </param>
        public OwnStopWatch(string guid)
        {
            this.guid = guid;
        }
    }
}
