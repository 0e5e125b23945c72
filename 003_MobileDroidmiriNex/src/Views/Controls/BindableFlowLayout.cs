using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.ItemTemplateSelectors;
using Mobile.Droid.miriNex.Views.Composition;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A wrapping line of views, one for each item of <see cref="ItemsSource"/>, made by its
    /// <see cref="Adapter"/>.
    /// </summary>
    [Register("mirinex.BindableFlowLayout")]
    public sealed class BindableFlowLayout : RightAlignedLineOrColumnLayout
    {
        public BindableFlowLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Adapter = new BindableFlowLayoutAdapter(this);
        }

        public MvxAdapter Adapter { get; }

        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }
    }
}
