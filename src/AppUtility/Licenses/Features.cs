/*
 * A List of Feature entries that adds no members of its own.
 */
namespace AppUtility.Licenses
{
    using System.Collections.Generic;

    public class Features : List<Feature>
    {
        public Features()
        {
        }
    }
}
