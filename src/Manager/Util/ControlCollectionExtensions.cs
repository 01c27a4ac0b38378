using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Manager.Util
{
    public static class ControlCollectionExtensions
    {
        /// <summary>
        /// The child controls as a list.
        /// </summary>
        public static List<Control> ToList(this Control.ControlCollection controls)
        {
            return controls.Cast<Control>().ToList();
        }
    }
}
