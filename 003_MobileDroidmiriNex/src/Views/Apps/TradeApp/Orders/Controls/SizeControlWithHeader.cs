/*
 * Android view that shows a size editor below a header made of two text lines, and passes theme
 * and color calls on to that editor. CreateBindings gives the inner SizeControl the view model's
 * SizeViewModel and binds the two header texts. Prebind sets the first values directly. The color
 * and theme methods can be called at any time and skip any child that IsDisposedByAndroid reports
 * as disposed.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Common.Domain.Application.Themes;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.SizeControl;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using System;
using Core.Framework.Extension.System;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls
{
    [Register("mirinex.SizeControlWithHeader")]
    public sealed class SizeControlWithHeader : BindableConstraintView<SizeControlWithHeader, ISizeViewModelWithDescription>
    {
        #region Child views

        /// <summary>
        /// Each access runs FindViewById again and caches nothing, so the child is looked up in the
        /// current view tree every time. The null-forgiving mark only silences the compiler, which
        /// is why the color methods still test for null.
        /// </summary>
        private SizeControl SizeControl => FindViewById<SizeControl>(Resource.Id.sizeControl)!;
        private TextView SizeNameTextView => FindViewById<TextView>(Resource.Id.sizeNameTextView)!;
        private TextView SizeKindDescriptionTextView => FindViewById<TextView>(Resource.Id.sizeKindDescriptionTextView)!;

        #endregion

        // Constructors must be defined for section AXML Resource Wiring and for section XML Layout Constructors
        public SizeControlWithHeader(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.view_size_control_with_header;

        public override InflatePriority InflatePriority => InflatePriority.Medium;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SizeControlWithHeader, ISizeViewModelWithDescription> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindDataContext(SizeControl, vm => vm.SizeViewModel)
                .BindText(SizeNameTextView, vm => vm.SizeName)
                .BindText(SizeKindDescriptionTextView, vm => vm.SizeKindDescription);
        }

        /// <summary>
        /// Sets the inner editor's data context and the size name directly, but not the size kind
        /// description; that text is filled only by the binding set up in CreateBindings.
        /// </summary>
        public override BindMode Prebind(ISizeViewModelWithDescription viewModel)
        {
            base.Prebind(viewModel);

            SizeControl.DataContext = viewModel.SizeViewModel;
            SizeNameTextView.Text = viewModel.SizeName;

            return BindMode.Lazy;
        }

        /// <summary>
        /// The two header texts get the color after ToAndroidColor converts it, while SizeControl
        /// is handed the unconverted domain color.
        /// </summary>
        public void SetSecondaryColors(Color color)
        {
            if (SizeNameTextView != null && !SizeNameTextView.IsDisposedByAndroid())
            {
                SizeNameTextView?.SetTextColor(color.ToAndroidColor());
            }

            if (SizeKindDescriptionTextView != null && !SizeKindDescriptionTextView.IsDisposedByAndroid())
            {
                SizeKindDescriptionTextView?.SetTextColor(color.ToAndroidColor());
            }

            if (SizeControl != null && !SizeControl.IsDisposedByAndroid())
            {
                SizeControl?.SetSecondaryColors(color);
            }
        }

        /// <summary>
        /// Only the inner editor takes the primary color, so the header texts keep their current
        /// color.
        /// </summary>
        public void SetPrimaryColors(Color color)
        {
            if (SizeControl != null && !SizeControl.IsDisposedByAndroid())
            {
                SizeControl?.SetPrimaryColors(color);
            }
        }

        /// <summary>
        /// The theme reaches only the inner editor; the header texts are not themed here.
        /// </summary>
        public void SetTheme(Theme value)
        {
            if (SizeControl != null && !SizeControl.IsDisposedByAndroid())
            {
                SizeControl.SetTheme(value);
            }
        }
    }
}
