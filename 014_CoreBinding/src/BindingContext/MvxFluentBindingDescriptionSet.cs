using System.Collections.Generic;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// The bindings that a view describes against its view model of type
    /// <typeparamref name="TSource"/>; <see cref="Apply"/> makes them all in the view's binding
    /// context, against its data context.
    /// </summary>
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
        where TOwningTarget : class, IMvxBindingContextOwner
    {
        #region Fields

        private readonly List<IMvxApplicableBindingDescription> _descriptions = new List<IMvxApplicableBindingDescription>();
        private readonly TOwningTarget _bindingContextOwner;

        #endregion

        public MvxFluentBindingDescriptionSet(TOwningTarget bindingContextOwner)
        {
            _bindingContextOwner = bindingContextOwner;
        }

        #region Public Methods

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget)
            where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(childTarget);
            _descriptions.Add(description);
            return description;
        }

        /// <summary>
        /// Makes the bindings in the order they were described; each reads the data context at once.
        /// </summary>
        public void Apply()
        {
            var context = _bindingContextOwner.BindingContext;
            foreach (var description in _descriptions)
            {
                var binding = description.CreateBinding();
                context.RegisterBinding(binding);
                binding.DataContext = context.DataContext;
            }

            _descriptions.Clear();
        }

        #endregion
    }
}
