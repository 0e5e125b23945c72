// Stand-in for the Android device and its .NET bindings: a text view's input type, gravity and input filters, kept.
using System;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    public partial class TextView
    {
        private IInputFilter[] _filters = Array.Empty<IInputFilter>();

        public InputTypes InputType { get; set; }

        public GravityFlags Gravity { get; set; }

        public IInputFilter[] GetFilters()
        {
            return _filters;
        }

        public void SetFilters(IInputFilter[] filters)
        {
            _filters = filters ?? Array.Empty<IInputFilter>();
        }
    }
}
