/*
 * Binds a SellSelectableButton to a view model through a hand-written binding set and checks both
 * directions. The quote and side text appear on the button, and the inner trade button writes its
 * selection back into IsSell. A click on the whole button runs the bound command, and that command
 * clears the quote, which must then show as a dash.
 */
using Android.App;
using Android.Widget;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Tests.App.Binding;
using Mobile.Tests.Screens;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Xunit;

namespace Mobile.Tests.App.Controls
{
    public class ControlBindingTests
    {
        /// <summary>
        /// Quote is nullable so the command can clear it. Trade is settable because its action
        /// captures the view model and so can only be built after it.
        /// </summary>
        public sealed class SideViewModel : ViewModel
        {
            private bool _isSell;
            private Quote? _quote;

            public bool IsSell { get => _isSell; set => SetProperty(ref _isSell, value); }

            public Quote? Quote { get => _quote; set => SetProperty(ref _quote, value); }

            public MobileRelayCommand Trade { get; set; }
        }

        [Fact]
        public void SellButtonShowsTheQuoteSelectsBackAndRunsTheCommand()
        {
            new DroidBindingInitializer().Initialize();
            var activity = ScreenHost.Resume(new Activity());
            var button = new SellSelectableButton(activity, null);
            activity.SetContentView(button);
            var viewModel = new SideViewModel { Quote = new Quote(1.2345m, new DigitsInfo(4, 1)) };
            // Running the command sets Quote to null.
            viewModel.Trade = new MobileRelayCommand(() => viewModel.Quote = null, () => true, true);
            var screen = new BindableOwner<SideViewModel>(set =>
            {
                set.Bind(button).For(v => v.Quote).To(vm => vm.Quote);
                set.Bind(button).For(v => v.IsSelected).To(vm => vm.IsSell);
                set.Bind(button).For(nameof(Button.Click)).To(vm => vm.Trade);
            });
            new BindingBehaviorFactory(null, new BindingSetFactory()).Create<BindableOwner<SideViewModel>, SideViewModel>(screen);
            screen.BindingContext.DataContext = viewModel;
            var price = button.FindViewById<TextView>(Resource.Id.currentSpotPriceTextView);
            // The button labels its own side as Sell, whatever the view model holds.
            Assert.Equal(("1.2345", "Sell"), (price.Text, button.FindViewById<TextView>(Resource.Id.tradeSideTextView).Text));

            // Tapping the inner trade button selects the outer button, and the IsSelected binding
            // writes true back to IsSell.
            button.FindViewById<Button>(Resource.Id.tradeButton).PerformClick();
            Assert.True(viewModel.IsSell);

            // A click on the outer button runs Trade, which clears Quote, and a null quote is
            // shown as a dash.
            button.PerformClick();
            Assert.Equal("-", price.Text);
        }
    }
}
