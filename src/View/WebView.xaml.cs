/*
 * While the page is shown, it listens on the shared MVVM Light messenger: dialog messages become
 * message boxes, plain Uri messages navigate the app's frame, and GenericMessage<Uri> messages
 * load inside the page's browser control. Handlers are registered on arrival and removed on
 * departure.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Phone.Controls;

namespace AllaZa
{
    public partial class WebView : PhoneApplicationPage
    {
        // Constructor
        public WebView()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.DialogMessage>(this, _handleDialogMessage);
            Messenger.Default.Register<Uri>(this, _handleNavigationMessage);
            // A wrapped Uri loads in the embedded WebViewBrowser, found by name, instead of
            // changing the app page.
            Messenger.Default.Register<GenericMessage<Uri>>(this, m_message => ((WebBrowser)FindName("WebViewBrowser")).Navigate(m_message.Content));
            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Drops every registration for this page, including the handlers added on arrival.
            Messenger.Default.Unregister(this);
            base.OnNavigatedFrom(e);
        }


        private void _handleDialogMessage(GalaSoft.MvvmLight.Messaging.DialogMessage m_message)
        {
            if (m_message == null) { return; }
            MessageBoxResult _result = MessageBox.Show(m_message.Content, m_message.Caption, m_message.Button);
            // MessageBox.Show blocks until dismissed, so the callback receives the button actually
            // pressed.
            if (m_message.Callback != null) { m_message.Callback(_result); }
        }

        private void _handleNavigationMessage(Uri m_uri)
        {
            // Any navigation exception is swallowed, leaving the current page in place.
            try { NavigationService.Navigate(m_uri); } catch (Exception) { }
        }
    }
}
