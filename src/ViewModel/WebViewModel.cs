using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System;

namespace AllaZa.ViewModel
{
    /// <summary>
    /// Service logical for web view
    /// </summary>
    public class WebViewModel : ViewModelBase
    {
        private string _address;
        /// <summary>
        /// address typed in the address box
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { _address = value; RaisePropertyChanged("Address"); }
        }

        /// <summary>
        /// Go command
        /// </summary>
        public RelayCommand GoCommand { get; set; }

        public WebViewModel()
        {
            GoCommand = new RelayCommand(() =>
            {
                Go();
            });
        }

        /// <summary>
        /// show the address in the page's browser
        /// </summary>
        public void Go()
        {
            Uri m_uri;
            if (!Uri.TryCreate(Address, UriKind.Absolute, out m_uri) || (m_uri.Scheme != Uri.UriSchemeHttp && m_uri.Scheme != Uri.UriSchemeHttps))
            {
                DialogMessage message = new DialogMessage(AppResources.WebView_invalidAddress, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, WebView>(message);
                return;
            }
            Messenger.Default.Send<GenericMessage<Uri>, WebView>(new GenericMessage<Uri>(m_uri));
        }
    }
}
