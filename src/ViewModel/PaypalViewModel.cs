using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System;

namespace AllaZa.ViewModel
{
    /// <summary>
    /// Service logical for PayPal view
    /// </summary>
    public class PaypalViewModel : ViewModelBase
    {
        /// <summary>
        /// OpenCheckout command
        /// </summary>
        public RelayCommand OpenCheckoutCommand { get; set; }

        public PaypalViewModel()
        {
            OpenCheckoutCommand = new RelayCommand(() =>
            {
                OpenCheckout();
            });
        }

        /// <summary>
        /// open the PayPal checkout of the order's token in the page's browser
        /// </summary>
        public void OpenCheckout()
        {
            Messenger.Default.Send<GenericMessage<Uri>, PaypalView>(new GenericMessage<Uri>(new Uri(ApiUrl.Paypal + StaticStore.PaypalToken)));
        }

        /// <summary>
        /// PayPal returns to the success or the cancel address
        /// </summary>
        public void BrowserNavigating(Uri m_uri)
        {
            string message;
            if (m_uri.AbsolutePath.EndsWith("/success"))
            {
                StaticStore.ClearAllCurrentRecord();
                message = AppResources.PaypalView_paymentSuccess;
            }
            else if (m_uri.AbsolutePath.EndsWith("/cancel"))
            {
                message = AppResources.PaypalView_cancelPayment;
            }
            else
            {
                return;
            }
            DialogMessage dMsg = new DialogMessage(message, (m_result) =>
            {
                App.PhoneApplicationFrameGoBackToSpecificUrl("/View/MainView.xaml");
            });
            dMsg.Caption = AppResources.WebView_attention;
            Messenger.Default.Send<DialogMessage, PaypalView>(dMsg);
        }
    }
}
