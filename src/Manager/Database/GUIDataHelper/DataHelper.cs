/*
 * Lists the data categories the GUI can group database content by, each labelled for display
 * through the HumanReadable attribute, numbered 1 to 6.
 */
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    public class DataHelper
        {   

            public enum CategoryIndex
            {
                [HumanReadable("Results")]
                Results = 1,
                [HumanReadable("Subresults")]
                SubResults = 2,
                [HumanReadable("Limits")]
                Limits = 3,
                [HumanReadable("Parameters")]
                Parameters = 4,
                [HumanReadable("Graphs")]
                Graphs = 5,
                [HumanReadable("Measurement")]
                Measurement = 6,
                /// <summary>
                /// Unknown sits at 999, outside the 1 to 6 run, so it never equals another
                /// category's value.
                /// </summary>
                [HumanReadable("Unknown")]
                Unknown = 999
            }
        }//end class DataHelper
}
