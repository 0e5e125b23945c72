/*
 * Binds a row holding a spinner for choosing a drawing's magnet type. The spinner's items come
 * from the view model's list of magnet types, and its shown text comes from the current type. One
 * converter turns both into display strings, and the box background follows the tools panel
 * colour. The hint is filled from localized strings when the base class localizes the view.
 */
using Android.Views;
using AndroidX.Core.Content;
using Common.Domain.Drawings.Magnet;
using Core.Binding.Bindings;
using Core.Framework.Extension.System;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingSettingMagnetTypeSelectorItemView : BaseRecyclerViewHolder<MagnetTypeSelectorParameterViewModel>
    {
        public DrawingSettingMagnetTypeSelectorItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        public bool DoNotMoveRegion { get; }

        private Controls.MaterialSpinner MaterialSpinner => FindViewById<Controls.MaterialSpinner>(Resource.Id.spinner);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<MagnetTypeSelectorParameterViewModel>, MagnetTypeSelectorParameterViewModel> bindingSet)
        {
            // This is configured before any binding is created, so items delivered by the
            // ItemsSource binding below are already displayed as converted text.
            MaterialSpinner.Adapter.SetPlainTextItemView(MagnetTypeToStringConverter.Instance);
            base.CreateBindings(view, bindingSet);
            // The list entries and the selected text use the same converter, so the shown text
            // matches the wording of the chosen entry.
            bindingSet.BindProperty(MaterialSpinner, v => v.ItemsSource, vm => vm.MagnetTypes).BindProperty(MaterialSpinner, v => v.Text, vm => vm.CurrentMagnetType, MagnetTypeToStringConverter.Instance).BindOneWay(MaterialSpinner, (v, value) => v.BoxBackgroundColor = value.ToAndroidColor(), vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelBackground);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            MaterialSpinner.Hint = MobileStrings.Magnet;
        }
    }
}
