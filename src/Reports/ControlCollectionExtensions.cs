using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Reports
{
    public static class ControlCollectionExtensions
    {
        /// <summary>
        /// The controls of the collection that match, with the controls they hold when recursive.
        /// </summary>
        public static IEnumerable<Control> Where(this Control.ControlCollection controls, Func<Control, bool> predicate, bool recursive)
        {
            foreach (Control control in controls)
            {
                if (predicate(control))
                    yield return control;

                if (recursive)
                {
                    foreach (Control child in control.Controls.Where(predicate, true))
                        yield return child;
                }
            }
        }
    }
}
