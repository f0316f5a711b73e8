/*
 * Drives the app's account flows end to end through a Phone harness: sign-in, failed sign-in,
 * relaunch with and without a remembered user, registration and its validation rules, password
 * change, push-channel registration and sign-out. Each test makes a user with Phone.NewUser, opens
 * a Phone in a using block so it is disposed before any later Phone opens, and acts on view models
 * taken from phone.Vm. It then checks the page shown, the texts recorded in MessageBox.Shown and
 * the shared StaticStore.UserInfo. The relaunch tests open a second Phone with newPhone: false and
 * read only what the first one left behind.
 */
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using AllaZa.ViewModel;
using Xunit;

namespace AllaZa.Tests
{
    public class AccountTests
    {
        [Fact]
        public void SignInFillsTheUserAndShowsTheMainPage()
        {
            string user = Phone.NewUser("secret1");
            using (Phone phone = new Phone())
            {
                phone.SignIn(user, "secret1");
                Assert.Equal(user, StaticStore.UserInfo.UserName);
                Assert.Equal("secret1", StaticStore.UserInfo.Password);
                // The stored user carries both the plain password and its MD5Core hash, so a
                // change to either one breaks this check.
                Assert.Equal(MD5Core.GetHashString("secret1"), StaticStore.UserInfo.HashPassword);
                // ContactNum is compared as an integer, unlike the text the registration page
                // takes in ContactNo.
                Assert.Equal(91234567, StaticStore.UserInfo.ContactNum);
                Assert.False(string.IsNullOrEmpty(StaticStore.UserInfo.VelvarenToken));
            }
        }

        /// <summary>
        /// Each row pairs a failure with the resource key of the text the app must show for it.
        /// </summary>
        [Theory]
        [InlineData("wrong password", "Error550")]
        [InlineData("unknown user", "Error601")]
        [InlineData("empty fields", "Error603")]
        public void FailedSignInShowsTheServersStatusAndStays(string failure, string message)
        {
            string user = Phone.NewUser("secret1");
            using (Phone phone = new Phone())
            {
                LoginViewModel login = phone.Vm<LoginViewModel>();
                // "unknown user" prefixes the real name so it matches no account, and "empty
                // fields" sends an empty name; any other failure keeps the real name.
                login.UserName = failure == "unknown user" ? "nobody_" + user : failure == "empty fields" ? "" : user;
                // "empty fields" also sends a null password, and "wrong password" sends secret2 to
                // an account made with secret1.
                login.Password = failure == "empty fields" ? null : failure == "wrong password" ? "secret2" : "secret1";
                login.LoginCommand.Execute(null);
                // The expected text is fetched through ResourceManager by key, so it follows the
                // current resource culture.
                Phone.WaitForMessage(AppResources.ResourceManager.GetString(message));
                Assert.Equal("/View/LoginView.xaml", phone.Page);
                // A failed sign-in must leave no partial user behind; UserInfo stays null.
                Assert.Null(StaticStore.UserInfo);
            }
        }

        [Fact]
        public void RememberedUserSignsInByItselfOnTheNextLaunch()
        {
            string user = Phone.NewUser("secret1");
            using (Phone phone = new Phone())
                phone.SignIn(user, "secret1", rememberMe: true);
            // SignIn is never called on this Phone, so reaching the main page proves the saved
            // user was used on launch.
            using (Phone phone = new Phone(newPhone: false))
            {
                phone.WaitForPage("/View/MainView.xaml");
                Assert.Equal(user, StaticStore.UserInfo.UserName);
            }
        }

        [Fact]
        public void UserNotRememberedStaysOnLoginOnTheNextLaunch()
        {
            string user = Phone.NewUser("secret1");
            using (Phone phone = new Phone())
                phone.SignIn(user, "secret1");
            // The same steps as the test above but without rememberMe, so the relaunch must show
            // login with no user.
            using (Phone phone = new Phone(newPhone: false))
            {
                Assert.Null(StaticStore.UserInfo);
                Assert.Equal("/View/LoginView.xaml", phone.Page);
            }
        }

        [Fact]
        public void RegistrationCreatesAnAccountThatSignsIn()
        {
            using (Phone phone = new Phone())
            {
                phone.Vm<LoginViewModel>().RegistrationCommand.Execute(null);
                phone.WaitForPage("/View/RegistrationView.xaml");
                RegistrationViewModel registration = phone.Vm<RegistrationViewModel>();
                // An 8-character GUID suffix keeps the name unique across runs, since the server
                // keeps accounts already registered.
                string user = "newuser_" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
                Fill(registration, user);
                // This address, with a plus sign and a hyphenated domain, replaces the one from
                // Fill and must come back unchanged after sign-in.
                registration.Email = "ann-lee+print@my-mail.example.com";
                registration.RegisterCommand.Execute(null);
                Phone.WaitForMessage(AppResources.RegistrationView_success);
                phone.WaitForPage("/View/LoginView.xaml");
                // A successful registration clears the form; the same view model instance is
                // filled again below.
                Assert.Null(registration.UserName);

                phone.Vm<LoginViewModel>().RegistrationCommand.Execute(null);
                phone.WaitForPage("/View/RegistrationView.xaml");
                Fill(registration, user);
                registration.RegisterCommand.Execute(null);
                // Registering the same name a second time must fail with the Error604 text and
                // keep the registration page open.
                Phone.WaitForMessage(AppResources.Error604);
                Assert.Equal("/View/RegistrationView.xaml", phone.Page);

                // Going back returns to the login page, where SignIn starts.
                phone.App.RootFrame.GoBack();
                phone.SignIn(user, "secret1");
                Assert.Equal("Ann", StaticStore.UserInfo.FirstName);
                Assert.Equal("ann-lee+print@my-mail.example.com", StaticStore.UserInfo.Email);
            }
        }

        /// <summary>
        /// Fill sets a valid form and reflection then overwrites one property by name, so each row
        /// breaks exactly one rule.
        /// </summary>
        [Theory]
        [InlineData("FirstName", "", "RegistrationView_invalidFirstNameMsg")]
        [InlineData("LastName", null, "RegistrationView_invalidLastNameMsg")]
        [InlineData("Email", "", "RegistrationView_emptyEmailMsg")]
        [InlineData("Email", "ann@", "RegistrationView_invalidEmailMsg")]
        [InlineData("ContactNo", "", "RegistrationView_emptyContactNo")]
        [InlineData("ContactNo", "9123-4567", "RegistrationView_invalidContactNo")]
        [InlineData("UserName", "", "RegistrationView_emptyUserNameMsg")]
        [InlineData("UserName", "ann", "RegistrationView_invalidUserNameMsg")]
        [InlineData("UserName", "ann lee!", "RegistrationView_invalidUserNameMsg")]
        [InlineData("Password", "12345", "RegistrationView_tooShortPassordMsg")]
        [InlineData("RepeatPassword", "secret2", "RegistrationView_notMatchRepeatPasswordMsg")]
        public void EachRegistrationRuleShowsItsMessage(string field, string value, string message)
        {
            using (Phone phone = new Phone())
            {
                phone.Vm<LoginViewModel>().RegistrationCommand.Execute(null);
                RegistrationViewModel registration = phone.Vm<RegistrationViewModel>();
                Fill(registration, "rule_breaker");
                typeof(RegistrationViewModel).GetProperty(field).SetValue(registration, value);
                registration.RegisterCommand.Execute(null);
                // Exactly one message is expected; for Password "12345" the repeat is still
                // secret1, so the too-short text must be the only one shown, not the mismatch text
                // as well.
                Assert.Equal(new[] { AppResources.ResourceManager.GetString(message) }, MessageBox.Shown.ToArray());
                Assert.Equal("/View/RegistrationView.xaml", phone.Page);
            }
        }

        [Fact]
        public void ChangedPasswordSignsInAndTheOldOneNoLonger()
        {
            string user = Phone.NewUser("secret1");
            using (Phone phone = new Phone())
            {
                phone.SignIn(user, "secret1");
                phone.Vm<MainViewModel>().StartChangePasswordViewCommand.Execute(null);
                phone.WaitForPage("/View/ChangePasswordView.xaml");
                ChangePasswordViewModel change = phone.Vm<ChangePasswordViewModel>();
                change.OldPassword = "secret1";
                change.NewPassword = "secret2";
                // A confirmation that differs from the new password must be refused with the
                // notSame text before any update.
                change.ConfirmPassword = "secret3";
                change.UpdateCommand.Execute(null);
                Assert.Contains(AppResources.ChangePasswordView_notSameMsg, MessageBox.Shown);

                change.ConfirmPassword = "secret2";
                change.UpdateCommand.Execute(null);
                phone.WaitForPage("/View/MainView.xaml");
                Assert.Contains(AppResources.ChangePasswordView_updateSuccess, MessageBox.Shown);
                Assert.Equal("secret2", StaticStore.UserInfo.Password);
            }
            // A fresh Phone shows the change is held by the server: the old password fails with
            // Error550 and the new one signs in.
            using (Phone phone = new Phone())
            {
                LoginViewModel login = phone.Vm<LoginViewModel>();
                login.UserName = user;
                login.Password = "secret1";
                login.LoginCommand.Execute(null);
                Phone.WaitForMessage(AppResources.Error550);
                phone.SignIn(user, "secret2");
            }
        }

        [Fact]
        public void SignInRegistersThePushChannelUntilTurnedOff()
        {
            string user = Phone.NewUser("secret1");
            using (Phone phone = new Phone())
            {
                phone.SignIn(user, "secret1");
                // Server entries have the form "user url", so this waits until a localhost push
                // URL is recorded for this user.
                Phone.WaitFor(() => Phone.Server.NotificationUrls.Any(u => u.StartsWith(user + " http://localhost/push/")), "push registration");
                phone.Vm<MainViewModel>().DisablePushNotificationCommand.Execute(null);
                phone.Vm<MainViewModel>().LogoutCommand.Execute(null);
                phone.WaitForPage("/View/LoginView.xaml");
                phone.SignIn(user, "secret1");
                phone.Vm<MainViewModel>().LogoutCommand.Execute(null);
                phone.WaitForPage("/View/LoginView.xaml");
                // Turning push off before signing out means the second sign-in must add no entry,
                // leaving one for this user.
                Assert.Single(Phone.Server.NotificationUrls, u => u.StartsWith(user + " "));
            }
        }

        /// <summary>
        /// The same sign-out is checked through the back key and through the logout command.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SignOutAsksAndOnOkForgetsTheUser(bool byBackKey)
        {
            string user = Phone.NewUser("secret1");
            using (Phone phone = new Phone())
            {
                phone.SignIn(user, "secret1", rememberMe: true);
                // Queues the answers for the two prompts, so the first attempt is cancelled and
                // the second is confirmed.
                Phone.Answer(MessageBoxResult.Cancel, MessageBoxResult.OK);
                for (int i = 0; i < 2; i++)
                {
                    if (byBackKey)
                        phone.App.RootFrame.PressBackKey();
                    else
                        phone.Vm<MainViewModel>().LogoutCommand.Execute(null);
                    // After the cancelled attempt the main page must still be shown.
                    if (i == 0)
                        Assert.Equal("/View/MainView.xaml", phone.Page);
                }
                Assert.Equal(new[] { AppResources.MainView_logoutConfirmation, AppResources.MainView_logoutConfirmation }, MessageBox.Shown.ToArray());
                Assert.Equal("/View/LoginView.xaml", phone.Page);
                Assert.Null(StaticStore.UserInfo);
                // Confirmed sign-out must also remove the saved UserInfo setting, or the next
                // launch would sign in by itself.
                Assert.False(IsolatedStorageSettings.ApplicationSettings.Contains("UserInfo"));
            }
        }

        /// <summary>
        /// A form that passes every registration rule: matching six-character passwords and an
        /// eight-digit contact number; tests change single fields after it.
        /// </summary>
        private static void Fill(RegistrationViewModel registration, string user)
        {
            registration.FirstName = "Ann";
            registration.LastName = "Lee";
            registration.Email = "ann.lee@example.com";
            registration.ContactNo = "91234567";
            registration.UserName = user;
            registration.Password = "secret1";
            registration.RepeatPassword = "secret1";
        }
    }
}
