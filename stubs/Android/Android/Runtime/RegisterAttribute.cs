// Stand-in for the Android device and its .NET bindings: the Java name of a class.
using System;

namespace Android.Runtime
{
    /// <summary>
    /// Gives a class its Java name; the stand-in's LayoutInflater finds a view class by it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
