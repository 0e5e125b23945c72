using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Common.Domain.Application.Themes;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.Droid.miriNex.Views.Controls.SizeControl
{
    /// <summary>
    /// The size field of the trade panel: the size control, coloured by the panel's chart colours
    /// and locked while the panel allows no edit.
    /// </summary>
    [Register("mirinex.NewSizeControl")]
    public sealed class NewSizeControl : BindableView<NewSizeControl, ISizeViewModel>
    {
        public NewSizeControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.control_new_size;

        private SizeControl SizeControl => FindViewById<SizeControl>(Resource.Id.new_size_control_size);

        #region Properties

        /// <summary>
        /// The typed size's colour, the hint's, and the hint's while the field has the focus; the
        /// drawing reads them.
        /// </summary>
        public Color TextColor { get; set; }

        public Color DefaultHintColor { get; set; }

        public Color ActiveHintColor { get; set; }

        public bool AllowEdit
        {
            get => SizeControl.Enabled;
            set => SizeControl.Enabled = value;
        }

        #endregion

        public override BindMode Prebind(ISizeViewModel viewModel)
        {
            base.Prebind(viewModel);
            SizeControl.DataContext = viewModel;
            return BindMode.FirstTime;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<NewSizeControl, ISizeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindDataContext(SizeControl, vm => vm);
        }

        /// <summary>
        /// The arrow that opens the preset sizes shares the hint's colour.
        /// </summary>
        public void SetArrowColor(Core.Framework.Extension.System.Color color) => SizeControl.SetSecondaryColors(color);

        public void SetTheme(Theme theme) => SizeControl.SetTheme(theme);
    }
}
