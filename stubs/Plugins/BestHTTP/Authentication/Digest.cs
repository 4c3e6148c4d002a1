// Replacement of BestHTTP (Authentication.Digest), for the copied DigestStore.cs: which uris of a host a digest covers.
using System;

namespace BestHTTP.Authentication
{
    public sealed class Digest
    {
        public Uri Uri { get; private set; }

        public Digest(Uri uri)
        {
            this.Uri = uri;
        }

        /// <summary>No server challenge (and so no list of protected paths) is kept: a digest covers every uri of its host.</summary>
        public bool IsUriProtected(Uri uri)
        {
            return string.Equals(uri.Host, Uri.Host, StringComparison.OrdinalIgnoreCase);
        }
    }
}
