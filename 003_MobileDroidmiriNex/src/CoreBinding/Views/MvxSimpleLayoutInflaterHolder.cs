/*
 * Wraps a layout inflater given at construction so it can be handed out through the
 * inflater-holder interface.
 */
using Android.Views;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
    public sealed class MvxSimpleLayoutInflaterHolder : IMvxLayoutInflaterHolder
    {
        public MvxSimpleLayoutInflaterHolder(LayoutInflater layoutInflater)
        {
            LayoutInflater = layoutInflater;
        }

        public LayoutInflater LayoutInflater { get; }
    }
}
