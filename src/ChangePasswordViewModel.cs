/*
 * Backs the change-password page. The page binds the three password fields and a processing
 * indicator, and UpdateCommand runs Update. Update checks connectivity and that the new and
 * confirm fields match, then posts the hashed old and new passwords with the stored token to the
 * account endpoint. On success it rebuilds StaticStore.UserInfo from the response, clears the
 * fields and navigates back. Every outcome is reported through a DialogMessage sent only to
 * ChangePasswordView recipients.
 */
using AllaZa.Model;
using AllaZa.ViewModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;

namespace AllaZa
{
    /// <summary>
    /// Service logical for change password view
    /// </summary>
    public class ChangePasswordViewModel : ViewModelBase
    {
        private string _oldPassword;
        /// <summary>
        /// user's old password
        /// </summary>
        public string OldPassword
        {
            get
            {
                return _oldPassword;
            }
            set
            {
                _oldPassword = value;
                RaisePropertyChanged("OldPassword");
            }
        }
        private string _newPassword;
        /// <summary>
        /// user's new password
        /// </summary>
        public string NewPassword
        {
            get
            {
                return _newPassword;
            }
            set
            {
                _newPassword = value;
                RaisePropertyChanged("NewPassword");
            }
        }
        private string _confirmPassword;
        /// <summary>
        /// user's confirm password
        /// </summary>
        public string ConfirmPassword
        {
            get
            {
                return _confirmPassword;
            }
            set
            {
                _confirmPassword = value;
                RaisePropertyChanged("ConfirmPassword");
            }
        }

        /// <summary>
        /// indicate it is processing request
        /// </summary>
        private Visibility _isProcessing;
        /// <summary>
        /// Bound to the page's progress indicator; Visible while a request or error dialog is
        /// pending, Collapsed otherwise.
        /// </summary>
        public Visibility IsProcessing
        {
            get
            {
                return _isProcessing;
            }
            set
            {
                _isProcessing = value;
                RaisePropertyChanged("IsProcessing");
            }
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public ChangePasswordViewModel()
        {
            // The indicator starts hidden until Update shows it.
            IsProcessing = Visibility.Collapsed;
            UpdateCommand = new RelayCommand(() =>
            {
                Update();
            });
        }

        public RelayCommand UpdateCommand
        {
            get;
            set;
        }


        /// <summary>
        /// Submit change password request to remote server
        /// </summary>
        public void Update()
        {
            // check network
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                // The network check runs before the indicator is shown, so this early return
                // leaves nothing to collapse.
                var messageBox = new DialogMessage(AppResources.LoginView_checkNetwork, null);
                messageBox.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, ChangePasswordView>(messageBox);
                return;
            }

            // visible the processing indicator
            IsProcessing = Visibility.Visible;

            // check if two passwords are the same
            if (NewPassword != ConfirmPassword)
            {
                // The indicator is already visible here. It is collapsed only in the dialog
                // callback, after the user dismisses the message. Two null fields compare equal
                // and pass this check.
                var messageBox = new DialogMessage(AppResources.ChangePasswordView_notSameMsg, (m_back) =>
                {
                    // collapse the processing indicator
                    IsProcessing = Visibility.Collapsed;
                });
                messageBox.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, ChangePasswordView>(messageBox);
                return;
            }
            // The request uses StaticStore.UserInfo, so a user must be logged in before Update
            // runs.
            var client = new RestClient(ApiUrl.Account);
            var request = new RestRequest(Method.POST);
            request.AddParameter("method", "changepassword");
            request.AddParameter("velvarentoken", StaticStore.UserInfo.VelvarenToken);
            request.AddParameter("username", StaticStore.UserInfo.UserName);
            // Only hashes from MD5Core.GetHashString are sent, never the plain passwords.
            request.AddParameter("password", MD5Core.GetHashString(OldPassword));
            request.AddParameter("newpassword", MD5Core.GetHashString(NewPassword));
            client.ExecuteAsync(request, m_restResponse =>
            {
                // collapse the processing indicator
                IsProcessing = Visibility.Collapsed;

                // On HTTP 200 the JSON body supplies the account fields. Password keeps the plain
                // new password, HashPassword takes the server's value, and IsRememberMe and the
                // Skydrive credentials are copied from the previous UserInfo because the response
                // does not carry them.
                if (m_restResponse.StatusCode == HttpStatusCode.OK)
                {
                    // get remote response
                    var user = JObject.Parse(m_restResponse.Content);

                    // keep register login info
                    StaticStore.UserInfo = new UserInfoModel()
                    {
                        Id = user.Value<int>("RegisteredUserID"),
                        UserName = user.Value<string>("UserName"),
                        Password = NewPassword,
                        HashPassword = user.Value<string>("Password"),
                        Email = user.Value<string>("Email"),
                        ContactNum = user.Value<int>("ContactNum"),
                        FirstName = user.Value<string>("FirstName"),
                        LastName = user.Value<string>("LastName"),
                        VelvarenToken = user.Value<string>("VelvarenToken"),
                        IsRememberMe = StaticStore.UserInfo.IsRememberMe,

                        // special case for skydrive
                        SkydriveUserId = StaticStore.UserInfo.SkydriveUserId,
                        SkydrivePassword = StaticStore.UserInfo.SkydrivePassword,
                       
                    };
                    // The fields are cleared and the page is left only after the user dismisses
                    // the success dialog.
                    var messageBox = new DialogMessage(AppResources.ChangePasswordView_updateSuccess, (m_back) =>
                    {
                        OldPassword = "";
                        NewPassword = "";
                        ConfirmPassword = "";
                        App.PhoneApplicationFrameGoBack();
                    });
                    messageBox.Caption = AppResources.WebView_attention;
                    Messenger.Default.Send<DialogMessage, ChangePasswordView>(messageBox);
                }
                else
                {
                    _sendFailureMessage(m_restResponse);
                }
            });
        }

        /// <summary>
        /// Picks the error text from the status code's string form. Codes with an HttpStatusCode
        /// name, such as 404, format as the name ("NotFound") and fall to the default network
        /// message. Undefined codes, such as 553, format as digits and select the matching
        /// resource.
        /// </summary>
        private void _sendFailureMessage(IRestResponse m_restResponse)
        {
            var messageBox = new DialogMessage(AppResources.LoginView_checkNetwork, null);
            switch (m_restResponse.StatusCode.ToString())
            {
                case "550":
                    messageBox = new DialogMessage(AppResources.Error550, null);
                    break;
                case "553":
                    messageBox = new DialogMessage(AppResources.Error553, null);
                    break;
                case "603":
                    messageBox = new DialogMessage(AppResources.Error603, null);
                    break;
                default:
                    break;
            }
            messageBox.Caption = AppResources.Error;
            Messenger.Default.Send<DialogMessage, ChangePasswordView>(messageBox);
        }
    }
}
