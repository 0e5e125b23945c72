using System;
using Core.Container.Attributes;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>
    /// The main window's keyboard events. The device's keyboard is not part of this build, so they
    /// are never raised here.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IKeyboardUIThreadEventsSource))]
    public sealed class KeyboardUIThreadEventsSource : IKeyboardUIThreadEventsSource
    {
        public event Action<float> KeyboardWillShowWithHeight;

        public event Action KeyboardWillHide;
    }
}
