/*
 * Lets the user browse a SkyDrive account through the SkydriveAccessSoapClient service and request
 * downloads of supported documents from it. Init checks the stored credentials and then fetches
 * the drive name and the root listing; LoginToSkydrive saves new credentials and runs Init again.
 * Opening a folder pushes a copy of the current listing onto _parentFoldersList before its
 * children load, and UpperLevel pops that copy back, so moving up needs no request. IsProcessing
 * marks a request in flight and makes SelectionChanged ignore taps meanwhile. Dialogs go through
 * the Messenger to SkydriveView recipients.
 */
namespace AllaZa
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using AllaZa.SkydriveAccess;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Shell;

    public class SkydriveViewModel : ViewModelBase
    {
        #region - Members -

        /// <summary>
        /// The bound list of the current folder's items; only its contents change, because the
        /// WebItemsList setter raises no notification.
        /// </summary>
        private ObservableCollection<WebItem> _webItemsList;
        /// <summary>
        /// A stack of snapshots: each entry is the listing that was on screen before a folder was
        /// opened, and the last entry is the direct parent of the current view.
        /// </summary>
        private List<List<WebItem>> _parentFoldersList;
        /// <summary>
        /// Reassigned by Init, LoginToSkydrive, GetChilds and each download, so handlers attached
        /// in one call stay on the client created for that call; GetRootFolders uses whichever
        /// client is current.
        /// </summary>
        private SkydriveAccessSoapClient _proxyClient;
        private string _skydriveName;
        private WebItem _selectedWebItem;
        private bool _isNotRoot;
        private Visibility _isProcessing;

        /// <summary>
        /// Set Visible when the stored credentials are empty or a login fails, and Collapsed when a
        /// login attempt starts.
        /// </summary>
        private Visibility _isNotRegistered;
        private string _skyUsername;
        private string _skyPassword;
        #endregion - Members -

        #region - Public Properties -
 
        public RelayCommand InitCommand { get; set; }

        public RelayCommand SelectionChangedCommand { get; set; }

        public RelayCommand UpperLevelCommand { get; set; }

        public RelayCommand LoginToSkydriveCommand { get; set; }

        public ObservableCollection<WebItem> WebItemsList
        {
            get { return _webItemsList; }
            set { _webItemsList = value; }
        }

        public string SkydriveName
        {
            get
            {
                return _skydriveName;
            }

            set
            {
                _skydriveName = value;
                RaisePropertyChanged("SkydriveName");
            }
        }

        public Visibility IsProcessing
        {
            get
            {
                return _isProcessing;
            }

            set
            {
                _isProcessing = value;
                RaisePropertyChanged("IsProcessing");
            }
        }

        public bool IsNotRoot
        {
            get
            {
                return _isNotRoot;
            }

            set
            {
                _isNotRoot = value;
                RaisePropertyChanged("IsNotRoot");
            }
        }

        public WebItem SelectedWebItem
        {
            get
            {
                return _selectedWebItem;
            }

            set
            {
                _selectedWebItem = value;
                RaisePropertyChanged("SelectedWebItem");
            }
        }

        public Visibility IsNotRegistered
        {
            get
            {
                return _isNotRegistered;
            }

            set
            {
                _isNotRegistered = value;
                RaisePropertyChanged("IsNotRegistered");
            }
        }

        public string SkyUsername
        {
            get
            {
                return _skyUsername;
            }

            set
            {
                _skyUsername = value;
                RaisePropertyChanged("SkyUsername");
            }
        }

        public string SkyPassword
        {
            get
            {
                return _skyPassword;
            }

            set
            {
                _skyPassword = value;
                RaisePropertyChanged("SkyPassword");
            }
        }
        #endregion - Public Properties -

        #region - Constructor -

        public SkydriveViewModel()
        {
            this.InitCommand = new RelayCommand(() =>
            {
                this.Init();
            });

            this.SelectionChangedCommand = new RelayCommand(() =>
            {
                this.SelectionChanged();
            });

            this.UpperLevelCommand = new RelayCommand(() =>
            {
                this.UpperLevel();
            });

            this.LoginToSkydriveCommand = new RelayCommand(() => 
            {
                this.LoginToSkydrive();
            });
            // The collections are created before the design-mode block, which fills _webItemsList
            // through the field.
            _webItemsList = new ObservableCollection<WebItem>();
            _parentFoldersList = new List<List<WebItem>>();

            this.IsProcessing = Visibility.Collapsed;
            // The default title stays unless GetSkydriveName returns without an error.
            this.SkydriveName = "Skydrive";

            if (IsInDesignMode)
            {
                IsProcessing = Visibility.Visible;
                IsNotRegistered = Visibility.Visible;
                _webItemsList.Add(new WebItem()
                {
                    IconSource = "/AllaZa;component/Images/WebDownloadView/Folder.png",
                    WebItemInfo = new WebFolderInfo
                    {
                        Name = "My Doucment"
                    }
                });
                _webItemsList.Add(new WebItem()
                {
                    IconSource = "/AllaZa;component/Images/WebDownloadView/Folder.png",
                    WebItemInfo = new WebFolderInfo
                    {
                        Name = "My Doucment"
                    }
                });

                SkydriveName = "Alex Lee's Skydrive";
            }
        }
        #endregion - Constructor -

        #region - Public Method -

        /// <summary>
        /// With stored credentials, it copies them into SkyUsername and SkyPassword, asks for the
        /// drive name and loads the root folders, all on one new client.
        /// </summary>
        public void Init()
        {
            this.IsProcessing = Visibility.Visible;
            
            this._proxyClient = new SkydriveAccessSoapClient();
            // Only two empty values count as unregistered; if just one is empty, the service calls
            // below still run with it.
            if (StaticStore.UserInfo.SkydriveUserId == "" && StaticStore.UserInfo.SkydrivePassword == "")
            {
                IsNotRegistered = Visibility.Visible;
                return;
            }
            this.SkyUsername = StaticStore.UserInfo.SkydriveUserId;
            this.SkyPassword = StaticStore.UserInfo.SkydrivePassword;

            // On an error, SkydriveName keeps its previous value.
            _proxyClient.GetSkydriveNameCompleted += (s, e) => 
            {
                if (e.Error == null)
                    this.SkydriveName = e.Result;
            };
            _proxyClient.GetSkydriveNameAsync(this.SkyUsername, this.SkyPassword);

            GetRootFolders();
        }

        /// <summary>
        /// Sends the typed SkyUsername and SkyPassword to the service; on a true result they are
        /// saved into StaticStore.UserInfo and Init runs again to load the drive with them.
        /// </summary>
        public void LoginToSkydrive()
        {
            this.IsProcessing = Visibility.Visible;
            this.IsNotRegistered = Visibility.Collapsed;

            _proxyClient = new SkydriveAccessSoapClient();
            _proxyClient.LoginToSkydriveCompleted += (s, e) =>
            {
                // A transport error and a false result take the same path: the login fields are
                // shown again and a failure dialog is sent to SkydriveView.
                if (e.Error == null && e.Result)
                {
                    this.IsProcessing = Visibility.Collapsed;
                    StaticStore.UserInfo.SkydriveUserId = SkyUsername;
                    StaticStore.UserInfo.SkydrivePassword = SkyPassword;
                    this.Init();
                }
                else
                {
                    this.IsProcessing = Visibility.Collapsed;
                    this.IsNotRegistered = Visibility.Visible;

                    var dmsg=new DialogMessage(AppResources.SkydriveView_loginFailure, null);
                    dmsg.Caption=AppResources.Error;
                    Messenger.Default.Send<DialogMessage, SkydriveView>(dmsg);
                }
            };
            _proxyClient.LoginToSkydriveAsync(this.SkyUsername, this.SkyPassword);
        }

        /// <summary>
        /// Needs the _proxyClient set by Init, which creates the client before calling this method.
        /// </summary>
        public void GetRootFolders()
        {
            this.IsProcessing = Visibility.Visible;
            _proxyClient.GetRootsCompleted += (s, e) => 
            {
                // Clearing runs even on an error, so a failed request leaves an empty list and
                // resets navigation to the root.
                _webItemsList.Clear();
                _parentFoldersList.Clear();
                if (e.Error == null)
                {
                    foreach (var item in e.Result)
                    {
                        _webItemsList.Add(item);
                    }
                }

                IsNotRoot = false;
                this.IsProcessing = Visibility.Collapsed;
            };

            _proxyClient.GetRootsAsync(this.SkyUsername, this.SkyPassword);
        }

        /// <summary>
        /// Opens a folder: the current listing is pushed onto _parentFoldersList before the
        /// request, and the reply then replaces the visible items. A null item does nothing.
        /// </summary>
        public void GetChilds(WebItem m_item)
        {
            if (m_item == null)
            {
                return;
            }
            this.IsProcessing = Visibility.Visible;
            _proxyClient = new SkydriveAccessSoapClient();
            _proxyClient.GetChildsFolderFilesCompleted += (s, e) => 
            {
                _webItemsList.Clear();
                if (e.Error == null && e.Result != null)
                {
                    foreach (var item in e.Result)
                    {
                        _webItemsList.Add(item);
                    }
                }

                // The snapshot was pushed before the request, so the count is normally at least
                // one here and IsNotRoot comes out true.
                if (_parentFoldersList.Count == 0)
                { 
                    IsNotRoot = false;
                }
                else
                {
                    IsNotRoot = true;
                }
                this.IsProcessing = Visibility.Collapsed;
            };

            // ToList copies the items, so clearing _webItemsList in the handler does not empty the
            // saved snapshot; the push happens even if the request later fails, which leaves
            // UpperLevel a way back.
            _parentFoldersList.Add(_webItemsList.ToList());
            _proxyClient.GetChildsFolderFilesAsync(m_item, this.SkyUsername, this.SkyPassword);

        }

        /// <summary>
        /// Goes back one level from memory without a service call, so it needs at least one saved
        /// level. Example: the root shows A and B; opening A pushes [A, B]; opening C inside A
        /// pushes A's items; UpperLevel then shows A's items again and leaves one entry, so
        /// IsNotRoot stays true.
        /// </summary>
        public void UpperLevel()
        {
            this.IsProcessing = Visibility.Visible;
            _webItemsList.Clear();

            foreach (WebItem item in _parentFoldersList[_parentFoldersList.Count - 1])
            {
                 _webItemsList.Add(item);
            }

            _parentFoldersList.RemoveAt(_parentFoldersList.Count - 1);

            if (_parentFoldersList.Count == 0)
            {
                IsNotRoot = false;
            }
            else
            {
                IsNotRoot = true;
            }
            this.IsProcessing = Visibility.Collapsed;
        }

        public void SelectionChanged()
        {
            // Taps are ignored while a request is in flight, which also stops a second folder load
            // from starting over the first.
            if (IsProcessing == Visibility.Visible)
            {
                return;
            }
            // Folders open directly; files go through the type check and then a confirmation
            // dialog.
            if (SelectedWebItem.WebItemInfo.ItemType == WebFolderItemType.Folder)
            {
                GetChilds(SelectedWebItem);
            }

            if (SelectedWebItem.WebItemInfo.ItemType == WebFolderItemType.File)
            {
                if (_isSupportFileType(SelectedWebItem))
                {
                    string confirmedMsg = string.Format(AppResources.SkydriveView_confirmToDownload, SelectedWebItem.WebItemInfo.Name);
                    DialogMessage dMsg=new DialogMessage(confirmedMsg, (m_callback) =>
                    {
                        // Any result other than Cancel goes ahead with the download.
                        if (m_callback == MessageBoxResult.Cancel)
                        {
                            return;
                        }

                        this.IsProcessing = Visibility.Visible;

                        // Captured at confirmation, so the completion message names this file even
                        // if the selection changes in the meantime.
                        WebItem m_item = SelectedWebItem;
                        _proxyClient = new SkydriveAccessSoapClient();
                        _proxyClient.DownloadSkydriveFileCompleted += (s, e) =>
                        {
                            this.IsProcessing = Visibility.Collapsed;


                            // On success the message names the downloaded file; on any error it
                            // shows the check-network text instead.
                            var dmsg = new DialogMessage(e.Error == null ? string.Format(AppResources.WebView_downloadCompleted, m_item.WebItemInfo.Name) : AppResources.LoginView_checkNetwork, null);
                            dmsg.Caption = AppResources.WebView_attention;
                            Messenger.Default.Send<DialogMessage, SkydriveView>(dmsg);
                        };
                        // Passes the app's own user name along with the SkyDrive credentials.
                        _proxyClient.DownloadSkydriveFileAsync(m_item, StaticStore.UserInfo.UserName, this.SkyUsername, this.SkyPassword);
                    });
                    dMsg.Caption = AppResources.WebView_attention;
                    dMsg.Button=MessageBoxButton.OKCancel;
                    Messenger.Default.Send<DialogMessage, SkydriveView>(dMsg);
                }
            }
        }
        #endregion

        #region - Private Method -

        /// <summary>
        /// Accepts only the seven listed document extensions, compared case-insensitively:
        /// "Report.DOCX" gives ".DOCX", which is lowered to ".docx" and returns true, while
        /// "notes.txt" or a name with no extension falls to default and returns false.
        /// </summary>
        private bool _isSupportFileType(WebItem m_item)
        {
            string Extension = System.IO.Path.GetExtension(m_item.WebItemInfo.Name);

            switch (Extension.ToLowerInvariant())
            {
                case ".doc":
                    return true;

                case ".docx":
                    return true;

                case ".ppt":
                    return true;

                case ".pptx":
                    return true;

                case ".xls":
                    return true;

                case ".xlsx":
                    return true;

                case ".pdf":
                    return true;

                default:
                    return false;
            }
        }
        #endregion - Private Method -
    }
}
