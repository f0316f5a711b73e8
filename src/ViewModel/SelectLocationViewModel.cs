/*
 * Backs the pick-up location page: LoadShops posts a getshop request with the stored user name and
 * token and fills Shops from the JSON array reply; Confirm stores the chosen shop in StaticStore
 * and asks the page to navigate to price review. Errors reach the user as DialogMessage sends
 * addressed to SelectLocationView.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace AllaZa.ViewModel
{
    /// <summary>
    /// Service logical for pick-up location view
    /// </summary>
    public class SelectLocationViewModel : ViewModelBase
    {
        /// <summary>
        /// shops to pick up at
        /// </summary>
        public ObservableCollection<Shop> Shops { get; set; }

        private Shop _selectedShop;
        /// <summary>
        /// chosen shop, whose details the page shows
        /// </summary>
        public Shop SelectedShop
        {
            get { return _selectedShop; }
            set { _selectedShop = value; RaisePropertyChanged("SelectedShop"); }
        }

        /// <summary>
        /// A Visibility so the view can bind it directly: set Visible when a shop request starts
        /// and Collapsed once its reply is handled.
        /// </summary>
        private Visibility _isProcessing;
        public Visibility IsProcessing
        {
            get { return _isProcessing; }
            set { _isProcessing = value; RaisePropertyChanged("IsProcessing"); }
        }

        public RelayCommand LoadShopsCommand { get; set; }
        public RelayCommand ConfirmCommand { get; set; }

        public SelectLocationViewModel()
        {
            Shops = new ObservableCollection<Shop>();
            LoadShopsCommand = new RelayCommand(() =>
            {
                LoadShops();
            });
            ConfirmCommand = new RelayCommand(() =>
            {
                Confirm();
            });
            IsProcessing = Visibility.Collapsed;
        }

        /// <summary>
        /// Get the shop list
        /// </summary>
        public void LoadShops()
        {
            IsProcessing = Visibility.Visible;
            RestClient _restClient = new RestClient(ApiUrl.General);
            RestRequest _restRequest = new RestRequest(Method.POST);
            _restRequest.AddParameter("method", "getshop");
            _restRequest.AddParameter("username", StaticStore.UserInfo.UserName);
            _restRequest.AddParameter("velvarentoken", StaticStore.UserInfo.VelvarenToken);
            _restClient.ExecuteAsync(_restRequest, (IRestResponse m_response) =>
            {
                // Cleared before the status check, so a failed request leaves an empty list rather
                // than the earlier shops.
                Shops.Clear();
                if (m_response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    IsProcessing = Visibility.Collapsed;
                    DialogMessage message = new DialogMessage(AppResources.LoginView_checkNetwork, null);
                    message.Caption = AppResources.Error;
                    // The SelectLocationView type argument delivers the message only to registered
                    // recipients of that type.
                    Messenger.Default.Send<DialogMessage, SelectLocationView>(message);
                    return;
                }
                // The body must be a JSON array of objects that map to Shop; other content makes
                // JArray.Parse or ToObject throw inside the callback, before IsProcessing is
                // reset.
                foreach (JToken _j_token in JArray.Parse(m_response.Content))
                {
                    Shops.Add(_j_token.ToObject<Shop>());
                }
                IsProcessing = Visibility.Collapsed;
            });
        }

        /// <summary>
        /// Pick up at the chosen shop and review the price
        /// </summary>
        public void Confirm()
        {
            // With no selection, the user is told to pick a shop and nothing is stored or
            // navigated.
            if (SelectedShop == null)
            {
                DialogMessage message = new DialogMessage(AppResources.SelectLocationView_selectShop, null);
                message.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, SelectLocationView>(message);
                return;
            }
            // Kept in StaticStore because the navigation Uri carries no query string, so the shop
            // cannot travel with it.
            StaticStore.SelectedShop = SelectedShop;
            Messenger.Default.Send<Uri, SelectLocationView>(new Uri("/View/ReviewPriceView.xaml", UriKind.Relative));
        }
    }
}
