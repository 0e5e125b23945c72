/*
 * Shows the editable profile section over a stub update service and drives its rows, which are
 * children of the properties list in constructor order, with City at 3 and Country at 6. One test
 * edits a field, saves, and checks that the whole profile reaches the stub with the edit merged
 * in. The other blanks a required field and checks that the save is blocked and the row error
 * shows, and that typing again clears the error.
 */
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.ProfileManagement.Enums;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.ProfileManagement;
using Mobile.Droid.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc;
using Xunit;

namespace Mobile.Tests.Screens.Main
{
    public class ProfileSectionTests
    {
        /// <summary>
        /// The identity server's side: keeps the profile sent.
        /// </summary>
        private sealed class TestServer : IKycProfileUpdateService
        {
            /// <summary>
            /// Sent stays null until a save gets through, which the blank-field test relies on.
            /// </summary>
            public IKycProfile Sent;
            public Task<bool> UpdateAsync(IKycProfile profile) { Sent = profile; return Task.FromResult(true); }
        }

        /// <summary>
        /// The record supplies the Alpha2 code that the country row shows and the save passes on.
        /// </summary>
        private sealed record Country(string Alpha2) : ICountry;

        private static (ViewGroup, EditableKycSectionViewModel, TestServer) Show()
        {
            var activity = ScreenHost.Resumed<Android.App.Activity>();
            var view = new ActivateAccountEditableSectionView(activity);
            activity.SetContentView(view);
            var server = new TestServer();
            // The arguments fill the rows in order: first name at 0, city at 3, country at 6. The
            // 7 is the region id that the save must carry through unchanged.
            var viewModel = new EditableKycSectionViewModel(new KycProfile("Anna", "Lee", "1 Main St", "Limassol", "3035", "123456", new Country("CY"), 7, default(Status)), server);
            view.DataContext = viewModel;
            return (view.FindViewById<ViewGroup>(Resource.Id.propertiesListView), viewModel, server);
        }

        /// <summary>
        /// Field returns the editor inside a row; setting its Text is what feeds that row's value.
        /// </summary>
        private static EditText Field(ViewGroup list, int row) => list.GetChildAt(row).FindViewById<EditText>(Resource.Id.row_value_edit);

        [Fact]
        public void EditedFieldIsSavedWithTheRestOfTheProfile()
        {
            var (list, viewModel, server) = Show();
            Assert.Equal(("City", "CY"), (list.GetChildAt(3).FindViewById<TextView>(Resource.Id.row_title).Text, list.GetChildAt(6).FindViewById<TextView>(Resource.Id.row_value).Text));

            // Only City changes; the other values in the sent profile stay as constructed.
            Field(list, 3).Text = "Nicosia";
            viewModel.SaveCommand.Execute(null);

            Assert.Equal(("Anna", "Nicosia", "CY", 7L), (server.Sent.FirstName, server.Sent.City, server.Sent.Country.Alpha2, server.Sent.RegionId));
        }

        [Fact]
        public void BlankRequiredFieldShowsItsErrorAndIsNotSent()
        {
            var (list, viewModel, server) = Show();
            var error = list.GetChildAt(0).FindViewById<TextView>(Resource.Id.row_error);

            // A lone space is treated as blank, not as a value.
            Field(list, 0).Text = " ";
            viewModel.SaveCommand.Execute(null);

            Assert.Null(server.Sent);
            Assert.Equal((ViewStates.Visible, "This field is required"), (error.Visibility, error.Text));
            Field(list, 0).Text = "Ann";
            // The error hides as soon as the field holds text again, without another save.
            Assert.Equal(ViewStates.Gone, error.Visibility);
        }
    }
}
