/*
 * Hosts the photo album page. While it is the current page, it turns DialogMessage messages into
 * message boxes and Uri messages into navigation. It unregisters from the Messenger when left, so
 * messages sent while another page is active do not reach it.
 */
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Phone.Controls;
using System;
using System.Windows;
using System.Windows.Navigation;

namespace AllaZa.View
{
    /// <summary>
    /// photo album page
    /// </summary>
    public partial class PhotoAlbumView : PhoneApplicationPage
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public PhotoAlbumView()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Registration happens on every arrival and Unregister(this) on every departure, so
            // the page never stays registered after navigating away.
            Messenger.Default.Register<DialogMessage>(this, _handleDialogMessage);
            Messenger.Default.Register<Uri>(this, _handleNavigationMessage);
            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            Messenger.Default.Unregister(this);
            base.OnNavigatedFrom(e);
        }

        /// <summary>
        /// show dialog message
        /// </summary>
        private void _handleDialogMessage(DialogMessage m_message)
        {
            if (null == m_message)
            {
                return;
            }
            // The button the user pressed is passed to the sender's callback, if one was given.
            var result = MessageBox.Show(m_message.Content, m_message.Caption, m_message.Button);
            if (null != m_message.Callback)
            {
                m_message.Callback(result);
            }
        }

        /// <summary>
        /// navigate to the given page
        /// </summary>
        private void _handleNavigationMessage(Uri m_uri)
        {
            // Navigation failures are swallowed, so a bad Uri message leaves the page where it is.
            try
            {
                NavigationService.Navigate(m_uri);
            }
            catch (Exception)
            {
            }
        }
    }
}
