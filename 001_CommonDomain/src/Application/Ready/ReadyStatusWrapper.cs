/*
 * Combines several ready-status providers into one status that is recomputed from all of them
 * whenever any one reports a change. Dispose detaches the handlers that the constructor attached.
 */
using System;
using System.Linq;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Ready while every wrapped provider is ready. It follows their changes until disposed.
    /// </summary>
    public abstract class ReadyStatusWrapper : ReadyStatusProviderBase, IDisposable
    {
        private readonly IReadyStatusProvider[] _providers;

        protected ReadyStatusWrapper(params IReadyStatusProvider[] providers) : base(ThreadKind.Ui)
        {
            _providers = providers;
            foreach (var provider in _providers)
            {
                provider.IsReadyChanged += UpdateIsReady;
            }

            // The starting value is set without raising events. With no providers it is true,
            // since All over an empty list is true.
            InitializeIsReadyWithoutTriggeringEvents(AllReady());
        }

        private bool AllReady()
        {
            return _providers.All(p => p.IsReady);
        }

        private void UpdateIsReady()
        {
            IsReady = AllReady();
        }

        public virtual void Dispose()
        {
            foreach (var provider in _providers)
            {
                provider.IsReadyChanged -= UpdateIsReady;
            }
        }
    }
}
