/*
 * Keeps one Digest per host name in a static dictionary, so every URI on the same host shares one
 * entry whatever its path or port.
 */
using System;
using System.Collections.Generic;

namespace BestHTTP.Authentication
{
    internal static class DigestStore
    {
        private static Dictionary<string, Digest> Digests = new Dictionary<string, Digest>();

        public static Digest Get(Uri uri)
        {
            Digest result = null;
            
            // A stored digest is returned only if it reports this URI as protected; no entry and
            // an unprotected URI both yield null.
            if (Digests.TryGetValue(uri.Host, out result) && !result.IsUriProtected(uri))
                return null;

            return result;
        }

        public static Digest GetOrCreate(Uri uri)
        {
            Digest result = null;

            if (!Digests.TryGetValue(uri.Host, out result))
                Digests.Add(uri.Host, result = new Digest(uri));

            return result;
        }

        public static void Remove(Uri uri)
        {
            Digests.Remove(uri.Host);
        }
    }
}
