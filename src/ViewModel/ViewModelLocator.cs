/*
 * Keeps one shared instance of each view model in static fields. Instance properties expose them
 * for data binding, and static ones for code. Constructing a locator creates all of them eagerly.
 * A static getter recreates its view model whenever its field is null, so access after Cleanup
 * yields a fresh object. App calls Cleanup on closing to release them all.
 */
namespace AllaZa.ViewModel
{
    /// <summary>
    /// Holds the view models of the application
    /// </summary>
    public class ViewModelLocator
    {
        private static LoginViewModel _login;
        private static RegistrationViewModel _registration;
        private static MainViewModel _main;
        private static WebViewModel _web;
        private static WebDownloadViewModel _webDownload;
        private static PhotoAlbumViewModel _photoAlbum;
        private static PrintingOptionViewModel _printingOption;
        private static ReviewPriceViewModel _reviewPrice;
        private static SelectLocationViewModel _selectLocation;
        private static PaypalViewModel _paypal;
        private static SkydriveViewModel _skydrive;
        private static ChangePasswordViewModel _changePassword;

        /// <summary>
        /// default constructor
        /// </summary>
        public ViewModelLocator()
        {
            // Each constructor call replaces every shared view model with a new one, so state in
            // instances already handed out is no longer reachable through the locator.
            _login = new LoginViewModel();
            _registration = new RegistrationViewModel();
            _main = new MainViewModel();
            _web = new WebViewModel();
            _webDownload = new WebDownloadViewModel();
            _photoAlbum = new PhotoAlbumViewModel();
            _printingOption = new PrintingOptionViewModel();
            _reviewPrice = new ReviewPriceViewModel();
            _selectLocation = new SelectLocationViewModel();
            _paypal = new PaypalViewModel();
            _skydrive = new SkydriveViewModel();
            _changePassword = new ChangePasswordViewModel();
        }

        public static LoginViewModel LoginStatic
        {
            get
            {
                // Lazy re-creation happens only when the field is null, such as after Cleanup or
                // before any locator has been built. The same pattern repeats in each static
                // getter below.
                if (null == _login)
                {
                    _login = new LoginViewModel();
                }
                return _login;
            }
        }

        public static RegistrationViewModel RegistrationStatic
        {
            get
            {
                if (null == _registration)
                {
                    _registration = new RegistrationViewModel();
                }
                return _registration;
            }
        }

        public static MainViewModel MainStatic
        {
            get
            {
                if (null == _main)
                {
                    _main = new MainViewModel();
                }
                return _main;
            }
        }

        public static WebViewModel WebStatic
        {
            get
            {
                if (null == _web)
                {
                    _web = new WebViewModel();
                }
                return _web;
            }
        }

        public static WebDownloadViewModel WebDownloadStatic
        {
            get
            {
                if (null == _webDownload)
                {
                    _webDownload = new WebDownloadViewModel();
                }
                return _webDownload;
            }
        }

        public static PhotoAlbumViewModel PhotoAlbumStatic
        {
            get
            {
                if (null == _photoAlbum)
                {
                    _photoAlbum = new PhotoAlbumViewModel();
                }
                return _photoAlbum;
            }
        }

        public static PrintingOptionViewModel PrintingOptionStatic
        {
            get
            {
                if (null == _printingOption)
                {
                    _printingOption = new PrintingOptionViewModel();
                }
                return _printingOption;
            }
        }

        public static ReviewPriceViewModel ReviewPriceStatic
        {
            get
            {
                if (null == _reviewPrice)
                {
                    _reviewPrice = new ReviewPriceViewModel();
                }
                return _reviewPrice;
            }
        }

        public static SelectLocationViewModel SelectLocationStatic
        {
            get
            {
                if (null == _selectLocation)
                {
                    _selectLocation = new SelectLocationViewModel();
                }
                return _selectLocation;
            }
        }

        public static PaypalViewModel PaypalStatic
        {
            get
            {
                if (null == _paypal)
                {
                    _paypal = new PaypalViewModel();
                }
                return _paypal;
            }
        }

        public static SkydriveViewModel SkydriveStatic
        {
            get
            {
                if (null == _skydrive)
                {
                    _skydrive = new SkydriveViewModel();
                }
                return _skydrive;
            }
        }

        public static ChangePasswordViewModel ChangePasswordStatic
        {
            get
            {
                if (null == _changePassword)
                {
                    _changePassword = new ChangePasswordViewModel();
                }
                return _changePassword;
            }
        }

        /// <summary>
        /// The instance properties only forward to the static getters, so a binding and code see
        /// the same object.
        /// </summary>
        public LoginViewModel Login
        {
            get { return LoginStatic; }
        }

        public RegistrationViewModel Registration
        {
            get { return RegistrationStatic; }
        }

        public MainViewModel Main
        {
            get { return MainStatic; }
        }

        public WebViewModel Web
        {
            get { return WebStatic; }
        }

        public WebDownloadViewModel WebDownload
        {
            get { return WebDownloadStatic; }
        }

        public PhotoAlbumViewModel PhotoAlbum
        {
            get { return PhotoAlbumStatic; }
        }

        public PrintingOptionViewModel PrintingOption
        {
            get { return PrintingOptionStatic; }
        }

        public ReviewPriceViewModel ReviewPrice
        {
            get { return ReviewPriceStatic; }
        }

        public SelectLocationViewModel SelectLocation
        {
            get { return SelectLocationStatic; }
        }

        public PaypalViewModel Paypal
        {
            get { return PaypalStatic; }
        }

        public SkydriveViewModel Skydrive
        {
            get { return SkydriveStatic; }
        }

        public ChangePasswordViewModel ChangePassword
        {
            get { return ChangePasswordStatic; }
        }

        /// <summary>
        /// clean up all view models
        /// </summary>
        public static void Cleanup()
        {
            // Each field must be non-null here. A null field throws before the ones after it are
            // cleaned up and cleared. Afterwards every field is null, so the next access through a
            // getter builds a new instance.
            _login.Cleanup();
            _login = null;
            _registration.Cleanup();
            _registration = null;
            _main.Cleanup();
            _main = null;
            _web.Cleanup();
            _web = null;
            _webDownload.Cleanup();
            _webDownload = null;
            _photoAlbum.Cleanup();
            _photoAlbum = null;
            _printingOption.Cleanup();
            _printingOption = null;
            _reviewPrice.Cleanup();
            _reviewPrice = null;
            _selectLocation.Cleanup();
            _selectLocation = null;
            _paypal.Cleanup();
            _paypal = null;
            _skydrive.Cleanup();
            _skydrive = null;
            _changePassword.Cleanup();
            _changePassword = null;
        }
    }
}
