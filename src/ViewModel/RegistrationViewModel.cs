/*
 * Holds the registration form's fields and submits them to the account API. Register checks the
 * fields in a fixed order and reports the first failure as an error dialog addressed only to
 * RegistrationView. It then checks the network and posts the form asynchronously. IsRegistrating
 * is the busy indicator: it is shown from submission until a failure, or until the success dialog
 * is closed and CleanValue resets the form.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using RestSharp;
using System;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows;

namespace AllaZa.ViewModel
{
    public class RegistrationViewModel : ViewModelBase
    {
        private string _firstName;
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; RaisePropertyChanged("FirstName"); }
        }

        private string _lastName;
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; RaisePropertyChanged("LastName"); }
        }

        private string _userName;
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; RaisePropertyChanged("UserName"); }
        }

        private string _password;
        public string Password
        {
            get { return _password; }
            set { _password = value; RaisePropertyChanged("Password"); }
        }

        private string _repeatPassword;
        public string RepeatPassword
        {
            get { return _repeatPassword; }
            set { _repeatPassword = value; RaisePropertyChanged("RepeatPassword"); }
        }

        private string _email;
        public string Email
        {
            get { return _email; }
            set { _email = value; RaisePropertyChanged("Email"); }
        }

        private string _contactNo;
        public string ContactNo
        {
            get { return _contactNo; }
            set { _contactNo = value; RaisePropertyChanged("ContactNo"); }
        }

        /// <summary>
        /// Visibility rather than bool, so the view can bind it straight to a progress element's
        /// Visibility.
        /// </summary>
        private Visibility _isRegistrating;
        public Visibility IsRegistrating
        {
            get { return _isRegistrating; }
            set { _isRegistrating = value; RaisePropertyChanged("IsRegistrating"); }
        }

        public RelayCommand RegisterCommand { get; set; }

        public RegistrationViewModel()
        {
            RegisterCommand = new RelayCommand(() =>
                {
                    Register();
                }
            );

            // The busy indicator starts hidden and is shown only after validation passes.
            IsRegistrating = Visibility.Collapsed;
        }

        /// <summary>
        /// Only one problem is reported per call: each check sends its dialog and returns, so a
        /// form with an empty first name and a bad email shows only the first-name message.
        /// </summary>
        public void Register()
        {
            #region basic validation
            // Null and empty count the same, but whitespace passes, so a first name of " " is
            // accepted.
            if (FirstName == null || FirstName.Length == 0)
            {
                DialogMessage message = new DialogMessage(AppResources.RegistrationView_invalidFirstNameMsg, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                return;
            }
            if (LastName == null || LastName.Length == 0)
            {
                DialogMessage message = new DialogMessage(AppResources.RegistrationView_invalidLastNameMsg, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                return;
            }
            if (Email == null || Email.Length == 0)
            {
                DialogMessage message = new DialogMessage(AppResources.RegistrationView_emptyEmailMsg, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                return;
            }
            // Pattern checks run only after the emptiness check, because Regex.IsMatch throws on a
            // null input.
            if (!validateEmail(Email))
            {
                DialogMessage message = new DialogMessage(AppResources.RegistrationView_invalidEmailMsg, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                return;
            }
            if (ContactNo == null || ContactNo.Length == 0)
            {
                DialogMessage message = new DialogMessage(AppResources.RegistrationView_emptyContactNo, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                return;
            }
            if (!validateContactNo(ContactNo))
            {
                DialogMessage message = new DialogMessage(AppResources.RegistrationView_invalidContactNo, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                return;
            }
            if (UserName == null || UserName.Length == 0)
            {
                DialogMessage message = new DialogMessage(AppResources.RegistrationView_emptyUserNameMsg, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                return;
            }
            // Length is checked before the character set, and both failures share one message. For
            // example, "abc" (3) and a 31-character name both fail here, while "john.doe" (8) goes
            // on to the pattern check.
            if (UserName.Length < 6 || UserName.Length > 30)
            {
                DialogMessage message = new DialogMessage(AppResources.RegistrationView_invalidUserNameMsg, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                return;
            }
            if (!validateUserName(UserName))
            {
                DialogMessage message = new DialogMessage(AppResources.RegistrationView_invalidUserNameMsg, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                return;
            }
            // A null password and one shorter than 6 characters produce the same message, so
            // "12345" fails and "123456" passes.
            if (Password == null || Password.Length < 6)
            {
                DialogMessage message = new DialogMessage(AppResources.RegistrationView_tooShortPassordMsg, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                return;
            }
            // Equals returns false for a null RepeatPassword, so an empty confirmation field shows
            // the mismatch message.
            if (!Password.Equals(RepeatPassword))
            {
                DialogMessage message = new DialogMessage(AppResources.RegistrationView_notMatchRepeatPasswordMsg, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                return;
            }
            #endregion
            // Shown before the network check, so the no-network branch must hide it again.
            IsRegistrating = Visibility.Visible;
            #region check network 
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                DialogMessage message = new DialogMessage(AppResources.LoginView_checkNetwork, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                IsRegistrating = Visibility.Collapsed;
                return;
            }
            #endregion

            RestClient temp_restClient = new RestClient(ApiUrl.Account);

            #region Register
            RestRequest temp_restRequest = new RestRequest(Method.POST);
            temp_restRequest.AddParameter("method", "register");
            temp_restRequest.AddParameter("username", UserName);
            // The password is passed through MD5Core.GetHashString and only that result is sent;
            // the other fields are sent as typed.
            temp_restRequest.AddParameter("password", MD5Core.GetHashString(Password));
            temp_restRequest.AddParameter("firstname", FirstName);
            temp_restRequest.AddParameter("lastname", LastName);
            temp_restRequest.AddParameter("email", Email);
            temp_restRequest.AddParameter("contactnum", ContactNo);

            // The callback runs when the response arrives, so Register returns before the outcome
            // is known and the indicator stays visible until then.
            temp_restClient.ExecuteAsync(temp_restRequest, (IRestResponse m_restResponse) =>
            {
                if (m_restResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // On success the form is cleared and the app goes back only after the user
                    // closes the dialog.
                    DialogMessage message = new DialogMessage(AppResources.RegistrationView_success, (m_result) =>
                    {
                        CleanValue();
                        App.PhoneApplicationFrameGoBack();
                    });
                    message.Caption = AppResources.RegistrationView_successCap;
                    Messenger.Default.Send<DialogMessage, RegistrationView>(message);
                    // Leaves the callback before the indicator is hidden, so it stays visible
                    // until CleanValue hides it from the dialog callback.
                    return;
                }
                else
                {
                    DialogMessage temp_message = new DialogMessage(AppResources.LoginView_checkNetwork, null);
                    // The generic network message is the default. For codes with no name in
                    // HttpStatusCode, ToString gives their digits, so "550", "553", "600" and
                    // "604" match here. Named codes such as NotFound give their names and keep the
                    // default message.
                    switch (m_restResponse.StatusCode.ToString())
                    {
                        case "550":
                            temp_message = new DialogMessage(AppResources.Error550,null);
                            break;
                        case "553":
                            temp_message = new DialogMessage(AppResources.Error553, null);
                            break;
                        case "600":
                            temp_message = new DialogMessage(AppResources.Error600, null);
                            break;
                        case "604":
                            temp_message = new DialogMessage(AppResources.Error604, null);
                            break;
                    }

                    // Caption is set after the switch because each case replaces the message
                    // object.
                    temp_message.Caption = AppResources.Error;
                    Messenger.Default.Send<DialogMessage, RegistrationView>(temp_message);
                }
                // Hides the indicator for every failure outcome.
                IsRegistrating = Visibility.Collapsed;
            });
            #endregion
        }

        /// <summary>
        /// Assigning through the properties raises change notifications, so bound fields on the
        /// page empty as well.
        /// </summary>
        public void CleanValue()
        {
            FirstName = null;
            LastName = null;
            UserName = null;
            Password = null;
            RepeatPassword = null;
            Email = null;
            ContactNo = null;
            IsRegistrating = Visibility.Collapsed;
        }

        private bool validateUserName(string candidate)
        {
            // Letters, digits, dot and underscore only: "john_doe.1" matches, "john doe" and
            // "john-doe" do not.
            Regex regex = new Regex(@"^[A-Z0-9a-z._]+$");
            return regex.IsMatch(candidate);
        }

        private bool validateEmail(string candidate)
        {
            // Needs one "@" between allowed characters but no dot after it, so "a@b" passes and
            // "a@b@c" fails.
            Regex regex = new Regex(@"^[A-Z0-9a-z._%+-]+@[A-Z0-9a-z.-]+$");
            return regex.IsMatch(candidate);
        }

        private bool validateContactNo(string candidate)
        {
            // Digits only: "0123456" passes, while "+1 555" fails on the plus sign and the space.
            Regex regex = new Regex(@"^[0-9]+$");
            return regex.IsMatch(candidate);
        }
    }
}
