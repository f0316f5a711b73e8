/*
 * Holds the application's startup, lifetime and navigation helpers. The constructor wires up
 * exception handling, builds the root frame and resets the shared StaticStore collections and the
 * start tile. Launching restores the remembered user and push-notification flag from isolated
 * storage. Deactivated, Closing and the unhandled-exception handler write them back when the user
 * chose to be remembered, and Closing also tears down every view model through
 * ViewModelLocator.Cleanup. Two static helpers step the root frame backwards, either one page or
 * to a page already in the back stack.
 */
using AllaZa.DocDownloadService;
using AllaZa.ViewModel;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Navigation;

using Microsoft.Xna.Framework.Media;
using GalaSoft.MvvmLight;
using AllaZa.Model;
using System.IO.IsolatedStorage;

namespace AllaZa
{
    public partial class App : Application
    {
        /// <summary>
        /// Provides easy access to the root frame of the Phone Application.
        /// </summary>
        /// <returns>The root frame of the Phone Application.</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Constructor for the Application object.
        /// </summary>
        public App()
        {
            // The handler is attached before InitializeComponent and frame setup, so an exception
            // thrown during the rest of construction still reaches it. Later in the constructor
            // the StaticStore order lists are replaced with new empty collections and push
            // notifications default to true; Application_Launching may override that flag from
            // saved settings.
            UnhandledException += Application_UnhandledException;

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                // Display the current frame rate counters.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // Prevent the screen from turning off while under the debugger by disabling
                // the application's idle detection.
                // Caution:- Use this under debug mode only. Application that disables user idle detection will continue to run
                // and consume battery power when the user is not using the phone.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

            // initialize ObserverableCollection
            StaticStore.OrderList = new ObservableCollection<FileItem>();

            // initialize ObserverableCollection
            StaticStore.CheckoutedOrdersList = new ObservableCollection<Order>();

            // initialize push notification
            StaticStore.IsEnablePushNotification = true;

            // restore tile
            _restoreNormalTile();
        }



        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            // Only the presence of "UserInfo" is tested. The "PushNotification" entry is then read
            // unchecked, which relies on both keys always being saved together, as the save paths
            // below do.
            if (IsolatedStorageSettings.ApplicationSettings.Contains("UserInfo"))
            {
                StaticStore.UserInfo = IsolatedStorageSettings.ApplicationSettings["UserInfo"] as UserInfoModel;
                // The unboxing cast needs a stored bool; any other stored type would throw
                // InvalidCastException here.
                StaticStore.IsEnablePushNotification = (bool)IsolatedStorageSettings.ApplicationSettings["PushNotification"];
            }
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
            // Ensure that required application state is persisted here.

            try
            {
                // When StaticStore.UserInfo is null, this dereference throws, the catch below
                // swallows it, and nothing is saved. When IsRememberMe is false, nothing is saved
                // either, but entries from an earlier session stay in the settings.
                if (StaticStore.UserInfo.IsRememberMe)
                {
                    IsolatedStorageSettings.ApplicationSettings["UserInfo"] = StaticStore.UserInfo;
                    IsolatedStorageSettings.ApplicationSettings["PushNotification"] = StaticStore.IsEnablePushNotification;
                }
            }
            catch (NullReferenceException)
            {
                ;
            }
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
            // Ensure that required application state is persisted here.
            try
            {
                // Same save rule as on deactivation. It runs before the view models are cleaned
                // up, so the user data is still in StaticStore when it is written.
                if (StaticStore.UserInfo.IsRememberMe)
                {
                    IsolatedStorageSettings.ApplicationSettings["UserInfo"] = StaticStore.UserInfo;
                    IsolatedStorageSettings.ApplicationSettings["PushNotification"] = StaticStore.IsEnablePushNotification;
                }
            }
            catch (NullReferenceException)
            {
                ;
            }

            // clean viewmodel
            ViewModelLocator.Cleanup();
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, System.Windows.Navigation.NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Unlike the Deactivated and Closing handlers, this path checks for null explicitly
            // instead of catching the exception.
            if (null != StaticStore.UserInfo && StaticStore.UserInfo.IsRememberMe)
            {
                IsolatedStorageSettings.ApplicationSettings["UserInfo"] = StaticStore.UserInfo;
                IsolatedStorageSettings.ApplicationSettings["PushNotification"] = StaticStore.IsEnablePushNotification;
            }

            // The test compares exact runtime types, so only UriFormatException itself is handled,
            // not a derived type. Marking it handled lets the application keep running. Every
            // other exception falls through and stays unhandled.
            if (e.ExceptionObject.GetType().Equals(typeof(UriFormatException)))
            {
                e.Handled = true;
                return;
            }

            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }
        }

        #region Phone application initialization

        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            // The flag makes a second call a no-op, so the frame and its handlers are created only
            // once.
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new TransitionFrame();
            // RootVisual is assigned only after the first navigation completes, so the splash
            // screen stays until a page is ready. The handler then removes itself, so it runs
            // once.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Ensure we don't initialize again
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
        /// <summary>
        /// restore normal tile
        /// </summary>
        private void _restoreNormalTile()
        {
            // ShellTile.ActiveTiles always lists the application's primary tile first, so First()
            // gets the start tile. It is reset to the icon with blank titles and a count of 0,
            // which clears any badge number.
            var tile = ShellTile.ActiveTiles.First();
            StandardTileData std = new StandardTileData
            {
                BackgroundImage = new Uri("173icon.png", UriKind.Relative),
                Title = " ",
                Count = 0,
                BackBackgroundImage = new Uri("173icon.png", UriKind.Relative),
                BackTitle = " ",
                BackContent = " "
            };
            tile.Update(std);
        }

        /// <summary>
        /// Goes back one page when the back stack allows it; otherwise it does nothing.
        /// </summary>
        public static void PhoneApplicationFrameGoBack()
        {
            // Callers that lock on the same root visual object run these navigation helpers one at
            // a time.
            lock (Application.Current.RootVisual)
            {
                var rootFrame = Application.Current.RootVisual as PhoneApplicationFrame;
                if (rootFrame.CanGoBack)
                {
                    rootFrame.GoBack();
                }
            }
        }

        /// <summary>
        /// Unwinds the back stack to the entry whose OriginalString equals urlString exactly, then
        /// navigates back to it. With a null url, or when no entry matches, the stack is left
        /// untouched.
        /// </summary>
        public static void PhoneApplicationFrameGoBackToSpecificUrl(string urlString)
        {

            lock (Application.Current.RootVisual)
            {
                if (null != urlString)
                {
                    var rootFrame = Application.Current.RootVisual as PhoneApplicationFrame;
                    bool isFind = false;
                    foreach (var item in rootFrame.BackStack)
                    {
                        if (item.Source.OriginalString.Equals(urlString))
                        {
                            isFind = true;
                            break;
                        }
                    }
                    // Example: back stack C, B, A with A's url given. Each pass removes the newest
                    // entry that does not match (C, then B). When A is the newest entry, the frame
                    // goes back to A and the loop ends.
                    if (isFind)
                    {
                        rootFrame.BackStack.GetEnumerator().Reset();
                        // A new enumerator is created on each test, so the loop runs while the
                        // back stack still has any entry.
                        while (rootFrame.BackStack.GetEnumerator().MoveNext())
                        {
                            var isGoBack = true;
                            // This foreach looks only at the newest entry, because both branches
                            // break after it.
                            foreach (var item in rootFrame.BackStack)
                            {
                                if (item.Source.OriginalString.Equals(urlString))
                                {
                                    isGoBack = true;
                                    break;
                                }
                                else
                                {
                                    rootFrame.RemoveBackEntry();
                                    isGoBack = false;
                                    break;
                                }
                            }
                            // isGoBack is true only when the newest entry matched, which ends the
                            // unwinding with one GoBack.
                            if (isGoBack)
                            {
                                if (rootFrame.CanGoBack)
                                {
                                    rootFrame.GoBack();
                                }
                                break;
                            }
                        }
                    }
                  
                }
            }
        }
    }
}
