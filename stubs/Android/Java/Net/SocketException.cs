// Stand-in for the Android device and its .NET bindings: a failed socket operation.
namespace Java.Net
{
    public class SocketException : System.Exception
    {
        public SocketException(string message) : base(message)
        {
        }
    }
}
