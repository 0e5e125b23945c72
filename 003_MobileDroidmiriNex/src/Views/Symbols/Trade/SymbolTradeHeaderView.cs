/*
 * Renders the header of a symbol's trade screen: name, description, status and favourite icons,
 * daily change in percent and in pips, and the high, low and spread figures. Prebind fills every
 * view once, straight from the current view-model values through static converter calls, and
 * returns BindMode.OneTime. CreateBindings declares live bindings on the same views so that text,
 * icons, visibility and colours follow later changes. Colours come from two places: converters
 * over symbol state and price deviation, and MainThreadChartColorsViewModel.Configuration. Values
 * are read through InfoViewModel, QuotesViewModel and MainThreadChartColorsViewModel.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Widget;
using Android.Util;
using Common.Domain.Symbols;
using Core.Binding.BindingContext;
using Core.Binding.Combiners;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Symbols.Trade;
using System.Drawing;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Converters.Symbols;
using Color = Android.Graphics.Color;
using Math = System.Math;
using StringFormatConverter = Mobile.ViewModels.Converters.StringFormatConverter;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    /// <summary>
    /// The registered Java name lets layout XML refer to this view as
    /// mirinex.SymbolTradeHeaderView.
    /// </summary>
    [Register("mirinex.SymbolTradeHeaderView")]
    public class SymbolTradeHeaderView : BindableConstraintView<SymbolTradeHeaderView, ISymbolTradeHeaderViewModel>
    {
        /// <summary>
        /// Context-only constructor for creating the view in code; the attribute marks it as used
        /// even though no call to it appears here.
        /// </summary>
        [UsedImplicitly]
        public SymbolTradeHeaderView(Context context) : base(context)
        { }

        /// <summary>
        /// Android calls the (Context, IAttributeSet) constructor when it inflates this view from
        /// layout XML.
        /// </summary>
        public SymbolTradeHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        { }

        /// <summary>
        /// Layout resource whose child views the ID-based properties below look up.
        /// </summary>
        protected override int LayoutId => Resource.Layout.include_view_symbol_view_header;

        #region Views
    
        /// <summary>
        /// Each property calls FindViewById on every access instead of caching the view, so it
        /// yields null if the layout lacks that ID.
        /// </summary>
        private TextView SpreadTextView => FindViewById<TextView>(Resource.Id.textview_spread);
        private TextView LowTextView => FindViewById<TextView>(Resource.Id.textview_low);
        private TextView HighTextView => FindViewById<TextView>(Resource.Id.textview_high);
        private TextView PriceDeviationInPipsTextView => FindViewById<TextView>(Resource.Id.textview_price_deviation_in_pips);
        private TextView PriceDeviationInPercentageTextView => FindViewById<TextView>(Resource.Id.textview_price_deviation_in_percentage);
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.textview_symbol_name);
        private TextView SymbolDescriptionTextView => FindViewById<TextView>(Resource.Id.textview_symbol_description);
        private ImageView StatusImageView => FindViewById<ImageView>(Resource.Id.imageview_symbol_status);
        private ImageView FavoriteImageView => FindViewById<ImageView>(Resource.Id.imageview_favorite);

        #endregion      

        #region Bindings

        #region Format
     
        /// <summary>
        /// Label formats in which the value fills {0}. The non-breaking space keeps the label
        /// letter and the value together on one line, for example "H:" and the high price.
        /// </summary>
        private static readonly string _highFormat = "H:\u00A0{0}";
        private static readonly string _lowFormat = "L:\u00A0{0}";
        private static readonly string _spreadFormat = "S:\u00A0{0}";

        #endregion

        /// <summary>
        /// Pushes current values into the views at once, so the header is filled before any binding
        /// updates arrive. It runs base.Prebind first and ignores the mode that call returns.
        /// </summary>
        public override BindMode Prebind(ISymbolTradeHeaderViewModel viewModel)
        {
            base.Prebind(viewModel);

            // The status icon maps to a large drawable resource ID, which is set directly on the
            // image view.
            var statusImageId = SymbolStatusIconToLargeImageIdConverter.Convert(viewModel.InfoViewModel.Status.SymbolStatusIcon);

            StatusImageView.SetImageResource(statusImageId);
            // Gone, rather than Invisible, removes the icon from layout space. Every status other
            // than Invisible shows it.
            StatusImageView.Visibility = viewModel.StatusButtonStatus == StatusButtonStatus.Invisible ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;

            var starId = BelongsToCurrentWatchlistToStarImageConverter.Convert(viewModel.InfoViewModel.IsBelongsToCurrentWatchlist);

            FavoriteImageView.SetImageResource(starId);
            FavoriteImageView.Visibility = viewModel.FavoriteButtonStatus == FavoriteButtonStatus.Invisible ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;

            SymbolNameTextView.Text = viewModel.InfoViewModel.Name;

            // Colour for the secondary labels (high, low and spread), taken from the symbol state
            // with Resource.Color.symbol_description as the second argument. The symbol name below
            // uses the one-argument overload.
            var descriptionTextColor = SymbolStateToTextColorConverter.ConvertStatic(viewModel.InfoViewModel.Status.SymbolState, Resource.Color.symbol_description);

            SymbolNameTextView.SetTextColor(SymbolStateToTextColorConverter.ConvertStatic(viewModel.InfoViewModel.Status.SymbolState));

            // The colour comes from the SymbolPriceDeviationInPercentage object, while the text
            // comes from the PriceDeviationInPercentage value.
            var dailyChangeColor = DailyChangeToColorConverter.Convert(viewModel.InfoViewModel.SymbolPriceDeviationInPercentage);

            PriceDeviationInPercentageTextView.Text = DailyChangePercentConverter.Convert(viewModel.InfoViewModel.PriceDeviationInPercentage);
            PriceDeviationInPercentageTextView.SetTextColor(dailyChangeColor);

            // Same colouring pattern for pips: the colour comes from SymbolPriceDeviationInPips
            // and the text from PriceDeviationInPips.
            var spreadChangeColor = DailyChangeToColorConverter.Convert(viewModel.InfoViewModel.SymbolPriceDeviationInPips);

            PriceDeviationInPipsTextView.Text = DailyChangePipsConverter.Convert(viewModel.InfoViewModel.PriceDeviationInPips);
            PriceDeviationInPipsTextView.SetTextColor(spreadChangeColor);

            HighTextView.Text = StringFormatConverter.ConvertStatic(_highFormat, viewModel.InfoViewModel.High);
            HighTextView.SetTextColor(descriptionTextColor);

            LowTextView.Text = StringFormatConverter.ConvertStatic(_lowFormat, viewModel.InfoViewModel.Low);
            LowTextView.SetTextColor(descriptionTextColor);
        
            // The spread comes from QuotesViewModel, which may be null here. In that case the
            // spread view keeps whatever text and colour the layout gave it.
            if (viewModel.QuotesViewModel is not null)
            {
                SpreadTextView.Text = StringFormatConverter.ConvertStatic(_spreadFormat, viewModel.QuotesViewModel.Spread);
                SpreadTextView.SetTextColor(descriptionTextColor);
            }

            // Returning OneTime reports that this method has already set the views from the
            // current values.
            return BindMode.OneTime;

        }

        /// <summary>
        /// Declares the live bindings. Each one targets one of the views that Prebind already
        /// filled, so the displayed values stay current after the first render.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradeHeaderView, ISymbolTradeHeaderViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The favourite star invokes ManageSymbolInWatchlistsCommand on click. Its visibility
            // follows FavoriteButtonStatus, and its drawable switches with watchlist membership
            // through the same converter that Prebind uses.
            bindingSet
                .BindClickAndEnability(FavoriteImageView, vm => vm.InfoViewModel.ManageSymbolInWatchlistsCommand)
                .BindVisibility(FavoriteImageView, vm => vm.FavoriteButtonStatus, FavoriteButtonStatusToVisibleConverter.Instance)
                .BindDrawableId(FavoriteImageView, vm => vm.InfoViewModel.IsBelongsToCurrentWatchlist, BelongsToCurrentWatchlistToStarImageConverter.Instance);

            // The status icon mirrors the favourite star: its command is
            // DescribeSymbolStateCommand, and its image follows SymbolStatusIcon.
            bindingSet
                .BindClickAndEnability(StatusImageView, vm => vm.InfoViewModel.DescribeSymbolStateCommand)
                .BindVisibility(StatusImageView, vm => vm.StatusButtonStatus, StatusButtonStatusToVisibleConverter.Instance)
                .BindImageResourceFromId(StatusImageView, vm => vm.InfoViewModel.Status.SymbolStatusIcon, SymbolStatusIconToLargeImageIdConverter.Instance);
          
            bindingSet
                .BindText(SymbolNameTextView, vm => vm.InfoViewModel.Name);
            bindingSet
                .BindText(SymbolDescriptionTextView, vm => vm.InfoViewModel.Description);


            // Symbol state and colour configuration are combined into one tuple.
            // ApplyPrimaryOrSecondaryTextColor therefore receives both values whenever the binding
            // delivers an update.
            bindingSet
                .BindOneWayCombining(SymbolNameTextView,
                    (view, tuple) => view.ApplyPrimaryOrSecondaryTextColor(tuple),
                    TupleCombiner<SymbolState, IChartColorConfiguration>.Instance,
                    vm => vm.InfoViewModel.Status.SymbolState,
                    vm => vm.MainThreadChartColorsViewModel.Configuration);

            // The description colour comes only from the half-transparent menu-label colour of the
            // current configuration.
            bindingSet
                .BindTextColorToPclColor(SymbolDescriptionTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);

            bindingSet
                .BindText(PriceDeviationInPercentageTextView, vm => vm.InfoViewModel.PriceDeviationInPercentage, DailyChangePercentConverter.Instance);

            bindingSet
                .BindOneWayCombining(PriceDeviationInPercentageTextView,
                    (v, tuple) => v.ApplyDailyChangeTextColor(tuple),
                    TupleCombiner<ISymbolPriceDeviation, IChartColorConfiguration>.Instance,
                    vm => vm.InfoViewModel.SymbolPriceDeviationInPips,
                    vm => vm.MainThreadChartColorsViewModel.Configuration);

            bindingSet
                .BindText(PriceDeviationInPipsTextView, vm => vm.InfoViewModel.PriceDeviationInPips, DailyChangePipsConverter.Instance);

            // The pips colour combines the pips deviation object with the colour configuration and
            // applies both through ApplyDailyChangeTextColor.
            bindingSet
                .BindOneWayCombining(PriceDeviationInPipsTextView,
                    (v, tuple) => v.ApplyDailyChangeTextColor(tuple),
                    TupleCombiner<ISymbolPriceDeviation, IChartColorConfiguration>.Instance,
                    vm => vm.InfoViewModel.SymbolPriceDeviationInPips,
                    vm => vm.MainThreadChartColorsViewModel.Configuration);

            // Uses the same _highFormat string as Prebind, so the bound text matches the first
            // render.
            bindingSet
                .BindText(HighTextView, vm => vm.InfoViewModel.High, StringFormatConverter.Instance, _highFormat);

            // The high label's colour is recomputed from the configuration's half-transparent
            // menu-label colour, converted to an Android colour. The low and spread bindings below
            // do the same.
            bindingSet
                .BindOneWay(HighTextView,
                    (view, value) => view.SetTextColor(value.MenuLabelForeground_HalfTransparent.ToAndroidColor()),
                    vm => vm.MainThreadChartColorsViewModel.Configuration);

            bindingSet
                .BindText(LowTextView, vm => vm.InfoViewModel.Low, StringFormatConverter.Instance, _lowFormat);

            bindingSet
                .BindOneWay(LowTextView,
                    (view, value) => view.SetTextColor(value.MenuLabelForeground_HalfTransparent.ToAndroidColor()),
                    vm => vm.MainThreadChartColorsViewModel.Configuration);

            // This binding reads the spread through QuotesViewModel, which Prebind checks for null
            // before use.
            bindingSet
                .BindText(SpreadTextView, vm => vm.QuotesViewModel.Spread, StringFormatConverter.Instance, _spreadFormat);

            bindingSet
                .BindOneWay(SpreadTextView,
                    (view, value) => view.SetTextColor(value.MenuLabelForeground_HalfTransparent.ToAndroidColor()),
                    vm => vm.MainThreadChartColorsViewModel.Configuration);
        }

        #endregion
    }
}
