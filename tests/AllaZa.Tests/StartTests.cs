/*
 * Checks that a new phone that is not signed in opens on the login page, with LoginStatic as its
 * view model and Paypal present in the Locator resource.
 */
using AllaZa.ViewModel;
using Xunit;

namespace AllaZa.Tests
{
    public class StartTests
    {
        [Fact]
        public void LaunchLandsOnLoginPageWithViewModelsCreated()
        {
            using (Phone phone = new Phone())
            {
                Assert.Equal("/View/LoginView.xaml", phone.Page);
                Assert.Same(ViewModelLocator.LoginStatic, phone.ViewModel);
                Assert.NotNull(((ViewModelLocator)phone.App.Resources["Locator"]).Paypal);
            }
        }
    }
}
