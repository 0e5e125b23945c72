/*
 * Exercises the Android, AndroidX and Xamarin.Essentials types as they run inside this test
 * project. It covers layout inflation and view lookup, shared preferences that persist across
 * contexts, and the activity and fragment lifecycle driven through Instrumentation. It also covers
 * cancelling a dialog fragment and the connectivity wrapper following Connectivity changes until
 * its container is disposed. The activity and fragment write into one shared list, so their
 * interleaved call order can be asserted in a single comparison.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Core.Container;
using Mobile.Droid.miriNex;
using Mobile.Infrastructure.Network;
using Xamarin.Essentials;
using Xunit;
using ConnectionProfile = Xamarin.Essentials.ConnectionProfile;

namespace Mobile.Tests.Droid.Android
{
    public class AndroidStandInTests
    {
        /// <summary>
        /// On create, this activity logs, sets a FrameLayout with id 7 as its content and adds a
        /// LoggedFragment tagged "screen" into it. The fragment shares the activity's log.
        /// </summary>
        private sealed class LoggedActivity : FragmentActivity
        {
            public List<string> Log { get; } = new List<string>();

            protected override void OnCreate(Bundle savedInstanceState)
            {
                Log.Add("activity create");
                // Id 7 is the container that both the fragment transaction and the lifecycle test
                // look up.
                SetContentView(new FrameLayout(this) { Id = 7 });
                SupportFragmentManager.BeginTransaction().Add(7, new LoggedFragment(Log), "screen").Commit();
            }

            protected override void OnPause() => Log.Add("activity pause");
        }

        /// <summary>
        /// Logs each lifecycle callback into the list it is given. When shown as a dialog it has no
        /// container, so OnCreateView logs "dialog view" instead of "view".
        /// </summary>
        private sealed class LoggedFragment : DialogFragment
        {
            private readonly List<string> _log;

            public LoggedFragment(List<string> log) => _log = log;

            public override void OnCreate(Bundle savedInstanceState) => _log.Add("create");

            public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
            {
                _log.Add(container == null ? "dialog view" : "view");
                // The layout is attached to a new FrameLayout, and Inflate then returns that
                // FrameLayout, so the fragment's view is the wrapper and not the layout's own
                // root.
                return inflater.Inflate(Resource.Layout.email_confirmation_view, new FrameLayout(inflater.Context), true);
            }

            public override void OnResume() => _log.Add("resume");

            public override void OnPause() => _log.Add("pause");

            public override void OnCancel(IDialogInterface dialog) => _log.Add("cancel");

            public override void OnDestroyView()
            {
                _log.Add("destroy view");
                // After the base call the fragment gives up its View, which the lifecycle test
                // sees as a null View.
                base.OnDestroyView();
            }

            public override void OnDetach() => _log.Add("detach");
        }

        [Fact]
        public void InflatedLayoutIsFoundByItsIdsAndKeepsWhatIsSet()
        {
            var context = new Application();
            var root = new LinearLayout(context);
            LayoutInflater.From(context).Inflate(Resource.Layout.email_confirmation_view, root, true);
            var button = root.FindViewById<Button>(Resource.Id.sendConfirmationLinkButton);
            var error = root.FindViewById<TextView>(Resource.Id.wasNotAbleToSendSuccessfullyTextView);
            var clicks = 0;
            button.Click += (sender, args) => clicks++;

            // The error text starts out hidden, as the layout sets it.
            Assert.Equal(ViewStates.Gone, error.Visibility);
            error.Visibility = ViewStates.Visible;
            button.Text = "Send";
            // PerformClick returns true because a click handler is attached, and that handler
            // counts the click.
            Assert.True(button.PerformClick());
            // The tuple checks the root's child count, the changed visibility and text, the click
            // count and the button's layout height in a single comparison.
            Assert.Equal((3, ViewStates.Visible, "Send", 1, 48), (root.ChildCount, error.Visibility, button.Text, clicks, button.LayoutParameters.Height));
            // The string resource resolves through any Application context.
            Assert.Equal("miriNex", context.GetString(Resource.String.app_name));
        }

        [Fact]
        public void SharedPreferencesKeepCommittedChangesForEveryContext()
        {
            // Preferences are found by file name, so a later Application asking for the same name
            // shares the store.
            var preferences = new Application().GetSharedPreferences("stand-in", FileCreationMode.Private);
            preferences.Edit().PutString("culture", "de-DE").PutInt("launches", 3).Commit();
            // This editor's removal is not visible until it is applied, so launches still reads 3.
            var editor = preferences.Edit().Remove("launches");

            Assert.Equal(3, preferences.GetInt("launches", 0));
            editor.Apply();
            // A fresh context sees the committed culture, and launches falls back to 0 because the
            // removal was applied.
            var again = new Application().GetSharedPreferences("stand-in", FileCreationMode.Private);
            Assert.Equal(("de-DE", 0), (again.GetString("culture", null), again.GetInt("launches", 0)));
        }

        [Fact]
        public void FragmentsFollowTheActivityThatTheHostDrives()
        {
            var activity = new LoggedActivity();
            var host = new Instrumentation();
            // Instrumentation calls create, start and resume the way the system would, and that
            // order is what makes the fragment attach and resume.
            host.CallActivityOnCreate(activity, null);
            host.CallActivityOnStart(activity);
            host.CallActivityOnResume(activity);
            var screen = activity.SupportFragmentManager.FindFragmentByTag("screen");
            var view = screen.View;
            Assert.NotNull(view.FindViewById<Button>(Resource.Id.sendConfirmationLinkButton));
            // The fragment's view is the first child of the id-7 container.
            Assert.Same(view, activity.FindViewById<FrameLayout>(7).GetChildAt(0));
            Assert.True(view.IsAttachedToWindow);

            host.CallActivityOnPause(activity);
            host.CallActivityOnStop(activity);
            host.CallActivityOnDestroy(activity);

            // The fragment is created after the activity logs its create and is paused before the
            // activity's own OnPause runs. Destroying the activity destroys the view and then
            // detaches the fragment.
            Assert.Equal(new[] { "activity create", "create", "view", "resume", "pause", "activity pause", "destroy view", "detach" }, activity.Log);
            // After destroy, the fragment holds no View and the old view is off the window.
            Assert.Equal((null, false), (screen.View, view.IsAttachedToWindow));
        }

        [Fact]
        public void CancelledDialogIsRemovedFromItsActivity()
        {
            var activity = new LoggedActivity();
            var host = new Instrumentation();
            host.CallActivityOnCreate(activity, null);
            host.CallActivityOnStart(activity);
            host.CallActivityOnResume(activity);
            var dialog = new LoggedFragment(activity.Log);
            // Show adds the fragment under the tag "dialog" and displays its Dialog, and the
            // fragment's view is created with no container.
            dialog.Show(activity.SupportFragmentManager, "dialog");
            Assert.True(dialog.Dialog.IsShowing);
            // The log is cleared so that only the cancel sequence is compared.
            activity.Log.Clear();

            dialog.Dialog.Cancel();

            // Cancelling calls OnCancel first. The fragment is then paused, its view destroyed,
            // and it is detached and removed from the manager.
            Assert.Equal(new[] { "cancel", "pause", "destroy view", "detach" }, activity.Log);
            Assert.Null(activity.SupportFragmentManager.FindFragmentByTag("dialog"));
        }

        [Fact]
        public void ConnectivityWrapperFollowsTheDevice()
        {
            var builder = new ContainerBuilder();
            // The container holds the exports of ConnectivityWrapper's assembly, and IConnectivity
            // is resolved from them.
            builder.RegisterExports(typeof(ConnectivityWrapper).Assembly);
            var raised = new List<bool>();
            using (var container = builder.Build())
            {
                var connectivity = container.Resolve<IConnectivity>();
                connectivity.ConnectivityChangedInUIThread += (sender, args) => raised.Add(args.HasInternetAccess);

                // Local-only access counts as having no internet.
                Connectivity.Change(NetworkAccess.Local, ConnectionProfile.WiFi);
                Assert.False(connectivity.HasInternetAccess);
                Connectivity.Change(NetworkAccess.Internet, ConnectionProfile.WiFi, ConnectionProfile.Cellular);
                Assert.True(connectivity.HasInternetAccess);
                // The device's connection profiles are mapped to the app's own enum, in the same
                // order.
                Assert.Equal(new[] { Mobile.Infrastructure.Network.ConnectionProfile.WiFi, Mobile.Infrastructure.Network.ConnectionProfile.Cellular }, connectivity.ConnectionProfiles);
            }

            // The disposed wrapper no longer follows the device.
            Connectivity.Change(NetworkAccess.None);
            Connectivity.Change(NetworkAccess.Internet, ConnectionProfile.Ethernet);
            // Only the two changes made while the container lived were raised, each with its
            // internet flag.
            Assert.Equal(new[] { false, true }, raised);
        }
    }
}
