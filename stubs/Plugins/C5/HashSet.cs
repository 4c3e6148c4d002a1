// Replacement of the C5 generic collection library (C5.HashSet; the NuGet registry does not serve C5): a hash set over .NET's own, with C5's AddAll.
using System.Collections.Generic;

namespace C5
{
    public class HashSet<T> : System.Collections.Generic.HashSet<T>
    {
        public void AddAll(IEnumerable<T> items)
        {
            UnionWith(items);
        }
    }
}
