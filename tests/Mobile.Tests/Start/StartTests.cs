using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.CId.Solsato;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.CId.Solsato;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Repositories.Collections.Joint;
using Mobile.Infrastructure.Persistence;
using Xunit;

namespace Mobile.Tests.Start
{
    public class StartTests
    {
        private static T WaitFor<T>(Func<T> find) where T : class
        {
            var watch = Stopwatch.StartNew();
            T found;
            while ((found = find()) == null && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                Thread.Sleep(20);
            }

            return found;
        }

        private static (MainActivity, Instrumentation) Start()
        {
            var host = new Instrumentation();
            host.CallApplicationOnCreate(new MainApplication());
            var activity = new MainActivity();
            host.CallActivityOnCreate(activity, null);
            host.CallActivityOnStart(activity);
            host.CallActivityOnResume(activity);
            return (activity, host);
        }

        [Fact]
        public void TheStartShowsTheSignInFormAndAnEmptyFieldGetsTheFormsMessage()
        {
            var (activity, _) = Start();

            var form = WaitFor(() => activity.ContentFrame.GetChildAt(0) as SolsatoCIdLoginView);
            Assert.NotNull(form);
            var login = form.FindViewById<Button>(Resource.Id.loginButton);
            var email = form.FindViewById<TextInputLayout>(Resource.Id.emailOrMiriNexIdEditText);
            Assert.Equal(("Log in", "Email or miriNex ID"), (login.Text, email.Hint));

            form.FindViewById<TextInputLayout>(Resource.Id.passwordEditText).EditText.Text = "secret";
            login.PerformClick();
            Assert.Equal(("This field is required", true), (email.Error, email.ErrorEnabled));
            Assert.Equal("secret", form.DataContext.Password);
        }
    
        [Fact]
        public void BackOnTheSignInFormClosesItAndFinishesTheActivity()
        {
            var (activity, _) = Start();
            var form = WaitFor(() => activity.ContentFrame.GetChildAt(0) as SolsatoCIdLoginView);

            Resolver.Instance.Resolve<Core.Framework.Extension.Threading.IUIThreadDispatcher>().ExecuteAsync(activity.OnBackPressed).Wait();

            Assert.NotNull(WaitFor(() => activity.IsFinishing ? activity : null));
            Assert.Equal(0, activity.ContentFrame.ChildCount);
        }

        [Fact]
        public void ADrawingAddedThroughTheRepositorySurvivesARestartOfTheStore()
        {
            _ = new Application();
            var storage = new Mobile.Droid.Infrastructure.Services.SharedPreferences.DroidPlatformSpecificSettingsStorage(Application.Context);
            storage.SetString("memento." + typeof(AllDrawingsMemento).FullName, null);
            var store = new PersistenceService(storage, typeof(MainApplication).Assembly);
            var mementos = new DrawingMementoFactory(null);
            new MainThreadDrawingRepository(store.Get<AllDrawingsMemento>(), new DrawingFactory(mementos), mementos, new CopyDrawingSettingsService(mementos),
                new ChartDefaultMagnetTypeProvider(), new DrawingPlacementModeDetectionService(), store, new JointRepositoryItemsCollectionFactory())
                .AddDrawing("EURUSD", DrawingType.Rectangle, false);

            var restored = new PersistenceService(storage, typeof(MainApplication).Assembly).Get<AllDrawingsMemento>().Drawings.Single();

            Assert.Equal(("EURUSD", DrawingType.Rectangle), (restored.SymbolName, restored.DrawingType));
        }
    }
}
