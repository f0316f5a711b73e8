/*
 * Prices the orders waiting in StaticStore.CheckoutedOrdersList and then hands the checkout to
 * PayPal. LoadOrderItemsCommand asks the shopping cart API for a price list. When the list
 * arrives, each order is matched by color and page size, its line total is set and the sum is
 * added into TotalPrice. GoToPayPalCommand runs a chain of calls: it fetches an order ID into
 * StaticStore.OrderID, posts a JSON order built from the same list, stores the returned token and
 * sends a navigation message for the PayPal page. Pricing has to run before checkout, because the
 * JSON carries the UnitPrice, TotalPrice and summed amount that only the pricing step sets. Any
 * failed call hides the busy state and sends an error dialog to ReviewPriceView.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.IO;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using GalaSoft.MvvmLight.Messaging;
using System.Globalization;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;

namespace AllaZa
{
    /// <summary>
    /// Pricing Info
    /// </summary>
    public class Pricing
    {
        public int PricingSchemeID { get; set; }
        public string ItemCode { get; set; }
        public string Desc { get; set; }
        public int Size { get; set; }
        /// <summary>
        /// Only a Size of 1 maps to A4, and every other value maps to A3.
        /// </summary>
        public PageSize SizeID
        {
            get
            {
                if (Size == 1)
                    return PageSize.A4;
                else
                    return PageSize.A3;
            }
        }
        public int ColorIn { get; set; }
        /// <summary>
        /// Only a ColorIn of 1 maps to Color, and every other value maps to Black_and_White.
        /// </summary>
        public Color ColorID
        {
            get
            {
                if (ColorIn == 1)
                    return Color.Color;
                else
                    return Color.Black_and_White;
            }
        }
        /// <summary>
        /// Treated as a per-page price: _loadOrderItems multiplies it by Quantity and PageCount.
        /// </summary>
        public double UnitPrice { get; set; }
    }
    public class ReviewPriceViewModel : ViewModelBase
    {

        public RelayCommand LoadOrderItemsCommand
        {
            get;
            set;
        }
        public RelayCommand GoToPayPalCommand
        {
            get;
            set;
        }

        private ObservableCollection<Order> _ordersCollection;

        /// <summary>
        /// The setter raises no change notification, so _loadOrderItems clears and refills the one
        /// instance made in the constructor instead of assigning a new collection.
        /// </summary>
        public ObservableCollection<Order> OrdersCollection
        {
            get { return _ordersCollection; }
            set
            {
                _ordersCollection = value;
            }
        }
        /// <summary>
        /// Pricing List
        /// </summary>
        private List<Pricing> _pricingScheme;

        /// <summary>
        /// Set to Visible when GetPricingScheme or GoToPaypal starts. It goes back to Collapsed
        /// when the chain completes or when _sendFailureMessage runs.
        /// </summary>
        private Visibility _isProcessing;
        public Visibility IsProcessing
        {
            get { return _isProcessing; }
            set
            {
                _isProcessing = value;
                RaisePropertyChanged("IsProcessing");
            }
        }
        /// <summary>
        /// The sum of the line totals built up by _loadOrderItems. _jsonWriter sends it as both
        /// OrderAmount and FinalAmount.
        /// </summary>
        private double _totalPrice;
        public double TotalPrice
        {
            get { return _totalPrice; }
            set
            {
                _totalPrice = value;
                RaisePropertyChanged("TotalPrice");
            }
        }



        public ReviewPriceViewModel()
        {

            OrdersCollection = new ObservableCollection<Order>();
            _pricingScheme = new List<Pricing>();
            // The command only fetches prices; the orders are loaded in the callback once the
            // price list has arrived.
            LoadOrderItemsCommand = new RelayCommand(() =>
                {
                    GetPricingScheme();
                }
            );
            GoToPayPalCommand = new RelayCommand(() =>
            {
                GoToPaypal();
            }
            );
            IsProcessing = Visibility.Collapsed;


            // Sample orders for the designer only. At run time the collection is filled by
            // _loadOrderItems.
            if (IsInDesignMode)
            {
                // Code runs in Blend --> create design time data.

                OrdersCollection.Add(new Order()
                {
                    FileItem = new DocDownloadService.FileItem()
                    {
                        FileName = "Presentation.ppt",
                        IconSource = @"/AllaZa;component/Images/WebDownloadView/Ppt.png"
                    },
                    Quantity = 1,
                    PageCount = 10,
                    ColorID = Color.Black_and_White,
                    SizeID = PageSize.A4,
                    IsDuplex = true,
                    TotalPrice = 10.7,
                    OriginalFileName = "Presentation.ppt"
                }
                );
                OrdersCollection.Add(new Order()
                {
                    FileItem = new DocDownloadService.FileItem()
                    {
                        FileName = "Proposal.doc",
                        IconSource = @"/AllaZa;component/Images/WebDownloadView/Doc.png"
                    },
                    Quantity = 1,
                    PageCount = 20,
                    ColorID = Color.Black_and_White,
                    SizeID = PageSize.A4,
                    IsDuplex = false,
                    TotalPrice = 10.5,
                    OriginalFileName = "Proposal.doc"
                });
            }

        }


        /// <summary>
        /// Only starts the chain; the later steps run in callbacks in this order: _getOrderID, then
        /// _sendOutOrder, then navigation.
        /// </summary>
        public void GoToPaypal()
        {
            IsProcessing = Visibility.Visible;
            _getOrderID();
        }

        /// <summary>
        /// Get the pricing list
        /// </summary>
        public void GetPricingScheme()
        {
            // These resets are needed because prices are appended to _pricingScheme and line
            // totals are added with +=. Without them, a second load would double count: a 10.5
            // total would become 21.
            IsProcessing = Visibility.Visible;
            TotalPrice = 0;
            _pricingScheme.Clear();
            // Create a RestClient connect to ShoppingCart Api
            RestClient _restClient = new RestClient(ApiUrl.ShoppingCart);
            // A POST with form parameters: the API method name, then the user name and token from
            // StaticStore.UserInfo.
            RestRequest _restRequest = new RestRequest(Method.POST);
            _restRequest.AddParameter("method", "getprice");
            _restRequest.AddParameter("username", StaticStore.UserInfo.UserName);
            _restRequest.AddParameter("velvarentoken", StaticStore.UserInfo.VelvarenToken);
            _restClient.ExecuteAsync(_restRequest, (IRestResponse m_response) =>
            {
                // Any status other than 200 ends the chain with the shared error dialog.
                if (m_response.StatusCode != HttpStatusCode.OK)
                {
                    _sendFailureMessage();
                    return;
                }
                // The body is read as a JSON array, and each row's fields are taken by property
                // name.
                JArray _j_array = JArray.Parse(m_response.Content);
                foreach (JToken _j_token in _j_array)
                {
                    _pricingScheme.Add(new Pricing()
                    {
                        PricingSchemeID = _j_token.Value<int>("PricingSchemeID"),
                        ItemCode = _j_token.Value<string>("ItemCode"),
                        Desc = _j_token.Value<string>("Desc"),
                        Size = _j_token.Value<int>("SizeID"),
                        ColorIn = _j_token.Value<int>("ColorID"),
                        UnitPrice = _j_token.Value<double>("UnitPrice")
                    });
                }
                // Orders are priced only after the whole list is built, so every row can be
                // matched.
                _loadOrderItems();
            }
                );
        }

        /// <summary>
        /// Load Order Items
        /// </summary>
        private void _loadOrderItems()
        {
            // Clearing first stops repeated loads from showing an order twice.
            OrdersCollection.Clear();

            // Orders are changed in place, so the prices set here stay on the shared list that
            // _jsonWriter later reads.
            foreach (Order _order in StaticStore.CheckoutedOrdersList)
            {
                // Find mapped size and color, then set the unit price

                foreach (Pricing _price in _pricingScheme)
                {
                    // A row matches on both color and size, and IsDuplex plays no part. An order
                    // with no matching row keeps its earlier prices and adds nothing to the sum.
                    // If several rows match, each adds to the sum and the last one's price stays.
                    if (_order.ColorID == _price.ColorID)
                    {
                        if (_order.SizeID == _price.SizeID)
                        {
                            _order.UnitPrice = _price.UnitPrice;

                            // Calculate the total price
                            _order.TotalPrice = _order.Quantity * _order.UnitPrice * _order.PageCount;
                            // Example: Quantity 2, PageCount 20 and a UnitPrice of 0.1 give a line
                            // total of 4.0, which is added to the running TotalPrice.
                            TotalPrice += _order.TotalPrice;
                        }
                    }
                }

                // Every order is shown, whether or not a price row matched it.
                OrdersCollection.Add(_order);
            }

            // Ends the pricing chain on success.
            IsProcessing = Visibility.Collapsed;
        }


        /// <summary>
        /// Get the order id
        /// </summary>
        private void _getOrderID()
        {
            // Create a RestClient connect to ShoppingCart Api
            RestClient _restClient = new RestClient(ApiUrl.ShoppingCart);
            // Same request shape as the price call, but asking for an order ID.
            RestRequest _restRequest = new RestRequest(Method.POST);
            _restRequest.AddParameter("method", "getorderid");
            _restRequest.AddParameter("username", StaticStore.UserInfo.UserName);
            _restRequest.AddParameter("velvarentoken", StaticStore.UserInfo.VelvarenToken);
            _restClient.ExecuteAsync(_restRequest, (IRestResponse m_response) =>
            {
                if (m_response.StatusCode != HttpStatusCode.OK)
                {
                    _sendFailureMessage();
                    return;
                }
                JObject _j_object = JObject.Parse(m_response.Content);
                // The ID comes back as a string and is converted, so a non-numeric value throws
                // here.
                StaticStore.OrderID = Convert.ToInt32(_j_object.Value<string>("OrderID"));
                // This must follow the assignment above, because _jsonWriter puts
                // StaticStore.OrderID into the order body.
                _sendOutOrder();

            });
        }



        /// <summary>
        /// Builds an indented JSON order with a JsonTextWriter that writes through a StringWriter
        /// into a StringBuilder. The top-level fields describe the order, and SelectedFileList
        /// holds one object per order in StaticStore.CheckoutedOrdersList.
        /// </summary>
        private string _jsonWriter()
        {
            StringBuilder _jsonStr = new StringBuilder();
            StringWriter _sw = new StringWriter(_jsonStr);

            using (JsonWriter jsonWriter = new JsonTextWriter(_sw))
            {
                jsonWriter.Formatting = Formatting.Indented;

                jsonWriter.WriteStartObject();

                jsonWriter.WritePropertyName("OrderedTimeInString");
                // Invariant culture keeps the timestamp format independent of the phone's regional
                // settings.
                jsonWriter.WriteValue(DateTime.Now.ToString(CultureInfo.InvariantCulture));
                jsonWriter.WritePropertyName("SelectedFileList");
                jsonWriter.WriteStartArray();

                // Layout, color and size are written as their integer codes, and the prices are
                // the values _loadOrderItems left on each order.
                foreach (Order _order in StaticStore.CheckoutedOrdersList)
                {
                    jsonWriter.WriteStartObject();

                    jsonWriter.WritePropertyName("FileName");
                    jsonWriter.WriteValue(_order.FileName);
                    jsonWriter.WritePropertyName("LayoutID");
                    jsonWriter.WriteValue(_order.LayoutInt);
                    jsonWriter.WritePropertyName("UnitPrice");
                    jsonWriter.WriteValue(_order.UnitPrice);
                    jsonWriter.WritePropertyName("RegisteredUserID");
                    jsonWriter.WriteValue(_order.RegisteredUserID);
                    jsonWriter.WritePropertyName("OriginalFileName");
                    jsonWriter.WriteValue(_order.OriginalFileName);
                    jsonWriter.WritePropertyName("ColorID");
                    jsonWriter.WriteValue(_order.ColorInt);
                    jsonWriter.WritePropertyName("FileID");
                    jsonWriter.WriteValue(_order.FileID);
                    jsonWriter.WritePropertyName("PageCount");
                    jsonWriter.WriteValue(_order.PageCount);
                    jsonWriter.WritePropertyName("TotalPrice");
                    jsonWriter.WriteValue(_order.TotalPrice);
                    jsonWriter.WritePropertyName("IsDuplex");
                    jsonWriter.WriteValue(_order.IsDuplex);
                    jsonWriter.WritePropertyName("Quantity");
                    jsonWriter.WriteValue(_order.Quantity);
                    jsonWriter.WritePropertyName("SizeID");
                    jsonWriter.WriteValue(_order.SizeInt);
                    jsonWriter.WritePropertyName("UpdatedTimeInString");
                    jsonWriter.WriteValue(_order.UpdatedTime.ToString(CultureInfo.InvariantCulture));
                    jsonWriter.WritePropertyName("FileLink");
                    jsonWriter.WriteValue(_order.FileLink);
                    jsonWriter.WriteEndObject();
                }
                // WriteEnd closes the innermost open container, which here is the SelectedFileList
                // array.
                jsonWriter.WriteEnd();
                jsonWriter.WritePropertyName("UpdatedTimeInString");
                jsonWriter.WriteValue(DateTime.Now.ToString(CultureInfo.InvariantCulture));
                jsonWriter.WritePropertyName("OrderID");
                jsonWriter.WriteValue(StaticStore.OrderID);
                jsonWriter.WritePropertyName("StatusID");
                // StatusID, OrderCode and DiscountAmount are fixed values, so FinalAmount always
                // equals OrderAmount.
                jsonWriter.WriteValue(1);
                jsonWriter.WritePropertyName("SelectedShopID");
                jsonWriter.WriteValue(StaticStore.SelectedShop.ShopID);
                jsonWriter.WritePropertyName("OrderCode");
                jsonWriter.WriteValue("");
                jsonWriter.WritePropertyName("OrderAmount");
                jsonWriter.WriteValue(TotalPrice);
                jsonWriter.WritePropertyName("FinalAmount");
                jsonWriter.WriteValue(TotalPrice);
                jsonWriter.WritePropertyName("DiscountAmount");
                jsonWriter.WriteValue(0d);
                jsonWriter.WritePropertyName("OrderedBy");
                jsonWriter.WriteValue(StaticStore.UserInfo.Id);


                jsonWriter.WriteEndObject();
            }
            // The builder still holds the text after the writer is disposed, so it returns the
            // complete document.
            return _jsonStr.ToString();
        }

        /// <summary>
        /// Send the order to the web service and get the PayPal token
        /// </summary>
        private void _sendOutOrder()
        {
            // The credentials and API method go in the query string, and the JSON order goes in
            // the request body.
            string url = ApiUrl.ShoppingCart + "?method=getpaypaltoken&username=" + StaticStore.UserInfo.UserName + "&velvarentoken=" + StaticStore.UserInfo.VelvarenToken + "&ln=CH";
            System.Net.WebClient _client = new System.Net.WebClient();
            // The handler is attached before the upload starts, so the completion is never missed.
            // On success it parses Token into StaticStore.PaypalToken, ends the busy state and
            // asks for navigation.
            _client.UploadStringCompleted += new System.Net.UploadStringCompletedEventHandler((s, e) =>
            {
                if (e.Error != null)
                {
                    _sendFailureMessage();
                    return;
                }
                JObject _j_object = JObject.Parse(e.Result);
                StaticStore.PaypalToken = _j_object.Value<string>("Token");
                IsProcessing = Visibility.Collapsed;
                // MVVM Light delivers this only to recipients registered with the type
                // ReviewPriceView.
                Messenger.Default.Send<Uri, ReviewPriceView>(new Uri("/View/PaypalView.xaml", UriKind.Relative));
            });

            // UploadStringAsync sends the body with POST by default.
            _client.UploadStringAsync(new Uri(url), this._jsonWriter());
        }

        /// <summary>
        /// Send out failure message when a call to the web service fails
        /// </summary>
        private void _sendFailureMessage()
        {
            // The shared failure path for all three requests. It reuses the login page's network
            // message text.
            IsProcessing = Visibility.Collapsed;
            DialogMessage m_message = new DialogMessage(AppResources.LoginView_checkNetwork, null);
            m_message.Caption = AppResources.Error;
            Messenger.Default.Send<DialogMessage, ReviewPriceView>(m_message);
        }
    }
}
