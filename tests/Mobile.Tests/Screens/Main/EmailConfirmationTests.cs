/*
 * Drives the e-mail confirmation view through a stub of the identity server's confirmation
 * service. The address comes from a test connection's logged-in user, a button click sends the
 * link, and the stub's answer or a later confirmation event decides what the view shows. One test
 * follows a successful send through to confirmation; the other follows a failed send that leaves
 * the button usable.
 */
using System;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.ProfileManagement;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.CId;
using Xunit;

namespace Mobile.Tests.Screens.Main
{
    public class EmailConfirmationTests
    {
        /// <summary>
        /// The identity server's answers.
        /// </summary>
        private sealed class TestServer : IEmailConfirmationService
        {
            /// <summary>
            /// Answer is what every send returns. SentTo records the last address asked for, so a
            /// test can check that the click reached the service.
            /// </summary>
            public bool Answer = true;
            public string SentTo;
            public bool IsEmailConfirmed { get; set; }
            public event Action IsEmailConfirmedChanged;
            public Task<bool> SendConfirmationLinkAsync(string email) { SentTo = email; return Task.FromResult(Answer); }
            /// <summary>
            /// Confirm sets the flag before raising the event, so a handler reading
            /// IsEmailConfirmed sees true.
            /// </summary>
            public void Confirm() { IsEmailConfirmed = true; IsEmailConfirmedChanged?.Invoke(); }
        }

        /// <summary>
        /// Show builds a fresh stub and view for each test; the view model reads the address
        /// through the value source factory over a connection whose logged-in user carries it.
        /// </summary>
        private static (EmailConfirmationView, TestServer) Show(string email, bool answer)
        {
            var server = new TestServer { Answer = answer };
            var view = new EmailConfirmationView(ScreenHost.Resumed<Android.App.Activity>());
            view.DataContext = new EmailConfirmationViewModel(new CIdEmailValueSourceFactory(new TestCIdConnection { LoggedInUser = new TestUser(email) }), server);
            return (view, server);
        }

        [Fact]
        public void LinkIsSentToTheUsersEmailAndTheButtonGoesOnceConfirmed()
        {
            var (view, server) = Show("user@example.com", true);
            var button = view.FindViewById<Button>(Resource.Id.sendConfirmationLinkButton);
            Assert.Equal("Please confirm your e-mail user@example.com", view.FindViewById<TextView>(Resource.Id.informationTextView).Text);

            // The stub returns an already completed task, so the click's effects are in place by
            // the next line.
            button.PerformClick();

            Assert.Equal(("user@example.com", "Resend confirmation link"), (server.SentTo, button.Text));
            server.Confirm();
            // Once the address is confirmed, the button is hidden, not merely disabled.
            Assert.Equal(ViewStates.Gone, button.Visibility);
            Assert.Equal("Your e-mail user@example.com is confirmed", view.FindViewById<TextView>(Resource.Id.informationTextView).Text);
        }

        [Fact]
        public void LinkTheServerCouldNotSendShowsTheErrorAndCanBeRetried()
        {
            var (view, server) = Show("user@example.com", false);
            var error = view.FindViewById<TextView>(Resource.Id.wasNotAbleToSendSuccessfullyTextView);
            // The error text starts hidden and appears only after a failed send.
            Assert.Equal(ViewStates.Gone, error.Visibility);

            view.FindViewById<Button>(Resource.Id.sendConfirmationLinkButton).PerformClick();

            Assert.Equal(ViewStates.Visible, error.Visibility);
            // A failed send leaves the button enabled, so the user can retry.
            Assert.True(view.FindViewById<Button>(Resource.Id.sendConfirmationLinkButton).Enabled);
        }
    }
}
