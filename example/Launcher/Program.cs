using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;
using Common.Domain.Async;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Main;

namespace Launcher
{
    /// <summary>
    /// The host's part: creates the app and its main activity through the device's lifecycle,
    /// prints the screen as text (each shown view: id, class, text; then the notification panel, the dialogs and the
    /// popups over it) and runs the typed commands show, tap &lt;id&gt;, type &lt;id&gt; &lt;text&gt; and back until the input ends;
    /// &lt;id&gt;#&lt;n&gt; names the n-th shown view with that id.
    /// </summary>
    public static class Program
    {
        private static readonly Dictionary<int, string> _idNames = typeof(Resource.Id).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Concat(typeof(Android.Resource.Id).GetFields(BindingFlags.Public | BindingFlags.Static))
            .Where(f => f.FieldType == typeof(int)).GroupBy(f => (int)f.GetValue(null)).ToDictionary(g => g.Key, g => g.First().Name);

        private static int _openedUrlsPrinted;

        /// <summary>
        /// `--account &lt;e-mail&gt;` gives the device a Google and a Facebook account with that e-mail,
        /// which their sign-ins use; with none, those sign-ins are cancelled.
        /// </summary>
        public static void Main(string[] args)
        {
            var account = Array.IndexOf(args, "--account");
            if (account >= 0 && account + 1 < args.Length)
            {
                Android.Gms.Auth.Api.SignIn.GoogleSignIn.DeviceAccount = new Android.Gms.Auth.Api.SignIn.GoogleSignInAccount(args[account + 1]);
                Xamarin.Facebook.AccessToken.CurrentAccessToken = new Xamarin.Facebook.AccessToken(args[account + 1]);
            }

            // The app's settings are kept under the user's local app data (beside the program when there is none), for the next run.
            var localData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Application.DataDirectory = Path.Combine(localData.Length > 0 ? localData : AppContext.BaseDirectory, "miriNex");
            var host = new Instrumentation();
            host.CallApplicationOnCreate(new MainApplication());
            var activity = new MainActivity();
            host.CallActivityOnCreate(activity, null);
            host.CallActivityOnStart(activity);
            host.CallActivityOnResume(activity);
            var watch = Stopwatch.StartNew();
            while (activity.ContentFrame.ChildCount == 0 && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                Thread.Sleep(20);
            }

            Settle();
            Print(activity);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    continue;
                }

                try
                {
                    Run(activity, parts);
                }
                catch (Exception e)
                {
                    Console.WriteLine("! " + e.GetBaseException().Message);
                }

                Settle();
                if (activity.IsFinishing)
                {
                    Console.WriteLine("(the app is closed)");
                    host.CallActivityOnPause(activity);
                    host.CallActivityOnStop(activity);
                    host.CallActivityOnDestroy(activity);
                    return;
                }

                Print(activity);
            }
        }

        private static void Run(MainActivity activity, string[] command)
        {
            // The popups, the dialogs and the notification panel are over the screen, so their views are found first.
            View Find(string name)
            {
                var parts = name.Split('#');
                return ListPopupWindow.Shown.Reverse().Select(p => (View)p.ListView).Concat(Dialog.Shown.Reverse().Select(d => d.Content))
                    .Append(activity.NotificationPanel).Append(activity.ContentFrame)
                    .SelectMany(Shown).Where(v => _idNames.TryGetValue(v.Id, out var id) && id == parts[0])
                    .ElementAtOrDefault(parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0) ?? throw new ArgumentException("No view " + name);
            }

            Action action = command[0] switch
            {
                "show" => () => { },
                "back" => activity.OnBackPressed,
                "tap" when command.Length > 1 => () =>
                {
                    // As a touch on the device, a tap that the view does not handle goes to its parent: a row's text picks the row.
                    for (var view = Find(command[1]); view != null && !view.PerformClick(); view = view.Parent as View)
                    {
                    }
                },
                "type" when command.Length > 1 => () =>
                {
                    var view = Find(command[1]);
                    // A field, or the field inside a text input layout or a control.
                    var editText = Shown(view).OfType<EditText>().FirstOrDefault() ?? throw new ArgumentException(command[1] + " takes no text");
                    editText.Text = command.Length > 2 ? command[2] : string.Empty;
                },
                _ => throw new ArgumentException("Commands: show, tap <id>, type <id> <text>, back")
            };
            Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(action).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Waits until the work that the last step queued on the UI and main threads is done.
        /// </summary>
        private static void Settle()
        {
            for (var i = 0; i < 3; i++)
            {
                Thread.Sleep(30);
                MainThread.TaskFactory.StartNew(() => { }).Wait();
                Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => { }).Wait();
            }
        }

        /// <summary>
        /// The view and the views under it, in the order printed, but for those that are not shown and everything under them.
        /// </summary>
        private static IEnumerable<View> Shown(View view)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return Enumerable.Empty<View>();
            }

            var group = view as ViewGroup;
            return Enumerable.Range(0, group?.ChildCount ?? 0).SelectMany(i => Shown(group.GetChildAt(i))).Prepend(view);
        }

        private static void Print(MainActivity activity)
        {
            // The pages that the device's browser opened since the last print.
            foreach (var url in Android.Content.Context.OpenedUrls.Skip(_openedUrlsPrinted).ToList())
            {
                Console.WriteLine("opened " + url);
            }

            _openedUrlsPrinted = Android.Content.Context.OpenedUrls.Count;
            Console.WriteLine("--- screen");
            Print(activity.ContentFrame, 0);
            if (activity.NotificationPanel.Visibility == ViewStates.Visible)
            {
                Console.WriteLine("--- notifications");
                Print(activity.NotificationPanel, 0);
            }

            foreach (var dialog in Dialog.Shown)
            {
                Console.WriteLine("--- dialog");
                Print(dialog.Content, 0);
            }

            foreach (var popup in ListPopupWindow.Shown)
            {
                Console.WriteLine("--- popup");
                Print(popup.ListView, 0);
            }

            if (activity.FullScreenProgressBar.Visibility == ViewStates.Visible)
            {
                Console.WriteLine("(in progress)");
            }
        }

        private static void Print(View view, int depth)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }

            var text = view switch
            {
                CompoundButton button => $"[{(button.Checked ? "x" : " ")}] {button.Text}",
                TextView textView => textView.Text,
                TextInputLayout field => field.Hint + (field.ErrorEnabled ? "  ! " + field.Error : string.Empty),
                _ => null
            };
            var id = _idNames.TryGetValue(view.Id, out var name) ? name : null;
            if (id != null || !string.IsNullOrEmpty(text))
            {
                Console.WriteLine($"{new string(' ', depth * 2)}{id ?? "-"} ({view.GetType().Name}){(string.IsNullOrEmpty(text) ? string.Empty : ": " + text)}");
            }

            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    Print(group.GetChildAt(i), depth + 1);
                }
            }
        }
    }
}
