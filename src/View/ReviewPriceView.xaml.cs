/*
 * Code for the price review page, whose only logic relays messenger traffic: dialogs become
 * message boxes and Uri messages become navigations, only while the page is displayed.
 */
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Phone.Controls;
using System;
using System.Windows;
using System.Windows.Navigation;

namespace AllaZa
{
    public partial class ReviewPriceView : PhoneApplicationPage
    {
        public ReviewPriceView()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Registration is redone on each arrival because OnNavigatedFrom removes all of this
            // page's registrations when the user leaves.
            Messenger.Default.Register<DialogMessage>(this, _handleDialogMessage);
            Messenger.Default.Register<Uri>(this, _handleNavigationMessage);
            base.OnNavigatedTo(e);
        }
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            Messenger.Default.Unregister(this);
            base.OnNavigatedFrom(e);
        }
        private void _handleDialogMessage(DialogMessage m_message)
        {
            if (m_message == null) { return; }
            // The callback, if any, receives whichever button the user pressed once the blocking
            // box closes.
            MessageBoxResult temp_result = MessageBox.Show(m_message.Content, m_message.Caption, m_message.Button);
            if (m_message.Callback != null) { m_message.Callback(temp_result); }
        }
        private void _handleNavigationMessage(Uri m_uri)
        {
            try
            {
                // Failures are caught and ignored, so the page stays put without telling the user.
                NavigationService.Navigate(m_uri);
            }
            catch (Exception) { }
        }
    }
}
