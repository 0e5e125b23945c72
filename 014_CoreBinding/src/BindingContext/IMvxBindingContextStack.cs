namespace Core.Binding.BindingContext
{
    /// <summary>
    /// The binding contexts that are inflating views, the innermost on top.
    /// </summary>
    public interface IMvxBindingContextStack<TContext>
    {
        /// <summary>
        /// The innermost context; the default when none is inflating.
        /// </summary>
        TContext Current { get; }

        void Push(TContext context);

        TContext Pop();
    }
}
