using System;

namespace Core.Binding.Attributes
{
    /// <summary>
    /// Marks a target property whose value is set back to null once its binding is cleared, so that
    /// the view lets go of the source collection.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SetToNullAfterBindingAttribute : Attribute
    {
    }
}
