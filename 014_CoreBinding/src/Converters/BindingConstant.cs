namespace Core.Binding.Converters
{
    /// <summary>
    /// Values with a meaning for the binding engine.
    /// </summary>
    public static class BindingConstant
    {
        /// <summary>
        /// A converter's answer meaning "no value": the binding leaves its target as it is.
        /// </summary>
        public static readonly object UnsetValue = new object();
    }
}
