// Replacement of the C5 generic collection library (C5.IDictionary; the NuGet registry does not serve C5): the members the code calls.
using System.Collections.Generic;

namespace C5
{
    public interface IDictionary<K, V>
    {
        V this[K key] { get; set; }
        int Count { get; }
        IEnumerable<K> Keys { get; }
        void Add(K key, V value);
        bool Contains(K key);
        bool Remove(K key);
        void Clear();
    }
}
