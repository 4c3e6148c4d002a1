// Replacement of BestHTTP (HTTPResponse): the answer to an HTTPRequest.
namespace BestHTTP
{
    public class HTTPResponse
    {
        /// <summary>The body of the answer, unpacked when it came gzipped.</summary>
        public byte[] Data { get; private set; }

        internal HTTPResponse(byte[] data)
        {
            Data = data;
        }
    }
}
