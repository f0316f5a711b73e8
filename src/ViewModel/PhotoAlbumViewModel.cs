/*
 * Supplies the photo album page with a list of FileItems read from the device media library.
 * GetPhotos rebuilds FileList from the library's pictures, storing only each picture's name.
 * AddToCart hands the whole list to WebDownloadViewModel.AddToCart. IsNavigating drives a busy
 * indicator around the load, and SelectedIndex tracks the list selection.
 */
using AllaZa.DocDownloadService;
using AllaZa.View;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Xna.Framework.Media;
using System.Collections.ObjectModel;
using System.Windows;

namespace AllaZa.ViewModel
{
    /// <summary>
    /// Service logical for photo album view
    /// </summary>
    public class PhotoAlbumViewModel : ViewModelBase
    {
        private ObservableCollection<FileItem> _fileList;
        /// <summary>
        /// file list
        /// </summary>
        public ObservableCollection<FileItem> FileList
        {
            get
            {
                return _fileList;
            }
            set
            {
                _fileList = value;
                RaisePropertyChanged("FileList");
            }
        }

        private int _selectedIndex;
        /// <summary>
        /// selected item in photo album list
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                _selectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// indicate it is navigation
        /// </summary>
        private Visibility _isNavigating;
        public Visibility IsNavigating
        {
            get
            {
                return _isNavigating;
            }
            set
            {
                _isNavigating = value;
                RaisePropertyChanged("IsNavigating");
            }
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public PhotoAlbumViewModel()
        {
            // -1 means no item is selected.
            SelectedIndex = -1;
            FileList = new ObservableCollection<FileItem>();
            PreviewPhotosCommand = new RelayCommand(() =>
            {
                PreviewPhotos();
            });
            GetPhotosCommand = new RelayCommand(() =>
            {
                GetPhotos();
            });
            AddToCartCommand = new RelayCommand(() =>
            {
                AddToCart();
            });

            IsNavigating = Visibility.Collapsed;
        }

        /// <summary>
        /// PreviewPhotos command
        /// </summary>
        public RelayCommand PreviewPhotosCommand
        {
            get;
            set;
        }

        /// <summary>
        /// GetPhotos command
        /// </summary>
        public RelayCommand GetPhotosCommand
        {
            get;
            set;
        }

        /// <summary>
        /// AddToCart command
        /// </summary>
        public RelayCommand AddToCartCommand
        {
            get;
            set;
        }

        public void AddToCart()
        {
            // Passes the entire current FileList; nothing here filters it by SelectedIndex.
            WebDownloadViewModel.AddToCart<PhotoAlbumView>(FileList);
        }
        /// <summary>
        /// get photos from the media library
        /// </summary>
        public void GetPhotos()
        {
            // The old list is always cleared, even when no user is logged in and nothing is
            // reloaded.
            FileList.Clear();
            IsNavigating = Visibility.Visible;

            // get media library
            if (null != StaticStore.UserInfo)
            {

                // The media library is read only when StaticStore.UserInfo is set; with no
                // logged-in user the list stays empty.
                MediaLibrary library = new MediaLibrary();
                PictureCollection dirPicCollection = library.Pictures;
                foreach (var picture in dirPicCollection)
                {
                    var fileItem = new FileItem()
                    {
                        FileName = picture.Name,
                    };
                    FileList.Add(fileItem);

                    // The indicator is collapsed as soon as the first picture is added.
                    IsNavigating = Visibility.Collapsed;
                }
            }

            // This final reset also covers an empty library or a missing user, where the loop body
            // never runs.
            IsNavigating = Visibility.Collapsed;
        }
        public void PreviewPhotos()
        {
        }
    }
}
