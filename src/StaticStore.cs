/*
 * Holds app-wide state in static fields shared by the pages and view models. This covers the
 * checked-out orders, the file list, the user, the chosen shop, a payment token, an order id, JSON
 * strings and the push-notification channel. Nothing here gives the collections an initial value,
 * so they stay null until a caller assigns them. ClearAllCurrentRecord resets one order cycle and
 * leaves the user, login and push settings in place.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Microsoft.Phone.Notification;

namespace AllaZa
{
    public static class StaticStore
    {
        /// <summary>
        /// Order matters here, because PrintingOptionViewModel maps its rows to these orders by
        /// position.
        /// </summary>
        private static ObservableCollection<Order> _checkoutedOrdersList;
        private static List<string> _jsonString;
        private static UserInfoModel _userInfo;
        private static ObservableCollection<DocDownloadService.FileItem> _orderList;
        private static Shop _selectedShop;
        private static string _paypalToken;
        private static int _orderID;
        private static string _ordersJson;
        private static bool _loggedIn;
        private static bool _isEnablePushNotification;
        private static HttpNotificationChannel _pushChannel;

        public static ObservableCollection<Order> CheckoutedOrdersList
        {
            get { return _checkoutedOrdersList; }
            set { _checkoutedOrdersList = value; }
        }

        public static List<string>JsonString
        {
            get { return _jsonString; }
            set { _jsonString = value; }
        }

        public static UserInfoModel UserInfo 
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }

        public static ObservableCollection<DocDownloadService.FileItem> OrderList
        {
            get { return _orderList; }
            set { _orderList = value; }
        }

        public static Shop SelectedShop
        {
            get { return _selectedShop; }
            set { _selectedShop = value; }
        }

        public static string PaypalToken 
        {
            get { return _paypalToken; }
            set { _paypalToken = value; }
        }

        public static int OrderID
        {
            get { return _orderID; }
            set { _orderID = value; }
        }

        public static string OrdersJson
        {
            get { return _ordersJson; }
            set { _ordersJson = value; }
        }

        public static bool LoggedIn
        {
            get { return _loggedIn; }
            set { _loggedIn = value; }
        }

        public static bool IsEnablePushNotification 
        {
            get { return _isEnablePushNotification; }
            set { _isEnablePushNotification = value; }
        }

        public static HttpNotificationChannel PushChannel
        {
            get { return _pushChannel; }
            set { _pushChannel = value; }
        }
       
        /// <summary>
        /// OrderList and CheckoutedOrdersList must both be non-null, or this throws before the
        /// later resets run. Both are cleared in place, so bound views see the removal, and
        /// PaypalToken becomes the empty string rather than null.
        /// </summary>
        public static void ClearAllCurrentRecord()
        {
            OrderList.Clear();
            CheckoutedOrdersList.Clear();
            SelectedShop = null;
            PaypalToken = "";
            OrderID = 0;
        }
    }
}
