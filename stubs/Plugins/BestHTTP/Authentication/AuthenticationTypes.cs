// Replacement of BestHTTP (Authentication.AuthenticationTypes), for the copied Credentials.cs.
namespace BestHTTP.Authentication
{
    public enum AuthenticationTypes
    {
        Unknown
    }
}
