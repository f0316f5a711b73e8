/*
 * Signs the user in against the account API. Login checks the network, then sends the user name
 * and an MD5 hash of the password. On a 200 response it builds StaticStore.UserInfo from the
 * reply, keeping any earlier SkyDrive credentials, clears the form, registers a push channel if
 * push is enabled and asks for the main page. Other statuses become an error dialog chosen by
 * status code. CheckLoginRecord logs in again using the plain password stored in UserInfo after an
 * earlier success. All messages go to LoginView recipients.
 */
using System;
using System.Windows;
using System.Net;
using System.Net.NetworkInformation;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using Microsoft.Phone.Shell;
using RestSharp;
using Newtonsoft.Json.Linq;
using Microsoft.Phone.Notification;
using AllaZa.NotiUtility;

namespace AllaZa.ViewModel
{
    public class LoginViewModel : ViewModelBase
    {
        #region "Properties"

        /// <summary>
        /// Login Name
        /// </summary>
        private string _userName;
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                RaisePropertyChanged("UserName");
            }
        }
        /// <summary>
        /// Password
        /// </summary>
        private string _password;
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged("Password");
            }
        }
        /// <summary>
        /// Remember me
        /// </summary>
        private bool _isRememberMe;
        /// <summary>
        /// Copied into StaticStore.UserInfo on a successful login; nothing else here reads it.
        /// </summary>
        public bool IsRememberMe
        {
            get { return _isRememberMe; }
            set
            {
                _isRememberMe = value;
                RaisePropertyChanged("IsRememberMe");
            }
        }
        /// <summary>
        /// Whether logging in or not
        /// </summary>
        private Visibility _isLoggingIn;
        /// <summary>
        /// Visible only while the login request is pending.
        /// </summary>
        public Visibility IsLoggingIn
        {
            get { return _isLoggingIn; }
            set
            {
                _isLoggingIn = value;
                RaisePropertyChanged("IsLoggingIn");
            }
        }
       
        #endregion

        #region "Commands"
        /// <summary>
        /// Login Command
        /// </summary>
        public RelayCommand LoginCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// Registration Command
        /// </summary>
        public RelayCommand RegistrationCommand
        {
            get;
            private set;
        }
        /// <summary>
        ///  Check login record
        /// </summary>
        public RelayCommand CheckLoginRecordCommand
        {
            get;
            private set;
        }
       


        #endregion

        /// <summary>
        /// Login View Model
        /// </summary>
        public LoginViewModel()
        {
            this.IsLoggingIn = Visibility.Collapsed;
            LoginCommand = new RelayCommand(() =>
            {
                Login();
            });
            RegistrationCommand = new RelayCommand(() =>
            {
                Registration();
            });
            CheckLoginRecordCommand = new RelayCommand(() =>
            {
                CheckLoginRecord();
            });


        }

        /// <summary>
        /// Check Login Record
        /// </summary>
        public void CheckLoginRecord()
        {
            // Auto login
            if (StaticStore.UserInfo != null)
            {

                // Auto-login works only after an earlier successful Login, because that is what
                // stores the plain Password in UserInfo.
                this.UserName = StaticStore.UserInfo.UserName;
                this.Password = StaticStore.UserInfo.Password;
                this.Login();
            }
        }
        /// <summary>
        /// Login Func
        /// </summary>
        public void Login()
        {

            //Check whether network available
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                // Without a network, no request is sent and the busy state is never shown.
                DialogMessage m_message = new DialogMessage(AppResources.LoginView_checkNetwork, null);
                m_message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, LoginView>(m_message);
                return;
            }

            this.IsLoggingIn = Visibility.Visible;
            // Md5 the password
            string pass = MD5Core.GetHashString(this.Password);


            // Create a RestClient connect to account api
            RestClient _restClient = new RestClient(ApiUrl.Account);
            // Only the hashed password is sent; the plain text stays in this view model.
            RestRequest _restRequest = new RestRequest(Method.POST);
            _restRequest.AddParameter("method", "login");
            _restRequest.AddParameter("username", this.UserName);
            _restRequest.AddParameter("password", pass);

            _restClient.ExecuteAsync(_restRequest, (IRestResponse m_restResponse) =>
            {
                // If successful login
                if (m_restResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // Only a 200 status counts as success; every other status goes to
                    // _sendFailureLoginMessage.
                    StaticStore.LoggedIn = true;

                    // Create a root json handler
                    JObject _j_object = JObject.Parse(m_restResponse.Content);

                    // Keep the skydrive login credentials
                    string m_skyDriveUserId = "";
                    string m_skyDrivePassword = "";
                    // A new UserInfo replaces the old one, so the SkyDrive credentials are copied
                    // out first. Without an earlier UserInfo they become empty strings.
                    if (StaticStore.UserInfo != null)
                    {
                        m_skyDriveUserId = StaticStore.UserInfo.SkydriveUserId;
                        m_skyDrivePassword = StaticStore.UserInfo.SkydrivePassword;
                    }


                    // Set a static part user info model
                    StaticStore.UserInfo = new UserInfoModel()
                    {
                        Id = _j_object.Value<int>("RegisteredUserID"),
                        UserName = _j_object.Value<string>("UserName"),
                        Password = this.Password,
                        HashPassword = _j_object.Value<string>("Password"),
                        Email = _j_object.Value<string>("Email"),
                        ContactNum = _j_object.Value<int>("ContactNum"),
                        FirstName = _j_object.Value<string>("FirstName"),
                        LastName = _j_object.Value<string>("LastName"),
                        VelvarenToken = _j_object.Value<string>("VelvarenToken"),
                        IsRememberMe = this.IsRememberMe,
                        SkydriveUserId = m_skyDriveUserId,
                        SkydrivePassword = m_skyDrivePassword,
                        
                    };

                    // Clears the form after success; the plain password remains in
                    // UserInfo.Password for auto-login.
                    this.UserName = "";
                    this.Password = "";
                    // UserInfo is assigned above before push registration, because
                    // _registerNotificationUrl reads its Id and UserName.
                    this.IsLoggingIn = Visibility.Collapsed;

                    // Set the notification url
                    if (StaticStore.IsEnablePushNotification)
                        _getPushNotificationUrl();




                    // Redirect to main view
                    Messenger.Default.Send<Uri, LoginView>(new Uri("/View/MainView.xaml", UriKind.Relative));
                }
                // Failure login
                else
                {
                    _sendFailureLoginMessage(m_restResponse);
                    this.IsLoggingIn = Visibility.Collapsed;
                }
            }
            );
        }



        /// <summary>
        /// Goto Registration Page
        /// </summary>
        public void Registration()
        {
            // Only asks the LoginView to navigate; there is no server call.
            Messenger.Default.Send<Uri, LoginView>(new Uri("/View/RegistrationView.xaml", UriKind.Relative));
        }


        /// <summary>
        /// Get the push notification url
        /// </summary>
        private void _getPushNotificationUrl()
        {
            string m_url = "";
            // The fixed channel name lets Find return the same channel on later logins and
            // launches instead of creating a new one.
            string m_channelName = "VelvarenEasyPrintChannel";

            StaticStore.PushChannel = HttpNotificationChannel.Find(m_channelName);

            // If the channel isn't already open, open it.
            if (StaticStore.PushChannel == null)
            {
                // When no channel exists, the URI handler is attached before Open so the first URI
                // the channel is given gets registered. BindToShellTile lets tile notifications
                // update the app's tile.
                StaticStore.PushChannel = new HttpNotificationChannel(m_channelName);
                StaticStore.PushChannel.ChannelUriUpdated += (s, e) =>
                {
                    m_url = e.ChannelUri.ToString();
                    _registerNotificationUrl(m_url);
                };
                // Open the channel
                StaticStore.PushChannel.Open();
                StaticStore.PushChannel.BindToShellTile();
            }
            // The channel has no URI yet: register it once it is assigned
            else if (StaticStore.PushChannel.ChannelUri == null)
            {
                // The channel exists but has no URI yet, so registration waits until one is
                // assigned.
                StaticStore.PushChannel.ChannelUriUpdated += (s, e) =>
                {
                    _registerNotificationUrl(e.ChannelUri.ToString());
                };
            }
            else
            {
                // The channel already has a URI, so it is registered at once.
                m_url = StaticStore.PushChannel.ChannelUri.ToString();
                _registerNotificationUrl(m_url);
            }
        }

        /// <summary>
        /// Register the push notification url at the notification service
        /// </summary>
        private void _registerNotificationUrl(string m_url)
        {
            // A new client is made for each registration. Its completion handler is empty, so the
            // result and any error are not acted on.
            NotiUtilityClient m_client = new NotiUtilityClient();
            m_client.RegisterNotificationCompleted +=(s, e) =>
            {

            };
            m_client.RegisterNotificationAsync(StaticStore.UserInfo.Id, StaticStore.UserInfo.UserName, m_url);
        }




        /// <summary>
        /// Send out failure login message
        /// </summary>
        /// <param name="m_restResponse"></param>
        private void _sendFailureLoginMessage(IRestResponse m_restResponse)
        {
            // This network-check message is the default for any status the switch does not list.
            DialogMessage m_message = new DialogMessage(AppResources.LoginView_checkNetwork, null);

            // HttpStatusCode has no named member for these codes, so its ToString gives the
            // digits, for example "550". Named statuses such as 404 become names like "NotFound"
            // and fall through to the default.
            switch (m_restResponse.StatusCode.ToString())
            {
                // Invalid Username or Password
                case "550":
                    m_message = new DialogMessage(AppResources.Error550, null);
                    break;
                // Exceed the last failure login limit
                case "553":
                    m_message = new DialogMessage(AppResources.Error553, null);
                    break;
                // Database Connection Error
                case "601":
                    m_message = new DialogMessage(AppResources.Error601, null);
                    break;
                // Create node error
                case "603":
                    m_message = new DialogMessage(AppResources.Error603, null);
                    break;
            }
            // The caption is set after the switch because each case replaces the message object.
            m_message.Caption = AppResources.Error;
            Messenger.Default.Send<DialogMessage, LoginView>(m_message);
        }
    }
}
