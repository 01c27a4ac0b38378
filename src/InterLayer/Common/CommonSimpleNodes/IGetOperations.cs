/*
 * Lookup contract for T by exact name, by integer id, or by name substring.
 */
using System.Collections.Generic;

namespace InterLayer.Common.CommonSimpleNodes
{
    public interface IGetOperations<T>
    {
        T GetByName(string name);

        T GetById(int id);

        IEnumerable<T> ContainsInName(string name);
    }
}
