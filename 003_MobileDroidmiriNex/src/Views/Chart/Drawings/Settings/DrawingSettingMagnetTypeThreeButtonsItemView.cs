/*
 * A recycler view holder that shows three magnet choices, weak, strong and disabled, as image
 * buttons. Each image is tinted from the chart theme and wired to its select command, and the row
 * background follows the sheet panel color. Each image's Selected state is driven one-way from
 * CurrentMagnetType, so the matching image is highlighted and the others are cleared.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public sealed class DrawingSettingMagnetTypeThreeButtonsItemView : BaseRecyclerViewHolder<MagnetTypeThreeButtonsParameterViewModel>
    {
        /// <summary>
        /// These properties look their views up by id on every access instead of caching them.
        /// </summary>
        private ImageView WeakMagnetImageView => this.FindViewById<ImageView>(Resource.Id.drawingSettingMagnetTypeThreeButtonsItemWeakMagnetImageView);

        private ImageView StrongMagnetImageView => this.FindViewById<ImageView>(Resource.Id.drawingSettingMagnetTypeThreeButtonsItemStrongMagnetImageView);

        private ImageView DisableMagnetImageView => this.FindViewById<ImageView>(Resource.Id.drawingSettingMagnetTypeThreeButtonsItemDisableMagnetImageView);

        public DrawingSettingMagnetTypeThreeButtonsItemView(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<MagnetTypeThreeButtonsParameterViewModel>, MagnetTypeThreeButtonsParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);

            // All three images share one theme-to-icon converter for their tint, and each click
            // runs its own select command.
            bindingSet
                .BindImageTintFromResourceId(WeakMagnetImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
                .BindClick(WeakMagnetImageView, vm => vm.SelectWeakMagnetCommand)
                .BindImageTintFromResourceId(StrongMagnetImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
                .BindClick(StrongMagnetImageView, vm => vm.SelectStrongMagnetCommand)
                .BindImageTintFromResourceId(DisableMagnetImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
                .BindClick(DisableMagnetImageView, vm => vm.SelectDisabledMagnetCommand);

            // Selected is set only from CurrentMagnetType, so a tap changes the highlight only
            // after the command updates the view model. Each of the three bindings compares that
            // value with one magnet type.
            bindingSet
                .BindOneWay(WeakMagnetImageView, (v, value) => v.Selected = value == Common.Domain.Drawings.Magnet.MagnetType.Weak, vm => vm.CurrentMagnetType);

            bindingSet
                .BindOneWay(StrongMagnetImageView, (v, value) => v.Selected = value == Common.Domain.Drawings.Magnet.MagnetType.Strong, vm => vm.CurrentMagnetType);

            bindingSet
                .BindOneWay(DisableMagnetImageView, (v, value) => v.Selected = value == Common.Domain.Drawings.Magnet.MagnetType.None, vm => vm.CurrentMagnetType);
        }
    }
}
