// Stand-in for the Android device and its .NET bindings: a host name that does not resolve.
namespace Java.Net
{
    public class UnknownHostException : System.Exception
    {
        public UnknownHostException(string host) : base(host)
        {
        }
    }
}
