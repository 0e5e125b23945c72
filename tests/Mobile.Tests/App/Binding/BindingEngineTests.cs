using System;
using System.Collections.Generic;
using Android.App;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Bindings.Target.Construction;
using Core.Binding.Core;
using Core.Binding.IoC;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Java.Net;
using Mobile.Droid.miriNex.Configuration;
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

            public int Runs { get; private set; }

            public MobileRelayCommand Command => new MobileRelayCommand(() => Runs++, () => IsOn, true);
        }

        private sealed class Owner : IMvxBindingContextOwner
        {
            public IMvxBindingContext BindingContext { get; } = new MvxTaskBasedBindingContext();
        }

        private readonly Application _context = new Application();
        private readonly Owner _owner = new Owner();
        private readonly TradeViewModel _viewModel = new TradeViewModel { Name = "EURUSD", Quotes = new QuotesViewModel { Bid = 1.5m } };

        public BindingEngineTests()
        {
            new DroidBindingInitializer().Initialize();
            _owner.BindingContext.DataContext = _viewModel;
        }

        private MvxFluentBindingDescriptionSet<Owner, TradeViewModel> CreateSet() => new MvxFluentBindingDescriptionSet<Owner, TradeViewModel>(_owner);

        [Fact]
        public void OneWayTextFollowsThePathAndStopsWhenCleared()
        {
            var label = new TextView(_context);
            var set = CreateSet();
            set.Bind(label).For(v => v.Text).To(vm => vm.Name);
            set.Apply();
            Assert.Equal("EURUSD", label.Text);

            _viewModel.Name = "GBPUSD";
            label.Text = "typed";
            Assert.Equal(("GBPUSD", "typed"), (_viewModel.Name, label.Text));

            _owner.BindingContext.ClearAllBindings();
            _viewModel.Name = "USDJPY";
            Assert.Equal("typed", label.Text);
        }

        [Fact]
        public void NestedPathFollowsBothStepsAndFallsBackWhenAParentIsNull()
        {
            var bid = new TextView(_context);
            var set = CreateSet();
            set.Bind(bid).For(v => v.Text).To(vm => vm.Quotes.Bid).WithConversion(NullableDecimalToPercentConverter.Instance).WithFallback("none");
            set.Apply();
            Assert.Equal("1.5%", bid.Text);

            var quotes = _viewModel.Quotes;
            _viewModel.Quotes = new QuotesViewModel { Bid = 2m };
            quotes.Bid = 9m;
            Assert.Equal("2%", bid.Text);
            _viewModel.Quotes.Bid = null;
            Assert.Equal("—", bid.Text);
            _viewModel.Quotes = null;
            Assert.Equal("none", bid.Text);
        }

        [Fact]
        public void EditsAndTogglesGoBackToTheSourceInTwoWayMode()
        {
            var edit = new EditText(_context);
            var check = new CheckBox(_context);
            var set = CreateSet();
            set.Bind(edit).For(v => v.Text).To(vm => vm.Name);
            set.Bind(check).For(v => v.Checked).To(vm => vm.IsOn);
            set.Apply();

            edit.Text = "XAUUSD";
            check.PerformClick();
            Assert.Equal(("XAUUSD", true), (_viewModel.Name, _viewModel.IsOn));

            _viewModel.IsOn = false;
            _owner.BindingContext.DataContext = new TradeViewModel { Name = "BTCUSD", IsOn = true };
            Assert.Equal(("BTCUSD", true, "XAUUSD"), (edit.Text, check.Checked, _viewModel.Name));
        }

        [Fact]
        public void ClickAndLongClickRunTheCommandOnlyWhenItCan()
        {
            var button = new Button(_context);
            var set = CreateSet();
            set.Bind(button).For(nameof(Button.Click)).To(vm => vm.Command);
            set.Bind(button).For(nameof(Button.LongClick)).To(vm => vm.Command);
            set.Apply();

            button.PerformClick();
            Assert.False(button.PerformLongClick());
            _viewModel.IsOn = true;
            button.PerformClick();
            Assert.True(button.PerformLongClick());
            Assert.Equal(2, _viewModel.Runs);
        }

        [Fact]
        public void DroidInitializerRegistersTheAndroidServices()
        {
            Assert.IsType<MvxAndroidMainThreadDispatcher>(Mvx.Resolve<IMvxMainThreadDispatcher>());
            Assert.IsType<AndroidReflectionBasedTargetBindingFactory>(Mvx.Resolve<IReflectionBasedTargetBindingFactory>());
            Assert.NotSame(Mvx.Resolve<IMvxBindingContext>(), Assert.IsType<MvxTaskBasedBindingContext>(Mvx.Resolve<IMvxBindingContext>()));
            Assert.Same(Mvx.Resolve<IMvxBindingContextStack<IMvxAndroidBindingContext>>(), Mvx.Resolve<IMvxBindingContextStack<IMvxAndroidBindingContext>>());
        }

        private sealed class RecordingErrorReporter : IErrorReporter
        {
            public List<string> Log { get; } = new List<string>();

            public void Info(string message) => Log.Add(message);

            public void InfoException(Exception exception, string message) => Log.Add(message);

            public void Error(string message) => Log.Add("error");
        }

        [Fact]
        public void PublicSettingsHandlerSkipsJavaNetworkErrorsAndReportsOthers()
        {
            var reporter = new RecordingErrorReporter();
            var handler = new DroidPublicSettingsGetRequestExceptionHandler(reporter);

            handler.Handle(new UnknownHostException("settings.host"));
            handler.Handle(new SocketException("reset"));
            handler.Handle(new InvalidOperationException());

            Assert.Equal(new[] { "Error handled", "Error handled", "Error handled, Please, recheck.", "error" }, reporter.Log);
        }
    }
}
