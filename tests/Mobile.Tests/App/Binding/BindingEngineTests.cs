/*
 * Each test binds Android widgets to the shared TradeViewModel through the fluent description set
 * of a BindableOwner, then changes the view model or the widgets and asserts where the values end
 * up. The first assertions of each test read the starting values in _viewModel: "EURUSD" and a bid
 * of 1.5. The constructor runs the Droid initializer before these checks, and the last test
 * asserts which services that initializer registers.
 */
using System;
using Android.App;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Bindings.Target.Construction;
using Core.Binding.Core;
using Core.Binding.IoC;
using Core.Binding.Combiners;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Converters;
using Xunit;

namespace Mobile.Tests.App.Binding
{
    public class BindingEngineTests
    {
        /// <summary>
        /// Bid is set through SetProperty, and the nested-path tests depend on a change to it
        /// reaching the bound views.
        /// </summary>
        public sealed class QuotesViewModel : ViewModel
        {
            private decimal? _bid;

            public decimal? Bid { get => _bid; set => SetProperty(ref _bid, value); }
        }

        public sealed class TradeViewModel : ViewModel
        {
            private bool _isOn;
            private string _name;
            private QuotesViewModel _quotes;

            public bool IsOn { get => _isOn; set => SetProperty(ref _isOn, value); }

            public string Name { get => _name; set => SetProperty(ref _name, value); }

            public QuotesViewModel Quotes { get => _quotes; set => SetProperty(ref _quotes, value); }

            public MobileRelayCommand Command { get; set; }
        }

        private readonly Application _context = new Application();
        private readonly TradeViewModel _viewModel = new TradeViewModel { Name = "EURUSD", Quotes = new QuotesViewModel { Bid = 1.5m } };
        /// <summary>
        /// Bind sets this, so that a test can later swap the data context of the same bindings.
        /// </summary>
        private BindableOwner<TradeViewModel> _owner;

        /// <summary>
        /// xUnit makes a new instance for each test, so the initializer runs again before every
        /// test.
        /// </summary>
        public BindingEngineTests()
        {
            new DroidBindingInitializer().Initialize();
        }

        /// <summary>
        /// The data context is set only after the behavior exists, and the assertions made right
        /// after Bind show the initial values already on the views. The returned behavior lets a
        /// test dispose the bindings.
        /// </summary>
        private IBindingBehavior Bind(Action<MvxFluentBindingDescriptionSet<BindableOwner<TradeViewModel>, TradeViewModel>> createBindings)
        {
            _owner = new BindableOwner<TradeViewModel>(createBindings);
            var behavior = new BindingBehaviorFactory(null, new BindingSetFactory()).Create<BindableOwner<TradeViewModel>, TradeViewModel>(_owner);
            _owner.BindingContext.DataContext = _viewModel;
            return behavior;
        }

        /// <summary>
        /// Text typed into the label does not reach Name, so this binding is one way. After
        /// Dispose, changes to Name no longer reach the label.
        /// </summary>
        [Fact]
        public void OneWayTextFollowsThePathUntilTheViewIsLetGo()
        {
            var label = new TextView(_context);
            var behavior = Bind(set => set.Bind(label).For(v => v.Text).To(vm => vm.Name));
            Assert.Equal("EURUSD", label.Text);

            _viewModel.Name = "GBPUSD";
            label.Text = "typed";
            Assert.Equal(("GBPUSD", "typed"), (_viewModel.Name, label.Text));

            behavior.Dispose();
            _viewModel.Name = "USDJPY";
            Assert.Equal("typed", label.Text);
        }

        /// <summary>
        /// Setting 9 on the replaced QuotesViewModel leaves the text at "2", so the binding has
        /// moved to the new parent. A null parent gives the fallback "none".
        /// </summary>
        [Fact]
        public void NestedPathFollowsBothStepsAndFallsBackWhenAParentIsNull()
        {
            var bid = new TextView(_context);
            Bind(set => set.Bind(bid).For(v => v.Text).To(vm => vm.Quotes.Bid).WithFallback("none"));
            Assert.Equal("1.5", bid.Text);

            var quotes = _viewModel.Quotes;
            _viewModel.Quotes = new QuotesViewModel { Bid = 2m };
            quotes.Bid = 9m;
            Assert.Equal("2", bid.Text);
            _viewModel.Quotes.Bid = 3m;
            Assert.Equal("3", bid.Text);
            _viewModel.Quotes = null;
            Assert.Equal("none", bid.Text);
        }

        /// <summary>
        /// A null bid adds nothing after the space, which gives the trailing space in "GBPUSD ".
        /// </summary>
        private sealed class NameAndBidCombiner : ValueCombiner<string, decimal?, string>
        {
            protected override string Convert(string value1, decimal? value2) => value1 + " " + value2;
        }

        /// <summary>
        /// As asserted below, the converter turns 1.5 into "1.5%" and null into "—".
        /// </summary>
        [Fact]
        public void ConverterAndCombinerMakeTheTargetValue()
        {
            var bid = new TextView(_context);
            var title = new TextView(_context);
            Bind(set =>
            {
                set.Bind(bid).For(v => v.Text).To(vm => vm.Quotes.Bid).WithConversion(NullableDecimalToPercentConverter.Instance);
                set.Bind(title).ForTargetBindingFactory(v => new AndroidOneWayActionBinding<TextView, string>(v, (view, text) => view.Text = text))
                    .ByCombining(new NameAndBidCombiner(), vm => vm.Name, vm => vm.Quotes.Bid).OneWay();
            });
            Assert.Equal(("1.5%", "EURUSD 1.5"), (bid.Text, title.Text));

            _viewModel.Quotes.Bid = null;
            _viewModel.Name = "GBPUSD";
            Assert.Equal(("—", "GBPUSD "), (bid.Text, title.Text));
        }

        /// <summary>
        /// Edits on EditText.Text and CheckBox.Checked reach the view model with no mode given, so
        /// these bindings are two way by default. PerformClick toggles the check box.
        /// </summary>
        [Fact]
        public void EditsAndTogglesGoBackToTheSourceInTwoWayMode()
        {
            var edit = new EditText(_context);
            var check = new CheckBox(_context);
            Bind(set =>
            {
                set.Bind(edit).For(v => v.Text).To(vm => vm.Name);
                set.Bind(check).For(v => v.Checked).To(vm => vm.IsOn);
            });

            edit.Text = "XAUUSD";
            check.PerformClick();
            Assert.Equal(("XAUUSD", true), (_viewModel.Name, _viewModel.IsOn));

            _viewModel.IsOn = false;
            // A new data context pushes its values to the views and leaves the old view model's
            // Name as "XAUUSD".
            _owner.BindingContext.DataContext = new TradeViewModel { Name = "BTCUSD", IsOn = true };
            Assert.Equal(("BTCUSD", true, "XAUUSD"), (edit.Text, check.Checked, _viewModel.Name));
        }

        /// <summary>
        /// The command can run only while IsOn is true. A click while it cannot runs nothing, and a
        /// long click then reports false.
        /// </summary>
        [Fact]
        public void ClicksRunTheCommandOnlyWhenItCanAndTheButtonFollowsIt()
        {
            var button = new Button(_context);
            var command = new MobileRelayCommand(() => _viewModel.Name = "run", () => _viewModel.IsOn, true);
            _viewModel.Command = command;
            Bind(set =>
            {
                set.Bind(button).ForTargetBindingFactory(v => new ClickAndEnabilityBinding(v)).To(vm => vm.Command);
                set.Bind(button).For(nameof(Button.LongClick)).To(vm => vm.Command);
            });

            Assert.False(button.Enabled);
            button.PerformClick();
            Assert.False(button.PerformLongClick());
            _viewModel.IsOn = true;
            // Enabled is asserted only after RaiseCanExecuteChanged, which lets the button see the
            // new state of IsOn.
            command.RaiseCanExecuteChanged();
            Assert.True(button.Enabled);
            // Name is cleared first, so the final assertion proves that the long click ran the
            // action.
            _viewModel.Name = null;
            Assert.True(button.PerformLongClick());
            Assert.Equal("run", _viewModel.Name);
        }

        [Fact]
        public void DroidInitializerRegistersTheAndroidServices()
        {
            Assert.IsType<MvxAndroidMainThreadDispatcher>(Mvx.Resolve<IMvxMainThreadDispatcher>());
            Assert.IsType<AndroidReflectionBasedTargetBindingFactory>(Mvx.Resolve<IReflectionBasedTargetBindingFactory>());
            // Two resolves give different MvxTaskBasedBindingContext instances, so a new one comes
            // with each resolve.
            Assert.NotSame(Mvx.Resolve<IMvxBindingContext>(), Assert.IsType<MvxTaskBasedBindingContext>(Mvx.Resolve<IMvxBindingContext>()));
            // The context stack resolves to the same instance every time.
            Assert.Same(Mvx.Resolve<IMvxBindingContextStack<IMvxAndroidBindingContext>>(), Mvx.Resolve<IMvxBindingContextStack<IMvxAndroidBindingContext>>());
        }
    }
}
