using System;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// Keeps <see cref="IsActive"/> and raises an event on each change of it. It starts inactive.
    /// </summary>
    public abstract class ApplicationStateBase : IApplicationState
    {
        private bool _isActive;

        public event Action Activated;

        public event Action Deactivated;

        /// <summary>
        /// Setting the value it already has raises nothing.
        /// </summary>
        public bool IsActive
        {
            get => _isActive;
            protected set
            {
                if (_isActive == value)
                {
                    return;
                }

                _isActive = value;

                if (value)
                {
                    Activated.Raise();
                }
                else
                {
                    Deactivated.Raise();
                }
            }
        }
    }
}
