/*
 * Drives the main screen: it lists the files queued in StaticStore.OrderList, uploads the ones
 * marked IsAddToCart, and routes the user to other pages. Navigation and dialogs are sent through
 * the MVVM Light Messenger to MainView recipients as a Uri or DialogMessage, so this class never
 * touches the frame or the message box itself. Checkout starts one SOAP upload per checked file.
 * Each completion parses the JSON reply into an Order in StaticStore.CheckoutedOrdersList and
 * bumps a shared counter, and the last completion opens the printing options page. Logout and the
 * back key share a confirm-then-clear sequence over isolated storage and StaticStore.
 */
namespace AllaZa
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO.IsolatedStorage;
    using System.Linq;
    using AllaZa.DocDownloadService;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Shell;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;    
    using System.Windows;

    public class MainViewModel : ViewModelBase
    {
        #region - Members -

        /// <summary>
        /// Holds the same FileItem instances as StaticStore.OrderList, so toggling IsAddToCart on a
        /// row changes the item that Checkout reads.
        /// </summary>
        private ObservableCollection<FileItem> _orderFiles;
        private Visibility _isUploading;
        /// <summary>
        /// Counts the uploads in the current checkout that came back with a non-empty reply;
        /// Checkout resets it, and each completion compares it with the number of checked items to
        /// detect the last one.
        /// </summary>
        private int _filesCount;
        private int _requestUploadFilesCount;
        private bool _isGoing;
        #endregion

        #region - Public Properties -

        public static List<Order> MainListOfOrders;

        public RelayCommand StartWebViewCommand { get; set; }

        public RelayCommand StartWebDownloadViewCommand { get; set; }

        public RelayCommand StartPhotoAlbumViewCommand { get; set; }

        public RelayCommand StartSkydriveViewCommand { get; set; }

        public RelayCommand StartChangePasswordViewCommand { get; set; }

        public RelayCommand LoadOrderedFilesCommand { get; set; }

        public RelayCommand CheckoutCommand { get; set; }

        public RelayCommand LogoutCommand { get; set; }

        public RelayCommand EnablePushNotificationCommand { get; set; }
        public RelayCommand DisablePushNotificationCommand { get; set; }

        public RelayCommand<CancelEventArgs> BackKeyPressCommand { get; set; }

        

        /// <summary>
        /// The setter raises no PropertyChanged, so a bound list would keep showing the old
        /// instance if this were replaced; LoadOrderedFiles refills the existing collection
        /// instead.
        /// </summary>
        public ObservableCollection<FileItem> OrderFiles
        {
            get
            {
                return _orderFiles;
            }

            set
            {
                _orderFiles = value;
            }
        }

        /// <summary>
        /// A Visibility rather than a bool, so the busy indicator can bind to it directly; it is
        /// Visible while checkout uploads are pending.
        /// </summary>
        public Visibility IsUploading
        {
            get
            {
                return _isUploading;
            }

            set
            {
                _isUploading = value;
                RaisePropertyChanged("IsUploading");
            }
        }

        private bool _isEnablePushNotification;
        /// <summary>
        /// Starts true in the constructor; the Enable and Disable commands write
        /// StaticStore.IsEnablePushNotification, not this property, so the two values can differ.
        /// </summary>
        public bool IsEnablePushNotification
        {
            get { return _isEnablePushNotification; }
            set 
            {
                _isEnablePushNotification = value;
                RaisePropertyChanged("IsEnablePushNotification");
            }
        }
        #endregion - Public Properties -

        #region - Constructor -

        public MainViewModel()
        {
            OrderFiles = new ObservableCollection<FileItem>();
            IsEnablePushNotification = true;
            // Sample rows are added only in a designer; at run time the list stays empty until
            // LoadOrderedFiles runs.
            if (IsInDesignMode)
            {
                _orderFiles.Add(new FileItem()
                {
                    FileName = "Hihihifakldjsalkfjadl;ksjflasdjflk;dasjfhd;fd",
                    FileUrl = "jkjlkjldf",
                    CreateTime = default(DateTime),
                    Format = FileFormat.Doc,
                    IconSource = "/AllaZa;component/Images/WebDownloadView/Doc.png"
                });

                _orderFiles.Add(new FileItem()
                {
                    FileName = "Hihihi",
                    FileUrl = "jkjlkjldf",
                    CreateTime = default(DateTime),
                    Format = FileFormat.Doc,
                    IconSource = "/AllaZa;component/Images/WebDownloadView/Ppt.png",
                    IsAddToCart = true
                });
            }

                this.StartWebViewCommand = new RelayCommand(() =>
                {
                    this.StartWebView();
                });

                this.StartWebDownloadViewCommand = new RelayCommand(() => 
                {
                    this.StartWebDownloadView();
                });

                this.StartPhotoAlbumViewCommand = new RelayCommand(() => 
                {
                    this.StartPhotoAlbumView();
                });

                this.StartSkydriveViewCommand = new RelayCommand(() =>
                {
                    this.StartSkydriveView();
                });

                this.StartChangePasswordViewCommand = new RelayCommand(() => 
                {
                    this.StartChangePasswordView();
                });

                this.LoadOrderedFilesCommand = new RelayCommand(() => 
                {
                    this.LoadOrderedFiles();
                });

                this.CheckoutCommand = new RelayCommand(() => 
                {
                    this.Checkout();
                });

                this.LogoutCommand = new RelayCommand(() => 
                {
                    this.Logout();
                });

                this.EnablePushNotificationCommand = new RelayCommand(() => 
                {
                    this.EnablePushNotification();
                });

                this.DisablePushNotificationCommand = new RelayCommand(() => 
                {
                    this.DisablePushNotification();
                });

                // Hands the page's CancelEventArgs through so that BackKeyPress can veto the back
                // navigation.
                this.BackKeyPressCommand = new RelayCommand<CancelEventArgs>((e) => 
                {
                    this.BackKeyPress(e);
                });
                this.IsUploading = Visibility.Collapsed;
            
        }
        #endregion

        #region - Public Methods -
        
        /// <summary>
        /// Asks for confirmation first; nothing is cleared unless the user answers OK, and Cancel
        /// leaves the session as it was.
        /// </summary>
        public void Logout()
        {
            DialogMessage dMsg=new DialogMessage(AppResources.MainView_logoutConfirmation, (m_callback) => 
            {
                if (m_callback == MessageBoxResult.OK)
                {
                    // Deletes the persisted UserInfo entry when one exists; the in-memory copy in
                    // StaticStore is cleared separately below.
                    if (IsolatedStorageSettings.ApplicationSettings.Contains("UserInfo"))
                    {
                        IsolatedStorageSettings.ApplicationSettings.Remove("UserInfo");
                    }
                    StaticStore.ClearAllCurrentRecord();
                    StaticStore.UserInfo = null;
                    // Runs after StaticStore has been emptied, so whatever page the frame returns
                    // to already finds UserInfo null.
                    App.PhoneApplicationFrameGoBack();
                }
            });
            dMsg.Caption = AppResources.WebView_attention;
            dMsg.Button=MessageBoxButton.OKCancel;
            // The second type argument addresses the message only to MainView recipients; the
            // callback above runs only if a recipient invokes it with the chosen MessageBoxResult.
            Messenger.Default.Send<DialogMessage, MainView>(dMsg);
        }

        /// <summary>
        /// Returns right after starting the requests; the rest of checkout happens in the
        /// completion handlers that _uploadFileToServer attaches.
        /// </summary>
        public void Checkout()//Send files to cart!
        {
            // With nothing checked, it shows an error dialog and starts no upload, leaving
            // CheckoutedOrdersList and the counters as they were.
            if (!StaticStore.OrderList.Any(item => item.IsAddToCart))
            {
                var dmsg = new DialogMessage(AppResources.MainView_selectFilesWarning, null);
                dmsg.Caption = AppResources.Error;
                Messenger.Default.Send<DialogMessage, MainView>(dmsg);
                return;
            }

            // A new list for each checkout, so orders parsed in an earlier attempt never mix into
            // this one.
            StaticStore.CheckoutedOrdersList = new ObservableCollection<Order>();

            // Reset before any request is issued, so the count left by a previous checkout cannot
            // trigger navigation early.
            _filesCount = 0;
            _requestUploadFilesCount = 0;
            foreach (FileItem item in StaticStore.OrderList)
            {
                if (item.IsAddToCart)
                {
                    _requestUploadFilesCount++;
                    this.IsUploading = Visibility.Visible;
                    // Requests start one after another without waiting, and their replies may
                    // arrive in any order.
                    _uploadFileToServer(item);
                }
            }
        }
        
        /// <summary>
        /// Copies the shared order list into OrderFiles and replaces earlier rows; a null
        /// StaticStore.OrderList leaves OrderFiles untouched rather than emptying it.
        /// </summary>
        public void LoadOrderedFiles()
        {
            if (StaticStore.OrderList != null)
            {
                OrderFiles.Clear();
                foreach (FileItem item in StaticStore.OrderList)
                {
                    OrderFiles.Add(item);
                }
            }
        }

        public void EnablePushNotification()
        {
            StaticStore.IsEnablePushNotification = true;
        }

        public void DisablePushNotification()
        {
            StaticStore.IsEnablePushNotification = false;
        }

        /// <summary>
        /// Navigation is a relative page Uri sent to MainView recipients; the four methods below
        /// follow the same pattern.
        /// </summary>
        public void StartWebDownloadView()
        {
            Messenger.Default.Send<Uri, MainView>(new Uri("/View/WebDownloadView.xaml", UriKind.Relative));
        }

        public void StartPhotoAlbumView()
        {
            Messenger.Default.Send<Uri, MainView>(new Uri("/View/PhotoAlbumView.xaml", UriKind.Relative));   
        }

        public void StartWebView()
        {
            Messenger.Default.Send<Uri, MainView>(new Uri("/View/WebView.xaml", UriKind.Relative));    
        }

        public void StartSkydriveView()
        {
            Messenger.Default.Send<Uri, MainView>(new Uri("/View/SkydriveView.xaml", UriKind.Relative));   
        }

        public void StartChangePasswordView()
        {
            Messenger.Default.Send<Uri, MainView>(new Uri("/View/ChangePasswordView.xaml", UriKind.Relative));    
        }

        /// <summary>
        /// Uses the same confirmation and clearing as Logout but does not ask the frame to go back:
        /// on OK, the back navigation already in progress simply continues.
        /// </summary>
        public void BackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            DialogMessage dMsg = new DialogMessage(AppResources.MainView_logoutConfirmation, (m_callback) =>
            {
                if (m_callback == MessageBoxResult.OK)
                {
                    if (IsolatedStorageSettings.ApplicationSettings.Contains("UserInfo"))
                    {
                        IsolatedStorageSettings.ApplicationSettings.Remove("UserInfo");
                    }
                    StaticStore.ClearAllCurrentRecord();
                    StaticStore.UserInfo = null;
                }
                else
                {
                    // Keeps the user on this page; this only takes effect if the recipient runs
                    // the callback before the back-key handler returns.
                    e.Cancel = true;
                }
            });
            dMsg.Caption = AppResources.WebView_attention;
            dMsg.Button = MessageBoxButton.OKCancel;
            Messenger.Default.Send<DialogMessage, MainView>(dMsg);
        }
        #endregion

        #region - Private Methods -

        /// <summary>
        /// Builds the upload request for one file and handles its reply: a failure is reported, and
        /// a success is counted and turned into an Order. When the count reaches the number of
        /// checked items, the indicator is hidden and the printing options page opens on the UI
        /// thread.
        /// </summary>
        private void _uploadFileToServer(FileItem m_uploadFileItem)
        {
            // The query string carries the user name, the token and the file name;
            // Uri.EscapeDataString keeps spaces or & in the file name inside that one parameter.
            string Url = ApiUrl.ShoppingCart + "?method=uploadfile&username=" + StaticStore.UserInfo.UserName
                            + "&velvarentoken=" + StaticStore.UserInfo.VelvarenToken + "&filename=" + Uri.EscapeDataString(m_uploadFileItem.FileName);

            DocDownloadService.DocDownloadSoapClient proxyClient = new DocDownloadService.DocDownloadSoapClient();
            proxyClient.UploadFileToServerCompleted += (s, e) => 
            {
                // the uploads complete on threads of their own: one at a time, as on the phone's UI thread
                lock (StaticStore.CheckoutedOrdersList)
                {
                // A transport error and an empty reply are treated alike: both become "" and take
                // the failure branch.
                string result = e.Error == null ? e.Result : "";
                if (result == "")
                {
                    DialogMessage dMsg=new DialogMessage(AppResources.MainView_uploadError, null);
                    dMsg.Caption = AppResources.Error;
                    Messenger.Default.Send<DialogMessage, MainView>(dMsg);

                    // This path returns without counting, so for this checkout _filesCount cannot
                    // reach the checked total and the printing options page is not opened.
                    this.IsUploading = Visibility.Collapsed;
                    return;
                }
                // The file is counted before parsing, so a reply that fails to parse still counts
                // toward completion even though _parseJson adds no Order for it.
                _filesCount++;
                _parseJson(result, m_uploadFileItem);

                // Checked items are counted again from StaticStore.OrderList at every completion,
                // rather than reusing the count made in Checkout.
                int CountCheckedFiles = 0;
                foreach (FileItem item in StaticStore.OrderList)
                {
                    if (item.IsAddToCart)
                    {
                        CountCheckedFiles++;
                    }
                }
                // Example: with three files checked, successful replies raise _filesCount to 1, 2
                // and then 3; only the third completion matches and navigates, whichever file it
                // belongs to.
                if (_filesCount == CountCheckedFiles)
                {
                    // Moves the visibility change and the navigation message onto the UI
                    // dispatcher, because the completion can run off the UI thread.
                    System.Windows.Deployment.Current.Dispatcher.BeginInvoke(() =>
                        {
                            this.IsUploading = Visibility.Collapsed;
                            Messenger.Default.Send<Uri, MainView>(new Uri("/View/PrintingOptionView.xaml", UriKind.Relative));
                            
                        }
                    );
                    
                }
                }
            };

            proxyClient.UploadFileToServerAsync(m_uploadFileItem.FileName, StaticStore.UserInfo.Id.ToString(), Url);
        }

        /// <summary>
        /// Reads FileID, RegisteredUserID, OriginalFileName, FileName, FileLink, PageCount and
        /// UpdatedTime from the reply and appends one Order. Any exception, whether from invalid
        /// JSON or an unconvertible field, is caught and nothing is added.
        /// </summary>
        private void _parseJson(string m_result, FileItem m_uploadFileItem)
        {
            try
            {
                JObject json = JObject.Parse(m_result);

                // Each new order starts with one copy, A4, black and white, layout One and
                // single-sided, and keeps a link back to its source FileItem.
                StaticStore.CheckoutedOrdersList.Add(new Order
                {
                    FileID = json.Value<int>("FileID"),
                    RegisteredUserID = json.Value<int>("RegisteredUserID"),
                    OriginalFileName = json.Value<string>("OriginalFileName"),
                    FileName = json.Value<string>("FileName"),
                    FileLink = json.Value<string>("FileLink"),
                    PageCount = json.Value<int>("PageCount"),
                    UpdatedTime = json.Value<DateTime>("UpdatedTime"),
                    Quantity = 1,
                    SizeID = PageSize.A4,
                    ColorID = Color.Black_and_White,
                    LayoutID = Layout.One,
                    IsDuplex = false,
                    FileItem = m_uploadFileItem
                });
            }
            catch (Exception)
            { }
        }
        #endregion
    }
}
