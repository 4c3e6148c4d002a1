// Replacement of BestHTTP (HTTPMethods): the request methods the code uses.
namespace BestHTTP
{
    public enum HTTPMethods
    {
        Put
    }
}
