/*
 * Lists the current user's downloadable files, lets the user tick them into the shared order list
 * in StaticStore, and opens a selected file's address in the phone's browser. GetDownloadedFiles
 * fills FileList from the DocDownloadSoapClient service and restores ticks from the order list.
 * The static AddToCart merges ticked items back into the order list by file name. Both report
 * through dialogs sent to a view type and then go back a page.
 */
using AllaZa.DocDownloadService;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Phone.Tasks;
using RestSharp;
using System;
using System.Collections.ObjectModel;
using System.Net.NetworkInformation;
using System.Windows;

namespace AllaZa.ViewModel
{
    public class WebDownloadViewModel : ViewModelBase
    {
        private ObservableCollection<FileItem> _fileList;
        public ObservableCollection<FileItem> FileList
        {
            get { return _fileList; }
            set { _fileList = value; RaisePropertyChanged("FileList"); }
        }

        private int _selectedIndex;
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set { _selectedIndex = value; RaisePropertyChanged("SelectedIndex"); }
        }

        private Visibility _isNavigating;
        public Visibility IsNavigating
        {
            get { return _isNavigating; }
            set { _isNavigating = value; RaisePropertyChanged("IsNavigating"); }
        }

        public RelayCommand PreviewDownloadedFilesCommand { get; set; }
        public RelayCommand GetDownloadFilesCommand { get; set; }
        public RelayCommand AddToCartCommand { get; set; }

        public WebDownloadViewModel()
        {
            // -1 means no row is selected; PreviewDownloadedFiles does nothing in that state.
            SelectedIndex = -1;

            FileList = new ObservableCollection<FileItem>();

            PreviewDownloadedFilesCommand = new RelayCommand(() =>
                {
                    PreviewDownloadedFiles();
                }
            );

            GetDownloadFilesCommand = new RelayCommand(() =>
            {
                GetDownloadedFiles();
            });

            AddToCartCommand = new RelayCommand(() =>
            {
                AddToCart();
            });

            IsNavigating = Visibility.Collapsed;

            // Sample rows shown only in the designer, never at run time.
            if (IsInDesignMode)
            {
                FileList.Add(new FileItem { FileName = "Hihihifakldjsalkfjadl;ksjflasdjflk;dasjfhd;fd", FileUrl = "jkjlkjldf", CreateTime = new DateTime(), Format = FileFormat.Doc, FileSize = 4655362, IconSource = "/AllaZa;component/Images/WebDownloadView/Doc.png" });
                FileList.Add(new FileItem { FileName = "Hihihi", FileUrl = "jkjlkjldf", CreateTime = new DateTime(), Format = FileFormat.Doc, FileSize = 4655362, IconSource = "/AllaZa;component/Images/WebDownloadView/Ppt.png", IsAddToCart = true });
            }
        }

        public void AddToCart()
        {
            AddToCart<WebDownloadView>(FileList);
        }

        /// <summary>
        /// Adds the ticked files of the page's list to the cart, each file once, and goes back
        /// </summary>
        public static void AddToCart<TView>(ObservableCollection<FileItem> fileList)
        {
            // The order list is created on first use, so other pages can rely on it after any add.
            if (StaticStore.OrderList == null) { StaticStore.OrderList = new ObservableCollection<FileItem>(); }

            int addCount = 0;
            bool existOrNot;
            // Two ticked rows with the same name both pass the inner loop before either is added,
            // so only names already in the order list count as duplicates.
            foreach (FileItem temp_fileItem in fileList)
            {
                if (temp_fileItem.IsAddToCart)
                {
                    existOrNot = false;
                    foreach (FileItem temp_orderItem in StaticStore.OrderList)
                    {
                        // Files match by FileName alone. A match is marked as ticked again instead
                        // of being added twice, and it does not count toward addCount.
                        if (temp_fileItem.FileName == temp_orderItem.FileName)
                        {
                            temp_orderItem.IsAddToCart = true;
                            existOrNot = true;
                            break;
                        }
                    }

                    if (!existOrNot)
                    {
                        StaticStore.OrderList.Add(temp_fileItem);
                        addCount++;
                    }
                }
            }

            // Example: three ticked files, one already ordered, give addCount 2, so the dialog
            // shows 2 and going back waits for OK. With nothing new, the app goes back at once.
            if (addCount > 0)
            {
                DialogMessage message = new DialogMessage(string.Format(AppResources.WebDownload_confirmAdd, addCount), (MessageBoxResult m_result) =>
                {
                    App.PhoneApplicationFrameGoBack();
                });
                message.Caption = AppResources.Success;
                message.Button = MessageBoxButton.OK;
                Messenger.Default.Send<DialogMessage, TView>(message);
            }
            else { App.PhoneApplicationFrameGoBack(); }
        }

        public void GetDownloadedFiles()
        {
            // Cleared at once so stale rows vanish while the request is pending; the callback
            // clears again before refilling.
            FileList.Clear();
            IsNavigating = Visibility.Visible;
            // No request is made without a logged-in user.
            if (StaticStore.UserInfo != null)
            {
                DocDownloadSoapClient temp_client = new DocDownloadSoapClient();
                temp_client.GetDownloadFilesCompleted += (s, e) =>
                {
                    // Any service error is treated like an empty result, which leads to the
                    // no-files dialog below.
                    ObservableCollection<FileItem> temp_result = e.Error == null ? e.Result : null;
                    FileList.Clear();
                    if (temp_result != null)
                    {
                        for (int i = 0; i < temp_result.Count; i++)
                        {
                            foreach (FileItem temp_orderItem in StaticStore.OrderList)
                            {
                                if (temp_result[i].FileName == temp_orderItem.FileName)
                                {
                                    // A file keeps its tick only if the matching order entry is
                                    // still ticked; an unticked entry leaves the row unticked.
                                    if (!temp_orderItem.IsAddToCart) { break; }
                                    temp_result[i].IsAddToCart = true;
                                    break;
                                }
                            }

                            // The icon is derived from Format on the client, because the service
                            // result is not trusted to carry one.
                            temp_result[i].IconSource = _getIconSource(temp_result[i].Format);
                            FileList.Add(temp_result[i]);
                        }
                        // Clears only the service's collection; the items already added to
                        // FileList stay there.
                        temp_result.Clear();
                    }
                    #region if cannot get all download file
                    // Covers both an error and an empty list; the page goes back only when the
                    // user presses OK.
                    if (FileList.Count == 0)
                    {
                        DialogMessage message = new DialogMessage(AppResources.WebDownload_noFileMsg, (MessageBoxResult m_callback) =>
                        {
                            if (m_callback == MessageBoxResult.OK) { App.PhoneApplicationFrameGoBack(); }
                        });
                        message.Caption = AppResources.WebView_attention;
                        message.Button = MessageBoxButton.OK;
                        Messenger.Default.Send<DialogMessage, WebDownloadView>(message);
                    }
                    #endregion
                    IsNavigating = Visibility.Collapsed;
                };

                temp_client.GetDownloadFilesAsync(StaticStore.UserInfo.Id.ToString());
            }
        }

        public void PreviewDownloadedFiles()
        {
            if (SelectedIndex != -1)
            {
                try
                {
                    WebBrowserTask temp_task = new WebBrowserTask();
                    // A malformed FileUrl or an out-of-range index throws, and the catch below
                    // swallows it, so nothing opens.
                    temp_task.Uri = new Uri(FileList[SelectedIndex].FileUrl);
                    temp_task.Show();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Maps each known format to an image in the app's resources; any other format gets an
        /// empty path.
        /// </summary>
        public string _getIconSource(FileFormat m_format)
        {
            switch (m_format)
            {
                case FileFormat.Doc:
                    return "/AllaZa;component/Images/WebDownloadView/Doc.png";
                case FileFormat.Ppt:
                    return "/AllaZa;component/Images/WebDownloadView/Ppt.png";
                case FileFormat.Xls:
                    return "/AllaZa;component/Images/WebDownloadView/Xls.png";
                case FileFormat.Pdf:
                    return "/AllaZa;component/Images/WebDownloadView/Pdf.png";
                default:
                    return "";
            }
        }
    }
}
