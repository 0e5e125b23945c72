namespace Core.Binding.Bindings
{
    /// <summary>
    /// The direction in which a binding carries values between its source and its target.
    /// </summary>
    public enum BindingMode
    {
        /// <summary>The target binding's own default mode.</summary>
        Default,

        TwoWay,

        OneWay,

        /// <summary>The source value is set on the target once, when the binding is made.</summary>
        OneTime,

        /// <summary>Only the target's changes are written to the source.</summary>
        OneWayToSource
    }
}
