// Replacement of the C5 generic collection library (C5.HashDictionary; the NuGet registry does not serve C5): a hash dictionary over .NET's own.
using System.Collections.Generic;

namespace C5
{
    /// <summary>Add of a key already there and a read of a missing key throw, as in C5.</summary>
    public class HashDictionary<K, V> : Dictionary<K, V>, IDictionary<K, V>
    {
        IEnumerable<K> IDictionary<K, V>.Keys { get { return Keys; } }

        public bool Contains(K key)
        {
            return ContainsKey(key);
        }
    }
}
