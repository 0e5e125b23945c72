// Stand-in for the Android device and its .NET bindings: a Java class, here a .NET type.
namespace Java.Lang
{
    public sealed class Class : Object
    {
        private Class(System.Type type)
        {
            Type = type;
        }

        internal System.Type Type { get; }

        public static Class FromType(System.Type type)
        {
            return new Class(type);
        }
    }
}
