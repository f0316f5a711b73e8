/*
 * While shown, this page turns messenger traffic into UI actions. Dialog messages become message
 * boxes whose answer goes back through the callback, and Uri messages become navigation. Handlers
 * are registered on each arrival and all of the page's registrations are removed on leaving, so
 * the page does not handle messages sent while it is away.
 */
using System;
using System.Windows.Navigation;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Phone.Controls;
using System.Windows;

namespace AllaZa
{
    public partial class SelectLocationView : PhoneApplicationPage
    {
        public SelectLocationView()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {	
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.DialogMessage>(this, _handleDialogMessage);
            Messenger.Default.Register<Uri>(this, _handleNavigationMessage);			
            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            Messenger.Default.Unregister(this);
            base.OnNavigatedFrom(e);
        }

        private void _handleDialogMessage(GalaSoft.MvvmLight.Messaging.DialogMessage m_message)
        {
            if (m_message == null) return;

            // MessageBox.Show waits for the user's answer, and the callback then receives that
            // answer.
            MessageBoxResult result = MessageBox.Show(
                m_message.Content, 
                m_message.Caption, 
                m_message.Button);

            if (m_message.Callback != null)
                m_message.Callback(result);
        }

        private void _handleNavigationMessage(Uri m_uri)
        {
            try
            {
                this.NavigationService.Navigate(m_uri);
            }
            catch (Exception)
            {
                // If it fails, ignore the navigation
            }
        }
    }
}
